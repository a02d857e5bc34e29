namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Event arguments for the <see cref="UltraTree.BeforeNodesDeleted"/> event.
	/// </summary>
	/// <seealso cref="UltraTree.BeforeNodesDeleted"/>
	public class BeforeNodesDeletedEventArgs : System.ComponentModel.CancelEventArgs
	{
		#region Private Members
		private UltraTreeNode[] nodes;
		private bool displayPromptMsg;
		#endregion // Private Members

		#region Constructors
		/// <summary>
		/// Initializes an instance of the BeforeNodesDeletedEventArgs class.
		/// </summary>
		/// <param name="nodes">The nodes to be deleted</param>
		/// <param name="displayPromptMsg">Controls whether to display the default prompt asking the user if they are sure they want to delete the nodes.</param>
		public BeforeNodesDeletedEventArgs( UltraTreeNode[] nodes, bool displayPromptMsg )
		{
			this.nodes = nodes;
			this.displayPromptMsg = displayPromptMsg;
		}
		#endregion // Constructors

		#region Properties

		/// <summary>
		/// Returns the nodes to be deleted
		/// </summary>
		public UltraTreeNode[] Nodes
		{
			get { return this.nodes; }
		}


		/// <summary>
		/// Controls whether to display the default prompt asking the user if they are sure they want to delete the nodes.
		/// </summary>
		public bool DisplayPromptMsg
		{
			get{ return displayPromptMsg; }
			set{ displayPromptMsg = value; }
		}
		#endregion // Properties
	}
}
