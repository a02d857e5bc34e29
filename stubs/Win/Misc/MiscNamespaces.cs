// Stand-in for the maker's shared library (Infragistics.Win.UltraMessageBox, .CalcEngine, .Revisions, .UltraWinToolTip, .Misc): the message box, and the namespaces src/ imports without naming a type in them.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraMessageBox
{
	/// <summary>Shows message boxes; this stand-in shows the standard Windows Forms message box.</summary>
	public static class UltraMessageBoxManager
	{
		public static DialogResult Show( string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon )
		{
			return MessageBox.Show( text, caption, buttons, icon );
		}

		public static DialogResult Show( IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon )
		{
			return MessageBox.Show( owner, text, caption, buttons, icon );
		}
	}
}

namespace Infragistics.Win.CalcEngine
{
	/// <summary>A formula calculation manager. None is ever connected to the tree.</summary>
	public interface IUltraCalcManager
	{
	}
}

namespace Infragistics.Win.Revisions
{
	// src/ only imports this namespace; this marker lets the import resolve.
	internal static class NamespaceMarker { }
}

namespace Infragistics.Win.UltraWinToolTip
{
	/// <summary>Where a tool tip is placed relative to its control.</summary>
	public enum ToolTipLocation
	{
		Default = 0,
		Cursor,
	}
}

namespace Infragistics.Win.Misc
{
	/// <summary>The orientation of a misc control's content.</summary>
	public enum ContentOrientation
	{
		Horizontal = 0,
		Vertical,
	}
}
