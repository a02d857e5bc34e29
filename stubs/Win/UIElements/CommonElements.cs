// Stand-in for the maker's shared library (Infragistics.Win): common UI elements (image, text, check box, option button, expansion indicator, header, adjustable, splitter).
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Infragistics.Win
{
	#region ImageUIElement

	/// <summary>
	/// Element that shows an image.
	/// </summary>
	public class ImageUIElement : UIElement
	{
		private Image image;
		private ColorMap[] colorMaps;
		private bool scaled;

		/// <summary>Creates an element showing <paramref name="image"/>.</summary>
		public ImageUIElement( UIElement parent, Image image ) : base( parent )
		{
			this.image = image;
		}

		/// <summary>The image shown.</summary>
		public Image Image
		{
			get { return this.image; }
			set
			{
				if ( this.image != value )
				{
					this.image = value;
					this.Invalidate();
				}
			}
		}

		/// <summary>Color remappings applied when the image is drawn (e.g. a transparent color).</summary>
		public ColorMap[] ColorMaps
		{
			get { return this.colorMaps; }
			set { this.colorMaps = value; }
		}

		/// <summary>True if the image is stretched to the element's rectangle.</summary>
		public bool Scaled
		{
			get { return this.scaled; }
			set { this.scaled = value; }
		}

		/// <summary>Draws the image at its size (reduced to the element's rectangle where larger), centred in the element.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			if ( this.image == null || drawParams.Graphics == null )
				return;

			Rectangle rect = this.Rect;
			if ( !this.scaled )
			{
				Size size = new Size( Math.Min( this.image.Width, rect.Width ), Math.Min( this.image.Height, rect.Height ) );
				rect = new Rectangle( rect.X + ( rect.Width - size.Width ) / 2, rect.Y + ( rect.Height - size.Height ) / 2, size.Width, size.Height );
			}

			if ( this.colorMaps != null && this.colorMaps.Length > 0 )
			{
				using ( ImageAttributes attributes = new ImageAttributes() )
				{
					attributes.SetRemapTable( this.colorMaps );
					drawParams.Graphics.DrawImage( this.image, rect, 0, 0, this.image.Width, this.image.Height, GraphicsUnit.Pixel, attributes );
				}
			}
			else
				drawParams.Graphics.DrawImage( this.image, rect );
		}
	}

	#endregion // ImageUIElement

	#region TextUIElement

	/// <summary>
	/// Element that shows text.
	/// </summary>
	public class TextUIElement : UIElement
	{
		private string text;
		private HAlign textHAlign;
		private VAlign textVAlign;
		private bool multiLine;
		private bool wrapText;

		/// <summary>Creates an element showing <paramref name="text"/>.</summary>
		public TextUIElement( UIElement parent, string text ) : base( parent )
		{
			this.text = text;
		}

		/// <summary>The text shown.</summary>
		public virtual string Text
		{
			get { return this.text; }
			set
			{
				if ( this.text != value )
				{
					this.text = value;
					this.Invalidate();
				}
			}
		}

		/// <summary>Horizontal alignment of the text.</summary>
		public HAlign TextHAlign
		{
			get { return this.textHAlign; }
			set { this.textHAlign = value; }
		}

		/// <summary>Vertical alignment of the text.</summary>
		public VAlign TextVAlign
		{
			get { return this.textVAlign; }
			set { this.textVAlign = value; }
		}

		/// <summary>True if the text may span several lines.</summary>
		public bool MultiLine
		{
			get { return this.multiLine; }
			set { this.multiLine = value; }
		}

		/// <summary>True if long lines wrap.</summary>
		public bool WrapText
		{
			get { return this.wrapText; }
			set { this.wrapText = value; }
		}

		/// <summary>Draws the text, with the font of the resolved appearance where it has font data.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			using ( Font font = drawParams.AppearanceData.CreateFont( null != this.Control ? this.Control.Font : null ) )
				drawParams.DrawString( this.Text, font, this.RectInsideBorders, this.textHAlign, this.textVAlign, this.multiLine || this.wrapText );
		}
	}

	#endregion // TextUIElement

	#region CheckBoxUIElement

	/// <summary>
	/// Element that shows a check box and toggles its state when clicked.
	/// </summary>
	public class CheckBoxUIElement : UIElement
	{
		/// <summary>True between a left mouse down on the element and the following click.</summary>
		protected bool leftButtonDown;

		private CheckState checkState;
		private bool threeState;
		private ContentAlignment checkAlign = ContentAlignment.MiddleLeft;

		/// <summary>Creates a check box element.</summary>
		public CheckBoxUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>The check state shown.</summary>
		public CheckState CheckState
		{
			get { return this.checkState; }
			set
			{
				if ( this.checkState != value )
				{
					this.checkState = value;
					this.Invalidate();
				}
			}
		}

		/// <summary>True if the box cycles through the indeterminate state too.</summary>
		public bool ThreeState
		{
			get { return this.threeState; }
			set { this.threeState = value; }
		}

		/// <summary>Where the glyph sits in the element.</summary>
		public ContentAlignment CheckAlign
		{
			get { return this.checkAlign; }
			set { this.checkAlign = value; }
		}

		/// <summary>Notes a left button press.</summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button == MouseButtons.Left && this.Enabled )
			{
				this.leftButtonDown = true;
				return true;
			}

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		/// <summary>Advances the check state when clicked after a left button press.</summary>
		protected override void OnClick()
		{
			if ( !this.Enabled )
				return;

			this.leftButtonDown = false;

			switch ( this.checkState )
			{
				case CheckState.Unchecked:
					this.CheckState = CheckState.Checked;
					break;
				case CheckState.Checked:
					this.CheckState = this.threeState ? CheckState.Indeterminate : CheckState.Unchecked;
					break;
				default:
					this.CheckState = CheckState.Unchecked;
					break;
			}
		}

		/// <summary>Draws the check box glyph.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			if ( drawParams.Graphics == null )
				return;

			Size glyph = UIElementDrawParams.GetGlyphSize( GlyphType.CheckBox, this );
			Rectangle rect = AlignGlyph( this.RectInsideBorders, glyph, this.checkAlign );
			ButtonState state = this.checkState == CheckState.Checked ? ButtonState.Checked : ButtonState.Normal;
			if ( !this.Enabled )
				state |= ButtonState.Inactive;

			if ( this.checkState == CheckState.Indeterminate )
				ControlPaint.DrawMixedCheckBox( drawParams.Graphics, rect, ButtonState.Checked );
			else
				ControlPaint.DrawCheckBox( drawParams.Graphics, rect, state | ButtonState.Flat );
		}

		internal static Rectangle AlignGlyph( Rectangle area, Size glyph, ContentAlignment align )
		{
			int width = Math.Min( glyph.Width, area.Width );
			int height = Math.Min( glyph.Height, area.Height );
			int x = area.X;
			int y = area.Y + ( area.Height - height ) / 2;

			switch ( align )
			{
				case ContentAlignment.TopCenter:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.BottomCenter:
					x = area.X + ( area.Width - width ) / 2;
					break;
				case ContentAlignment.TopRight:
				case ContentAlignment.MiddleRight:
				case ContentAlignment.BottomRight:
					x = area.Right - width;
					break;
			}

			switch ( align )
			{
				case ContentAlignment.TopLeft:
				case ContentAlignment.TopCenter:
				case ContentAlignment.TopRight:
					y = area.Y;
					break;
				case ContentAlignment.BottomLeft:
				case ContentAlignment.BottomCenter:
				case ContentAlignment.BottomRight:
					y = area.Bottom - height;
					break;
			}

			return new Rectangle( x, y, width, height );
		}
	}

	#endregion // CheckBoxUIElement

	#region OptionButtonUIElement

	/// <summary>
	/// Element that shows an option (radio) button; clicking checks it.
	/// </summary>
	public class OptionButtonUIElement : UIElement
	{
		/// <summary>True between a left mouse down on the element and the following click.</summary>
		protected bool leftButtonDown;

		private CheckState checkState;

		/// <summary>Creates an option button element.</summary>
		public OptionButtonUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>The check state shown.</summary>
		public CheckState CheckState
		{
			get { return this.checkState; }
			set
			{
				if ( this.checkState != value )
				{
					this.checkState = value;
					this.Invalidate();
				}
			}
		}

		/// <summary>Notes a left button press.</summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button == MouseButtons.Left && this.Enabled )
			{
				this.leftButtonDown = true;
				return true;
			}

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		/// <summary>Checks the button when clicked.</summary>
		protected override void OnClick()
		{
			if ( !this.Enabled )
				return;

			this.leftButtonDown = false;
			this.CheckState = CheckState.Checked;
		}

		/// <summary>Draws the option button glyph.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			if ( drawParams.Graphics == null )
				return;

			Size glyph = UIElementDrawParams.GetGlyphSize( GlyphType.OptionButton, this );
			Rectangle rect = CheckBoxUIElement.AlignGlyph( this.RectInsideBorders, glyph, ContentAlignment.MiddleCenter );
			ButtonState state = this.checkState == CheckState.Checked ? ButtonState.Checked : ButtonState.Normal;
			if ( !this.Enabled )
				state |= ButtonState.Inactive;

			ControlPaint.DrawRadioButton( drawParams.Graphics, rect, state | ButtonState.Flat );
		}
	}

	#endregion // OptionButtonUIElement

	#region ExpansionIndicatorUIElement

	/// <summary>
	/// Element that shows a plus/minus indicator and toggles what it stands for when clicked.
	/// </summary>
	public class ExpansionIndicatorUIElement : UIElement
	{
		/// <summary>Creates an expansion indicator element.</summary>
		public ExpansionIndicatorUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>True if what the indicator stands for is expanded.</summary>
		public virtual bool IsOpen
		{
			get { return false; }
		}

		/// <summary>Expands or collapses what the indicator stands for.</summary>
		protected virtual void Toggle()
		{
		}

		/// <summary>A left button press toggles.</summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button == MouseButtons.Left && this.Enabled )
			{
				this.Toggle();
				return true;
			}

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		/// <summary>Clicks are consumed by the mouse down.</summary>
		protected override void OnClick()
		{
		}

		/// <summary>Double clicks on the indicator are ignored.</summary>
		protected override void OnDoubleClick( bool adjustableArea )
		{
		}

		/// <summary>Draws a plus (closed) or minus (open) box.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			if ( drawParams.Graphics == null )
				return;

			Rectangle rect = this.RectInsideBorders;
			if ( rect.Width < 5 || rect.Height < 5 )
				return;

			Color color = drawParams.AppearanceData.ForeColor;
			if ( color.IsEmpty )
				color = SystemColors.ControlText;

			Pen pen = drawParams.GetPen( DrawCache.PenType.Default, color );
			int midX = rect.X + rect.Width / 2;
			int midY = rect.Y + rect.Height / 2;
			drawParams.Graphics.DrawLine( pen, rect.X + 2, midY, rect.Right - 3, midY );

			if ( !this.IsOpen )
				drawParams.Graphics.DrawLine( pen, midX, rect.Y + 2, midX, rect.Bottom - 3 );
		}

		/// <summary>Draws a one pixel border around the indicator.</summary>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			if ( drawParams.Graphics == null )
				return;

			Color color = drawParams.AppearanceData.BorderColor;
			if ( color.IsEmpty )
				color = SystemColors.ControlDark;

			Rectangle rect = this.Rect;
			drawParams.Graphics.DrawRectangle( drawParams.GetPen( DrawCache.PenType.Default, color ), rect.X, rect.Y, rect.Width - 1, rect.Height - 1 );
		}

		/// <summary>One pixel border on every side.</summary>
		public override UIElementBorderWidths BorderWidths
		{
			get { return new UIElementBorderWidths( 1, 1, 1, 1 ); }
		}
	}

	#endregion // ExpansionIndicatorUIElement

	#region AdjustableUIElement

	/// <summary>
	/// Element that the user can resize by dragging its right or bottom edge.
	/// </summary>
	public class AdjustableUIElement : UIElement
	{
		private readonly bool supportsLeftRightAdjustments;
		private readonly bool supportsUpDownAdjustments;

		/// <summary>Creates an adjustable element.</summary>
		public AdjustableUIElement( UIElement parent, bool supportsLeftRightAdjustments, bool supportsUpDownAdjustments ) : base( parent )
		{
			this.supportsLeftRightAdjustments = supportsLeftRightAdjustments;
			this.supportsUpDownAdjustments = supportsUpDownAdjustments;
		}

		/// <summary>True: the element can be resized.</summary>
		public override bool Adjustable
		{
			get { return this.supportsLeftRightAdjustments || this.supportsUpDownAdjustments; }
		}

		/// <summary>True if the point is on the right edge and left/right adjustments are supported.</summary>
		public override bool SupportsLeftRightAdjustmentsFromPoint( Point point )
		{
			return this.supportsLeftRightAdjustments && base.SupportsLeftRightAdjustmentsFromPoint( point );
		}

		/// <summary>True if the point is on the bottom edge and up/down adjustments are supported.</summary>
		public override bool SupportsUpDownAdjustmentsFromPoint( Point point )
		{
			return this.supportsUpDownAdjustments && base.SupportsUpDownAdjustmentsFromPoint( point );
		}
	}

	#endregion // AdjustableUIElement

	#region HeaderUIElementBase

	/// <summary>
	/// Base of column header elements: an adjustable element with a header style and a separator.
	/// </summary>
	public class HeaderUIElementBase : AdjustableUIElement
	{
		/// <summary>Creates a header element.</summary>
		public HeaderUIElementBase( UIElement parent, bool supportsLeftRightAdjustments, bool supportsUpDownAdjustments )
			: base( parent, supportsLeftRightAdjustments, supportsUpDownAdjustments )
		{
		}

		/// <summary>The item the header stands for (its context, e.g. a column), selected and dragged through it.</summary>
		public override Infragistics.Shared.ISelectableItem SelectableItem
		{
			get { return this.PrimaryContext as Infragistics.Shared.ISelectableItem ?? base.SelectableItem; }
		}

		/// <summary>How the header is drawn.</summary>
		protected virtual HeaderStyle HeaderStyle
		{
			get { return HeaderStyle.Default; }
		}

		/// <summary>True if the header draws a separator line on its right.</summary>
		protected virtual bool RequiresSeparator
		{
			get { return false; }
		}

		/// <summary>Gives headers a control-colored background when nothing else was resolved.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 && appearance.BackColor.IsEmpty )
			{
				appearance.BackColor = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}

		/// <summary>Draws the separator after the borders.</summary>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			base.DrawBorders( ref drawParams );

			if ( this.RequiresSeparator && drawParams.Graphics != null && this.BorderStyle == UIElementBorderStyle.None )
			{
				Rectangle rect = this.Rect;
				drawParams.Graphics.DrawLine( drawParams.GetPen( DrawCache.PenType.Default, SystemColors.ControlDark ), rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom - 1 );
			}
		}
	}

	#endregion // HeaderUIElementBase

	#region SplitterUIElement

	/// <summary>
	/// Element the user drags to split an area.
	/// </summary>
	public class SplitterUIElement : AdjustableUIElement
	{
		/// <summary>Creates a splitter element.</summary>
		public SplitterUIElement( UIElement parent, bool vertical ) : base( parent, vertical, !vertical )
		{
		}
	}

	#endregion // SplitterUIElement
}
