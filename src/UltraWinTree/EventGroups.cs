using System;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// <b>Obsolete</b> <i>This enumeration is provided for backward compatibility</i>
	/// </summary>
    public enum EventGroups
	{
		/// <summary>
		/// <b>Obsolete</b> <i>This member is provided for backward compatibility</i>
		/// </summary>
        AllEvents,

		/// <summary>
		/// <b>Obsolete</b> <i>This member is provided for backward compatibility</i>
		/// </summary>
        BeforeEvents,

		/// <summary>
		/// <b>Obsolete</b> <i>This member is provided for backward compatibility</i>
		/// </summary>
        AfterEvents
    }
}
