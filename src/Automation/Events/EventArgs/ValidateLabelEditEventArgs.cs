using System.Windows.Forms;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The event arguments for the <see cref="UltraTree.ValidateLabelEdit"/> event.
	/// </summary>
	public class ValidateLabelEditEventArgs : CancelEventArgs
	{
		#region Private members

		private string labelEditText;
		private string originalText;
		private UltraTreeNode node;
		private bool stayInEditMode;

		#endregion // Private members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="ValidateLabelEditEventArgs"/> class.
		/// </summary>
		/// <param name="labelEditText">Returned by the <see cref="LabelEditText"/> property.</param>
		/// <param name="originalText">Returned by the <see cref="OriginalText"/> property.</param>
		/// <param name="node">The instance of the <see cref="UltraTreeNode"/> whose label is being edited.</param>
		public ValidateLabelEditEventArgs(string labelEditText, string originalText, UltraTreeNode node)
		{
			this.labelEditText = labelEditText;
			this.originalText = originalText;
			this.node = node;
		}

		#endregion // Constructor

		#region Properties
		
		/// <summary>
		/// Returns the updated label for the <see cref="Node"/>.
		/// </summary>
		public string LabelEditText
		{
			get { return this.labelEditText; }
			set { this.labelEditText = value; }
		}

		/// <summary>
		/// Returns the initial value of the <see cref="Node"/>'s <see cref="UltraTreeNode.Text"/> property.
		/// </summary>
		public string OriginalText
		{
			get { return this.originalText; }
		}

		/// <summary>
		/// Provides an option to keep the label edit textbox editable even if any validation
		/// fails. For example, this can be used to keep the label edit textbox editable if
		/// text entered by the user is invalid.
		/// </summary>
		public bool StayInEditMode
		{
			get { return this.stayInEditMode; }
			set { this.stayInEditMode = value; }
		}

		#region Node

		/// <summary>
		/// The instance of the node that is being edited.
		/// </summary>
		public UltraTreeNode Node
		{
			get { return this.node; }
		}

		#endregion // Node

		#endregion // Properties
	}
}
