namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Event arguments for the <see cref="UltraTree.AfterCopy"/> event. 
    /// </summary>
	/// <seealso cref="UltraTree.AfterCopy"/>
	public class AfterCopyEventArgs : NodesEventArgs
	{
		#region Constructors
		/// <summary>
		/// Initializes a new <see cref="AfterCopyEventArgs"/> instance.
		/// </summary>
		/// <param name="nodes">Collection of <see cref="UltraTreeNode"/> instances that were copied to the clipboard.</param>
		public AfterCopyEventArgs(SelectedNodesCollection nodes) : base(nodes)
		{
		}
		#endregion //Constructors
	}
}
