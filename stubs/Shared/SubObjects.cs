// Stand-in for the maker's shared library (Infragistics.Shared): sub-objects with property-change notification and keys.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.Serialization;
using Infragistics.Shared.Serialization;

namespace Infragistics.Shared
{
	#region SubObjectPropChangeEventHandler

	/// <summary>
	/// Handler of <see cref="SubObjectBase.SubObjectPropChanged"/>: receives the description of the change.
	/// </summary>
	public delegate void SubObjectPropChangeEventHandler( PropChangeInfo propChange );

	#endregion // SubObjectPropChangeEventHandler

	#region PropChangeInfo

	/// <summary>
	/// Describes a property change: the object that changed (<see cref="Source"/>), the id of the property
	/// (<see cref="PropId"/>) and the change of a sub-object that caused it (<see cref="Trigger"/>), if any.
	/// </summary>
	public class PropChangeInfo
	{
		private readonly object source;
		private readonly object propId;
		private readonly PropChangeInfo trigger;

		/// <summary>
		/// Creates a description of a change of <paramref name="propId"/> on <paramref name="source"/>,
		/// caused by <paramref name="trigger"/> (null when the change originates here).
		/// </summary>
		public PropChangeInfo( object source, object propId, PropChangeInfo trigger )
		{
			this.source = source;
			this.propId = propId;
			this.trigger = trigger;
		}

		/// <summary>The object whose property changed.</summary>
		public object Source { get { return this.source; } }

		/// <summary>The id of the property that changed (usually an enum value).</summary>
		public object PropId { get { return this.propId; } }

		/// <summary>The change of a sub-object that caused this change, or null.</summary>
		public PropChangeInfo Trigger { get { return this.trigger; } }

		/// <summary>
		/// Walks the chain of changes starting with this one. With a null <paramref name="source"/> returns the
		/// original change (the end of the chain); otherwise the first change whose Source is <paramref name="source"/>, or null.
		/// </summary>
		public PropChangeInfo FindTrigger( object source )
		{
			PropChangeInfo info = this;

			if ( source == null )
			{
				while ( info.trigger != null )
					info = info.trigger;

				return info;
			}

			for ( ; info != null; info = info.trigger )
			{
				if ( info.source == source )
					return info;
			}

			return null;
		}

		/// <summary>
		/// Returns the first change in the chain (starting with this one) whose PropId equals <paramref name="propId"/>, or null.
		/// </summary>
		public PropChangeInfo FindPropId( object propId )
		{
			for ( PropChangeInfo info = this; info != null; info = info.trigger )
			{
				if ( object.Equals( info.propId, propId ) )
					return info;
			}

			return null;
		}

		/// <summary>
		/// Returns the first change in the chain (starting with this one) whose Source is an instance of <paramref name="sourceType"/>, or null.
		/// </summary>
		public PropChangeInfo FindSource( Type sourceType )
		{
			for ( PropChangeInfo info = this; info != null; info = info.trigger )
			{
				if ( info.source != null && sourceType.IsInstanceOfType( info.source ) )
					return info;
			}

			return null;
		}
	}

	#endregion // PropChangeInfo

	#region SubObjectBase

	/// <summary>
	/// Base class of the objects that make up a component. Listeners registered on <see cref="SubObjectPropChanged"/>
	/// are told of every property change (<see cref="NotifyPropChange(object, PropChangeInfo)"/>), including changes
	/// that sub-objects report to this object (<see cref="SubObjectPropChangeHandler"/>).
	/// </summary>
	[Serializable]
	public abstract class SubObjectBase : DisposableObject
	{
		#region NotifyId

		/// <summary>
		/// Property ids raised by the shared base classes themselves.
		/// </summary>
		public enum NotifyId
		{
			/// <summary>The items of a collection changed (added, inserted, removed or cleared).</summary>
			Items
		}

		#endregion // NotifyId

		[NonSerialized]
		private SubObjectPropChangeEventHandler propChangeListeners;

		[NonSerialized]
		private object tag;

		#region SubObjectPropChanged

		/// <summary>
		/// Raised when a property of this object, or of one of its sub-objects, changes.
		/// </summary>
		public event SubObjectPropChangeEventHandler SubObjectPropChanged
		{
			add { this.propChangeListeners += value; }
			remove { this.propChangeListeners -= value; }
		}

		#endregion // SubObjectPropChanged

		#region NotifyPropChange

