using System;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Event arguments for the <see cref="UltraTree.PasteError"/> event. 
	/// </summary>
	public class PasteErrorEventArgs : NodesEventArgs
	{
		#region Private Memebers
		private System.Exception exception;
		private bool displayErrorMessage = true; 
		#endregion // Private Memebers

		#region Constructor
		/// <summary>
		/// Initializes a new <see cref="PasteErrorEventArgs"/> instance.
		/// </summary>
		/// <param name="nodes">Collection of <see cref="UltraTreeNode"/> instances that are about to be pasted.</param>
		/// <param name="exception">An <see cref="Exception"/> object that represents the error that caused the <see cref="UltraTree.PasteError"/> event. </param>
		public PasteErrorEventArgs(SelectedNodesCollection nodes, System.Exception exception) : base(nodes)
		{
			this.exception = exception;
		}
		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Returns the exception that caused the <see cref="UltraTree.PasteError"/> event.
		/// </summary>
		public System.Exception Exception
		{
			get { return this.exception; }
		}

		/// <summary>
		/// Gets or sets the value that determines if an error message is displayed when an error occurs during the paste operation.
		/// </summary>
		public bool DisplayErrorMessage
		{
			get { return this.displayErrorMessage; }
			set { this.displayErrorMessage = value; } 
		}
		#endregion // Properties
	}
}
