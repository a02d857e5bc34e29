using System;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Represents the node event arguments.
	/// </summary>
	public class NodesEventArgs : System.EventArgs
	{
		#region Private Memebers
		private SelectedNodesCollection nodes;
		#endregion // Private Memebers

		#region Constructor
		/// <summary>
		/// Initializes an instance of the NodesEventArgs class for an UltraTreeNode array.
		/// </summary>
		/// <param name="nodes">The nodes associated with the event. Returned as <see cref="Nodes"/></param>
		public NodesEventArgs( SelectedNodesCollection nodes )
		{
			this.nodes = nodes;
		}
		#endregion // Constructor

		#region Properties
		/// <summary>
		/// Gets the collection of <see cref="UltraTreeNode"/> instances associated with the event.
		/// </summary>
		public SelectedNodesCollection Nodes
		{
			get{ return this.nodes; }
		} 
		#endregion  // Properties
	}
}
