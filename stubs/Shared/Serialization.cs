// Stand-in for the maker's shared library (Infragistics.Shared.Serialization): writing/reading property values into SerializationInfo, ObjectStreamer.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Infragistics.Shared.Components.Serialization;

namespace Infragistics.Shared.Serialization
{
	#region Utils

	/// <summary>
	/// Writes property values into a SerializationInfo and reads them back from its entries, with their types, whether
	/// a BinaryFormatter or a SoapFormatter does the writing. Values of types that cannot be serialized are written as
	/// their invariant text (through their TypeConverter) and converted back when read.
	/// </summary>
	public static class Utils
	{
		#region TypedText

		// A value written as text with the name of its type: used for primitives, enums, decimals and dates (which a
		// SoapFormatter would give back as untyped text) and for values whose type cannot be serialized but has a
		// TypeConverter to and from text.
		[Serializable]
		private sealed class TypedText
		{
			internal string TypeName;
			internal string Text;
		}

		private static bool IsWrittenAsText( Type type )
		{
			return type.IsEnum || type.IsPrimitive || type == typeof( decimal ) || type == typeof( DateTime );
		}

		private static TypedText ToTypedText( object value )
		{
			Type type = value.GetType();
			string text;

			if ( type.IsEnum )
				text = value.ToString();
			else if ( value is DateTime )
				text = ( (DateTime)value ).ToString( "o", CultureInfo.InvariantCulture );
			else if ( value is double )
				text = ( (double)value ).ToString( "R", CultureInfo.InvariantCulture );
			else if ( value is float )
				text = ( (float)value ).ToString( "R", CultureInfo.InvariantCulture );
			else if ( type.IsPrimitive || value is decimal )
				text = Convert.ToString( value, CultureInfo.InvariantCulture );
			else
			{
				try
				{
					TypeConverter converter = TypeDescriptor.GetConverter( value );

					if ( converter == null || !converter.CanConvertTo( typeof( string ) ) || !converter.CanConvertFrom( typeof( string ) ) )
						return null;

					text = converter.ConvertToInvariantString( value );
				}
				catch ( Exception )
				{
					return null;
				}
			}

			TypedText typedText = new TypedText();
			typedText.TypeName = type.AssemblyQualifiedName;
			typedText.Text = text;
			return typedText;
		}

		private static Type FindType( string assemblyQualifiedName )
		{
			Type type = Type.GetType( assemblyQualifiedName, false );

			if ( type != null )
				return type;

			// The assembly may have another version than when the value was written: look for the type by name.
			int comma = assemblyQualifiedName.IndexOf( ',' );
			string fullName = comma < 0 ? assemblyQualifiedName : assemblyQualifiedName.Substring( 0, comma ).Trim();

			foreach ( System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies() )
			{
				type = assembly.GetType( fullName, false );

				if ( type != null )
					return type;
			}

			return null;
		}

		private static object FromTypedText( TypedText typedText )
		{
			Type type = FindType( typedText.TypeName );

			if ( type == null )
				return null;

			string text = typedText.Text;

			if ( type.IsEnum )
				return Enum.Parse( type, text, true );

			if ( type == typeof( DateTime ) )
				return DateTime.Parse( text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind );

			if ( type.IsPrimitive || type == typeof( decimal ) )
				return Convert.ChangeType( text, type, CultureInfo.InvariantCulture );

			return TypeDescriptor.GetConverter( type ).ConvertFromInvariantString( text );
		}

		#endregion // TypedText

		#region IsSafelySerializable

		/// <summary>
		/// True when <paramref name="value"/> can be written by a formatter (null, or of a serializable type and,
		/// for arrays, with serializable elements).
		/// </summary>
		public static bool IsSafelySerializable( object value )
		{
			if ( value == null )
				return true;

			Type type = value.GetType();

			if ( !type.IsSerializable )
				return false;

			Array array = value as Array;

			if ( array != null && !type.GetElementType().IsPrimitive )
			{
				foreach ( object element in array )
				{
					if ( !IsSafelySerializable( element ) )
						return false;
				}
			}

			return true;
		}

		#endregion // IsSafelySerializable

		#region SerializeProperty / SerializeObjectProperty

		/// <summary>
		/// Writes <paramref name="value"/> under <paramref name="name"/> so that it is read back with its type by a
		/// BinaryFormatter or a SoapFormatter. A value that cannot be serialized is written as its invariant text when
		/// its TypeConverter can make it, and skipped otherwise.
		/// </summary>
		public static void SerializeProperty( SerializationInfo info, string name, object value )
		{
			if ( info == null )
				throw new ArgumentNullException( "info" );

			if ( value != null && ( IsWrittenAsText( value.GetType() ) || !IsSafelySerializable( value ) ) )
			{
				TypedText typedText = ToTypedText( value );

				if ( typedText != null )
					info.AddValue( name, typedText );

				return;
			}

			info.AddValue( name, value );
		}

