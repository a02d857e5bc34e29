using System;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Custom EventArgs class that encapsulates a single <see cref="UltraTreeNode"/> object. Used when the <see cref="UltraTree.ClickNode"/>, <see cref="UltraTree.DoubleClickNode"/>, and <see cref="UltraTree.MouseDownNode"/> events are fired.
	/// </summary>
	/// <seealso cref="NodeEventHandler"/>
	/// <seealso cref="UltraTree.ClickNode"/>
	/// <seealso cref="UltraTree.DoubleClickNode"/>
	/// <seealso cref="UltraTree.MouseDownNode"/>
	public class NodeEventArgs : System.EventArgs
	{
		private UltraTreeNode treeNode;

		/// <summary>
		/// Initializes an instance of the NodeEventArgs class for a specific UltraTreeNode.
		/// </summary>
		/// <param name="treeNode">The UltraTreeNode associated with the event. Returned as <see cref="TreeNode"/></param>
		public NodeEventArgs( UltraTreeNode treeNode )
		{
			this.treeNode = treeNode;
		}


		/// <summary>
		/// Returns the UltraTreeNode associated with the event.
		/// </summary>
		public UltraTreeNode TreeNode
		{
			get{ return this.treeNode; }
		}
	}
}
