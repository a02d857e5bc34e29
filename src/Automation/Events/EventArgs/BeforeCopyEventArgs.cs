namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Event arguments for the <see cref="UltraTree.BeforeCopy"/> event. 
    /// </summary>
	/// <seealso cref="UltraTree.BeforeCopy"/>
	public class BeforeCopyEventArgs : CancelableNodesEventArgs
	{
		#region Constructors
		/// <summary>
		/// Initializes a new <see cref="BeforeCopyEventArgs"/> instance.
		/// </summary>
		/// <param name="nodes">Collection of <see cref="UltraTreeNode"/> instances that are about to be copied to the clipboard.</param>
		public BeforeCopyEventArgs(SelectedNodesCollection nodes) : base(nodes)
		{
		}
		#endregion //Constructors
	}
}
