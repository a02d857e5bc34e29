namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Represents the arguments for a node event that is cancellable.
	/// </summary>
	/// <seealso cref="CancelableNodeEventHandler"/>
	public class CancelableNodeEventArgs : System.ComponentModel.CancelEventArgs
	{
		#region Private Members
		private UltraTreeNode treeNode;
		#endregion // Private Members

		#region Constructors
		/// <summary>
		/// Initializes an instance of the CancelableNodeEventArgs class.
		/// </summary>
		/// <param name="treeNode">The UltraTreeNode associated with the event. Returned as <see cref="TreeNode"/></param>
		public CancelableNodeEventArgs( UltraTreeNode treeNode )
		{
			this.treeNode = treeNode;
		}
		#endregion // Constructors

		#region Properties
		/// <summary>
		/// Returns the UltraTreeNode associated with the event.
		/// </summary>
		public UltraTreeNode TreeNode
		{
			get{ return this.treeNode; }
		}
		#endregion  // Properties
	}
}
