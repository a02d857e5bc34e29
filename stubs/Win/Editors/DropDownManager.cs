// Stand-in for the maker's shared library (Infragistics.Win): the manager of editor drop-downs; the stand-in editors open none.
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>Keeps track of the drop-down an editor shows for a control. The stand-in editors show no drop-downs.</summary>
	public static class DropDownManager
	{
		/// <summary>Returns the control of the drop-down open for <paramref name="owner"/>, or null when none is open.</summary>
		public static Control GetCurrentDropDownControl( Control owner )
		{
			return null;
		}

		/// <summary>Closes the drop-down open for <paramref name="owner"/>, if any.</summary>
		public static void CloseDropDown( Control owner )
		{
		}
	}
}
