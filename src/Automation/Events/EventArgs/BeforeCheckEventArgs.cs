using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Event arguments for the <see cref="UltraTree.BeforeCheck"/> event. 
	/// </summary>
	/// <seealso cref="UltraTree.BeforeCheck"/>
	public class BeforeCheckEventArgs : CancelableNodeEventArgs
	{
		#region Private Members
		private CheckState newValue;
		#endregion // Private Members

		#region Constructors
		/// <summary>
		/// Initializes an instance of the BeforeCheckEventArgs class.
		/// </summary>
		/// <param name="treeNode">The <see cref="UltraTreeNode"/> whose <see cref="UltraTreeNode.CheckedState"/> is about to be changed.</param>
		public BeforeCheckEventArgs( UltraTreeNode treeNode ) : base( treeNode ){}
		#endregion // Constructors

		#region Properties
		/// <summary>
		/// Gets or sets the state to which the node is being transitioned to.
		/// </summary>
		public CheckState NewValue
		{
			get { return this.newValue; }
			set { this.newValue = value; }
		}
		#endregion  // Properties
	}
}
