// Stand-in for the maker's shared library (Infragistics.Win): Appearance objects, their keyed collection and the holder that owns or shares one.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	#region AppearanceBase

	/// <summary>
	/// A set of appearance properties. Each property is either set or left at its default; <see cref="MergeData"/>
	/// copies the set ones into an <see cref="AppearanceData"/>. Changes are reported through SubObjectPropChanged
	/// with an <see cref="AppearancePropIds"/> id.
	/// </summary>
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public abstract class AppearanceBase : KeyedSubObjectBase
	{
		/// <summary>The property values.</summary>
		protected AppearanceData data;

		/// <summary>Creates an appearance without key.</summary>
		protected AppearanceBase( ) : this( null ) { }

		/// <summary>Creates an appearance with a key.</summary>
		protected AppearanceBase( string key ) : base( key ) { }

		#region Properties

		/// <summary>Background colour.</summary>
		public Color BackColor { get { return this.data.BackColor; } set { if ( !Equals( this.data.BackColor, value ) ) { this.data.BackColor = value; this.NotifyPropChange( AppearancePropIds.BackColor ); } } }
		/// <summary>Second background colour.</summary>
		public Color BackColor2 { get { return this.data.BackColor2; } set { if ( !Equals( this.data.BackColor2, value ) ) { this.data.BackColor2 = value; this.NotifyPropChange( AppearancePropIds.BackColor2 ); } } }
		/// <summary>Background colour when disabled.</summary>
		public Color BackColorDisabled { get { return this.data.BackColorDisabled; } set { if ( !Equals( this.data.BackColorDisabled, value ) ) { this.data.BackColorDisabled = value; this.NotifyPropChange( AppearancePropIds.BackColorDisabled ); } } }
		/// <summary>Second background colour when disabled.</summary>
		public Color BackColorDisabled2 { get { return this.data.BackColorDisabled2; } set { if ( !Equals( this.data.BackColorDisabled2, value ) ) { this.data.BackColorDisabled2 = value; this.NotifyPropChange( AppearancePropIds.BackColorDisabled2 ); } } }
		/// <summary>Border colour.</summary>
		public Color BorderColor { get { return this.data.BorderColor; } set { if ( !Equals( this.data.BorderColor, value ) ) { this.data.BorderColor = value; this.NotifyPropChange( AppearancePropIds.BorderColor ); } } }
		/// <summary>Base colour of 3D borders.</summary>
		public Color BorderColor3DBase { get { return this.data.BorderColor3DBase; } set { if ( !Equals( this.data.BorderColor3DBase, value ) ) { this.data.BorderColor3DBase = value; this.NotifyPropChange( AppearancePropIds.BorderColor3DBase ); } } }
		/// <summary>Foreground colour.</summary>
		public Color ForeColor { get { return this.data.ForeColor; } set { if ( !Equals( this.data.ForeColor, value ) ) { this.data.ForeColor = value; this.NotifyPropChange( AppearancePropIds.ForeColor ); } } }
		/// <summary>Foreground colour when disabled.</summary>
		public Color ForeColorDisabled { get { return this.data.ForeColorDisabled; } set { if ( !Equals( this.data.ForeColorDisabled, value ) ) { this.data.ForeColorDisabled = value; this.NotifyPropChange( AppearancePropIds.ForeColorDisabled ); } } }
		/// <summary>Alpha of the background colour.</summary>
		public Alpha BackColorAlpha { get { return this.data.BackColorAlpha; } set { if ( !Equals( this.data.BackColorAlpha, value ) ) { this.data.BackColorAlpha = value; this.NotifyPropChange( AppearancePropIds.BackColorAlpha ); } } }
		/// <summary>Alpha of the border.</summary>
		public Alpha BorderAlpha { get { return this.data.BorderAlpha; } set { if ( !Equals( this.data.BorderAlpha, value ) ) { this.data.BorderAlpha = value; this.NotifyPropChange( AppearancePropIds.BorderAlpha ); } } }
		/// <summary>Alpha of the foreground.</summary>
		public Alpha ForegroundAlpha { get { return this.data.ForegroundAlpha; } set { if ( !Equals( this.data.ForegroundAlpha, value ) ) { this.data.ForegroundAlpha = value; this.NotifyPropChange( AppearancePropIds.ForegroundAlpha ); } } }
		/// <summary>Alpha of the image.</summary>
		public Alpha ImageAlpha { get { return this.data.ImageAlpha; } set { if ( !Equals( this.data.ImageAlpha, value ) ) { this.data.ImageAlpha = value; this.NotifyPropChange( AppearancePropIds.ImageAlpha ); } } }
		/// <summary>Alpha of the background image.</summary>
		public Alpha ImageBackgroundAlpha { get { return this.data.ImageBackgroundAlpha; } set { if ( !Equals( this.data.ImageBackgroundAlpha, value ) ) { this.data.ImageBackgroundAlpha = value; this.NotifyPropChange( AppearancePropIds.ImageBackgroundAlpha ); } } }
		/// <summary>Alpha of themed parts.</summary>
		public Alpha ThemedElementAlpha { get { return this.data.ThemedElementAlpha; } set { if ( !Equals( this.data.ThemedElementAlpha, value ) ) { this.data.ThemedElementAlpha = value; this.NotifyPropChange( AppearancePropIds.ThemedElementAlpha ); } } }
		/// <summary>Background gradient style.</summary>
		public GradientStyle BackGradientStyle { get { return this.data.BackGradientStyle; } set { if ( !Equals( this.data.BackGradientStyle, value ) ) { this.data.BackGradientStyle = value; this.NotifyPropChange( AppearancePropIds.BackGradientStyle ); } } }
		/// <summary>Background gradient alignment.</summary>
		public GradientAlignment BackGradientAlignment { get { return this.data.BackGradientAlignment; } set { if ( !Equals( this.data.BackGradientAlignment, value ) ) { this.data.BackGradientAlignment = value; this.NotifyPropChange( AppearancePropIds.BackGradientAlignment ); } } }
		/// <summary>Background hatch style.</summary>
		public BackHatchStyle BackHatchStyle { get { return this.data.BackHatchStyle; } set { if ( !Equals( this.data.BackHatchStyle, value ) ) { this.data.BackHatchStyle = value; this.NotifyPropChange( AppearancePropIds.BackHatchStyle ); } } }
		/// <summary>The image: an Image, or an index or key into the owner's image list.</summary>
		public object Image { get { return this.data.Image; } set { if ( !Equals( this.data.Image, value ) ) { this.data.Image = value; this.NotifyPropChange( SubObjectBase.NotifyId.Items ); } } }
		/// <summary>Horizontal alignment of the image.</summary>
		public HAlign ImageHAlign { get { return this.data.ImageHAlign; } set { if ( !Equals( this.data.ImageHAlign, value ) ) { this.data.ImageHAlign = value; this.NotifyPropChange( AppearancePropIds.ImageHAlign ); } } }
		/// <summary>Vertical alignment of the image.</summary>
		public VAlign ImageVAlign { get { return this.data.ImageVAlign; } set { if ( !Equals( this.data.ImageVAlign, value ) ) { this.data.ImageVAlign = value; this.NotifyPropChange( AppearancePropIds.ImageVAlign ); } } }
		/// <summary>Horizontal alignment of the text.</summary>
		public HAlign TextHAlign { get { return this.data.TextHAlign; } set { if ( !Equals( this.data.TextHAlign, value ) ) { this.data.TextHAlign = value; this.NotifyPropChange( AppearancePropIds.TextHAlign ); } } }
		/// <summary>Vertical alignment of the text.</summary>
		public VAlign TextVAlign { get { return this.data.TextVAlign; } set { if ( !Equals( this.data.TextVAlign, value ) ) { this.data.TextVAlign = value; this.NotifyPropChange( AppearancePropIds.TextVAlign ); } } }
		/// <summary>Background image.</summary>
		public Image ImageBackground { get { return this.data.ImageBackground; } set { if ( !Equals( this.data.ImageBackground, value ) ) { this.data.ImageBackground = value; this.NotifyPropChange( AppearancePropIds.ImageBackground ); } } }
		/// <summary>Background image when disabled.</summary>
		public Image ImageBackgroundDisabled { get { return this.data.ImageBackgroundDisabled; } set { if ( !Equals( this.data.ImageBackgroundDisabled, value ) ) { this.data.ImageBackgroundDisabled = value; this.NotifyPropChange( AppearancePropIds.ImageBackgroundDisabled ); } } }
		/// <summary>Origin of the background image.</summary>
		public ImageBackgroundOrigin ImageBackgroundOrigin { get { return this.data.ImageBackgroundOrigin; } set { if ( !Equals( this.data.ImageBackgroundOrigin, value ) ) { this.data.ImageBackgroundOrigin = value; this.NotifyPropChange( AppearancePropIds.ImageBackgroundOrigin ); } } }
		/// <summary>Stretch margins of the background image.</summary>
		public Infragistics.Win.Layout.Insets ImageBackgroundStretchMargins { get { return this.data.ImageBackgroundStretchMargins; } set { if ( !Equals( this.data.ImageBackgroundStretchMargins, value ) ) { this.data.ImageBackgroundStretchMargins = value; this.NotifyPropChange( AppearancePropIds.ImageBackgroundStretchMargins ); } } }
		/// <summary>Style of the background image.</summary>
		public ImageBackgroundStyle ImageBackgroundStyle { get { return this.data.ImageBackgroundStyle; } set { if ( !Equals( this.data.ImageBackgroundStyle, value ) ) { this.data.ImageBackgroundStyle = value; this.NotifyPropChange( AppearancePropIds.ImageBackgroundStyle ); } } }
		/// <summary>Text trimming.</summary>
		public TextTrimming TextTrimming { get { return this.data.TextTrimming; } set { if ( !Equals( this.data.TextTrimming, value ) ) { this.data.TextTrimming = value; this.NotifyPropChange( AppearancePropIds.TextTrimming ); } } }
		/// <summary>Alpha level.</summary>
		public short AlphaLevel { get { return this.data.AlphaLevel; } set { if ( !Equals( this.data.AlphaLevel, value ) ) { this.data.AlphaLevel = value; this.NotifyPropChange( AppearancePropIds.AlphaLevel ); } } }
		/// <summary>Mouse cursor.</summary>
		public Cursor Cursor { get { return this.data.Cursor; } set { if ( !Equals( this.data.Cursor, value ) ) { this.data.Cursor = value; this.NotifyPropChange( AppearancePropIds.Cursor ); } } }

		/// <summary>The font settings; changing one of them raises a FontData change.</summary>
		public FontData FontData
		{
			get
			{
				bool hooked = this.fontHooked == this.data.FontData;
				FontData fd = this.data.FontData;
				if ( !hooked )
				{
					fd.Changed += this.OnFontDataChanged;
					this.fontHooked = fd;
				}
				return fd;
			}
		}

		[NonSerialized]
		private FontData fontHooked;

		private void OnFontDataChanged( object sender, EventArgs e )
		{
			this.NotifyPropChange( AppearancePropIds.FontData );
		}

		#endregion // Properties

		#region Methods

		/// <summary>True if any of the properties in <paramref name="props"/> is set.</summary>
		public bool HasPropertyBeenSet( AppearancePropFlags props )
		{
			return this.data.HasPropertyBeenSet( props );
		}

		/// <summary>True if any of the properties in <paramref name="props"/> is set.</summary>
		public bool HavePropertiesBeenSet( AppearancePropFlags props )
		{
			return this.data.HasPropertyBeenSet( props );
		}

		/// <summary>
		/// Copies into <paramref name="appData"/> each property set here, requested in <paramref name="requestedProps"/>
		/// and not yet set there; the copied ones are removed from <paramref name="requestedProps"/>.
		/// </summary>
		public virtual void MergeData( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			AppearanceData.Merge( ref appData, ref this.data, ref requestedProps );
		}

		/// <summary>True if any property is set.</summary>
		public virtual bool ShouldSerialize( )
		{
			return this.data.SetProperties != AppearancePropFlags.None;
		}

		/// <summary>Clears every property.</summary>
		public virtual void Reset( )
		{
			if ( !this.ShouldSerialize( ) )
				return;
			this.data = new AppearanceData( );
			this.fontHooked = null;
			this.NotifyPropChange( AppearancePropIds.BackColor );
		}

		/// <summary>Returns the key, or the type name.</summary>
		public override string ToString( )
		{
			return this.Key != null && this.Key.Length > 0 ? this.Key : "Appearance";
		}

		#endregion // Methods
	}

	#endregion // AppearanceBase

	#region Appearance

	/// <summary>An appearance that can be serialized and shared through an <see cref="AppearancesCollection"/>.</summary>
	[Serializable]
	public class Appearance : AppearanceBase, ISerializable
	{
		/// <summary>Creates an appearance.</summary>
		public Appearance( ) : base( ) { }

		/// <summary>Deserialization constructor.</summary>
		protected Appearance( SerializationInfo info, StreamingContext context ) : base( null )
		{
			FontData fd = null;
			foreach ( SerializationEntry e in info )
			{
				object v = e.Value;
				switch ( e.Name )
				{
					case "Key": this.Key = (string)v; break;
					case "BackColor": this.data.BackColor = (Color)v; break;
					case "BackColor2": this.data.BackColor2 = (Color)v; break;
					case "BackColorDisabled": this.data.BackColorDisabled = (Color)v; break;
					case "BackColorDisabled2": this.data.BackColorDisabled2 = (Color)v; break;
					case "BorderColor": this.data.BorderColor = (Color)v; break;
					case "BorderColor2": this.data.BorderColor2 = (Color)v; break;
					case "BorderColor3DBase": this.data.BorderColor3DBase = (Color)v; break;
					case "ForeColor": this.data.ForeColor = (Color)v; break;
					case "ForeColorDisabled": this.data.ForeColorDisabled = (Color)v; break;
					case "BackColorAlpha": this.data.BackColorAlpha = (Alpha)v; break;
					case "BorderAlpha": this.data.BorderAlpha = (Alpha)v; break;
					case "ForegroundAlpha": this.data.ForegroundAlpha = (Alpha)v; break;
					case "ImageAlpha": this.data.ImageAlpha = (Alpha)v; break;
					case "ImageBackgroundAlpha": this.data.ImageBackgroundAlpha = (Alpha)v; break;
					case "ThemedElementAlpha": this.data.ThemedElementAlpha = (Alpha)v; break;
					case "BackGradientStyle": this.data.BackGradientStyle = (GradientStyle)v; break;
					case "BackGradientAlignment": this.data.BackGradientAlignment = (GradientAlignment)v; break;
					case "BackHatchStyle": this.data.BackHatchStyle = (BackHatchStyle)v; break;
					case "Image": this.data.Image = v; break;
					case "ImageHAlign": this.data.ImageHAlign = (HAlign)v; break;
					case "ImageVAlign": this.data.ImageVAlign = (VAlign)v; break;
					case "TextHAlign": this.data.TextHAlign = (HAlign)v; break;
					case "TextVAlign": this.data.TextVAlign = (VAlign)v; break;
					case "ImageBackground": this.data.ImageBackground = (Image)v; break;
					case "ImageBackgroundDisabled": this.data.ImageBackgroundDisabled = (Image)v; break;
					case "ImageBackgroundOrigin": this.data.ImageBackgroundOrigin = (ImageBackgroundOrigin)v; break;
					case "ImageBackgroundStretchMargins": this.data.ImageBackgroundStretchMargins = (Infragistics.Win.Layout.Insets)v; break;
					case "ImageBackgroundStyle": this.data.ImageBackgroundStyle = (ImageBackgroundStyle)v; break;
					case "TextTrimming": this.data.TextTrimming = (TextTrimming)v; break;
					case "AlphaLevel": this.data.AlphaLevel = Convert.ToInt16( v ); break;
					case "FontName": ( fd = fd ?? new FontData( ) ).Name = (string)v; break;
					case "FontSize": ( fd = fd ?? new FontData( ) ).SizeInPoints = Convert.ToSingle( v ); break;
					case "FontBold": ( fd = fd ?? new FontData( ) ).Bold = (DefaultableBoolean)v; break;
					case "FontItalic": ( fd = fd ?? new FontData( ) ).Italic = (DefaultableBoolean)v; break;
					case "FontStrikeout": ( fd = fd ?? new FontData( ) ).Strikeout = (DefaultableBoolean)v; break;
					case "FontUnderline": ( fd = fd ?? new FontData( ) ).Underline = (DefaultableBoolean)v; break;
				}
			}
			if ( fd != null )
				this.data.FontData = fd;
		}

		/// <summary>Writes the properties that are set.</summary>
		[System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter )]
		public virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			AppearancePropFlags set = this.data.SetProperties;
			if ( this.Key != null && this.Key.Length > 0 ) info.AddValue( "Key", this.Key );
			if ( ( set & AppearancePropFlags.BackColor ) != 0 ) info.AddValue( "BackColor", this.data.BackColor );
			if ( ( set & AppearancePropFlags.BackColor2 ) != 0 ) info.AddValue( "BackColor2", this.data.BackColor2 );
			if ( ( set & AppearancePropFlags.BackColorDisabled ) != 0 ) info.AddValue( "BackColorDisabled", this.data.BackColorDisabled );
			if ( ( set & AppearancePropFlags.BackColorDisabled2 ) != 0 ) info.AddValue( "BackColorDisabled2", this.data.BackColorDisabled2 );
			if ( ( set & AppearancePropFlags.BorderColor ) != 0 ) info.AddValue( "BorderColor", this.data.BorderColor );
			if ( ( set & AppearancePropFlags.BorderColor2 ) != 0 ) info.AddValue( "BorderColor2", this.data.BorderColor2 );
			if ( ( set & AppearancePropFlags.BorderColor3DBase ) != 0 ) info.AddValue( "BorderColor3DBase", this.data.BorderColor3DBase );
			if ( ( set & AppearancePropFlags.ForeColor ) != 0 ) info.AddValue( "ForeColor", this.data.ForeColor );
			if ( ( set & AppearancePropFlags.ForeColorDisabled ) != 0 ) info.AddValue( "ForeColorDisabled", this.data.ForeColorDisabled );
			if ( ( set & AppearancePropFlags.BackColorAlpha ) != 0 ) info.AddValue( "BackColorAlpha", this.data.BackColorAlpha );
			if ( ( set & AppearancePropFlags.BorderAlpha ) != 0 ) info.AddValue( "BorderAlpha", this.data.BorderAlpha );
			if ( ( set & AppearancePropFlags.ForegroundAlpha ) != 0 ) info.AddValue( "ForegroundAlpha", this.data.ForegroundAlpha );
			if ( ( set & AppearancePropFlags.ImageAlpha ) != 0 ) info.AddValue( "ImageAlpha", this.data.ImageAlpha );
			if ( ( set & AppearancePropFlags.ImageBackgroundAlpha ) != 0 ) info.AddValue( "ImageBackgroundAlpha", this.data.ImageBackgroundAlpha );
			if ( ( set & AppearancePropFlags.ThemedElementAlpha ) != 0 ) info.AddValue( "ThemedElementAlpha", this.data.ThemedElementAlpha );
			if ( ( set & AppearancePropFlags.BackGradientStyle ) != 0 ) info.AddValue( "BackGradientStyle", this.data.BackGradientStyle );
			if ( ( set & AppearancePropFlags.BackGradientAlignment ) != 0 ) info.AddValue( "BackGradientAlignment", this.data.BackGradientAlignment );
			if ( ( set & AppearancePropFlags.BackHatchStyle ) != 0 ) info.AddValue( "BackHatchStyle", this.data.BackHatchStyle );
			if ( ( set & AppearancePropFlags.Image ) != 0 && ( this.data.Image is Image || this.data.Image is int || this.data.Image is string ) )
				info.AddValue( "Image", this.data.Image );
			if ( ( set & AppearancePropFlags.ImageHAlign ) != 0 ) info.AddValue( "ImageHAlign", this.data.ImageHAlign );
			if ( ( set & AppearancePropFlags.ImageVAlign ) != 0 ) info.AddValue( "ImageVAlign", this.data.ImageVAlign );
			if ( ( set & AppearancePropFlags.TextHAlign ) != 0 ) info.AddValue( "TextHAlign", this.data.TextHAlign );
			if ( ( set & AppearancePropFlags.TextVAlign ) != 0 ) info.AddValue( "TextVAlign", this.data.TextVAlign );
			if ( ( set & AppearancePropFlags.ImageBackground ) != 0 ) info.AddValue( "ImageBackground", this.data.ImageBackground );
			if ( ( set & AppearancePropFlags.ImageBackgroundDisabled ) != 0 ) info.AddValue( "ImageBackgroundDisabled", this.data.ImageBackgroundDisabled );
			if ( ( set & AppearancePropFlags.ImageBackgroundOrigin ) != 0 ) info.AddValue( "ImageBackgroundOrigin", this.data.ImageBackgroundOrigin );
			if ( ( set & AppearancePropFlags.ImageBackgroundStretchMargins ) != 0 ) info.AddValue( "ImageBackgroundStretchMargins", this.data.ImageBackgroundStretchMargins );
			if ( ( set & AppearancePropFlags.ImageBackgroundStyle ) != 0 ) info.AddValue( "ImageBackgroundStyle", this.data.ImageBackgroundStyle );
			if ( ( set & AppearancePropFlags.TextTrimming ) != 0 ) info.AddValue( "TextTrimming", this.data.TextTrimming );
			if ( ( set & AppearancePropFlags.AlphaLevel ) != 0 ) info.AddValue( "AlphaLevel", this.data.AlphaLevel );
			if ( this.data.HasFontData )
			{
				FontData fd = this.data.FontData;
				if ( fd.Name != null ) info.AddValue( "FontName", fd.Name );
				if ( fd.SizeInPoints > 0 ) info.AddValue( "FontSize", fd.SizeInPoints );
				if ( fd.Bold != DefaultableBoolean.Default ) info.AddValue( "FontBold", fd.Bold );
				if ( fd.Italic != DefaultableBoolean.Default ) info.AddValue( "FontItalic", fd.Italic );
				if ( fd.Strikeout != DefaultableBoolean.Default ) info.AddValue( "FontStrikeout", fd.Strikeout );
				if ( fd.Underline != DefaultableBoolean.Default ) info.AddValue( "FontUnderline", fd.Underline );
			}
		}
	}

	#endregion // Appearance

	#region AppearancesCollection

	/// <summary>A keyed collection of shared <see cref="Appearance"/> objects; a change to any of them is passed on.</summary>
	[Serializable]
	public class AppearancesCollection : SubObjectBase, IEnumerable, ISerializable
	{
		private readonly List<AppearanceBase> list = new List<AppearanceBase>( );

		/// <summary>Creates the collection for an owner that supplies the image list (no appearance here reads it).</summary>
		public AppearancesCollection( IImageListProvider imageListProvider )
		{
		}

		/// <summary>Deserialization constructor: reads the appearances back.</summary>
		protected AppearancesCollection( SerializationInfo info, StreamingContext context )
		{
			foreach ( SerializationEntry e in info )
			{
				AppearanceBase app = e.Value as AppearanceBase;
				if ( app != null && e.Name.StartsWith( "Appearance", StringComparison.Ordinal ) )
				{
					this.list.Add( app );
					app.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}
		}

		/// <summary>Writes the appearances.</summary>
		[System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter )]
		public void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			for ( int i = 0; i < this.list.Count; i++ )
				info.AddValue( "Appearance" + i.ToString( System.Globalization.CultureInfo.InvariantCulture ), this.list[i] );
		}

		/// <summary>Attaches a (deserialized) collection to the owner that supplies the image list (no appearance here reads it).</summary>
		public void Initialize( IImageListProvider imageListProvider )
		{
		}

		/// <summary>Number of appearances.</summary>
		public int Count { get { return this.list.Count; } }

		/// <summary>The appearance with a key (case-insensitive).</summary>
		public AppearanceBase this[string key]
		{
			get
			{
				int i = this.IndexOf( key );
				if ( i < 0 )
					throw new ArgumentException( "No appearance with key '" + key + "'.", "key" );
				return this.list[i];
			}
		}

		/// <summary>Index of the appearance with a key, or -1.</summary>
		public int IndexOf( string key )
		{
			if ( key == null )
				return -1;
			for ( int i = 0; i < this.list.Count; i++ )
				if ( string.Equals( this.list[i].Key, key, StringComparison.OrdinalIgnoreCase ) )
					return i;
			return -1;
		}

		/// <summary>True if an appearance with the key is in the collection.</summary>
		public bool Exists( string key ) { return this.IndexOf( key ) >= 0; }

		/// <summary>True if the appearance is in the collection.</summary>
		public bool Contains( AppearanceBase appearance ) { return this.list.Contains( appearance ); }

		/// <summary>Removes every appearance.</summary>
		public void Clear( )
		{
			if ( this.list.Count == 0 )
				return;
			foreach ( AppearanceBase app in this.list )
				app.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.list.Clear( );
			this.NotifyPropChange( SubObjectBase.NotifyId.Items );
		}

		/// <summary>Enumerates the appearances.</summary>
		public IEnumerator GetEnumerator( ) { return this.list.GetEnumerator( ); }
	}

	#endregion // AppearancesCollection

	#region AppearanceHolder

	/// <summary>
	/// Holds the appearance of one property: either its own <see cref="Appearance"/>, created when first asked for,
	/// or one shared from an <see cref="AppearancesCollection"/>, remembered by key so that it can be found again
	/// once the collection is known (after deserialization). Changes to the appearance are passed on unchanged
	/// (their Source is the appearance, <see cref="RootAppearance"/>).
	/// </summary>
	[Serializable]
	public class AppearanceHolder : ISerializable
	{
		private AppearanceBase appearance;
		private string key;
		[NonSerialized] private AppearancesCollection collection;

		/// <summary>Raised when a property of the held appearance changes; the PropChangeInfo is the appearance's own.</summary>
		[field: NonSerialized]
		public event SubObjectPropChangeEventHandler SubObjectPropChanged;

		/// <summary>Creates an empty holder.</summary>
		public AppearanceHolder( ) { }

		/// <summary>Deserialization constructor.</summary>
		protected AppearanceHolder( SerializationInfo info, StreamingContext context )
		{
			foreach ( SerializationEntry e in info )
			{
				if ( e.Name == "Key" )
					this.key = (string)e.Value;
				else if ( e.Name == "Appearance" )
					this.SetAppearance( e.Value as AppearanceBase );
			}
		}

		/// <summary>Writes the key of a shared appearance, or the own appearance.</summary>
		[System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter )]
		public void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			if ( this.key != null )
				info.AddValue( "Key", this.key );
			else if ( this.appearance != null && this.appearance.ShouldSerialize( ) )
				info.AddValue( "Appearance", this.appearance );
		}

		/// <summary>The collection shared appearances come from.</summary>
		public AppearancesCollection Collection
		{
			get { return this.collection; }
			set
			{
				if ( this.collection == value )
					return;
				this.collection = value;
				// A shared appearance remembered by key is looked up again in the new collection.
				if ( this.key != null && this.appearance != null && ( value == null || !value.Contains( this.appearance ) ) )
					this.SetAppearance( null );
			}
		}

		/// <summary>True if an appearance has been created, assigned or named by key.</summary>
		public bool HasAppearance { get { return this.appearance != null || this.key != null; } }

		/// <summary>The appearance held (null if none is yet).</summary>
		public AppearanceBase RootAppearance { get { return this.Resolve( false ); } }

		/// <summary>The appearance, created (own) on first access if none is held.</summary>
		public AppearanceBase Appearance
		{
			get { return this.Resolve( true ); }
			set
			{
				if ( value == null )
				{
					this.key = null;
					this.SetAppearance( null );
					return;
				}

				bool shared = this.collection != null && this.collection.Contains( value ) && value.Key != null && value.Key.Length > 0;
				this.key = shared ? value.Key : null;
				this.SetAppearance( value );
				this.OnChanged( value );
			}
		}

		private AppearanceBase Resolve( bool create )
		{
			if ( this.appearance == null && this.key != null && this.collection != null && this.collection.Exists( this.key ) )
				this.SetAppearance( this.collection[this.key] );

			if ( this.appearance == null && create )
			{
				this.key = null;
				this.SetAppearance( new Appearance( ) );
			}

			return this.appearance;
		}

		private void SetAppearance( AppearanceBase value )
		{
			if ( this.appearance == value )
				return;
			if ( this.appearance != null )
				this.appearance.SubObjectPropChanged -= this.OnAppearancePropChanged;
			this.appearance = value;
			if ( value != null )
				value.SubObjectPropChanged += this.OnAppearancePropChanged;
		}

		private void OnAppearancePropChanged( PropChangeInfo propChange )
		{
			SubObjectPropChangeEventHandler handler = this.SubObjectPropChanged;
			if ( handler != null )
				handler( propChange );
		}

		private void OnChanged( AppearanceBase source )
		{
			SubObjectPropChangeEventHandler handler = this.SubObjectPropChanged;
			if ( handler != null )
				handler( new PropChangeInfo( source, AppearancePropIds.Image, null ) );
		}

		/// <summary>True if the holder names a shared appearance or its own appearance has a property set.</summary>
		public bool ShouldSerialize( )
		{
			return this.key != null || ( this.appearance != null && this.appearance.ShouldSerialize( ) );
		}

		/// <summary>Resets an own appearance, or lets go of a shared one.</summary>
		public void Reset( )
		{
			if ( this.key != null )
			{
				AppearanceBase old = this.appearance;
				this.key = null;
				this.SetAppearance( null );
				if ( old != null )
					this.OnChanged( old );
			}
			else if ( this.appearance != null )
				this.appearance.Reset( );
		}

		/// <summary>Takes the appearance (own or shared) of another holder.</summary>
		public void InitializeFrom( AppearanceHolder source )
		{
			if ( source == null )
			{
				this.Reset( );
				return;
			}
			this.key = source.key;
			this.SetAppearance( source.appearance );
			if ( this.appearance != null )
				this.OnChanged( this.appearance );
		}
	}

	#endregion // AppearanceHolder
}
