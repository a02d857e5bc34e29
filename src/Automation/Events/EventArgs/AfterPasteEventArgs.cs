namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Event arguments for the <see cref="UltraTree.AfterPaste"/> event.
	/// </summary>
	/// <seealso cref="UltraTree.AfterPaste"/>
	public class AfterPasteEventArgs : NodesEventArgs
	{
		#region Private Members
		private bool selectPastedNodes = false;
		#endregion //Private Members

		#region Constructors
		/// <summary>
		/// Initializes a new <see cref="AfterPasteEventArgs"/> instance.
		/// </summary>
		/// <param name="nodes">Collection of <see cref="UltraTreeNode"/> instances that were pasted.</param>
		public AfterPasteEventArgs(SelectedNodesCollection nodes) : base(nodes)
		{
		}
		#endregion //Constructors

		#region Properties
		/// <summary>
		/// Gets or sets the value that indicates whether the pasted nodes should be selected.
		/// </summary>
		public bool SelectPastedNodes
		{
			get { return this.selectPastedNodes; }
			set { this.selectPastedNodes = value; } 
		}
		#endregion // Properties
	}
}
