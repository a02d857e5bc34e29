using System;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// <b>Obsolete</b> <i>This enumeration is provided for backward compatibility</i>
	/// </summary>
	public enum AllowCellEdit 
	{
		/// <summary>
		/// <b>Obsolete</b> <i>This member is provided for backward compatibility</i>
		/// </summary>
		Default,

		/// <summary>
		/// <b>Obsolete</b> <i>This member is provided for backward compatibility</i>
		/// </summary>
        ActivateOnly,

		/// <summary>
		/// <b>Obsolete</b> <i>This member is provided for backward compatibility</i>
		/// </summary>
		Disabled,

		/// <summary>
		/// <b>Obsolete</b> <i>This member is provided for backward compatibility</i>
		/// </summary>
		ReadOnly,

		/// <summary>
		/// <b>Obsolete</b> <i>This member is provided for backward compatibility</i>
		/// </summary>
		Full		
	}
}
