// Stand-in for the maker's shared library (Infragistics.Win, .DataBinding, .UltraWinDataSource): data binding helpers over System.ComponentModel and WinForms currency managers (working replacement).
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win
{
	#region DataBindingUtils

	/// <summary>
	/// Helpers to reach the list behind a data source (DataSet, DataTable, DataView, IList, IListSource) through a
	/// binding context, and to get the properties of its items.
	/// </summary>
	public static class DataBindingUtils
	{
		/// <summary>
		/// Creates the property descriptor that stands for the item itself, for lists of simple values.
		/// </summary>
		public delegate PropertyDescriptor ValuePropertyDescriptorCreator( Type type, string name );

		// The name of the property that stands for a simple list item itself.
		//
		private const string ValuePropertyName = "Value";

		/// <summary>
		/// Returns the currency manager of the data source and data member (a path of list properties or relations
		/// separated by '.', null or empty for the source's own list) in the binding context.
		/// </summary>
		public static CurrencyManager GetCurrencyManager( BindingContext bindingContext, object dataSource, string dataMember )
		{
			if ( null == bindingContext )
				throw new ArgumentNullException( "bindingContext" );

			if ( null == dataSource )
				throw new ArgumentNullException( "dataSource" );

			return bindingContext[dataSource, null == dataMember ? string.Empty : dataMember] as CurrencyManager;
		}

		/// <summary>
		/// Returns the properties of the items of the binding manager's list. A list of simple values (strings,
		/// numbers, dates, enums...) has a single property made by <paramref name="creator"/> that stands for the
		/// item itself; lists of objects, rows (ITypedList) and child lists have the properties their binding
		/// manager describes, relations included.
		/// </summary>
		public static PropertyDescriptorCollection GetItemProperties( BindingManagerBase bindingManager, ValuePropertyDescriptorCreator creator )
		{
			if ( null == bindingManager )
				return new PropertyDescriptorCollection( null );

			CurrencyManager currencyManager = bindingManager as CurrencyManager;
			IList list = null != currencyManager ? currencyManager.List : null;

			if ( null != list && !( list is ITypedList ) )
			{
				Type itemType = DataBindingUtils.GetListItemType( list );

				if ( null != itemType && DataBindingUtils.IsSimpleType( itemType ) )
				{
					PropertyDescriptor valueDescriptor = null != creator ? creator( itemType, ValuePropertyName ) : null;

					return null != valueDescriptor
						? new PropertyDescriptorCollection( new PropertyDescriptor[] { valueDescriptor } )
						: new PropertyDescriptorCollection( null );
				}
			}

			return bindingManager.GetItemProperties();
		}

		/// <summary>
		/// Returns a value of the type to show as sample data (design time, no data): the type's default for value
		/// types, a short text for strings, the current date for dates, null for other reference types.
		/// </summary>
		public static object GetSampleDataForType( Type type )
		{
			if ( null == type )
				return null;

			Type underlying = Nullable.GetUnderlyingType( type );

			if ( null != underlying )
				type = underlying;

			if ( type == typeof( string ) )
				return "Text";

			if ( type == typeof( DateTime ) )
				return DateTime.Today;

			if ( type == typeof( bool ) )
				return false;

			if ( type.IsEnum )
			{
				Array values = Enum.GetValues( type );
				return values.Length > 0 ? values.GetValue( 0 ) : Activator.CreateInstance( type );
			}

			if ( type.IsValueType )
				return Activator.CreateInstance( type );

			return null;
		}

		#region Helpers

		private static Type GetListItemType( IList list )
		{
			Type listType = list.GetType();

			if ( listType.IsArray )
				return listType.GetElementType();

			foreach ( Type contract in listType.GetInterfaces() )
			{
				if ( contract.IsGenericType && contract.GetGenericTypeDefinition() == typeof( System.Collections.Generic.IList<> ) )
					return contract.GetGenericArguments()[0];
			}

			// A typed indexer (this[int]) tells the item type of non-generic typed lists.
			//
			System.Reflection.PropertyInfo indexer = listType.GetProperty( "Item", new Type[] { typeof( int ) } );

			if ( null != indexer && indexer.PropertyType != typeof( object ) )
				return indexer.PropertyType;

			return list.Count > 0 && null != list[0] ? list[0].GetType() : null;
		}

		private static bool IsSimpleType( Type type )
		{
			Type underlying = Nullable.GetUnderlyingType( type );

			if ( null != underlying )
				type = underlying;

			return type.IsPrimitive
				|| type.IsEnum
				|| type == typeof( string )
				|| type == typeof( decimal )
				|| type == typeof( DateTime )
				|| type == typeof( DateTimeOffset )
				|| type == typeof( TimeSpan )
				|| type == typeof( Guid );
		}

		#endregion // Helpers
	}

	#endregion // DataBindingUtils

	#region ValuePropertyDescriptorBase

	/// <summary>
	/// A property descriptor that stands for a list item itself (lists of simple values): its value is the item.
	/// </summary>
	public abstract class ValuePropertyDescriptorBase : PropertyDescriptor
	{
		private readonly Type propertyType;

		/// <summary>
		/// Creates the descriptor for items of the type, under the name.
		/// </summary>
		protected ValuePropertyDescriptorBase( Type type, string name ) : base( null == name ? string.Empty : name, null )
		{
			this.propertyType = null != type ? type : typeof( object );
		}

		/// <summary>The item type.</summary>
		public override Type PropertyType
		{
			get { return this.propertyType; }
		}

		/// <summary>The type of the items the descriptor is used on.</summary>
		public override Type ComponentType
		{
			get { return this.propertyType; }
		}

		/// <summary>Whether the value can be set.</summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>Returns the item itself.</summary>
		public override object GetValue( object component )
		{
			return component;
		}

		/// <summary>Sets the value (derived descriptors write it back to the list).</summary>
		public override void SetValue( object component, object value )
		{
		}

		/// <summary>The value cannot be reset.</summary>
		public override bool CanResetValue( object component )
		{
			return false;
		}

		/// <summary>Does nothing: the value cannot be reset.</summary>
		public override void ResetValue( object component )
		{
		}

		/// <summary>The value is never serialized.</summary>
		public override bool ShouldSerializeValue( object component )
		{
			return false;
		}
	}

	#endregion // ValuePropertyDescriptorBase
}

namespace Infragistics.Win.DataBinding
{
	// src/ only imports this namespace; this marker lets the import resolve.
	internal static class NamespaceMarker { }
}

namespace Infragistics.Win.UltraWinDataSource
{
	/// <summary>
	/// Implemented by the property descriptors of a data source's columns that know whether the column accepts DBNull.
	/// </summary>
	public interface IUltraDataColumn
	{
		/// <summary>Whether the column accepts DBNull.</summary>
		bool AllowDBNull { get; }
	}
}