		/// <summary>
		/// Tells the listeners that the property <paramref name="propId"/> of this object changed.
		/// </summary>
		protected void NotifyPropChange( object propId )
		{
			this.NotifyPropChange( propId, null );
		}

		/// <summary>
		/// Tells the listeners that the property <paramref name="propId"/> of this object changed because of
		/// <paramref name="trigger"/> (the change of a sub-object, or null).
		/// </summary>
		protected virtual void NotifyPropChange( object propId, PropChangeInfo trigger )
		{
			SubObjectPropChangeEventHandler handler = this.propChangeListeners;

			if ( handler != null )
				handler( new PropChangeInfo( this, propId, trigger ) );
		}

		#endregion // NotifyPropChange

		#region SubObjectPropChangeHandler / OnSubObjectPropChanged

		/// <summary>
		/// Handler to hook to the <see cref="SubObjectPropChanged"/> event of sub-objects; passes their changes to
		/// <see cref="OnSubObjectPropChanged"/>.
		/// </summary>
		protected void SubObjectPropChangeHandler( PropChangeInfo propChange )
		{
			this.OnSubObjectPropChanged( propChange );
		}

		/// <summary>
		/// Called when a sub-object reports a change. The default implementation forwards it to the listeners of this
		/// object, with this object as the source and the sub-object's change as trigger.
		/// </summary>
		protected virtual void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( propChange == null ? null : propChange.PropId, propChange );
		}

		#endregion // SubObjectPropChangeHandler / OnSubObjectPropChanged

		#region Tag

		/// <summary>
		/// Any object the application wants to keep with this object.
		/// </summary>
		[Browsable( false )]
		[DefaultValue( null )]
		public object Tag
		{
			get { return this.tag; }
			set { this.tag = value; }
		}

		/// <summary>
		/// True when <see cref="Tag"/> holds a value that can be serialized.
		/// </summary>
		protected virtual bool ShouldSerializeTag()
		{
			return this.tag != null && Utils.IsSafelySerializable( this.tag );
		}

		/// <summary>
		/// Clears <see cref="Tag"/>.
		/// </summary>
		protected virtual void ResetTag()
		{
			this.tag = null;
		}

		/// <summary>
		/// Writes <see cref="Tag"/> under the name "Tag" if it can be serialized.
		/// </summary>
		protected void SerializeTag( SerializationInfo info )
		{
			this.SerializeTag( info, "Tag" );
		}

		/// <summary>
		/// Writes <see cref="Tag"/> under <paramref name="name"/> if it can be serialized.
		/// </summary>
		protected void SerializeTag( SerializationInfo info, string name )
		{
			if ( this.ShouldSerializeTag() )
				Utils.SerializeObjectProperty( info, name, this.tag );
		}

		/// <summary>
		/// Reads <see cref="Tag"/> from a serialization entry written by <see cref="SerializeTag(SerializationInfo)"/>.
		/// </summary>
		protected void DeserializeTag( SerializationEntry entry )
		{
			this.tag = Utils.DeserializeObjectProperty( entry );
		}

		/// <summary>
		/// Reads <see cref="Tag"/> from the value stored under <paramref name="name"/>, if any.
		/// </summary>
		protected void DeserializeTag( SerializationInfo info, string name )
		{
			SerializationInfoEnumerator e = info.GetEnumerator();

			while ( e.MoveNext() )
			{
				if ( e.Current.Name == name )
				{
					this.DeserializeTag( e.Current );
					return;
				}
			}
		}

