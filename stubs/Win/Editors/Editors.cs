// Stand-in for the maker's shared library (Infragistics.Win): the concrete embeddable editors (text, combo, check box, date, colour, image).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>Editor that shows a value as text and parses typed text back into the owner's data type.</summary>
	public class EditorWithText : EmbeddableEditorBase
	{
		/// <summary>Creates the editor.</summary>
		public EditorWithText( ) { }

		/// <summary>Creates the editor with a default owner.</summary>
		public EditorWithText( EmbeddableEditorOwnerBase defaultOwner ) : base( defaultOwner ) { }

		/// <summary>The edit text can be selected and typed into.</summary>
		public override bool SupportsSelectableText { get { return true; } }

		/// <summary>Any type that text can stand for: strings, numbers, enums, dates and types with a string converter.</summary>
		public override bool CanEditType( Type type )
		{
			if ( null == type )
				return true;

			type = Nullable.GetUnderlyingType( type ) ?? type;
			if ( typeof( Image ).IsAssignableFrom( type ) || type == typeof( byte[] ) )
				return false;

			if ( type == typeof( string ) || type == typeof( object ) || type.IsEnum || type.IsPrimitive
				|| typeof( IConvertible ).IsAssignableFrom( type ) )
				return true;

			TypeConverter converter = TypeDescriptor.GetConverter( type );
			return null != converter && converter.CanConvertFrom( typeof( string ) );
		}

		/// <summary>Any value can be shown as text.</summary>
		public override bool CanRenderType( Type type ) { return true; }
	}

	/// <summary>Text editor with a drop-down list: the owner's value list maps values to the text shown and typed.</summary>
	public class EditorWithCombo : EditorWithText
	{
		/// <summary>Creates the editor.</summary>
		public EditorWithCombo( ) { }

		/// <summary>Any type: the value list supplies the text.</summary>
		public override bool CanEditType( Type type ) { return true; }
	}

	/// <summary>Editor for DateTime values.</summary>
	public class DateTimeEditor : EmbeddableEditorBase
	{
		/// <summary>Creates the editor.</summary>
		public DateTimeEditor( ) { }

		/// <summary>The date text can be selected and typed into.</summary>
		public override bool SupportsSelectableText { get { return true; } }

		/// <summary>DateTime (nullable too), or an untyped value.</summary>
		public override bool CanEditType( Type type )
		{
			if ( null == type )
				return true;

			type = Nullable.GetUnderlyingType( type ) ?? type;
			return type == typeof( DateTime ) || type == typeof( object );
		}

		/// <summary>A date without a time of day shows as a short date; with one, as short date and time; a format overrides both.</summary>
		internal override string ValueToText( object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext, bool forEditing )
		{
			if ( valueToConvert is DateTime )
			{
				string format = null;
				IFormatProvider provider = null;
				if ( null != owner )
					owner.GetFormatInfo( ownerContext, out format, out provider );

				IValueList valueList = null != owner ? owner.GetValueList( ownerContext ) : null;
				if ( null == valueList && ( forEditing || string.IsNullOrEmpty( format ) ) )
				{
					DateTime date = (DateTime)valueToConvert;
					return date.ToString( date.TimeOfDay == TimeSpan.Zero ? "d" : "g", null != provider ? provider : CultureInfo.CurrentCulture );
				}
			}

			return base.ValueToText( valueToConvert, owner, ownerContext, forEditing );
		}

		/// <summary>Typed text is read as a date when the owner gives no other type.</summary>
		internal override bool TryParseText( string text, EmbeddableEditorOwnerBase owner, object ownerContext, out object result, out string errorMessage )
		{
			Type type = GetOwnerDataType( owner, ownerContext );
			if ( type == typeof( object ) && null != text && text.Trim( ).Length > 0 )
			{
				IFormatProvider provider = null;
				string format;
				if ( null != owner )
					owner.GetFormatInfo( ownerContext, out format, out provider );

				return ConvertText( text, typeof( DateTime ), provider, null, out result, out errorMessage );
			}

			return base.TryParseText( text, owner, ownerContext, out result, out errorMessage );
		}
	}

	/// <summary>Editor for Color values: a colour shows as its name or its components.</summary>
	public class ColorPickerEditor : EmbeddableEditorBase
	{
		/// <summary>Creates the editor.</summary>
		public ColorPickerEditor( ) { }

		/// <summary>The colour text can be selected and typed into.</summary>
		public override bool SupportsSelectableText { get { return true; } }

		/// <summary>Color (nullable too), or an untyped value.</summary>
		public override bool CanEditType( Type type )
		{
			if ( null == type )
				return true;

			type = Nullable.GetUnderlyingType( type ) ?? type;
			return type == typeof( Color ) || type == typeof( object );
		}

		/// <summary>Colours are written with the Color type converter ("Red", "10, 20, 30").</summary>
		internal override string ValueToText( object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext, bool forEditing )
		{
			if ( valueToConvert is Color && ( null == owner || null == owner.GetValueList( ownerContext ) ) )
			{
				Color color = (Color)valueToConvert;
				if ( color.IsEmpty )
					return forEditing ? string.Empty : this.GetNullText( owner, ownerContext );

				return TypeDescriptor.GetConverter( typeof( Color ) ).ConvertToString( null, CultureInfo.CurrentCulture, color );
			}

			return base.ValueToText( valueToConvert, owner, ownerContext, forEditing );
		}

		/// <summary>Typed text is read as a colour when the owner gives no other type.</summary>
		internal override bool TryParseText( string text, EmbeddableEditorOwnerBase owner, object ownerContext, out object result, out string errorMessage )
		{
			Type type = GetOwnerDataType( owner, ownerContext );
			if ( type == typeof( object ) && null != text && text.Trim( ).Length > 0 )
				return ConvertText( text, typeof( Color ), null, null, out result, out errorMessage );

			return base.TryParseText( text, owner, ownerContext, out result, out errorMessage );
		}
	}

	/// <summary>Editor for bool and CheckState values, shown as a check box; Space toggles it in edit mode.</summary>
	public class CheckEditor : EmbeddableEditorBase
	{
		private ContentAlignment checkAlign = ContentAlignment.MiddleLeft;

		/// <summary>Creates the editor.</summary>
		public CheckEditor( ) { }

		/// <summary>Where the check box sits in the element.</summary>
		public ContentAlignment CheckAlign
		{
			get { return this.checkAlign; }
			set { this.checkAlign = value; }
		}

		/// <summary>bool, bool? and CheckState.</summary>
		public override bool CanEditType( Type type )
		{
			if ( null == type )
				return true;

			type = Nullable.GetUnderlyingType( type ) ?? type;
			return type == typeof( bool ) || type == typeof( CheckState ) || type == typeof( object );
		}

		/// <summary>Returns the check state a value stands for: true/Checked, false/Unchecked, null/Indeterminate.</summary>
		internal static CheckState ToCheckState( object value )
		{
			if ( value is CheckState )
				return (CheckState)value;

			if ( value is bool )
				return (bool)value ? CheckState.Checked : CheckState.Unchecked;

			if ( null == value || value is DBNull )
				return CheckState.Indeterminate;

			if ( value is string )
			{
				string s = ( (string)value ).Trim( );
				bool b;
				if ( bool.TryParse( s, out b ) )
					return b ? CheckState.Checked : CheckState.Unchecked;

				try { return (CheckState)Enum.Parse( typeof( CheckState ), s, true ); }
				catch ( ArgumentException ) { return CheckState.Indeterminate; }
			}

			try { return Convert.ToBoolean( value, CultureInfo.InvariantCulture ) ? CheckState.Checked : CheckState.Unchecked; }
			catch ( Exception ) { return CheckState.Indeterminate; }
		}

		/// <summary>Returns the value of the data type that stands for the check state.</summary>
		internal static object FromCheckState( CheckState state, Type dataType )
		{
			Type type = null != dataType ? Nullable.GetUnderlyingType( dataType ) ?? dataType : typeof( bool );
			if ( type == typeof( CheckState ) )
				return state;

			if ( state == CheckState.Indeterminate )
				return null;

			return state == CheckState.Checked;
		}

		/// <summary>The check state of the value being edited (or of the editor's value).</summary>
		internal CheckState CheckState
		{
			get { return ToCheckState( this.Value ); }
		}

		/// <summary>Turns the check box to its next state (in edit mode, when the owner allows changes).</summary>
		internal void Toggle( )
		{
			if ( !this.CanChangeValue )
				return;

			CheckState next;
			switch ( this.CheckState )
			{
				case CheckState.Unchecked:
					next = CheckState.Checked;
					break;
				default:
					next = CheckState.Unchecked;
					break;
			}

			this.Value = FromCheckState( next, GetOwnerDataType( this.EditOwner, this.EditOwnerContext ) );
		}

		/// <summary>Space toggles the check box.</summary>
		internal override void OnEditKeyPress( KeyPressEventArgs e )
		{
			if ( e.KeyChar == ' ' )
			{
				this.Toggle( );
				e.Handled = true;
			}
		}

		/// <summary>Text of edited check states is parsed back to the owner's type.</summary>
		internal override bool TryParseText( string text, EmbeddableEditorOwnerBase owner, object ownerContext, out object result, out string errorMessage )
		{
			errorMessage = null;
			Type type = GetOwnerDataType( owner, ownerContext );
			result = FromCheckState( ToCheckState( text ), type == typeof( object ) ? typeof( bool ) : type );
			return true;
		}

		/// <summary>The check box glyph with a small padding.</summary>
		public override Size GetSize( EmbeddableEditorOwnerBase owner, object ownerContext, bool valueOnly, bool fullSize, bool includeBorders )
		{
			int extra = ( valueOnly ? 2 : 6 ) + ( includeBorders ? 2 : 0 );
			return new Size( 13 + extra, 13 + extra );
		}
	}

	/// <summary>Renders image values; it shows them and cannot edit them.</summary>
	public class EmbeddableImageRenderer : EmbeddableEditorBase
	{
		/// <summary>Creates the renderer.</summary>
		public EmbeddableImageRenderer( ) { }

		/// <summary>The renderer edits nothing.</summary>
		public override bool CanEditType( Type type ) { return false; }

		/// <summary>Images and image bytes.</summary>
		public override bool CanRenderType( Type type )
		{
			return null != type && ( typeof( Image ).IsAssignableFrom( type ) || type == typeof( byte[] ) );
		}

		/// <summary>Images have no text; other values show as text.</summary>
		internal override string ValueToText( object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext, bool forEditing )
		{
			if ( valueToConvert is Image || valueToConvert is byte[] )
				return string.Empty;

			return base.ValueToText( valueToConvert, owner, ownerContext, forEditing );
		}

		/// <summary>The size of the owner's image.</summary>
		public override Size GetSize( EmbeddableEditorOwnerBase owner, object ownerContext, bool valueOnly, bool fullSize, bool includeBorders )
		{
			owner = owner ?? this.DefaultOwner;
			Image image = null != owner ? owner.GetValue( ownerContext ) as Image : null;
			Size size = null != image ? image.Size : Size.Empty;
			if ( includeBorders )
			{
				size.Width += 2;
				size.Height += 2;
			}

			return size;
		}
	}
}
