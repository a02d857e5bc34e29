using System;

namespace Infragistics.Win.UltraWinTree.Printing
{
	/// <summary>
	/// Delegate for handling the <see cref="UltraTreePrintDocument.Error"/> event.
	/// </summary>
	public delegate void ErrorEventHandler( object sender, ErrorEventArgs e );
}
