// Stand-in for the maker's shared library (Infragistics.Win): the plain enums the tree names.
using System;

namespace Infragistics.Win
{
	/// <summary>A boolean that may be left at its default, to be resolved elsewhere.</summary>
	public enum DefaultableBoolean { Default = 0, True = 1, False = 2 }

	/// <summary>Horizontal alignment.</summary>
	public enum HAlign { Default = 0, Left = 1, Center = 2, Right = 3 }

	/// <summary>Vertical alignment.</summary>
	public enum VAlign { Default = 0, Top = 1, Middle = 2, Bottom = 3 }

	/// <summary>The border style of an element.</summary>
	public enum UIElementBorderStyle { Default = 0, None, Solid, Inset, Raised, InsetSoft, RaisedSoft, Dotted, Dashed, Rounded1 }

	/// <summary>How text that does not fit is trimmed.</summary>
	public enum TextTrimming { Default = 0, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }

	/// <summary>How colours are rendered.</summary>
	public enum ColorRenderMode { Default = 0, RenderColorsAsIs, Monochrome }

	/// <summary>The area where a notification badge is preferably shown.</summary>
	public enum DisplayArea { Default = 0, AutoPosition, ImageArea, TextArea }

	/// <summary>The position where a notification badge is preferably shown.</summary>
	public enum DisplayPosition { Default = 0, TopLeft, TopRight, BottomLeft, BottomRight }

	/// <summary>Identifies a scroll bar.</summary>
	public enum ScrollBarType { vertical = 0, horizontal = 1 }

	/// <summary>Where the tab key moves the focus to.</summary>
	public enum TabNavigation { Default = 0, NextCell, NextControl }

	/// <summary>When editor buttons are shown.</summary>
	public enum ShowEditorButtons { Default = 0, Never, Always, Active, HotTracked, ActiveAndHotTracked, LabelEditOnly }

	/// <summary>Where component settings are saved.</summary>
	public enum SaveSettingsFormat { Application = 0, IsolatedStorage = 1 }

	/// <summary>How tool tips are drawn.</summary>
	public enum ToolTipDisplayStyle { Default = 0, Standard, WindowsVista }

	/// <summary>Modifier keys, combinable.</summary>
	[Flags]
	public enum SpecialKeys { None = 0, Shift = 1, Ctrl = 2, Alt = 4, ShiftCtrl = Shift | Ctrl, ShiftAlt = Shift | Alt, CtrlAlt = Ctrl | Alt, All = Shift | Ctrl | Alt }

	/// <summary>The areas near the edges where dragging scrolls the control.</summary>
	[Flags]
	public enum ScrollDragArea { None = 0, VerticalTop = 1, VerticalBottom = 2, HorizontalLeft = 4, HorizontalRight = 8 }

	/// <summary>The selection behaviour of an item.</summary>
	public enum SelectType { Default = 0, None, Single, Extended, SingleAutoDrag, ExtendedAutoDrag }

	/// <summary>An alpha blending setting of an appearance property.</summary>
	public enum Alpha { Default = 0, UseAlphaLevel, Opaque, Transparent }

	/// <summary>Whether alpha blending is used.</summary>
	public enum AlphaBlendMode { Default = 0, Optimized, Standard, Disabled }

	/// <summary>The style of a background gradient.</summary>
	public enum GradientStyle { Default = 0, None, Vertical, Horizontal, BackwardDiagonal, ForwardDiagonal, Elliptical, Rectangular, Circular, VerticalBump, HorizontalBump }

	/// <summary>What a background gradient is aligned with.</summary>
	public enum GradientAlignment { Default = 0, Element, Client, Container, Form }

	/// <summary>The hatch style of a background.</summary>
	public enum BackHatchStyle { Default = 0, None, Horizontal, Vertical, Cross, DiagonalCross }

	/// <summary>How a background image is drawn.</summary>
	public enum ImageBackgroundStyle { Default = 0, Centered, Tiled, Stretched }

	/// <summary>What a background image is positioned against.</summary>
	public enum ImageBackgroundOrigin { Default = 0, Element, Client, Container, Form }
}
