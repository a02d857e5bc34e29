#region Using directives
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
#endregion // Using directives

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// A keyed collection of the <see cref="UltraTreeNodeColumn"/> objects of an <see cref="UltraTreeColumnSet"/>.
	/// </summary>
	[Serializable()]
	[ListBindable( false )]
	public class TreeColumnsCollection : KeyedSubObjectsCollectionBase, ISerializable, IDeserializationCallback
	{
		#region Private Members

		private UltraTreeColumnSet columnSet = null;
		private int initialCapacity = 10;

		#endregion // Private Members

		#region Constructors

		/// <summary>
		/// Creates a columns collection for the specified column set.
		/// </summary>
		/// <param name="columnSet">The column set that owns the collection.</param>
		internal TreeColumnsCollection( UltraTreeColumnSet columnSet )
		{
			this.columnSet = columnSet;
		}

		/// <summary>
		/// Constructor used for deserialization.
		/// </summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">Serialization context</param>
		protected TreeColumnsCollection( SerializationInfo info, StreamingContext context )
		{
			SerializationInfoEnumerator enumerator = info.GetEnumerator( );

			while ( enumerator.MoveNext( ) )
			{
				SerializationEntry entry = enumerator.Current;

				if ( null != entry.ObjectType && typeof( UltraTreeNodeColumn ).IsAssignableFrom( entry.ObjectType ) )
				{
					UltraTreeNodeColumn column = (UltraTreeNodeColumn)Utils.DeserializeProperty( entry, typeof( UltraTreeNodeColumn ), null );

					if ( null != column )
						this.InternalAdd( column );

					continue;
				}

				switch ( entry.Name )
				{
					case "Count":
						this.initialCapacity = Math.Max( this.initialCapacity, (int)Utils.DeserializeProperty( entry, typeof( int ), this.initialCapacity ) );
						break;
					case "Tag":
						this.DeserializeTag( entry );
						break;
				}
			}
		}

		#endregion // Constructors

		#region Properties

		#region ColumnSet

		/// <summary>
		/// Returns the column set this collection belongs to.
		/// </summary>
		[Browsable( false )]
		public UltraTreeColumnSet ColumnSet
		{
			get { return this.columnSet; }
		}

		#endregion // ColumnSet

		#region Indexers

		/// <summary>
		/// Returns the column at the specified index.
		/// </summary>
		public UltraTreeNodeColumn this[ int index ]
		{
			get { return (UltraTreeNodeColumn)this.GetItem( index ); }
		}

		/// <summary>
		/// Returns the column with the specified key.
		/// </summary>
		public UltraTreeNodeColumn this[ string key ]
		{
			get { return (UltraTreeNodeColumn)this.GetItem( key ); }
		}

		#endregion // Indexers

		#region IsReadOnly

		/// <summary>
		/// Returns false: columns can be added and removed.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		#endregion // IsReadOnly

		#region InitialCapacity

		/// <summary>
		/// The initial capacity of the collection.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return this.initialCapacity; }
		}

		#endregion // InitialCapacity

		#endregion // Properties

		#region Methods

		#region Add

		/// <summary>
		/// Creates a new column with the specified key and adds it to the collection.
		/// </summary>
		/// <param name="key">The key of the new column.</param>
		/// <returns>The new column.</returns>
		public UltraTreeNodeColumn Add( string key )
		{
			UltraTreeNodeColumn column = new UltraTreeNodeColumn( this.columnSet, key );
			this.Add( column );
			return column;
		}

		/// <summary>
		/// Adds the specified column to the collection.
		/// </summary>
		/// <param name="column">The column to add.</param>
		/// <returns>The index of the column in the collection.</returns>
		public int Add( UltraTreeNodeColumn column )
		{
			if ( null == column )
				throw new ArgumentNullException( "column" );

			if ( this.Contains( column ) )
				return this.IndexOf( column );

			this.VerifyCanModify( );

			int index = this.InternalAdd( column );

			this.OnColumnAdded( column );

			return index;
		}

		#endregion // Add

		#region Insert

		/// <summary>
		/// Inserts the specified column at the specified index.
		/// </summary>
		public void Insert( int index, UltraTreeNodeColumn column )
		{
			if ( null == column )
				throw new ArgumentNullException( "column" );

			this.VerifyCanModify( );

			this.InternalInsert( index, column );

			this.OnColumnAdded( column );
		}

		#endregion // Insert

		#region Remove

		/// <summary>
		/// Removes the specified column from the collection.
		/// </summary>
		/// <param name="column">The column to remove.</param>
		public void Remove( UltraTreeNodeColumn column )
		{
			if ( null == column || ! this.Contains( column ) )
				return;

			this.VerifyCanModify( );

			this.InternalRemove( column );

			this.OnColumnRemoved( column );
		}

		/// <summary>
		/// Removes the column at the specified index.
		/// </summary>
		public void RemoveAt( int index )
		{
			this.Remove( this[ index ] );
		}

		#endregion // Remove

		#region Clear

		/// <summary>
		/// Removes all the columns from the collection.
		/// </summary>
		public void Clear( )
		{
			if ( 0 == this.Count )
				return;

			this.VerifyCanModify( );

			UltraTreeNodeColumn[] columns = new UltraTreeNodeColumn[ this.Count ];
			this.CopyTo( columns, 0 );

			this.InternalClear( );

			foreach ( UltraTreeNodeColumn column in columns )
				this.OnColumnRemoved( column );
		}

		#endregion // Clear

		#region Contains / IndexOf

		/// <summary>
		/// Returns true if the specified column is in the collection.
		/// </summary>
		public bool Contains( UltraTreeNodeColumn column )
		{
			return null != column && this.IndexOf( column ) >= 0;
		}

		/// <summary>
		/// Returns the index of the specified column or -1.
		/// </summary>
		public int IndexOf( UltraTreeNodeColumn column )
		{
			return base.IndexOf( column );
		}

		#endregion // Contains / IndexOf

		#region CopyTo

		/// <summary>
		/// Copies the columns into the array, starting at the specified index.
		/// </summary>
		public void CopyTo( UltraTreeNodeColumn[] array, int index )
		{
			base.CopyTo( array, index );
		}

		#endregion // CopyTo

		#region ShouldSerialize

		internal bool ShouldSerialize( )
		{
			return this.Count > 0 || this.ShouldSerializeTag( );
		}

		#endregion // ShouldSerialize

		#region InitColumnSet

		internal void InitColumnSet( UltraTreeColumnSet columnSet )
		{
			this.columnSet = columnSet;

			for ( int i = 0; i < this.Count; i++ )
				this[ i ].InitColumnSet( columnSet );
		}

		#endregion // InitColumnSet

		#region OnColumnAdded / OnColumnRemoved

		private void OnColumnAdded( UltraTreeNodeColumn column )
		{
			column.InitColumnSet( this.columnSet );
			column.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.columnSet )
				this.columnSet.BumpColumnsCollectionVersion( );

			this.NotifyPropChange( PropertyIds.Columns );
		}

		private void OnColumnRemoved( UltraTreeNodeColumn column )
		{
			column.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			if ( null != this.columnSet )
			{
				if ( this.columnSet.HasSortedColumns && this.columnSet.SortedColumns.Contains( column ) )
					this.columnSet.SortedColumns.Remove( column );

				this.columnSet.BumpColumnsCollectionVersion( );
			}

			this.NotifyPropChange( PropertyIds.Columns );
		}

		private void VerifyCanModify( )
		{
			if ( null != this.columnSet )
				this.columnSet.VerifyCanBeModified( );
		}

		#endregion // OnColumnAdded / OnColumnRemoved

		#region OnSubObjectPropChanged

		/// <summary>
		/// Passes the property change notifications of the columns on to the listeners of this collection.
		/// </summary>
		/// <param name="propChange">The property change information.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( propChange.PropId, propChange );
		}

		#endregion // OnSubObjectPropChanged

		#region OnDispose

		/// <summary>
		/// Unhooks from the columns when the collection is disposed.
		/// </summary>
		protected override void OnDispose( )
		{
			for ( int i = 0; i < this.Count; i++ )
				this[ i ].SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			base.OnDispose( );
		}

		#endregion // OnDispose

		#endregion // Methods

		#region ISerializable Members

		[SecurityPermissionAttribute( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			Utils.SerializeProperty( info, "Count", this.Count );

			for ( int i = 0; i < this.Count; i++ )
				Utils.SerializeProperty( info, i.ToString( ), this[ i ] );

			this.SerializeTag( info );

			this.GetObjectData( info, context );
		}

		/// <summary>
		/// Called during serialization so derived classes can add their own data.
		/// </summary>
		[SecurityPermissionAttribute( SecurityAction.LinkDemand, SerializationFormatter = true )]
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
		}

		#endregion // ISerializable Members

		#region IDeserializationCallback Members

		void IDeserializationCallback.OnDeserialization( object sender )
		{
			for ( int i = 0; i < this.Count; i++ )
				this[ i ].SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.OnDeserialization( sender );
		}

		/// <summary>
		/// Called after the collection has been deserialized.
		/// </summary>
		protected virtual void OnDeserialization( object sender )
		{
		}

		#endregion // IDeserializationCallback Members
	}
}
