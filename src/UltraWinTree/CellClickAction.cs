using System;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// <b>Obsolete</b> <i>This enumeration is provided for backward compatibility</i>
	/// </summary>
    public enum CellClickAction
	{
		/// <summary>
		/// <b>Obsolete</b> <i>This member is provided for backward compatibility</i>
		/// </summary>
		Default = 0,

		/// <summary>
		/// <b>Obsolete</b> <i>This member is provided for backward compatibility</i>
		/// </summary>
		EditCell = 1,

		/// <summary>
		/// <b>Obsolete</b> <i>This member is provided for backward compatibility</i>
		/// </summary>
		EditCellSelectText = 2,

		/// <summary>
		/// <b>Obsolete</b> <i>This member is provided for backward compatibility</i>
		/// </summary>
		ActivateCell = 3,

		/// <summary>
		/// <b>Obsolete</b> <i>This member is provided for backward compatibility</i>
		/// </summary>
		SelectNodeOnly = 4
    }
}
