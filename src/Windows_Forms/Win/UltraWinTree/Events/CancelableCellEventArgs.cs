using System.ComponentModel;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Encapsulates the members specfic to cancelable cell events.
	/// </summary>
	public abstract class CancelableCellEventArgs : System.ComponentModel.CancelEventArgs
	{
		private UltraTreeNode node = null;
		private UltraTreeNodeColumn column = null;

		/// <summary>
		/// Initializes a new instance of the <see cref="CancelableCellEventArgs"/> class.
		/// </summary>
		/// <param name="node">The node the cell belongs to.</param>
		/// <param name="column">The column that represents the cell.</param>
		public CancelableCellEventArgs(UltraTreeNode node, UltraTreeNodeColumn column)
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
}
