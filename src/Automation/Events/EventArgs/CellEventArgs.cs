using System;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Encapsulates the members specific to cell events.
	/// </summary>
	public abstract class CellEventArgs : EventArgs
	{
		private UltraTreeNode node = null;
		private UltraTreeNodeColumn column = null;

		/// <summary>
		/// Initializes a new instance of the <see cref="CellEventArgs"/> class.
		/// </summary>
		/// <param name="node">The node the cell belongs to.</param>
		/// <param name="column">The column that represents the cell.</param>
		public CellEventArgs(UltraTreeNode node, UltraTreeNodeColumn column)
		{
			this.node = node;
			this.column = column;
		}

		/// <summary>
		/// Gets <see cref="UltraTreeNode"/> the specified column belongs to.
		/// </summary>
		public UltraTreeNode Node
		{
			get { return this.node; }
		}

		/// <summary>
		/// Gets <see cref="UltraTreeNodeColumn"/> that represents the cell.
		/// </summary>
		public UltraTreeNodeColumn Column
		{
			get { return this.column; }
		}

		/// <summary>
		/// Returns the <see cref="UltraTreeNodeCell"/> that generated this event.
		/// </summary>
		public UltraTreeNodeCell Cell
		{
			get 
			{ 
				if ( this.node == null || this.column == null )
					return null;

				return this.node.Cells[this.column];
			}
		}
	}

	/// <summary>
	/// Event parameters for the <see cref="UltraTree.BeforeCellActivate"/> event.
	/// </summary>
	/// <seealso cref="UltraTreeNodeColumn.Activation"/>
	/// <seealso cref="UltraTree.BeforeCellActivate"/>
	public class BeforeCellActivateEventArgs : Infragistics.Win.UltraWinTree.CancelableCellEventArgs
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="BeforeCellActivateEventArgs"/> class.
		/// </summary>
		/// <param name="node">The node the cell belongs to.</param>
		/// <param name="column">The column that represents the cell.</param>
		public BeforeCellActivateEventArgs(UltraTreeNode node, UltraTreeNodeColumn column) : base(node, column){}
	}

	/// <summary>
	/// Event parameters for the <see cref="UltraTree.BeforeCellDeactivate"/> event.
	/// </summary>
	/// <seealso cref="UltraTree.BeforeCellDeactivate"/>
	public class BeforeCellDeactivateEventArgs : Infragistics.Win.UltraWinTree.CancelableCellEventArgs
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="BeforeCellDeactivateEventArgs"/> class.
		/// </summary>
		/// <param name="node">The node the cell belongs to.</param>
		/// <param name="column">The column that represents the cell.</param>
		public BeforeCellDeactivateEventArgs(UltraTreeNode node, UltraTreeNodeColumn column) : base(node, column){}
	}
}
