// Stand-in for the maker's shared library (Infragistics.Shared): collection bases of sub-objects (plain and keyed) and their enumerator.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Infragistics.Shared
{
	#region SubObjectsCollectionBase

	/// <summary>
	/// A sub-object that holds a list of items (<see cref="List"/>). The Internal* methods change the list and tell
	/// the listeners (<see cref="SubObjectBase.NotifyId.Items"/>).
	/// </summary>
	[Serializable]
	public abstract class SubObjectsCollectionBase : SubObjectBase, ICollection
	{
		[NonSerialized]
		private ArrayList list;

		#region List

		/// <summary>
		/// The initial capacity of the list, used when it is created.
		/// </summary>
		protected virtual int InitialCapacity
		{
			get { return 10; }
		}

		/// <summary>
		/// The list holding the items (created on first use).
		/// </summary>
		protected ArrayList List
		{
			get
			{
				if ( this.list == null )
					this.list = this.CreateList( Math.Max( 0, this.InitialCapacity ) );

				return this.list;
			}
		}

		internal virtual ArrayList CreateList( int capacity )
		{
			return new ArrayList( capacity );
		}

		#endregion // List

		#region Count / IsReadOnly / All

		/// <summary>
		/// The number of items in the collection.
		/// </summary>
		public virtual int Count
		{
			get { return this.list == null ? 0 : this.list.Count; }
		}

		/// <summary>
		/// True when the collection cannot be changed by the application.
		/// </summary>
		public virtual bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// The items as an array. Setting replaces the items with the given ones.
		/// </summary>
		[System.ComponentModel.Browsable( false )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		public virtual object[] All
		{
			get { return this.list == null ? new object[0] : this.list.ToArray(); }
			set
			{
				if ( this.list != null )
					this.List.Clear();

				if ( value != null )
				{
					foreach ( object item in value )
						this.List.Add( item );
				}

				this.NotifyPropChange( NotifyId.Items );
			}
		}

		#endregion // Count / IsReadOnly / All

		#region Contains / IndexOf / GetItem

		/// <summary>
		/// True when the collection holds <paramref name="item"/>.
		/// </summary>
		public bool Contains( object item )
		{
			return this.list != null && this.list.Contains( item );
		}

		/// <summary>
		/// The index of <paramref name="item"/> in the collection, or -1.
		/// </summary>
		public int IndexOf( object item )
		{
			return this.list == null ? -1 : this.list.IndexOf( item );
		}

		/// <summary>
		/// The item at <paramref name="index"/>.
		/// </summary>
		public virtual object GetItem( int index )
		{
			return this.List[ index ];
		}

		#endregion // Contains / IndexOf / GetItem

		#region Internal* methods

		/// <summary>
		/// Adds <paramref name="item"/> at the end and returns its index.
		/// </summary>
		protected int InternalAdd( object item )
		{
			int index = this.List.Add( item );
			this.NotifyPropChange( NotifyId.Items );
			return index;
		}

		/// <summary>
		/// Inserts <paramref name="item"/> at <paramref name="index"/>.
		/// </summary>
		protected void InternalInsert( int index, object item )
		{
			this.List.Insert( index, item );
			this.NotifyPropChange( NotifyId.Items );
		}

		/// <summary>
		/// Removes <paramref name="item"/> if the collection holds it.
		/// </summary>
		protected void InternalRemove( object item )
		{
			if ( this.list == null )
				return;

			int index = this.list.IndexOf( item );

			if ( index >= 0 )
				this.InternalRemove( index );
		}

		/// <summary>
		/// Removes the item at <paramref name="index"/>.
		/// </summary>
		protected void InternalRemove( int index )
		{
			this.List.RemoveAt( index );
			this.NotifyPropChange( NotifyId.Items );
		}

		/// <summary>
		/// Removes all items.
		/// </summary>
		protected void InternalClear()
		{
			if ( this.list == null || this.list.Count == 0 )
				return;

			this.list.Clear();
			this.NotifyPropChange( NotifyId.Items );
		}

		#endregion // Internal* methods

		#region ICollection / IEnumerable

		/// <summary>
		/// Copies the items into <paramref name="array"/> starting at <paramref name="index"/>.
		/// </summary>
		public void CopyTo( Array array, int index )
		{
			this.List.CopyTo( array, index );
		}

		/// <summary>
		/// Returns an enumerator over a snapshot of the items (<see cref="All"/>).
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return new DisposableObjectEnumeratorBase( this );
		}

		bool ICollection.IsSynchronized
		{
			get { return false; }
		}

		object ICollection.SyncRoot
		{
			get { return this; }
		}

		#endregion // ICollection / IEnumerable
	}

	#endregion // SubObjectsCollectionBase

	#region DisposableObjectCollectionBase

	/// <summary>
	/// A collection base that is itself a disposable sub-object (see <see cref="SubObjectsCollectionBase"/>).
	/// </summary>
	[Serializable]
	public abstract class DisposableObjectCollectionBase : SubObjectsCollectionBase
	{
	}

	#endregion // DisposableObjectCollectionBase

	#region DisposableObjectEnumeratorBase

	/// <summary>
	/// Enumerates a snapshot of the items of a collection taken when enumeration starts, so the collection may be
	/// changed while it is enumerated.
	/// </summary>
	public class DisposableObjectEnumeratorBase : IEnumerator, IDisposable
	{
		private readonly SubObjectsCollectionBase collection;
		private object[] items;
		private int position = -1;

		/// <summary>
		/// Creates an enumerator over the items of <paramref name="collection"/>.
		/// </summary>
		public DisposableObjectEnumeratorBase( SubObjectsCollectionBase collection )
		{
			if ( collection == null )
				throw new ArgumentNullException( "collection" );

			this.collection = collection;
		}

		/// <summary>
		/// Moves to the next item; false at the end.
		/// </summary>
		public bool MoveNext()
		{
			if ( this.items == null )
				this.items = this.collection.All;

			if ( this.position < this.items.Length )
				this.position++;

			return this.position < this.items.Length;
		}

		/// <summary>
		/// Goes back to before the first item; the snapshot is taken again.
		/// </summary>
		public void Reset()
		{
			this.items = null;
			this.position = -1;
		}

		object IEnumerator.Current
		{
			get
			{
				if ( this.items == null || this.position < 0 || this.position >= this.items.Length )
					throw new InvalidOperationException();

				return this.items[ this.position ];
			}
		}

		/// <summary>
		/// Releases the snapshot.
		/// </summary>
		public void Dispose()
		{
			this.items = null;
		}
	}

	#endregion // DisposableObjectEnumeratorBase

	#region KeyedSubObjectsCollectionBase

	/// <summary>
	/// A collection of keyed items (<see cref="IKeyedSubObject"/>): lookup by key (case-insensitive) and index.
	/// Unless <see cref="AllowDuplicateKeys"/> is true, adding an item whose key another item has throws an
	/// ArgumentException, and so does changing the key of an item to a key another item of its
	/// <see cref="KeyedSubObjectBase.PrimaryCollection"/> has.
	/// </summary>
	[Serializable]
	public abstract class KeyedSubObjectsCollectionBase : SubObjectsCollectionBase
	{
		/// <summary>
		/// True: keys are looked up through their lower-cased, interned form (<see cref="IKeyedSubObjectEx.KeyLowercaseInterned"/>),
		/// so derived collections may compare them by reference.
		/// </summary>
		protected static readonly bool InternStrings = true;

		#region KeyedList

		// The list of a keyed collection: whatever adds to it (Internal* methods or derived classes using List
		// directly) goes through the key check and keeps the key index up to date, and keyed sub-objects are told
		// when they are added and removed.
		private sealed class KeyedList : ArrayList
		{
			private readonly KeyedSubObjectsCollectionBase owner;

			internal KeyedList( KeyedSubObjectsCollectionBase owner, int capacity ) : base( capacity )
			{
				this.owner = owner;
			}

			private void Adding( object item )
			{
				IKeyedSubObject keyed = item as IKeyedSubObject;

				if ( keyed != null )
					this.owner.VerifyKeyIsUnique( keyed.Key, item );
			}

			private void Added( object item )
			{
				this.owner.CountKey( item, 1 );

				KeyedSubObjectBase keyed = item as KeyedSubObjectBase;

				if ( keyed != null )
					keyed.NotifyAddedToCollection( this.owner );
			}

			private void Removed( object item )
			{
				this.owner.CountKey( item, -1 );

				KeyedSubObjectBase keyed = item as KeyedSubObjectBase;

				if ( keyed != null )
					keyed.NotifyRemovedFromCollection( this.owner );
			}

			public override int Add( object value )
			{
				this.Adding( value );
				int index = base.Add( value );
				this.Added( value );
				return index;
			}

			public override void Insert( int index, object value )
			{
				this.Adding( value );
				base.Insert( index, value );
				this.Added( value );
			}

			public override void AddRange( ICollection c )
			{
				this.InsertRange( this.Count, c );
			}

			public override void InsertRange( int index, ICollection c )
			{
				if ( c == null )
					throw new ArgumentNullException( "c" );

				foreach ( object item in c )
					this.Insert( index++, item );
			}

			// Setting an item (used when sorting) moves items around: keys are not checked and the replaced item
			// is not told it was removed (it is usually still in the list).
			public override object this[ int index ]
			{
				get { return base[ index ]; }
				set
				{
					object old = base[ index ];
					base[ index ] = value;
					this.owner.CountKey( old, -1 );
					this.owner.CountKey( value, 1 );

					KeyedSubObjectBase keyed = value as KeyedSubObjectBase;

					if ( keyed != null )
						keyed.NotifyAddedToCollection( this.owner );
				}
			}

			public override void Remove( object obj )
			{
				int index = base.IndexOf( obj );

				if ( index >= 0 )
					this.RemoveAt( index );
			}

			public override void RemoveAt( int index )
			{
				object item = base[ index ];
				base.RemoveAt( index );
				this.Removed( item );
			}

			public override void RemoveRange( int index, int count )
			{
				object[] removed = new object[ count ];
				base.CopyTo( index, removed, 0, count );
				base.RemoveRange( index, count );

				foreach ( object item in removed )
					this.Removed( item );
			}

			public override void Clear()
			{
				object[] removed = base.ToArray();
				base.Clear();

				foreach ( object item in removed )
					this.Removed( item );
			}

			public override void SetRange( int index, ICollection c )
			{
				object[] old = new object[ c.Count ];
				base.CopyTo( index, old, 0, c.Count );
				base.SetRange( index, c );

				foreach ( object item in old )
					this.owner.CountKey( item, -1 );

				foreach ( object item in c )
				{
					this.owner.CountKey( item, 1 );

					KeyedSubObjectBase keyed = item as KeyedSubObjectBase;

					if ( keyed != null )
						keyed.NotifyAddedToCollection( this.owner );
				}
			}
		}

		internal override ArrayList CreateList( int capacity )
		{
			return new KeyedList( this, capacity );
		}

		#endregion // KeyedList

		#region AllowDuplicateKeys

		/// <summary>
		/// True when several items may have the same key. False by default.
		/// </summary>
		public virtual bool AllowDuplicateKeys
		{
			get { return false; }
		}

		#endregion // AllowDuplicateKeys

		#region Key index

		// Number of items per key (lower-cased, interned). Valid while no key of any keyed sub-object changed since
		// it was built (KeyedSubObjectBase.KeyVersion); rebuilt on demand otherwise.
		[NonSerialized]
		private Dictionary<string, int> keyCounts;

		[NonSerialized]
		private int keyCountsVersion;

		// The key of an item lower-cased (current culture) and interned, or null when it has none.
		private static string LowerKey( object item )
		{
			IKeyedSubObjectEx keyedEx = item as IKeyedSubObjectEx;

			if ( keyedEx != null )
				return keyedEx.KeyLowercaseInterned;

			IKeyedSubObject keyed = item as IKeyedSubObject;
			return keyed == null ? null : LowerKey( keyed.Key );
		}

		private static string LowerKey( string key )
		{
			return key == null || key.Length == 0 ? null : string.Intern( key.ToLower( CultureInfo.CurrentCulture ) );
		}

		private bool KeyCountsValid
		{
			get { return this.keyCounts != null && this.keyCountsVersion == KeyedSubObjectBase.KeyVersion; }
		}

		private Dictionary<string, int> KeyCounts
		{
			get
			{
				if ( !this.KeyCountsValid )
				{
					this.keyCounts = new Dictionary<string, int>();
					this.keyCountsVersion = KeyedSubObjectBase.KeyVersion;

					foreach ( object item in this.List )
						this.CountKey( item, 1 );
				}

				return this.keyCounts;
			}
		}

		private void CountKey( object item, int delta )
		{
			if ( !this.KeyCountsValid )
				return;

			string key = LowerKey( item );

			if ( key == null )
				return;

			int count;
			this.keyCounts.TryGetValue( key, out count );
			count += delta;

			if ( count > 0 )
				this.keyCounts[ key ] = count;
			else
				this.keyCounts.Remove( key );
		}

		#endregion // Key index

		#region Key lookup

		// The index of the first item at or after 'start' whose lower-cased key is 'lowerKey', or -1.
		private int IndexOfLowerKey( string lowerKey, int start )
		{
			ArrayList items = this.List;

			for ( int i = start; i < items.Count; i++ )
			{
				if ( string.Equals( LowerKey( items[ i ] ), lowerKey, StringComparison.Ordinal ) )
					return i;
			}

			return -1;
		}

		/// <summary>
		/// The index of the first item whose key is <paramref name="key"/> (case-insensitive), or -1.
		/// </summary>
		public int IndexOf( string key )
		{
			string lowerKey = LowerKey( key );

			if ( lowerKey == null || !this.KeyCounts.ContainsKey( lowerKey ) )
				return -1;

			return this.IndexOfLowerKey( lowerKey, 0 );
		}

		/// <summary>
		/// True when an item has the key <paramref name="key"/> (case-insensitive).
		/// </summary>
		public bool Exists( string key )
		{
			string lowerKey = LowerKey( key );
			return lowerKey != null && this.KeyCounts.ContainsKey( lowerKey );
		}

		/// <summary>
		/// The item whose key is <paramref name="key"/>; throws an ArgumentException when there is none.
		/// </summary>
		public object GetItem( string key )
		{
			int index = this.IndexOf( key );

			if ( index < 0 )
				throw new ArgumentException( string.Format( CultureInfo.CurrentCulture, "Key not found: '{0}'.", key ), "key" );

			return this.List[ index ];
		}

		// Throws an ArgumentException when an item other than 'item' already has the non-empty key 'key'.
		internal void VerifyKeyIsUnique( string key, object item )
		{
			if ( this.AllowDuplicateKeys )
				return;

			string lowerKey = LowerKey( key );

			if ( lowerKey == null || !this.KeyCounts.ContainsKey( lowerKey ) )
				return;

			for ( int index = this.IndexOfLowerKey( lowerKey, 0 ); index >= 0; index = this.IndexOfLowerKey( lowerKey, index + 1 ) )
			{
				if ( !object.ReferenceEquals( this.List[ index ], item ) )
					throw new ArgumentException( string.Format( CultureInfo.CurrentCulture, "Key already exists: '{0}'. Keys must be unique in the collection.", key ), "key" );
			}
		}

		#endregion // Key lookup

		#region Internal* methods for keyed items

		/// <summary>
		/// Adds <paramref name="item"/> at the end (its key must be unique) and returns its index.
		/// </summary>
		protected int InternalAdd( IKeyedSubObject item )
		{
			return base.InternalAdd( item );
		}

		/// <summary>
		/// Inserts <paramref name="item"/> at <paramref name="index"/> (its key must be unique).
		/// </summary>
		protected void InternalInsert( int index, IKeyedSubObject item )
		{
			base.InternalInsert( index, item );
		}

		/// <summary>
		/// Removes <paramref name="item"/> if the collection holds it.
		/// </summary>
		protected void InternalRemove( IKeyedSubObject item )
		{
			base.InternalRemove( item );
		}

		#endregion // Internal* methods for keyed items
	}

	#endregion // KeyedSubObjectsCollectionBase
}
