using System;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// <b>Obsolete</b> <i>This enumeration is provided for backward compatibility</i>
	/// </summary>
	public enum AutoFitColumns
	{
		/// <summary>
		/// <b>Obsolete</b> <i>This member is provided for backward compatibility</i>
		/// </summary>
        None,

		/// <summary>
		/// <b>Obsolete</b> <i>This member is provided for backward compatibility</i>
		/// </summary>
		ResizeAllColumns
    }
}
