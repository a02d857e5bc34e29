#region Using directives
using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
#endregion // Using directives

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The option button of a node whose style is <see cref="NodeStyle.OptionButton"/>. Clicking it sets the
	/// node's <see cref="UltraTreeNode.CheckedState"/> to its next value, which checks the node and unchecks the
	/// other option button of its nodes collection (or unchecks the node if it was checked).
	/// </summary>
	public class NodeOptionButtonUIElement : OptionButtonUIElement
	{
		#region Constructor

		/// <summary>
		/// Creates the element.
		/// </summary>
		/// <param name="parent">The parent element (the node's <see cref="TreeNodeUIElement"/>).</param>
		public NodeOptionButtonUIElement( UIElement parent )
			: base( parent )
		{
		}

		#endregion // Constructor

		#region Properties

		#region Node

		/// <summary>
		/// The node the option button belongs to.
		/// </summary>
		public UltraTreeNode Node
		{
			get { return (UltraTreeNode)this.GetContext( typeof( UltraTreeNode ) ); }
		}

		#endregion // Node

		#endregion // Properties

		#region Overrides

		#region OnClick

		/// <summary>
		/// Sets the node's checked state when the button is clicked after a left button press.
		/// </summary>
		protected override void OnClick( )
		{
			if ( this.leftButtonDown )
				this.DoClick( );

			this.leftButtonDown = false;
		}

		#endregion // OnClick

		#region DrawFocus

		/// <summary>
		/// The option button draws no focus rectangle (the node shows the focus).
		/// </summary>
		protected override void DrawFocus( ref UIElementDrawParams drawParams )
		{
		}

		#endregion // DrawFocus

		#region DrawBackColor

		/// <summary>
		/// The option button shows the node's background behind it.
		/// </summary>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		#endregion // DrawBackColor

		#region DrawImageBackground

		/// <summary>
		/// The option button shows the node's background behind it.
		/// </summary>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
		}

		#endregion // DrawImageBackground

		#endregion // Overrides

		#region Private Methods

		#region DoClick

		// Gives the node its next checked state. The node's CheckedState setter fires BeforeCheck (which may cancel)
		// and AfterCheck and keeps the single checked option button of the parent collection.
		//
		private void DoClick( )
		{
			UltraTreeNode node = this.Node;

			if ( null == node || null == node.Control || ! node.EnabledResolved )
				return;

			node.CheckedState = node.NewCheckValue;

			this.CheckState = node.CheckedState;
		}

		#endregion // DoClick

		#endregion // Private Methods
	}
}
