// Stand-in for the maker's shared library (Infragistics.Shared): SparseArray, a list that finds an item's index through data kept on the item.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Shared
{
	/// <summary>
	/// A list whose items carry "owner data" (stored on the item through <see cref="SetOwnerData"/> /
	/// <see cref="GetOwnerData"/>) telling the array where the item stands, so that <see cref="IndexOf"/> does not
	/// search the list. Indexes are kept up to date lazily after inserts and removals.
	/// </summary>
	public abstract class SparseArray : IList
	{
		#region Slot

		// The owner data kept on each item: the array holding it and its index there.
		private sealed class Slot
		{
			internal SparseArray Owner;
			internal int Index;
		}

		#endregion // Slot

		private readonly List<object> items = new List<object>();

		// The slots of the items at this index and after may hold stale indexes.
		private int dirtyFrom = int.MaxValue;

		#region Owner data

		/// <summary>
		/// Stores <paramref name="ownerData"/> on <paramref name="item"/> (null clears it).
		/// </summary>
		protected abstract void SetOwnerData( object item, object ownerData );

		/// <summary>
		/// Returns the owner data stored on <paramref name="item"/>.
		/// </summary>
		protected abstract object GetOwnerData( object item );

		private Slot GetSlot( object item )
		{
			Slot slot = item == null ? null : this.GetOwnerData( item ) as Slot;
			return slot != null && slot.Owner == this ? slot : null;
		}

		private void Attach( object item, int index )
		{
			if ( item == null )
				return;

			Slot slot = this.GetSlot( item );

			if ( slot == null )
			{
				slot = new Slot();
				slot.Owner = this;
				this.SetOwnerData( item, slot );
			}

			slot.Index = index;
		}

		private void Detach( object item )
		{
			if ( item != null && this.GetSlot( item ) != null )
				this.SetOwnerData( item, null );
		}

		private void MarkDirty( int index )
		{
			if ( index < this.dirtyFrom )
				this.dirtyFrom = index;
		}

		private void VerifyIndexes()
		{
			if ( this.dirtyFrom >= this.items.Count )
			{
				this.dirtyFrom = int.MaxValue;
				return;
			}

			for ( int i = this.dirtyFrom; i < this.items.Count; i++ )
			{
				Slot slot = this.GetSlot( this.items[ i ] );

				if ( slot != null )
					slot.Index = i;
			}

			this.dirtyFrom = int.MaxValue;
		}

		#endregion // Owner data

		#region List members

		/// <summary>
		/// The number of items.
		/// </summary>
		public int Count
		{
			get { return this.items.Count; }
		}

		/// <summary>
		/// The item at <paramref name="index"/>.
		/// </summary>
		public object this[ int index ]
		{
			get { return this.items[ index ]; }
			set
			{
				object old = this.items[ index ];

				if ( object.ReferenceEquals( old, value ) )
					return;

				this.items[ index ] = value;

				if ( !this.IsHeldElsewhere( old, index ) )
					this.Detach( old );

				this.Attach( value, index );
			}
		}

		// True when 'item' is still in the list at an index other than 'index' (only possible for repeated items).
		private bool IsHeldElsewhere( object item, int index )
		{
			Slot slot = this.GetSlot( item );

			if ( slot == null )
				return false;

			this.VerifyIndexes();
			return slot.Index != index && slot.Index < this.items.Count && object.ReferenceEquals( this.items[ slot.Index ], item );
		}

		/// <summary>
		/// Adds <paramref name="item"/> at the end and returns its index.
		/// </summary>
		public int Add( object item )
		{
			int index = this.items.Count;
			this.items.Add( item );
			this.Attach( item, index );
			return index;
		}

		/// <summary>
		/// Inserts <paramref name="item"/> at <paramref name="index"/>.
		/// </summary>
		public void Insert( int index, object item )
		{
			if ( index < 0 || index > this.items.Count )
				throw new ArgumentOutOfRangeException( "index" );

			this.items.Insert( index, item );
			this.Attach( item, index );

			if ( index < this.items.Count - 1 )
				this.MarkDirty( index + 1 );
		}

		/// <summary>
		/// Removes <paramref name="item"/> if the array holds it.
		/// </summary>
		public void Remove( object item )
		{
			int index = this.IndexOf( item );

			if ( index >= 0 )
				this.RemoveAt( index );
		}

		/// <summary>
		/// Removes the item at <paramref name="index"/>.
		/// </summary>
		public void RemoveAt( int index )
		{
			object item = this.items[ index ];
			this.items.RemoveAt( index );

			if ( index < this.items.Count )
				this.MarkDirty( index );

			if ( !this.IsHeldElsewhere( item, -1 ) )
				this.Detach( item );
		}

		/// <summary>
		/// Removes all items.
		/// </summary>
		public void Clear()
		{
			foreach ( object item in this.items )
				this.Detach( item );

			this.items.Clear();
			this.dirtyFrom = int.MaxValue;
		}

		/// <summary>
		/// The index of <paramref name="item"/>, or -1. Found through the item's owner data when it has some.
		/// </summary>
		public int IndexOf( object item )
		{
			Slot slot = this.GetSlot( item );

			if ( slot != null )
			{
				this.VerifyIndexes();

				if ( slot.Index >= 0 && slot.Index < this.items.Count && object.ReferenceEquals( this.items[ slot.Index ], item ) )
					return slot.Index;
			}

			for ( int i = 0; i < this.items.Count; i++ )
			{
				if ( object.Equals( this.items[ i ], item ) )
				{
					if ( slot != null )
						slot.Index = i;

					return i;
				}
			}

			return -1;
		}

		/// <summary>
		/// True when the array holds <paramref name="item"/>.
		/// </summary>
		public bool Contains( object item )
		{
			return this.IndexOf( item ) >= 0;
		}

		/// <summary>
		/// Copies the items into <paramref name="array"/> starting at <paramref name="index"/>.
		/// </summary>
		public void CopyTo( Array array, int index )
		{
			( (ICollection)this.items ).CopyTo( array, index );
		}

		/// <summary>
		/// Returns an enumerator over the items.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return this.items.GetEnumerator();
		}

		bool IList.IsReadOnly { get { return false; } }

		bool IList.IsFixedSize { get { return false; } }

		bool ICollection.IsSynchronized { get { return false; } }

		object ICollection.SyncRoot { get { return this; } }

		#endregion // List members
	}
}
