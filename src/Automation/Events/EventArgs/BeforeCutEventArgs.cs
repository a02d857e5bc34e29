namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Event arguments for the <see cref="UltraTree.BeforeCut"/> event. 
    /// </summary>
	/// <seealso cref="UltraTree.BeforeCut"/>
	public class BeforeCutEventArgs : CancelableNodesEventArgs
	{
		#region Constructors
		/// <summary>
		/// Initializes a new <see cref="BeforeCutEventArgs"/> instance.
		/// </summary>
		/// <param name="nodes">Collection of <see cref="UltraTreeNode"/> instances that are about to be cut to the clipboard.</param>
		public BeforeCutEventArgs(SelectedNodesCollection nodes) : base(nodes)
		{
		}
		#endregion //Constructors
	}
}
