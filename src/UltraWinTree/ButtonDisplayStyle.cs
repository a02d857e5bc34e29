using System;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// <b>Obsolete</b> <i>This enumeration is provided for backward compatibility</i>
	/// </summary>
    public enum ButtonDisplayStyle
	{
		/// <summary>
		/// <b>Obsolete</b> <i>This member is provided for backward compatibility</i>
		/// </summary>
		Always = 0,

		/// <summary>
		/// <b>Obsolete</b> <i>This member is provided for backward compatibility</i>
		/// </summary>
		OnMouseEnter = 1,

		/// <summary>
		/// <b>Obsolete</b> <i>This member is provided for backward compatibility</i>
		/// </summary>
		OnCellActivate = 2,

		/// <summary>
		/// <b>Obsolete</b> <i>This member is provided for backward compatibility</i>
		/// </summary>
		OnNodeActivate = 3
    }
}
