using System.ComponentModel;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Represents the arguments for a selected <see cref="UltraTreeNode"/> event that is cancellable.
	/// </summary>
	public class CancelableNodesEventArgs : System.ComponentModel.CancelEventArgs
	{
		#region Private Members
		private SelectedNodesCollection nodes;
		#endregion // Private Members

		#region Constructors
		/// <summary>
		/// Initializes an instance of the CancelableNodesEventArgs class.
		/// </summary>
		/// <param name="nodes">The nodes associated with the event. Returned as <see cref="Nodes"/></param>
		public CancelableNodesEventArgs( SelectedNodesCollection nodes )
		{
			this.nodes = nodes;
		}
		#endregion // Constructors

		#region Properties
		/// <summary>
		/// Gets the collection of <see cref="UltraTreeNode"/> instances associated with the event.
		/// </summary>
		public SelectedNodesCollection Nodes
		{
			get { return this.nodes; }
		}
		#endregion  // Properties
	}
}
