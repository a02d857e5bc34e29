// Stand-in for the UI Automation types (System.Windows.Automation) that Mono lacks (UIAutomationTypes).
using System;

namespace System.Windows.Automation
{
	/// <summary>Identifies the kind of a UI Automation element.</summary>
	public class ControlType
	{
		private readonly string programmaticName;

		private ControlType( string programmaticName )
		{
			this.programmaticName = programmaticName;
		}

		public static readonly ControlType Custom = new ControlType( "ControlType.Custom" );
		public static readonly ControlType DataItem = new ControlType( "ControlType.DataItem" );
		public static readonly ControlType Edit = new ControlType( "ControlType.Edit" );
		public static readonly ControlType Header = new ControlType( "ControlType.Header" );
		public static readonly ControlType HeaderItem = new ControlType( "ControlType.HeaderItem" );
		public static readonly ControlType List = new ControlType( "ControlType.List" );
		public static readonly ControlType Tree = new ControlType( "ControlType.Tree" );

		public override string ToString()
		{
			return this.programmaticName;
		}
	}

	/// <summary>The expanded state of an element that supports the ExpandCollapse pattern.</summary>
	public enum ExpandCollapseState
	{
		Collapsed = 0,
		Expanded = 1,
	}

	/// <summary>The state of an element that supports the Toggle pattern.</summary>
	public enum ToggleState
	{
		Off = 0,
		On = 1,
		Indeterminate = 2,
	}

	/// <summary>Directions in which a fragment's neighbours are reached.</summary>
	public enum NavigateDirection
	{
		Parent = 0,
		NextSibling = 1,
		PreviousSibling = 2,
		FirstChild = 3,
		LastChild = 4,
	}
}

namespace System.Windows.Automation.Text
{
	/// <summary>Units of text by which a text range moves (the namespace is imported by src/).</summary>
	public enum TextUnit
	{
		Character = 0,
		Format = 1,
		Word = 2,
		Line = 3,
		Paragraph = 4,
		Page = 5,
		Document = 6,
	}
}

namespace System.Windows.Automation.Peers
{
	/// <summary>Orientation of an automation peer (the namespace is imported by src/).</summary>
	public enum AutomationOrientation
	{
		None = 0,
		Horizontal = 1,
		Vertical = 2,
	}
}
