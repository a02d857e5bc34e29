// Stand-in for the maker's shared library (Infragistics.Win): value lists, which map data values to the text shown for them and back.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>A list that maps data values to display text and display text back to data values.</summary>
	public interface IValueList
	{
		/// <summary>Returns the display text of the data value and its item index (-1 and null when it is not in the list).</summary>
		string GetText( object dataValue, ref int index );

		/// <summary>Returns the data value whose display text is <paramref name="text"/> and its item index (-1 and null when none).</summary>
		object GetValue( string text, ref int index );
	}

	/// <summary>One entry of a <see cref="ValueList"/>: a data value and the text shown for it.</summary>
	public class ValueListItem
	{
		private object dataValue;
		private string displayText;

		/// <summary>Creates an item whose text is the value's own text.</summary>
		public ValueListItem( object dataValue ) : this( dataValue, null ) { }

		/// <summary>Creates an item.</summary>
		public ValueListItem( object dataValue, string displayText )
		{
			this.dataValue = dataValue;
			this.displayText = displayText;
		}

		/// <summary>The data value.</summary>
		public object DataValue
		{
			get { return this.dataValue; }
			set { this.dataValue = value; }
		}

		/// <summary>The text shown for the value (the value's own text when none is set).</summary>
		public string DisplayText
		{
			get
			{
				if ( null != this.displayText )
					return this.displayText;

				return null == this.dataValue ? string.Empty : Convert.ToString( this.dataValue, CultureInfo.CurrentCulture );
			}
			set { this.displayText = value; }
		}

		/// <summary>Returns the display text.</summary>
		public override string ToString( ) { return this.DisplayText; }
	}

	/// <summary>The items of a <see cref="ValueList"/>.</summary>
	public class ValueListItemsCollection : Collection<ValueListItem>
	{
		/// <summary>Adds an item for the data value with its display text.</summary>
		public ValueListItem Add( object dataValue, string displayText )
		{
			ValueListItem item = new ValueListItem( dataValue, displayText );
			base.Add( item );
			return item;
		}
	}

	/// <summary>A keyed list of data values with their display text.</summary>
	public class ValueList : IValueList
	{
		private string key;
		private ValueListItemsCollection items = new ValueListItemsCollection( );

		/// <summary>Creates an empty list.</summary>
		public ValueList( ) { }

		/// <summary>Creates an empty list with a key.</summary>
		public ValueList( string key ) { this.key = key; }

		/// <summary>The key of the list in a <see cref="ValueListsCollection"/>.</summary>
		public string Key
		{
			get { return this.key; }
			set { this.key = value; }
		}

		/// <summary>The items of the list.</summary>
		public ValueListItemsCollection ValueListItems { get { return this.items; } }

		/// <summary>Returns the display text of the first item holding the data value.</summary>
		public string GetText( object dataValue, ref int index )
		{
			for ( int i = 0; i < this.items.Count; i++ )
			{
				if ( ValuesEqual( this.items[i].DataValue, dataValue ) )
				{
					index = i;
					return this.items[i].DisplayText;
				}
			}

			index = -1;
			return null;
		}

		/// <summary>Returns the data value of the first item whose display text matches (ignoring case).</summary>
		public object GetValue( string text, ref int index )
		{
			if ( null != text )
			{
				for ( int pass = 0; pass < 2; pass++ )
				{
					for ( int i = 0; i < this.items.Count; i++ )
					{
						if ( string.Compare( this.items[i].DisplayText, text, pass == 0 ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase ) == 0 )
						{
							index = i;
							return this.items[i].DataValue;
						}
					}
				}
			}

			index = -1;
			return null;
		}

		/// <summary>Whether two data values are the same, also across numeric types (1 and 1L) and null/DBNull.</summary>
		internal static bool ValuesEqual( object a, object b )
		{
			if ( a is DBNull ) a = null;
			if ( b is DBNull ) b = null;

			if ( object.Equals( a, b ) )
				return true;

			if ( null == a || null == b )
				return false;

			if ( a is IConvertible && b is IConvertible && !( a is string ) && !( b is string ) && !a.GetType( ).IsEnum && !b.GetType( ).IsEnum )
			{
				try { return Convert.ToDecimal( a, CultureInfo.InvariantCulture ) == Convert.ToDecimal( b, CultureInfo.InvariantCulture ); }
				catch ( Exception ) { return false; }
			}

			return false;
		}

		/// <summary>Returns the key.</summary>
		public override string ToString( ) { return null != this.key ? this.key : string.Empty; }
	}

	/// <summary>A collection of value lists, looked up by key.</summary>
	public class ValueListsCollection : Collection<ValueList>
	{
		/// <summary>Adds a new empty list with the key.</summary>
		public ValueList Add( string key )
		{
			if ( this.Exists( key ) )
				throw new ArgumentException( string.Format( "A value list with the key '{0}' already exists.", key ), "key" );

			ValueList list = new ValueList( key );
			base.Add( list );
			return list;
		}

		/// <summary>Returns the list with the key (ignoring case), or null.</summary>
		public ValueList this[string key]
		{
			get
			{
				if ( null == key )
					return null;

				foreach ( ValueList list in this )
				{
					if ( string.Equals( list.Key, key, StringComparison.OrdinalIgnoreCase ) )
						return list;
				}

				return null;
			}
		}

		/// <summary>Whether a list with the key exists.</summary>
		public bool Exists( string key )
		{
			return null != this[key];
		}
	}

	/// <summary>Implemented by objects that offer value lists to choose from (for a value list property).</summary>
	public interface IValueListsCollectionProvider
	{
		/// <summary>The control whose contained controls may serve as value lists.</summary>
		Control Control { get; }

		/// <summary>The value lists offered, or null.</summary>
		ValueListsCollection ValueLists { get; }
	}

	/// <summary>
	/// Type converter of a value list property: writes a list as its key (or its control's name) and reads a key back
	/// as the list of that key among the lists the edited object offers.
	/// </summary>
	public class IValueListTypeConverter : TypeConverter
	{
		private const string NoneText = "(none)";

		/// <summary>Text can be converted to a list.</summary>
		public override bool CanConvertFrom( ITypeDescriptorContext context, Type sourceType )
		{
			return sourceType == typeof( string ) || base.CanConvertFrom( context, sourceType );
		}

		/// <summary>A list can be converted to text.</summary>
		public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
		{
			return destinationType == typeof( string ) || base.CanConvertTo( context, destinationType );
		}

		/// <summary>Reads a key (or a control name) as the list it names; "(none)" and empty text as null.</summary>
		public override object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, object value )
		{
			string text = value as string;
			if ( null == text )
				return base.ConvertFrom( context, culture, value );

			text = text.Trim( );
			if ( text.Length == 0 || text == NoneText )
				return null;

			foreach ( object candidate in GetValueLists( context ) )
			{
				if ( string.Equals( GetName( candidate ), text, StringComparison.OrdinalIgnoreCase ) )
					return candidate;
			}

			throw new ArgumentException( string.Format( "No value list named '{0}'.", text ) );
		}

		/// <summary>Writes a list as its key, or its control's name; null as "(none)".</summary>
		public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
		{
			if ( destinationType == typeof( string ) )
				return null == value ? NoneText : GetName( value );

			return base.ConvertTo( context, culture, value, destinationType );
		}

		/// <summary>The lists offered by the edited object are standard values.</summary>
		public override bool GetStandardValuesSupported( ITypeDescriptorContext context ) { return true; }

		/// <summary>Returns null and the lists the edited object offers.</summary>
		public override StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
		{
			ArrayList values = new ArrayList( );
			values.Add( null );
			values.AddRange( GetValueLists( context ) );
			return new StandardValuesCollection( values );
		}

		private static string GetName( object valueList )
		{
			if ( valueList is ValueList )
				return valueList.ToString( );

			if ( valueList is Control )
				return ( (Control)valueList ).Name;

			return null == valueList ? string.Empty : valueList.ToString( );
		}

		private static ArrayList GetValueLists( ITypeDescriptorContext context )
		{
			ArrayList lists = new ArrayList( );
			IValueListsCollectionProvider provider = null != context ? context.Instance as IValueListsCollectionProvider : null;
			if ( null == provider )
				return lists;

			if ( null != provider.ValueLists )
				lists.AddRange( provider.ValueLists );

			Control control = provider.Control;
			Control container = null != control ? control.TopLevelControl ?? control : null;
			if ( null != container )
				AddValueListControls( container, lists );

			return lists;
		}

		private static void AddValueListControls( Control parent, ArrayList lists )
		{
			foreach ( Control child in parent.Controls )
			{
				if ( child is IValueList )
					lists.Add( child );

				AddValueListControls( child, lists );
			}
		}
	}
}
