using System;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// <b>Obsolete</b> <i>This delegate is provided for backward compatibility</i>
	/// </summary>
    public delegate void ChangedEventHandler(object sender, EventArgs e);
}
