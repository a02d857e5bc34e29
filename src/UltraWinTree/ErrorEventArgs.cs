using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinTree.Printing
{
	/// <summary>
	/// Event arguments for the <see cref="UltraTreePrintDocument.Error"/> event, raised when a print operation
	/// cannot be started. Set <see cref="CancelEventArgs.Cancel"/> to prevent the error message from being shown.
	/// </summary>
	public class ErrorEventArgs : CancelEventArgs
	{
		#region Private Members

		private string errorTitle;
		private string errorDescription;

		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="ErrorEventArgs"/> class.
		/// </summary>
		/// <param name="errorTitle">The title of the error message.</param>
		/// <param name="errorDescription">The description of the error.</param>
		public ErrorEventArgs( string errorTitle, string errorDescription )
		{
			this.errorTitle = errorTitle;
			this.errorDescription = errorDescription;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Returns or sets the title of the error message.
		/// </summary>
		public string ErrorTitle
		{
			get { return this.errorTitle; }
			set { this.errorTitle = value; }
		}

		/// <summary>
		/// Returns or sets the description of the error.
		/// </summary>
		public string ErrorDescription
		{
			get { return this.errorDescription; }
			set { this.errorDescription = value; }
		}

		#endregion // Properties
	}
}
