#region Using directives
using System;
using System.Windows.Forms;

using Infragistics.Win;
#endregion // Using directives

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Carries the information about a mouse down on a cell's editor element to the node
	/// (<see cref="UltraTreeNode"/>.OnCellMouseDown) and back: the node decides whether the
	/// message is eaten and whether the parent element is notified.
	/// </summary>
	internal class CellMouseDownInfo
	{
		#region Private Members

		private MouseEventArgs mouseEventArgs;
		private UltraTreeNodeCellUIElement cellElement;
		private bool pointInEditArea;
		private bool pointInButtonArea;
		private bool eatMessage = false;
		private bool notifyParentElement = true;

		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// Creates the info from the editor's mouse down event arguments.
		/// </summary>
		/// <param name="e">The mouse down event arguments of the embeddable editor.</param>
		/// <param name="pointInEditArea">True if the mouse went down over the editing area of the element (not over a button).</param>
		internal CellMouseDownInfo( EmbeddableMouseDownEventArgs e, bool pointInEditArea )
		{
			this.pointInEditArea = pointInEditArea;
			this.pointInButtonArea = ! pointInEditArea;

			if ( null != e )
			{
				this.mouseEventArgs = e.MouseArgs;
				this.eatMessage = e.EatMessage;
				this.notifyParentElement = e.NotifyParentElement;

				UIElement element = e.EmbeddableElement as UIElement;
				if ( null != element )
					this.cellElement = element.GetAncestor( typeof( UltraTreeNodeCellUIElement ) ) as UltraTreeNodeCellUIElement;
			}

			if ( null == this.mouseEventArgs )
				this.mouseEventArgs = new MouseEventArgs( Control.MouseButtons, 1, 0, 0, 0 );
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// The cell element the mouse went down on.
		/// </summary>
		internal UltraTreeNodeCellUIElement CellElement
		{
			get { return this.cellElement; }
		}

		/// <summary>
		/// The mouse event arguments of the mouse down.
		/// </summary>
		internal MouseEventArgs MouseEventArgs
		{
			get { return this.mouseEventArgs; }
		}

		/// <summary>
		/// True if the mouse went down over the editing area of the cell.
		/// </summary>
		internal bool PointInEditArea
		{
			get { return this.pointInEditArea; }
		}

		/// <summary>
		/// True if the mouse went down over an editor button of the cell.
		/// </summary>
		internal bool PointInButtonArea
		{
			get { return this.pointInButtonArea; }
		}

		/// <summary>
		/// Set to true to keep the mouse message from being processed further.
		/// </summary>
		internal bool EatMessage
		{
			get { return this.eatMessage; }
			set { this.eatMessage = value; }
		}

		/// <summary>
		/// Set to false to keep the parent element from being notified of the mouse down.
		/// </summary>
		internal bool NotifyParentElement
		{
			get { return this.notifyParentElement; }
			set { this.notifyParentElement = value; }
		}

		#endregion // Properties
	}
}
