using System;

namespace Infragistics.Win.UltraWinTree.Printing
{
	/// <summary>
	/// Delegate for handling the <see cref="UltraTreePrintDocument.InitializeTree"/> event.
	/// </summary>
	public delegate void InitializeTreeEventHandler( object sender, InitializeTreeEventArgs e );
}
