using System;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Event arguments for the <see cref="UltraTree.BeforePaste"/> event. 
    /// </summary>
	/// <seealso cref="UltraTree.BeforePaste"/>
	public class BeforePasteEventArgs : CancelableNodesEventArgs
	{
		#region Private Members
		private UltraTreeNode parentNode;
		private int index;
		#endregion // Private Members

		#region Constructors
		/// <summary>
		/// Initializes a new <see cref="BeforePasteEventArgs"/> instance.
		/// </summary>
		/// <param name="nodes">Collection of <see cref="UltraTreeNode"/> instances that are about to be pasted.</param>
		/// <param name="parentNode">Returns the <see cref="UltraTreeNode.ParentNode"/> under which the nodes will be pasted. The value is affected by the <see cref="UltraTreeNode.IsBandNode">IsBandNode</see> property of the nodes being pasted.</param>
		/// <param name="index">Returns the index under the specified <i>parentNode</i> at which the nodes will be pasted.</param>
		public BeforePasteEventArgs(SelectedNodesCollection nodes, UltraTreeNode parentNode, int index) : base(nodes) 
		{
			this.parentNode = parentNode;
			this.index = index;
		}
		#endregion //Constructors

		#region Properties

		/// <summary>
		/// Gets or sets the node to which the nodes are being pasted.
		/// </summary>
		public UltraTreeNode ParentNode
		{
			get { return this.parentNode; }
			set { this.parentNode = value; } 
		}

		/// <summary>
		/// Gets or sets the index within the <see cref="ParentNode"/> at which the nodes will be pasted.
		/// </summary>
		public int Index
		{
			get { return this.index; }
			set { this.index = value; }
		}

		#endregion  // Properties
	}
}
