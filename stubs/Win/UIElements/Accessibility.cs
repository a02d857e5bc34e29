// Stand-in for the maker's shared library (Infragistics.Win): accessibility wrappers for UI elements.
using System;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Base of the accessible objects that stand for parts of a control (nodes, headers). The object handed
	/// to accessibility clients is the wrapper itself; calls are marshalled through a control.
	/// </summary>
	public abstract class AccessibleObjectWrapper : AccessibleObject
	{
		/// <summary>Creates the wrapper.</summary>
		protected AccessibleObjectWrapper()
		{
		}

		/// <summary>The accessible object handed to clients (this wrapper).</summary>
		public AccessibleObject AccessibleObject
		{
			get { return this; }
		}

		/// <summary>The control whose thread the accessible calls run on (none by default).</summary>
		protected virtual Control GetMarshallingControl()
		{
			return null;
		}
	}

	/// <summary>
	/// Accessibility notifications sent to accessibility clients (none are sent by this stand-in).
	/// </summary>
	public static class AccessibilityNotifications
	{
	}
}
