using System;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Delegate for handling the <see cref="UltraTree.ValidateLabelEdit"/> event.
	/// </summary>
	public delegate void ValidateLabelEditEventHandler( object sender, ValidateLabelEditEventArgs e );
}
