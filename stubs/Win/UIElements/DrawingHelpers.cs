// Stand-in for the maker's shared library (Infragistics.Win, Infragistics.Win.UltraImageEditor): drawing helpers (DrawUtility, DpiUtilities, XPThemes, WindowsVistaColorTable, ColorSelector).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	#region GdiDrawStringFlags

	/// <summary>Options for measuring and drawing strings.</summary>
	[Flags]
	public enum GdiDrawStringFlags
	{
		/// <summary>Measure and draw with GDI+ (System.Drawing).</summary>
		None = 0,
		/// <summary>Measure and draw with GDI (TextRenderer).</summary>
		UseGdi = 0x1,
	}

	#endregion // GdiDrawStringFlags

	#region DrawUtility

	/// <summary>
	/// Helpers for measuring, aligning and sizing while drawing elements.
	/// </summary>
	public static class DrawUtility
	{
		/// <summary>Moves <paramref name="rect"/> horizontally inside <paramref name="containingRect"/> by the alignment.</summary>
		public static void AdjustHAlign( HAlign hAlign, ref Rectangle rect, Rectangle containingRect )
		{
			if ( hAlign == HAlign.Center )
				rect.X = containingRect.X + ( containingRect.Width - rect.Width ) / 2;
			else if ( hAlign == HAlign.Right )
				rect.X = containingRect.Right - rect.Width;
			else
				rect.X = containingRect.X;
		}

		/// <summary>Moves <paramref name="rect"/> vertically inside <paramref name="containingRect"/> by the alignment.</summary>
		public static void AdjustVAlign( VAlign vAlign, ref Rectangle rect, Rectangle containingRect )
		{
			if ( vAlign == VAlign.Middle )
				rect.Y = containingRect.Y + ( containingRect.Height - rect.Height ) / 2;
			else if ( vAlign == VAlign.Bottom )
				rect.Y = containingRect.Bottom - rect.Height;
			else
				rect.Y = containingRect.Y;
		}

		/// <summary>Measures a single line of text.</summary>
		public static SizeF MeasureString( Graphics graphics, string text, Font font, GdiDrawStringFlags flags )
		{
			if ( string.IsNullOrEmpty( text ) || font == null )
				return SizeF.Empty;

			if ( ( flags & GdiDrawStringFlags.UseGdi ) != 0 || graphics == null )
				return TextRenderer.MeasureText( text, font, new Size( int.MaxValue, int.MaxValue ), TextFormatFlags.NoPrefix );

			return graphics.MeasureString( text, font );
		}

		/// <summary>Measures text wrapped to <paramref name="width"/>.</summary>
		public static SizeF MeasureString( Graphics graphics, string text, Font font, int width, GdiDrawStringFlags flags )
		{
			if ( string.IsNullOrEmpty( text ) || font == null )
				return SizeF.Empty;

			if ( ( flags & GdiDrawStringFlags.UseGdi ) != 0 || graphics == null )
				return TextRenderer.MeasureText( text, font, new Size( Math.Max( 1, width ), int.MaxValue ), TextFormatFlags.NoPrefix | TextFormatFlags.WordBreak );

			return graphics.MeasureString( text, font, Math.Max( 1, width ) );
		}

		/// <summary>Returns the string measuring/drawing flags for the control (GDI+ here).</summary>
		public static GdiDrawStringFlags GetGdiDrawStringFlags( Control control )
		{
			return GdiDrawStringFlags.None;
		}

		/// <summary>Widths of borders of the style on every side.</summary>
		public static UIElementBorderWidths CalculateBorderWidths( UIElementBorderStyle borderStyle )
		{
			return CalculateBorderWidths( borderStyle, Border3DSide.All );
		}

		/// <summary>Widths of borders of the style on the given sides (one pixel per drawn side).</summary>
		public static UIElementBorderWidths CalculateBorderWidths( UIElementBorderStyle borderStyle, Border3DSide sides )
		{
			if ( borderStyle == UIElementBorderStyle.None || borderStyle == UIElementBorderStyle.Default )
				return new UIElementBorderWidths();

			int width = 1;

			return new UIElementBorderWidths(
				( sides & Border3DSide.Left ) != 0 ? width : 0,
				( sides & Border3DSide.Top ) != 0 ? width : 0,
				( sides & Border3DSide.Right ) != 0 ? width : 0,
				( sides & Border3DSide.Bottom ) != 0 ? width : 0 );
		}

		/// <summary>Widths of the borders of a button of the style (two pixels per drawn side).</summary>
		public static UIElementBorderWidths CalculateButtonBorderWidths( UIElementButtonStyle buttonStyle, UIElementButtonState buttonState, Border3DSide sides, Control control, bool includeFocusRect )
		{
			int width = 2;
			return new UIElementBorderWidths(
				( sides & Border3DSide.Left ) != 0 ? width : 0,
				( sides & Border3DSide.Top ) != 0 ? width : 0,
				( sides & Border3DSide.Right ) != 0 ? width : 0,
				( sides & Border3DSide.Bottom ) != 0 ? width : 0 );
		}

		/// <summary>Returns a graphics for measuring on behalf of the control; release it with <see cref="ReleaseCachedGraphics"/>.</summary>
		public static Graphics GetCachedGraphics( Control control )
		{
			if ( control != null && !control.IsDisposed && control.IsHandleCreated )
			{
				try
				{
					return control.CreateGraphics();
				}
				catch ( Exception )
				{
				}
			}

			return Graphics.FromImage( new Bitmap( 1, 1 ) );
		}

		/// <summary>Releases a graphics obtained from <see cref="GetCachedGraphics"/>.</summary>
		public static void ReleaseCachedGraphics( Graphics graphics )
		{
			if ( graphics != null )
				graphics.Dispose();
		}
	}

	#endregion // DrawUtility

	#region DpiUtilities

	/// <summary>
	/// Scales sizes designed at 96 dpi to the dpi of a control.
	/// </summary>
	public static class DpiUtilities
	{
		private const float DefaultDpi = 96f;
		private static float systemDpi;

		/// <summary>The dpi of the system (96 where it cannot be read).</summary>
		public static float GetSystemDpi()
		{
			if ( systemDpi <= 0 )
			{
				try
				{
					using ( Bitmap bitmap = new Bitmap( 1, 1 ) )
					using ( Graphics graphics = Graphics.FromImage( bitmap ) )
						systemDpi = graphics.DpiX;
				}
				catch ( Exception )
				{
				}

				if ( systemDpi <= 0 )
					systemDpi = DefaultDpi;
			}

			return systemDpi;
		}

		private static float GetScale( Control control )
		{
			float dpi = DefaultDpi;

			if ( control != null && !control.IsDisposed && control.IsHandleCreated )
			{
				try
				{
					using ( Graphics graphics = control.CreateGraphics() )
						dpi = graphics.DpiX;
				}
				catch ( Exception )
				{
					dpi = GetSystemDpi();
				}
			}
			else
				dpi = GetSystemDpi();

			return dpi <= 0 ? 1f : dpi / DefaultDpi;
		}

		/// <summary>Scales a value designed at 96 dpi to the control's dpi.</summary>
		public static int ConvertToScaledDpi( Control control, int value )
		{
			float scale = GetScale( control );
			return scale == 1f ? value : (int)Math.Round( value * scale );
		}

		/// <summary>Scales a size designed at 96 dpi to the control's dpi.</summary>
		public static Size ConvertToScaledDpi( Control control, Size size )
		{
			float scale = GetScale( control );
			return scale == 1f ? size : new Size( (int)Math.Round( size.Width * scale ), (int)Math.Round( size.Height * scale ) );
		}
	}

	#endregion // DpiUtilities

	#region XPThemes

	/// <summary>
	/// Whether operating system themes can be used (they are not by this stand-in).
	/// </summary>
	public static class XPThemes
	{
		/// <summary>True if the system supports themes.</summary>
		public static bool ThemesSupported { get { return false; } }

		/// <summary>True if a theme is active.</summary>
		public static bool IsThemeActive { get { return false; } }

		/// <summary>True if the application's controls are themed.</summary>
		public static bool AppControlsThemeThemed { get { return Application.RenderWithVisualStyles; } }
	}

	#endregion // XPThemes

	#region WindowsVistaColorTable

	/// <summary>
	/// Colors used to draw tree nodes in the Windows Vista look.
	/// </summary>
	public class WindowsVistaColorTable
	{
		private static readonly WindowsVistaColorTable colors = new WindowsVistaColorTable();

		/// <summary>The shared color table.</summary>
		public static WindowsVistaColorTable Colors { get { return colors; } }

		/// <summary>Top of the gradient behind a selected node.</summary>
		public Color TreeNodeSelectedBackColorLight { get { return Color.FromArgb( 241, 247, 253 ); } }
		/// <summary>Bottom of the gradient behind a selected node.</summary>
		public Color TreeNodeSelectedBackColorDark { get { return Color.FromArgb( 203, 228, 252 ); } }
		/// <summary>Outer border of a selected node.</summary>
		public Color TreeNodeSelectedBorderColorOuter { get { return Color.FromArgb( 132, 172, 221 ); } }
		/// <summary>Inner border of a selected node.</summary>
		public Color TreeNodeSelectedBorderColorInner { get { return Color.FromArgb( 235, 244, 253 ); } }

		/// <summary>Top of the gradient behind a selected node when the control lacks focus.</summary>
		public Color TreeNodeSelectedNoFocusBackColorLight { get { return Color.FromArgb( 248, 248, 248 ); } }
		/// <summary>Bottom of the gradient behind a selected node when the control lacks focus.</summary>
		public Color TreeNodeSelectedNoFocusBackColorDark { get { return Color.FromArgb( 229, 229, 229 ); } }
		/// <summary>Outer border of a selected node when the control lacks focus.</summary>
		public Color TreeNodeSelectedNoFocusBorderColorOuter { get { return Color.FromArgb( 217, 217, 217 ); } }
		/// <summary>Inner border of a selected node when the control lacks focus.</summary>
		public Color TreeNodeSelectedNoFocusBorderColorInner { get { return Color.FromArgb( 250, 250, 250 ); } }

		/// <summary>Top of the gradient behind a hot tracked node.</summary>
		public Color TreeNodeHotTrackBackColorLight { get { return Color.FromArgb( 250, 251, 253 ); } }
		/// <summary>Bottom of the gradient behind a hot tracked node.</summary>
		public Color TreeNodeHotTrackBackColorDark { get { return Color.FromArgb( 235, 243, 253 ); } }
		/// <summary>Outer border of a hot tracked node.</summary>
		public Color TreeNodeHotTrackBorderColorOuter { get { return Color.FromArgb( 184, 214, 251 ); } }
		/// <summary>Inner border of a hot tracked node.</summary>
		public Color TreeNodeHotTrackBorderColorInner { get { return Color.FromArgb( 252, 253, 254 ); } }

		/// <summary>Top of the gradient behind a hot tracked selected node.</summary>
		public Color TreeNodeHotTrackSelectedBackColorLight { get { return Color.FromArgb( 232, 243, 253 ); } }
		/// <summary>Bottom of the gradient behind a hot tracked selected node.</summary>
		public Color TreeNodeHotTrackSelectedBackColorDark { get { return Color.FromArgb( 196, 224, 252 ); } }
		/// <summary>Outer border of a hot tracked selected node.</summary>
		public Color TreeNodeHotTrackSelectedBorderColorOuter { get { return Color.FromArgb( 125, 162, 206 ); } }
		/// <summary>Inner border of a hot tracked selected node.</summary>
		public Color TreeNodeHotTrackSelectedBorderColorInner { get { return Color.FromArgb( 220, 235, 252 ); } }
	}

	#endregion // WindowsVistaColorTable
}

namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>
	/// Color comparison used when trimming drawn images.
	/// </summary>
	public static class ColorSelector
	{
		/// <summary>True if both colors have the same ARGB value.</summary>
		public static bool IsSameColor( Color color1, Color color2 )
		{
			return color1.ToArgb() == color2.ToArgb();
		}
	}
}