		#endregion // Tag
	}

	#endregion // SubObjectBase

	#region IKeyedSubObject

	/// <summary>
	/// An object with a string key, held by keyed collections.
	/// </summary>
	public interface IKeyedSubObject
	{
		/// <summary>The key of the object (empty when none).</summary>
		string Key { get; set; }
	}

	/// <summary>
	/// A keyed object that also exposes its key lower-cased and interned, for fast case-insensitive comparison.
	/// </summary>
	public interface IKeyedSubObjectEx : IKeyedSubObject
	{
		/// <summary>The key lower-cased (current culture) and interned; null when the object has no key.</summary>
		string KeyLowercaseInterned { get; }
	}

	#endregion // IKeyedSubObject

	#region KeyedSubObjectBase

	/// <summary>
	/// A sub-object with a <see cref="Key"/>. Keys are compared case-insensitively. Changing the key to one that another
	/// item of the <see cref="PrimaryCollection"/> has throws an ArgumentException (unless that collection allows duplicates).
	/// </summary>
	[Serializable]
	public abstract class KeyedSubObjectBase : SubObjectBase, IKeyedSubObjectEx
	{
		private string key;

		[NonSerialized]
		private string keyLowercaseInterned;

		[NonSerialized]
		private KeyedSubObjectsCollectionBase primaryCollection;

		// How many times the object was added to keyed collections, less the removals (may over-count).
		[NonSerialized]
		private int collectionCount;

		// Changes whenever the key of a keyed sub-object held by a keyed collection changes (keyed collections
		// rebuild their key index then).
		private static int keyVersion;

		internal static int KeyVersion
		{
			get { return keyVersion; }
		}

		/// <summary>
		/// Creates an object with no key.
		/// </summary>
		protected KeyedSubObjectBase()
		{
		}

		/// <summary>
		/// Creates an object with the given key.
		/// </summary>
		protected KeyedSubObjectBase( string key )
		{
			this.key = key;
		}

		#region Key

		/// <summary>
		/// The key of the object; never null (empty when no key is set).
		/// </summary>
		[Localizable( false )]
		[DefaultValue( "" )]
		public virtual string Key
		{
			get { return this.key == null ? string.Empty : this.key; }
			set
			{
				if ( value == null )
					value = string.Empty;

				if ( string.Equals( value, this.Key, StringComparison.Ordinal ) )
					return;

				if ( value.Length > 0 && this.primaryCollection != null )
					this.primaryCollection.VerifyKeyIsUnique( value, this );

				this.key = value;
				this.keyLowercaseInterned = null;

				if ( this.collectionCount > 0 )
					keyVersion++;
			}
		}

		/// <summary>
		/// True when a key is set.
		/// </summary>
		protected virtual bool ShouldSerializeKey()
		{
			return this.key != null && this.key.Length > 0;
		}

		/// <summary>
		/// Clears the key.
		/// </summary>
		public virtual void ResetKey()
		{
			this.Key = string.Empty;
		}

		string IKeyedSubObjectEx.KeyLowercaseInterned
		{
			get
			{
				string k = this.Key;

				if ( k.Length == 0 )
					return null;

				if ( this.keyLowercaseInterned == null )
					this.keyLowercaseInterned = string.Intern( k.ToLower( CultureInfo.CurrentCulture ) );

				return this.keyLowercaseInterned;
			}
		}

		#endregion // Key

		#region PrimaryCollection

		/// <summary>
		/// The keyed collection that keeps this object's key unique: the first keyed collection the object was added
		/// to, unless set otherwise. Changing the key to one another item of this collection has throws an ArgumentException.
		/// </summary>
		protected KeyedSubObjectsCollectionBase PrimaryCollection
		{
			get { return this.primaryCollection; }
			set { this.primaryCollection = value; }
		}

		/// <summary>
		/// Called when the object is added to a keyed collection; the first such collection becomes the <see cref="PrimaryCollection"/>.
		/// </summary>
		protected virtual void OnAddedToCollection( KeyedSubObjectsCollectionBase collection )
		{
			if ( this.primaryCollection == null )
				this.primaryCollection = collection;
		}

		/// <summary>
		/// Called when the object is removed from a keyed collection; if it was the <see cref="PrimaryCollection"/>, there is none any more.
		/// </summary>
		protected virtual void OnRemovedFromCollection( KeyedSubObjectsCollectionBase collection )
		{
			if ( this.primaryCollection == collection )
				this.primaryCollection = null;
		}

		internal void NotifyAddedToCollection( KeyedSubObjectsCollectionBase collection )
		{
			this.collectionCount++;
			this.OnAddedToCollection( collection );
		}

		internal void NotifyRemovedFromCollection( KeyedSubObjectsCollectionBase collection )
		{
			if ( this.collectionCount > 0 )
				this.collectionCount--;

			this.OnRemovedFromCollection( collection );
		}

		#endregion // PrimaryCollection
	}

	#endregion // KeyedSubObjectBase

	#region ISelectableItem

	/// <summary>
	/// An item that a selection strategy can select, drag and tab to.
	/// </summary>
	public interface ISelectableItem
	{
		/// <summary>True when the item can be selected.</summary>
		bool IsSelectable { get; }

		/// <summary>True when the item is selected.</summary>
		bool IsSelected { get; }

		/// <summary>True when the item can be dragged.</summary>
		bool IsDraggable { get; }

		/// <summary>True when the item is a tab stop.</summary>
		bool IsTabStop { get; }
	}

	#endregion // ISelectableItem
}
