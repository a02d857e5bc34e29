namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Event arguments for the <see cref="UltraTree.AfterCut"/> event. 
    /// </summary>
	/// <seealso cref="UltraTree.AfterCut"/>
	public class AfterCutEventArgs : NodesEventArgs
	{
		#region Constructors
		/// <summary>
		/// Initializes a new <see cref="AfterCutEventArgs"/> instance.
		/// </summary>
		/// <param name="nodes">Collection of <see cref="UltraTreeNode"/> instances that were cut to the clipboard.</param>
		public AfterCutEventArgs(SelectedNodesCollection nodes) : base(nodes)
		{
		}
		#endregion //Constructors
	}
}
