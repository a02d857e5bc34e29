// Stand-in for the maker's shared library (Infragistics.Win): appearance property flags and ids, FontData and the AppearanceData value with its merging.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	#region AppearancePropFlags

	/// <summary>Bit flags, one per appearance property, combinable to ask for or test several at once.</summary>
	[Flags]
	public enum AppearancePropFlags : long
	{
		None = 0,
		BackColor = 1L << 0,
		BackColor2 = 1L << 1,
		BackColorDisabled = 1L << 2,
		BackColorDisabled2 = 1L << 3,
		BackColorAlpha = 1L << 4,
		BackGradientStyle = 1L << 5,
		BackGradientAlignment = 1L << 6,
		BackHatchStyle = 1L << 7,
		BorderColor = 1L << 8,
		BorderColor2 = 1L << 9,
		BorderColor3DBase = 1L << 10,
		BorderAlpha = 1L << 11,
		ForeColor = 1L << 12,
		ForeColorDisabled = 1L << 13,
		ForegroundAlpha = 1L << 14,
		Image = 1L << 15,
		ImageAlpha = 1L << 16,
		ImageHAlign = 1L << 17,
		ImageVAlign = 1L << 18,
		ImageBackground = 1L << 19,
		ImageBackgroundAlpha = 1L << 20,
		ImageBackgroundDisabled = 1L << 21,
		ImageBackgroundOrigin = 1L << 22,
		ImageBackgroundStretchMargins = 1L << 23,
		ImageBackgroundStyle = 1L << 24,
		TextHAlign = 1L << 25,
		TextVAlign = 1L << 26,
		TextTrimming = 1L << 27,
		ThemedElementAlpha = 1L << 28,
		AlphaLevel = 1L << 29,
		Cursor = 1L << 30,
		FontData_Name = 1L << 31,
		FontData_SizeInPoints = 1L << 32,
		FontData_Bold = 1L << 33,
		FontData_Italic = 1L << 34,
		FontData_Strikeout = 1L << 35,
		FontData_Underline = 1L << 36,

		/// <summary>Same as FontData_Strikeout.</summary>
		FontStrikeout = FontData_Strikeout,
		/// <summary>Same as FontData_Underline.</summary>
		FontUnderline = FontData_Underline,
		/// <summary>All the font properties.</summary>
		FontData = FontData_Name | FontData_SizeInPoints | FontData_Bold | FontData_Italic | FontData_Strikeout | FontData_Underline,
		/// <summary>Every property that affects rendering.</summary>
		AllRender = ( 1L << 37 ) - 1,
	}

	#endregion // AppearancePropFlags

	#region AppearancePropIds

	/// <summary>Identifies the appearance property that changed in a property change notification.</summary>
	public enum AppearancePropIds
	{
		BackColor, BackColor2, BackColorDisabled, BackColorDisabled2, BackColorAlpha, BackGradientStyle, BackGradientAlignment,
		BackHatchStyle, BorderColor, BorderColor2, BorderColor3DBase, BorderAlpha, ForeColor, ForeColorDisabled, ForegroundAlpha,
		Image, ImageAlpha, ImageHAlign, ImageVAlign, ImageBackground, ImageBackgroundAlpha, ImageBackgroundDisabled,
		ImageBackgroundOrigin, ImageBackgroundStretchMargins, ImageBackgroundStyle, TextHAlign, TextVAlign, TextTrimming,
		ThemedElementAlpha, AlphaLevel, Cursor, FontData,
	}

	#endregion // AppearancePropIds

	#region FontData

	/// <summary>
	/// The font settings of an appearance: each may be left unset (null name, zero size, Default booleans),
	/// in which case the font it is applied to keeps its own.
	/// </summary>
	[Serializable]
	public class FontData
	{
		private string name;
		private float sizeInPoints;
		private DefaultableBoolean bold, italic, strikeout, underline;

		/// <summary>Raised when a font setting changes.</summary>
		[field: NonSerialized]
		internal event EventHandler Changed;

		private void OnChanged( ) { if ( this.Changed != null ) this.Changed( this, EventArgs.Empty ); }

		/// <summary>The font face name, or null.</summary>
		public string Name { get { return this.name; } set { if ( value != null && value.Length == 0 ) value = null; if ( value != this.name ) { this.name = value; this.OnChanged( ); } } }
		/// <summary>The size in points, or 0.</summary>
		public float SizeInPoints { get { return this.sizeInPoints; } set { if ( value != this.sizeInPoints ) { this.sizeInPoints = value; this.OnChanged( ); } } }
		/// <summary>Bold setting.</summary>
		public DefaultableBoolean Bold { get { return this.bold; } set { if ( value != this.bold ) { this.bold = value; this.OnChanged( ); } } }
		/// <summary>Italic setting.</summary>
		public DefaultableBoolean Italic { get { return this.italic; } set { if ( value != this.italic ) { this.italic = value; this.OnChanged( ); } } }
		/// <summary>Strikeout setting.</summary>
		public DefaultableBoolean Strikeout { get { return this.strikeout; } set { if ( value != this.strikeout ) { this.strikeout = value; this.OnChanged( ); } } }
		/// <summary>Underline setting.</summary>
		public DefaultableBoolean Underline { get { return this.underline; } set { if ( value != this.underline ) { this.underline = value; this.OnChanged( ); } } }

		/// <summary>Returns the font flags of the settings that have a value.</summary>
		public AppearancePropFlags SetFlags
		{
			get
			{
				AppearancePropFlags f = AppearancePropFlags.None;
				if ( this.name != null ) f |= AppearancePropFlags.FontData_Name;
				if ( this.sizeInPoints > 0 ) f |= AppearancePropFlags.FontData_SizeInPoints;
				if ( this.bold != DefaultableBoolean.Default ) f |= AppearancePropFlags.FontData_Bold;
				if ( this.italic != DefaultableBoolean.Default ) f |= AppearancePropFlags.FontData_Italic;
				if ( this.strikeout != DefaultableBoolean.Default ) f |= AppearancePropFlags.FontData_Strikeout;
				if ( this.underline != DefaultableBoolean.Default ) f |= AppearancePropFlags.FontData_Underline;
				return f;
			}
		}

		/// <summary>True if any setting has a value.</summary>
		public bool ShouldSerialize( ) { return this.SetFlags != AppearancePropFlags.None; }

		/// <summary>Copies the settings of <paramref name="source"/> named in <paramref name="props"/> that this one has not set.</summary>
		public void MergeFrom( FontData source, ref AppearancePropFlags props )
		{
			if ( source == null )
				return;
			AppearancePropFlags avail = source.SetFlags & ~this.SetFlags & props;
			if ( ( avail & AppearancePropFlags.FontData_Name ) != 0 ) this.name = source.name;
			if ( ( avail & AppearancePropFlags.FontData_SizeInPoints ) != 0 ) this.sizeInPoints = source.sizeInPoints;
			if ( ( avail & AppearancePropFlags.FontData_Bold ) != 0 ) this.bold = source.bold;
			if ( ( avail & AppearancePropFlags.FontData_Italic ) != 0 ) this.italic = source.italic;
			if ( ( avail & AppearancePropFlags.FontData_Strikeout ) != 0 ) this.strikeout = source.strikeout;
			if ( ( avail & AppearancePropFlags.FontData_Underline ) != 0 ) this.underline = source.underline;
			props &= ~avail;
		}

		/// <summary>Returns a copy.</summary>
		public FontData Clone( )
		{
			FontData f = new FontData( );
			f.name = this.name; f.sizeInPoints = this.sizeInPoints;
			f.bold = this.bold; f.italic = this.italic; f.strikeout = this.strikeout; f.underline = this.underline;
			return f;
		}

		/// <summary>
		/// Creates a font from <paramref name="baseFont"/> with these settings applied, or returns null
		/// when no setting would change it. The caller disposes the font returned.
		/// </summary>
		public Font CreateFont( Font baseFont )
		{
			if ( baseFont == null )
				baseFont = Control.DefaultFont;

			FontStyle style = baseFont.Style;
			style = Apply( style, FontStyle.Bold, this.bold );
			style = Apply( style, FontStyle.Italic, this.italic );
			style = Apply( style, FontStyle.Strikeout, this.strikeout );
			style = Apply( style, FontStyle.Underline, this.underline );
			string family = this.name != null ? this.name : baseFont.Name;
			float size = this.sizeInPoints > 0 ? this.sizeInPoints : baseFont.SizeInPoints;

			if ( style == baseFont.Style && family == baseFont.Name && size == baseFont.SizeInPoints )
				return null;

			try { return new Font( family, size, style, GraphicsUnit.Point ); }
			catch ( ArgumentException ) { return new Font( baseFont, style ); }
		}

		private static FontStyle Apply( FontStyle style, FontStyle bit, DefaultableBoolean value )
		{
			if ( value == DefaultableBoolean.True ) return style | bit;
			if ( value == DefaultableBoolean.False ) return style & ~bit;
			return style;
		}
	}

	#endregion // FontData

	#region AppearanceData

	/// <summary>
	/// A value holding every appearance property. A property counts as set when it holds a value other than its
	/// default (Color.Empty, null, a Default enum value, zero). Appearances are merged into it one after the other in
	/// order of precedence: a property already set is never overwritten.
	/// </summary>
	public struct AppearanceData
	{
		#region Fields

		private Color backColor, backColor2, backColorDisabled, backColorDisabled2;
		private Color borderColor, borderColor2, borderColor3DBase;
		private Color foreColor, foreColorDisabled;
		private Alpha backColorAlpha, borderAlpha, foregroundAlpha, imageAlpha, imageBackgroundAlpha, themedElementAlpha;
		private GradientStyle backGradientStyle;
		private GradientAlignment backGradientAlignment;
		private BackHatchStyle backHatchStyle;
		private object image;
		private HAlign imageHAlign, textHAlign;
		private VAlign imageVAlign, textVAlign;
		private Image imageBackground, imageBackgroundDisabled;
		private ImageBackgroundOrigin imageBackgroundOrigin;
		private Infragistics.Win.Layout.Insets imageBackgroundStretchMargins;
		private ImageBackgroundStyle imageBackgroundStyle;
		private TextTrimming textTrimming;
		private short alphaLevel;
		private Cursor cursor;
		private FontData fontData;

		#endregion // Fields

		#region Properties

		/// <summary>Background colour.</summary>
		public Color BackColor { get { return this.backColor; } set { this.backColor = value; } }
		/// <summary>Second background colour (gradients).</summary>
		public Color BackColor2 { get { return this.backColor2; } set { this.backColor2 = value; } }
		/// <summary>Background colour when disabled.</summary>
		public Color BackColorDisabled { get { return this.backColorDisabled; } set { this.backColorDisabled = value; } }
		/// <summary>Second background colour when disabled.</summary>
		public Color BackColorDisabled2 { get { return this.backColorDisabled2; } set { this.backColorDisabled2 = value; } }
		/// <summary>Border colour.</summary>
		public Color BorderColor { get { return this.borderColor; } set { this.borderColor = value; } }
		/// <summary>Second border colour.</summary>
		public Color BorderColor2 { get { return this.borderColor2; } set { this.borderColor2 = value; } }
		/// <summary>Base colour of 3D borders.</summary>
		public Color BorderColor3DBase { get { return this.borderColor3DBase; } set { this.borderColor3DBase = value; } }
		/// <summary>Foreground (text) colour.</summary>
		public Color ForeColor { get { return this.foreColor; } set { this.foreColor = value; } }
		/// <summary>Foreground colour when disabled.</summary>
		public Color ForeColorDisabled { get { return this.foreColorDisabled; } set { this.foreColorDisabled = value; } }
		/// <summary>Alpha of the background colour.</summary>
		public Alpha BackColorAlpha { get { return this.backColorAlpha; } set { this.backColorAlpha = value; } }
		/// <summary>Alpha of the border.</summary>
		public Alpha BorderAlpha { get { return this.borderAlpha; } set { this.borderAlpha = value; } }
		/// <summary>Alpha of the foreground.</summary>
		public Alpha ForegroundAlpha { get { return this.foregroundAlpha; } set { this.foregroundAlpha = value; } }
		/// <summary>Alpha of the image.</summary>
		public Alpha ImageAlpha { get { return this.imageAlpha; } set { this.imageAlpha = value; } }
		/// <summary>Alpha of the background image.</summary>
		public Alpha ImageBackgroundAlpha { get { return this.imageBackgroundAlpha; } set { this.imageBackgroundAlpha = value; } }
		/// <summary>Alpha of themed parts.</summary>
		public Alpha ThemedElementAlpha { get { return this.themedElementAlpha; } set { this.themedElementAlpha = value; } }
		/// <summary>Gradient style of the background.</summary>
		public GradientStyle BackGradientStyle { get { return this.backGradientStyle; } set { this.backGradientStyle = value; } }
		/// <summary>Gradient alignment of the background.</summary>
		public GradientAlignment BackGradientAlignment { get { return this.backGradientAlignment; } set { this.backGradientAlignment = value; } }
		/// <summary>Hatch style of the background.</summary>
		public BackHatchStyle BackHatchStyle { get { return this.backHatchStyle; } set { this.backHatchStyle = value; } }
		/// <summary>The image: an Image, or an index or key into an image list.</summary>
		public object Image { get { return this.image; } set { this.image = value; } }
		/// <summary>Horizontal alignment of the image.</summary>
		public HAlign ImageHAlign { get { return this.imageHAlign; } set { this.imageHAlign = value; } }
		/// <summary>Vertical alignment of the image.</summary>
		public VAlign ImageVAlign { get { return this.imageVAlign; } set { this.imageVAlign = value; } }
		/// <summary>Horizontal alignment of the text.</summary>
		public HAlign TextHAlign { get { return this.textHAlign; } set { this.textHAlign = value; } }
		/// <summary>Vertical alignment of the text.</summary>
		public VAlign TextVAlign { get { return this.textVAlign; } set { this.textVAlign = value; } }
		/// <summary>Background image.</summary>
		public Image ImageBackground { get { return this.imageBackground; } set { this.imageBackground = value; } }
		/// <summary>Background image when disabled.</summary>
		public Image ImageBackgroundDisabled { get { return this.imageBackgroundDisabled; } set { this.imageBackgroundDisabled = value; } }
		/// <summary>Origin of the background image.</summary>
		public ImageBackgroundOrigin ImageBackgroundOrigin { get { return this.imageBackgroundOrigin; } set { this.imageBackgroundOrigin = value; } }
		/// <summary>Stretch margins of the background image.</summary>
		public Infragistics.Win.Layout.Insets ImageBackgroundStretchMargins { get { return this.imageBackgroundStretchMargins; } set { this.imageBackgroundStretchMargins = value; } }
		/// <summary>Style of the background image.</summary>
		public ImageBackgroundStyle ImageBackgroundStyle { get { return this.imageBackgroundStyle; } set { this.imageBackgroundStyle = value; } }
		/// <summary>Text trimming.</summary>
		public TextTrimming TextTrimming { get { return this.textTrimming; } set { this.textTrimming = value; } }
		/// <summary>Alpha level (0-255) used where an alpha is UseAlphaLevel.</summary>
		public short AlphaLevel { get { return this.alphaLevel; } set { this.alphaLevel = value; } }
		/// <summary>Mouse cursor.</summary>
		public Cursor Cursor { get { return this.cursor; } set { this.cursor = value; } }

		/// <summary>The font settings (created on first access).</summary>
		public FontData FontData
		{
			get
			{
				if ( this.fontData == null )
					this.fontData = new FontData( );
				return this.fontData;
			}
			set { this.fontData = value; }
		}

		/// <summary>True if any font setting has a value.</summary>
		public bool HasFontData { get { return this.fontData != null && this.fontData.ShouldSerialize( ); } }

		#endregion // Properties

		#region Methods

		/// <summary>Returns the flags of every property that holds a value.</summary>
		public AppearancePropFlags SetProperties
		{
			get
			{
				AppearancePropFlags f = AppearancePropFlags.None;
				if ( !this.backColor.IsEmpty ) f |= AppearancePropFlags.BackColor;
				if ( !this.backColor2.IsEmpty ) f |= AppearancePropFlags.BackColor2;
				if ( !this.backColorDisabled.IsEmpty ) f |= AppearancePropFlags.BackColorDisabled;
				if ( !this.backColorDisabled2.IsEmpty ) f |= AppearancePropFlags.BackColorDisabled2;
				if ( !this.borderColor.IsEmpty ) f |= AppearancePropFlags.BorderColor;
				if ( !this.borderColor2.IsEmpty ) f |= AppearancePropFlags.BorderColor2;
				if ( !this.borderColor3DBase.IsEmpty ) f |= AppearancePropFlags.BorderColor3DBase;
				if ( !this.foreColor.IsEmpty ) f |= AppearancePropFlags.ForeColor;
				if ( !this.foreColorDisabled.IsEmpty ) f |= AppearancePropFlags.ForeColorDisabled;
				if ( this.backColorAlpha != Alpha.Default ) f |= AppearancePropFlags.BackColorAlpha;
				if ( this.borderAlpha != Alpha.Default ) f |= AppearancePropFlags.BorderAlpha;
				if ( this.foregroundAlpha != Alpha.Default ) f |= AppearancePropFlags.ForegroundAlpha;
				if ( this.imageAlpha != Alpha.Default ) f |= AppearancePropFlags.ImageAlpha;
				if ( this.imageBackgroundAlpha != Alpha.Default ) f |= AppearancePropFlags.ImageBackgroundAlpha;
				if ( this.themedElementAlpha != Alpha.Default ) f |= AppearancePropFlags.ThemedElementAlpha;
				if ( this.backGradientStyle != GradientStyle.Default ) f |= AppearancePropFlags.BackGradientStyle;
				if ( this.backGradientAlignment != GradientAlignment.Default ) f |= AppearancePropFlags.BackGradientAlignment;
				if ( this.backHatchStyle != BackHatchStyle.Default ) f |= AppearancePropFlags.BackHatchStyle;
				if ( this.image != null ) f |= AppearancePropFlags.Image;
				if ( this.imageHAlign != HAlign.Default ) f |= AppearancePropFlags.ImageHAlign;
				if ( this.imageVAlign != VAlign.Default ) f |= AppearancePropFlags.ImageVAlign;
				if ( this.textHAlign != HAlign.Default ) f |= AppearancePropFlags.TextHAlign;
				if ( this.textVAlign != VAlign.Default ) f |= AppearancePropFlags.TextVAlign;
				if ( this.imageBackground != null ) f |= AppearancePropFlags.ImageBackground;
				if ( this.imageBackgroundDisabled != null ) f |= AppearancePropFlags.ImageBackgroundDisabled;
				if ( this.imageBackgroundOrigin != ImageBackgroundOrigin.Default ) f |= AppearancePropFlags.ImageBackgroundOrigin;
				if ( this.imageBackgroundStretchMargins != null ) f |= AppearancePropFlags.ImageBackgroundStretchMargins;
				if ( this.imageBackgroundStyle != ImageBackgroundStyle.Default ) f |= AppearancePropFlags.ImageBackgroundStyle;
				if ( this.textTrimming != TextTrimming.Default ) f |= AppearancePropFlags.TextTrimming;
				if ( this.alphaLevel != 0 ) f |= AppearancePropFlags.AlphaLevel;
				if ( this.cursor != null ) f |= AppearancePropFlags.Cursor;
				if ( this.fontData != null ) f |= this.fontData.SetFlags;
				return f;
			}
		}

		/// <summary>True if any of the properties in <paramref name="props"/> holds a value.</summary>
		public bool HasPropertyBeenSet( AppearancePropFlags props )
		{
			return ( this.SetProperties & props ) != 0;
		}

		/// <summary>
		/// Returns the image as an Image: the Image itself, or the entry of <paramref name="imageList"/> the image's
		/// index or key names; null if there is none.
		/// </summary>
		public Image GetImage( ImageList imageList )
		{
			return AppearanceData.ResolveImage( this.image, imageList );
		}

		internal static Image ResolveImage( object image, ImageList imageList )
		{
			if ( image == null )
				return null;

			Image img = image as Image;
			if ( img != null )
				return img;

			if ( imageList == null )
				return null;

			if ( image is int )
			{
				int index = (int)image;
				return index >= 0 && index < imageList.Images.Count ? imageList.Images[index] : null;
			}

			string key = image as string;
			if ( key != null && imageList.Images.ContainsKey( key ) )
				return imageList.Images[key];

			return null;
		}

		/// <summary>Creates a font from <paramref name="baseFont"/> with the font settings applied, or null if none changes it.</summary>
		public Font CreateFont( Font baseFont )
		{
			return this.fontData == null ? null : this.fontData.CreateFont( baseFont );
		}

		/// <summary>
		/// Copies from <paramref name="source"/> each property that is requested in <paramref name="requested"/>,
		/// set in the source and not yet set in <paramref name="destination"/>; the properties copied are removed from
		/// <paramref name="requested"/>.
		/// </summary>
		public static void Merge( ref AppearanceData destination, ref AppearanceData source, ref AppearancePropFlags requested )
		{
			AppearancePropFlags avail = requested & source.SetProperties & ~destination.SetProperties;
			if ( avail == AppearancePropFlags.None )
				return;

			if ( ( avail & AppearancePropFlags.BackColor ) != 0 ) destination.backColor = source.backColor;
			if ( ( avail & AppearancePropFlags.BackColor2 ) != 0 ) destination.backColor2 = source.backColor2;
			if ( ( avail & AppearancePropFlags.BackColorDisabled ) != 0 ) destination.backColorDisabled = source.backColorDisabled;
			if ( ( avail & AppearancePropFlags.BackColorDisabled2 ) != 0 ) destination.backColorDisabled2 = source.backColorDisabled2;
			if ( ( avail & AppearancePropFlags.BorderColor ) != 0 ) destination.borderColor = source.borderColor;
			if ( ( avail & AppearancePropFlags.BorderColor2 ) != 0 ) destination.borderColor2 = source.borderColor2;
			if ( ( avail & AppearancePropFlags.BorderColor3DBase ) != 0 ) destination.borderColor3DBase = source.borderColor3DBase;
			if ( ( avail & AppearancePropFlags.ForeColor ) != 0 ) destination.foreColor = source.foreColor;
			if ( ( avail & AppearancePropFlags.ForeColorDisabled ) != 0 ) destination.foreColorDisabled = source.foreColorDisabled;
			if ( ( avail & AppearancePropFlags.BackColorAlpha ) != 0 ) destination.backColorAlpha = source.backColorAlpha;
			if ( ( avail & AppearancePropFlags.BorderAlpha ) != 0 ) destination.borderAlpha = source.borderAlpha;
			if ( ( avail & AppearancePropFlags.ForegroundAlpha ) != 0 ) destination.foregroundAlpha = source.foregroundAlpha;
			if ( ( avail & AppearancePropFlags.ImageAlpha ) != 0 ) destination.imageAlpha = source.imageAlpha;
			if ( ( avail & AppearancePropFlags.ImageBackgroundAlpha ) != 0 ) destination.imageBackgroundAlpha = source.imageBackgroundAlpha;
			if ( ( avail & AppearancePropFlags.ThemedElementAlpha ) != 0 ) destination.themedElementAlpha = source.themedElementAlpha;
			if ( ( avail & AppearancePropFlags.BackGradientStyle ) != 0 ) destination.backGradientStyle = source.backGradientStyle;
			if ( ( avail & AppearancePropFlags.BackGradientAlignment ) != 0 ) destination.backGradientAlignment = source.backGradientAlignment;
			if ( ( avail & AppearancePropFlags.BackHatchStyle ) != 0 ) destination.backHatchStyle = source.backHatchStyle;
			if ( ( avail & AppearancePropFlags.Image ) != 0 ) destination.image = source.image;
			if ( ( avail & AppearancePropFlags.ImageHAlign ) != 0 ) destination.imageHAlign = source.imageHAlign;
			if ( ( avail & AppearancePropFlags.ImageVAlign ) != 0 ) destination.imageVAlign = source.imageVAlign;
			if ( ( avail & AppearancePropFlags.TextHAlign ) != 0 ) destination.textHAlign = source.textHAlign;
			if ( ( avail & AppearancePropFlags.TextVAlign ) != 0 ) destination.textVAlign = source.textVAlign;
			if ( ( avail & AppearancePropFlags.ImageBackground ) != 0 ) destination.imageBackground = source.imageBackground;
			if ( ( avail & AppearancePropFlags.ImageBackgroundDisabled ) != 0 ) destination.imageBackgroundDisabled = source.imageBackgroundDisabled;
			if ( ( avail & AppearancePropFlags.ImageBackgroundOrigin ) != 0 ) destination.imageBackgroundOrigin = source.imageBackgroundOrigin;
			if ( ( avail & AppearancePropFlags.ImageBackgroundStretchMargins ) != 0 ) destination.imageBackgroundStretchMargins = source.imageBackgroundStretchMargins;
			if ( ( avail & AppearancePropFlags.ImageBackgroundStyle ) != 0 ) destination.imageBackgroundStyle = source.imageBackgroundStyle;
			if ( ( avail & AppearancePropFlags.TextTrimming ) != 0 ) destination.textTrimming = source.textTrimming;
			if ( ( avail & AppearancePropFlags.AlphaLevel ) != 0 ) destination.alphaLevel = source.alphaLevel;
			if ( ( avail & AppearancePropFlags.Cursor ) != 0 ) destination.cursor = source.cursor;

			requested &= ~( avail & ~AppearancePropFlags.FontData );

			if ( ( avail & AppearancePropFlags.FontData ) != 0 )
			{
				// Copy on write: the destination gets its own FontData so that merging never alters the source.
				destination.fontData = destination.fontData == null ? new FontData( ) : destination.fontData.Clone( );
				destination.fontData.MergeFrom( source.fontData, ref requested );
			}
		}
		#endregion // Methods
	}

	#endregion // AppearanceData
}
