using System;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Event arguments for the <see cref="UltraTree.AfterSelect"/> event.
	/// </summary>
	/// <seealso cref="UltraTree.AfterSelect"/>
	public class SelectEventArgs : System.EventArgs
	{
		private SelectedNodesCollection newSelections;

		/// <summary>
		/// Initializes an instance of the SelectEventArgs class.
		/// </summary>
		/// <param name="newSelections">The newSelections being selected.</param>
		public SelectEventArgs( SelectedNodesCollection newSelections )
		{
			this.newSelections = newSelections;
		}

		/// <summary>
		/// Returns an array of <see cref="UltraTreeNode"/> objects that have changed in their selection state. The node that was being changed is returned in the <b>SelectedNodes</b> collection.
		/// </summary>
		public SelectedNodesCollection NewSelections
		{
			get{ return this.newSelections; }
		}
	}
}
