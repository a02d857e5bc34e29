// Stand-in for the maker's shared library (Infragistics.Win): drawing parameters handed to an element's Draw* methods (plain System.Drawing painting).
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// What an element needs while it draws: the graphics, the rectangle to repaint, its resolved appearance.
	/// </summary>
	public struct UIElementDrawParams
	{
		private UIElement element;
		private Graphics graphics;
		private Rectangle invalidRect;
		private AppearanceData appearanceData;

		/// <summary>Creates draw parameters for an element.</summary>
		public UIElementDrawParams( UIElement element, Graphics graphics, Rectangle invalidRect, AppearanceData appearanceData )
		{
			this.element = element;
			this.graphics = graphics;
			this.invalidRect = invalidRect;
			this.appearanceData = appearanceData;
		}

		/// <summary>The graphics drawn on.</summary>
		public Graphics Graphics { get { return this.graphics; } }

		/// <summary>The rectangle that needs repainting.</summary>
		public Rectangle InvalidRect { get { return this.invalidRect; } }

		/// <summary>The element's resolved appearance.</summary>
		public AppearanceData AppearanceData
		{
			get { return this.appearanceData; }
			set { this.appearanceData = value; }
		}

		/// <summary>The element's drawing rectangle.</summary>
		public Rectangle ElementDrawingRect
		{
			get { return this.element != null ? this.element.DrawingRect : Rectangle.Empty; }
		}

		/// <summary>The control being drawn on.</summary>
		public Control Control
		{
			get { return this.element != null ? this.element.Control : null; }
		}

		/// <summary>Returns a pen of the color (the caller does not dispose it).</summary>
		public Pen GetPen( DrawCache.PenType penType, Color color )
		{
			return DrawCache.GetPen( penType, color );
		}

		internal void DrawBackColor( Rectangle rect )
		{
			if ( this.graphics == null )
				return;

			Color color = this.appearanceData.BackColor;
			if ( color.IsEmpty || color.A == 0 )
				return;

			rect.Intersect( this.invalidRect );
			if ( rect.Width > 0 && rect.Height > 0 )
				this.graphics.FillRectangle( DrawCache.GetBrush( color ), rect );
		}

		/// <summary>
		/// Draws borders of the style on the given sides of <paramref name="rect"/> (plain lines in <paramref name="borderColor"/>).
		/// </summary>
		public void DrawBorders( UIElementBorderStyle borderStyle, Border3DSide sides, Color borderColor, Rectangle rect, Rectangle clipRect )
		{
			if ( this.graphics == null || borderStyle == UIElementBorderStyle.None || rect.Width <= 0 || rect.Height <= 0 )
				return;

			if ( !clipRect.IsEmpty && !rect.IntersectsWith( clipRect ) )
				return;

			if ( borderColor.IsEmpty )
				borderColor = SystemColors.ControlDark;

			using ( Pen pen = new Pen( borderColor ) )
			{
				if ( borderStyle == UIElementBorderStyle.Dashed )
					pen.DashStyle = DashStyle.Dash;
				else if ( borderStyle == UIElementBorderStyle.Dotted )
					pen.DashStyle = DashStyle.Dot;

				int right = rect.Right - 1;
				int bottom = rect.Bottom - 1;

				if ( ( sides & Border3DSide.Left ) != 0 )
					this.graphics.DrawLine( pen, rect.Left, rect.Top, rect.Left, bottom );
				if ( ( sides & Border3DSide.Top ) != 0 )
					this.graphics.DrawLine( pen, rect.Left, rect.Top, right, rect.Top );
				if ( ( sides & Border3DSide.Right ) != 0 )
					this.graphics.DrawLine( pen, right, rect.Top, right, bottom );
				if ( ( sides & Border3DSide.Bottom ) != 0 )
					this.graphics.DrawLine( pen, rect.Left, bottom, right, bottom );
			}
		}

		/// <summary>Draws the image into the rectangle.</summary>
		public void DrawImage( Image image, Rectangle rect, bool scaled )
		{
			if ( this.graphics == null || image == null || rect.Width <= 0 || rect.Height <= 0 )
				return;

			if ( scaled )
				this.graphics.DrawImage( image, rect );
			else
				this.graphics.DrawImage( image, new Rectangle( rect.Location, image.Size ), new Rectangle( Point.Empty, image.Size ), GraphicsUnit.Pixel );
		}

		/// <summary>Draws text into the rectangle with the appearance's fore color and alignment.</summary>
		public void DrawString( string text, Font font, Rectangle rect, HAlign hAlign, VAlign vAlign, bool wrap )
		{
			if ( this.graphics == null || string.IsNullOrEmpty( text ) || rect.Width <= 0 || rect.Height <= 0 )
				return;

			Color color = this.appearanceData.ForeColor;
			if ( color.IsEmpty )
				color = SystemColors.ControlText;

			if ( font == null )
				font = this.Control != null ? this.Control.Font : Control.DefaultFont;

			using ( StringFormat format = new StringFormat() )
			{
				format.Alignment = hAlign == HAlign.Center ? StringAlignment.Center : hAlign == HAlign.Right ? StringAlignment.Far : StringAlignment.Near;
				format.LineAlignment = vAlign == VAlign.Middle ? StringAlignment.Center : vAlign == VAlign.Bottom ? StringAlignment.Far : StringAlignment.Near;
				format.Trimming = StringTrimming.EllipsisCharacter;

				if ( !wrap )
					format.FormatFlags |= StringFormatFlags.NoWrap;

				this.graphics.DrawString( text, font, DrawCache.GetBrush( color ), rect, format );
			}
		}

		/// <summary>Returns the size of a check box or option button glyph for the element.</summary>
		public static Size GetGlyphSize( GlyphType glyphType, UIElement element )
		{
			Control control = element != null ? element.Control : null;
			return DpiUtilities.ConvertToScaledDpi( control, new Size( 13, 13 ) );
		}
	}

	/// <summary>
	/// Shared pens and brushes used while drawing elements.
	/// </summary>
	public static class DrawCache
	{
		/// <summary>Kinds of pens handed out.</summary>
		public enum PenType
		{
			/// <summary>A one pixel solid pen.</summary>
			Default = 0,
			/// <summary>A dotted pen.</summary>
			Dotted = 1,
			/// <summary>A dashed pen.</summary>
			Dashed = 2,
		}

		[ThreadStatic]
		private static System.Collections.Generic.Dictionary<long, Pen> pens;

		[ThreadStatic]
		private static System.Collections.Generic.Dictionary<int, SolidBrush> brushes;

		/// <summary>Returns a cached pen (do not dispose).</summary>
		public static Pen GetPen( PenType penType, Color color )
		{
			if ( pens == null )
				pens = new System.Collections.Generic.Dictionary<long, Pen>();

			long key = ( (long)penType << 32 ) | (uint)color.ToArgb();
			Pen pen;
			if ( !pens.TryGetValue( key, out pen ) )
			{
				pen = new Pen( color );
				if ( penType == PenType.Dotted )
					pen.DashStyle = DashStyle.Dot;
				else if ( penType == PenType.Dashed )
					pen.DashStyle = DashStyle.Dash;

				pens[ key ] = pen;
			}

			return pen;
		}

		/// <summary>Returns a cached solid brush (do not dispose).</summary>
		public static Brush GetBrush( Color color )
		{
			if ( brushes == null )
				brushes = new System.Collections.Generic.Dictionary<int, SolidBrush>();

			int key = color.ToArgb();
			SolidBrush brush;
			if ( !brushes.TryGetValue( key, out brush ) )
			{
				brush = new SolidBrush( color );
				brushes[ key ] = brush;
			}

			return brush;
		}
	}
}