		/// <summary>
		/// Writes a value of any type (typed as object by its owner) under <paramref name="name"/>; read it back with
		/// <see cref="DeserializeObjectProperty"/>.
		/// </summary>
		public static void SerializeObjectProperty( SerializationInfo info, string name, object value )
		{
			SerializeProperty( info, name, value );
		}

		#endregion // SerializeProperty / SerializeObjectProperty

		#region DeserializeProperty / DeserializeObjectProperty

		/// <summary>
		/// Reads the value of <paramref name="entry"/> as it was written.
		/// </summary>
		public static object DeserializeObjectProperty( SerializationEntry entry )
		{
			object value = entry.Value;
			TypedText typedText = value as TypedText;

			if ( typedText != null )
			{
				try
				{
					return FromTypedText( typedText );
				}
				catch ( Exception )
				{
					return null;
				}
			}

			return value;
		}

		/// <summary>
		/// Reads the value of <paramref name="entry"/> as a <paramref name="type"/>, converting it when it was written
		/// as another type (text, number, ...). Returns <paramref name="defaultValue"/> when it cannot be converted.
		/// </summary>
		public static object DeserializeProperty( SerializationEntry entry, Type type, object defaultValue )
		{
			object value = DeserializeObjectProperty( entry );

			if ( value == null )
				return type.IsValueType ? defaultValue : null;

			if ( type.IsInstanceOfType( value ) )
				return value;

			try
			{
				if ( type.IsEnum )
				{
					string text = value as string;
					return text != null ? Enum.Parse( type, text, true ) : Enum.ToObject( type, value );
				}

				Type underlying = Nullable.GetUnderlyingType( type );

				if ( underlying != null )
					type = underlying;

				if ( value is IConvertible && typeof( IConvertible ).IsAssignableFrom( type ) && !type.IsEnum )
					return Convert.ChangeType( value, type, CultureInfo.InvariantCulture );

				TypeConverter converter = TypeDescriptor.GetConverter( type );

				if ( converter != null && converter.CanConvertFrom( value.GetType() ) )
					return converter.ConvertFrom( null, CultureInfo.InvariantCulture, value );
			}
			catch ( Exception )
			{
			}

			return defaultValue;
		}

		#endregion // DeserializeProperty / DeserializeObjectProperty
	}

	#endregion // Utils

	#region ObjectStreamer

	/// <summary>
	/// A set of named property values (<see cref="Dictionary"/>) that components fill when they are saved and that
	/// can be written to and read from a stream, in binary or SOAP (XML) form.
	/// </summary>
	[Serializable]
	public class ObjectStreamer : ISerializable
	{
		private readonly OrderedDictionary dictionary = new OrderedDictionary();

		/// <summary>
		/// Creates an empty streamer.
		/// </summary>
		public ObjectStreamer()
		{
		}

		/// <summary>
		/// Reads the values written by <see cref="GetObjectData"/>.
		/// </summary>
		protected ObjectStreamer( SerializationInfo info, StreamingContext context )
		{
			foreach ( SerializationEntry entry in info )
				this.dictionary[ entry.Name ] = Utils.DeserializeObjectProperty( entry );
		}

		/// <summary>
		/// The property values, by name.
		/// </summary>
		public IDictionary Dictionary
		{
			get { return this.dictionary; }
		}

		/// <summary>
		/// Writes every value under its name.
		/// </summary>
		public virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			foreach ( DictionaryEntry entry in this.dictionary )
				Utils.SerializeObjectProperty( info, Convert.ToString( entry.Key, CultureInfo.InvariantCulture ), entry.Value );
		}
	}

	#endregion // ObjectStreamer
}

namespace Infragistics.Shared.Components.Serialization
{
	/// <summary>
	/// Copies objects by writing them with a BinaryFormatter and reading them back.
	/// </summary>
	internal static class FormatterHelper
	{
		internal static object Clone( object obj, SerializationBinder binder )
		{
			using ( MemoryStream stream = new MemoryStream() )
			{
				IFormatter formatter = new BinaryFormatter();
				if ( binder != null )
					formatter.Binder = binder;
				formatter.Serialize( stream, obj );
				stream.Position = 0;
				return formatter.Deserialize( stream );
			}
		}
	}
}
