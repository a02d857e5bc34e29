// Stand-in for the maker's shared library (Infragistics.Win): UI-element enums, border widths, adjustment ranges and draw/creation filters.
using System;
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>The phases of drawing an element a draw filter can take over.</summary>
	[Flags]
	public enum DrawPhase
	{
		/// <summary>No phase.</summary>
		None = 0,
		/// <summary>Before the element draws anything.</summary>
		BeforeDrawElement = 0x1,
		/// <summary>After the element and its children are drawn.</summary>
		AfterDrawElement = 0x2,
	}

	/// <summary>Kinds of glyphs drawn for check boxes and option buttons.</summary>
	public enum GlyphType
	{
		/// <summary>A check box glyph.</summary>
		CheckBox = 0,
		/// <summary>An option button glyph.</summary>
		OptionButton = 1,
	}

	/// <summary>The input device an element query is made for.</summary>
	public enum UIElementInputType
	{
		/// <summary>The mouse.</summary>
		Mouse = 0,
		/// <summary>Touch input.</summary>
		Touch = 1,
	}

	/// <summary>Styles of buttons drawn by elements.</summary>
	public enum UIElementButtonStyle
	{
		/// <summary>The default style.</summary>
		Default = 0,
		/// <summary>A soft three-dimensional button.</summary>
		ButtonSoft = 1,
		/// <summary>A Vista-like button.</summary>
		VistaSoft4 = 2,
	}

	/// <summary>States of buttons drawn by elements.</summary>
	[Flags]
	public enum UIElementButtonState
	{
		/// <summary>Not pressed, not hot.</summary>
		Normal = 0,
		/// <summary>Pressed down.</summary>
		MouseDown = 0x1,
		/// <summary>Under the mouse.</summary>
		MouseOver = 0x2,
	}

	/// <summary>How column headers are drawn.</summary>
	public enum HeaderStyle
	{
		/// <summary>The default style.</summary>
		Default = 0,
		/// <summary>Drawn with the operating system's theme.</summary>
		XPThemed = 1,
		/// <summary>Drawn like Windows Vista headers.</summary>
		WindowsVista = 2,
	}

	/// <summary>
	/// The widths of an element's four borders.
	/// </summary>
	public struct UIElementBorderWidths
	{
		/// <summary>Left border width.</summary>
		public int Left;
		/// <summary>Top border width.</summary>
		public int Top;
		/// <summary>Right border width.</summary>
		public int Right;
		/// <summary>Bottom border width.</summary>
		public int Bottom;

		/// <summary>Creates border widths.</summary>
		public UIElementBorderWidths( int left, int top, int right, int bottom )
		{
			this.Left = left;
			this.Top = top;
			this.Right = right;
			this.Bottom = bottom;
		}
	}

	/// <summary>
	/// How far an element may be resized by dragging, and within what bounds.
	/// </summary>
	public struct UIElementAdjustmentRangeParams
	{
		/// <summary>How far the left edge may move left.</summary>
		public int maxDeltaLeft;
		/// <summary>How far the right edge may move right.</summary>
		public int maxDeltaRight;
		/// <summary>How far the top edge may move up.</summary>
		public int maxDeltaUp;
		/// <summary>How far the bottom edge may move down.</summary>
		public int maxDeltaDown;
		/// <summary>The rectangle the drag indicator may cover horizontally.</summary>
		public Rectangle leftRightAdjustmentBar;
		/// <summary>The rectangle the drag indicator may cover vertically.</summary>
		public Rectangle upDownAdjustmentBar;
	}

	/// <summary>
	/// Lets code take over the drawing of elements.
	/// </summary>
	public interface IUIElementDrawFilter
	{
		/// <summary>Returns the phases of the element's drawing the filter wants.</summary>
		DrawPhase GetPhasesToFilter( ref UIElementDrawParams drawParams );

		/// <summary>Called for each phase wanted; returns true if the filter drew the element.</summary>
		bool DrawElement( DrawPhase drawPhase, ref UIElementDrawParams drawParams );
	}

	/// <summary>
	/// Lets code change the child elements an element creates.
	/// </summary>
	public interface IUIElementCreationFilter
	{
		/// <summary>Called before the element positions its children; returns true to skip the element's own positioning.</summary>
		bool BeforeCreateChildElements( UIElement parent );

		/// <summary>Called after the element positioned its children.</summary>
		void AfterCreateChildElements( UIElement parent );
	}
}
