using System;

namespace Infragistics.Win.UltraWinTree.Printing
{
	/// <summary>
	/// Event arguments for the <see cref="UltraTreePrintDocument.InitializeTree"/> event, raised when the tree
	/// that is printed has been created and initialized from the source tree.
	/// </summary>
	public class InitializeTreeEventArgs : EventArgs
	{
		#region Private Members

		private UltraTree tree;

		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="InitializeTreeEventArgs"/> class.
		/// </summary>
		/// <param name="tree">The tree that is printed.</param>
		public InitializeTreeEventArgs( UltraTree tree )
		{
			this.tree = tree;
		}

		#endregion // Constructor

		#region Tree

		/// <summary>
		/// Returns the tree that is printed; its settings may be changed before printing starts.
		/// </summary>
		public UltraTree Tree
		{
			get { return this.tree; }
		}

		#endregion // Tree
	}
}
