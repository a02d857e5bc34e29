using System;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Event arguments for a data bound <see cref="UltraTreeNode"/> being initialized.
	/// </summary>
	public class InitializeDataNodeEventArgs : EventArgs
	{
		private UltraTreeNode node;
		private bool reinitialize;

		internal InitializeDataNodeEventArgs( UltraTreeNode node, bool reinitialize )
		{
			this.node = node;
			this.reinitialize = reinitialize;
		}

		/// <summary>
		/// Returns true if the tree is printing.
		/// </summary>
		public bool IsPrinting
		{
			get
			{
				UltraTree tree = this.node.Control;

				if ( tree == null )
					return false;

				return tree.IsPrint;
			}
		}

		/// <summary>
		/// Returns the node that is being initialized.
		/// </summary>
		public UltraTreeNode Node
		{
			get{ return this.node; }
		}

		/// <summary>
		/// Returns true if the node has been initialized before.
		/// </summary>
		public bool Reinitialize
		{
			get{ return this.reinitialize; }
		}
	}
}
