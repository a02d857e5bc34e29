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
	/// The columns a column set sorts its nodes by, in order: the nodes are sorted by the first
	/// column, then by the second and so on. Each column's <see cref="UltraTreeNodeColumn.SortType"/>
	/// gives the direction.
	/// </summary>
	[Serializable()]
	[ListBindable( false )]
	public class SortedColumnsCollection : SubObjectsCollectionBase, ISerializable, IDeserializationCallback
	{
		#region Private Members

		private UltraTreeColumnSet columnSet = null;
		private int initialCapacity = 5;

		// Changes whenever the sorted columns change so that the nodes collections
		// know they have to sort their nodes again. A nodes collection's version starts
		// at -1 and only counts up, from there or from the version it took from here;
		// this one counts down from -2, so the two meet only where they were synchronised.
		//
		private int sortVersion = -2;

		#endregion // Private Members

		#region Constructors

		/// <summary>
		/// Creates a sorted columns collection for the specified column set.
		/// </summary>
		/// <param name="columnSet">The column set that owns the collection.</param>
		internal SortedColumnsCollection( UltraTreeColumnSet columnSet )
		{
			this.columnSet = columnSet;
		}

		/// <summary>
		/// Constructor used for deserialization.
		/// </summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">Serialization context</param>
		protected SortedColumnsCollection( SerializationInfo info, StreamingContext context )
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

		/// <summary>
		/// Returns the sorted column at the specified position.
		/// </summary>
		public UltraTreeNodeColumn this[ int index ]
		{
			get { return (UltraTreeNodeColumn)this.GetItem( index ); }
		}

		/// <summary>
		/// Returns true: the sorted columns are changed through the columns' SortType property.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return true; }
		}

		/// <summary>
		/// The initial capacity of the collection.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return this.initialCapacity; }
		}

		/// <summary>
		/// Returns the column set this collection belongs to.
		/// </summary>
		[Browsable( false )]
		public UltraTreeColumnSet ColumnSet
		{
			get { return this.columnSet; }
		}

		internal int SortVersion
		{
			get { return this.sortVersion; }
		}

		#endregion // Properties

		#region Methods

		#region Contains / IndexOf

		/// <summary>
		/// Returns true if the nodes are sorted by the specified column.
		/// </summary>
		public bool Contains( UltraTreeNodeColumn column )
		{
			return null != column && base.IndexOf( column ) >= 0;
		}

		/// <summary>
		/// Returns the sort position of the specified column, or -1.
		/// </summary>
		public int IndexOf( UltraTreeNodeColumn column )
		{
			return base.IndexOf( column );
		}

		#endregion // Contains / IndexOf

		#region BumpVersion

		internal void BumpVersion( )
		{
			if ( int.MinValue == this.sortVersion )
				this.sortVersion = -2;
			else
				this.sortVersion--;
		}

		#endregion // BumpVersion

		#region AddHelper / InsertHelper / Remove / Clear

		internal void AddHelper( UltraTreeNodeColumn column, bool notify )
		{
			this.InsertHelper( this.Count, column, notify );
		}

		internal void InsertHelper( int index, UltraTreeNodeColumn column, bool notify )
		{
			if ( null == column || this.Contains( column ) )
				return;

			index = Math.Max( 0, Math.Min( index, this.Count ) );

			this.InternalInsert( index, column );

			this.OnChanged( notify );
		}

		internal void Remove( UltraTreeNodeColumn column )
		{
			int index = this.IndexOf( column );

			if ( index < 0 )
				return;

			this.InternalRemove( index );

			this.OnChanged( true );
		}

		internal void Clear( )
		{
			if ( 0 == this.Count )
				return;

			this.InternalClear( );

			this.OnChanged( true );
		}

		private void OnChanged( bool notify )
		{
			this.BumpVersion( );

			if ( notify )
				this.NotifyPropChange( PropertyIds.SortedColumns );
		}

		#endregion // AddHelper / InsertHelper / Remove / Clear

		#region Clone

		/// <summary>
		/// Returns a new collection holding clones of the sorted columns in the same order.
		/// Changing the sort types of the clones does not affect the columns; the changes are
		/// applied through <see cref="InitializeFrom"/>.
		/// </summary>
		internal SortedColumnsCollection Clone( )
		{
			SortedColumnsCollection clone = new SortedColumnsCollection( this.columnSet );

			for ( int i = 0; i < this.Count; i++ )
				clone.InternalAdd( this[ i ].Clone( ) );

			clone.sortVersion = this.sortVersion;

			return clone;
		}

		#endregion // Clone

		#region InitializeFrom

		/// <summary>
		/// Makes this collection hold the columns of the source collection. Clones of columns
		/// (as made by <see cref="Clone"/> while changing the sort) stand for the column they were
		/// cloned from, whose sort type is set from the clone. Columns that are not sorted are left out.
		/// </summary>
		internal void InitializeFrom( SortedColumnsCollection source )
		{
			ArrayList originals = new ArrayList( null != source ? source.Count : 0 );

			if ( null != source )
			{
				// First apply the sort types carried by the clones.
				//
				for ( int i = 0; i < source.Count; i++ )
				{
					UltraTreeNodeColumn column = source[ i ];
					UltraTreeNodeColumn original = null != column.ClonedFromColumn ? column.ClonedFromColumn : column;

					if ( original != column && original.SortType != column.SortType )
						original.SetSortType( column.SortType, true );
				}

				for ( int i = 0; i < source.Count; i++ )
				{
					UltraTreeNodeColumn column = source[ i ];
					UltraTreeNodeColumn original = null != column.ClonedFromColumn ? column.ClonedFromColumn : column;

					if ( originals.Contains( original ) )
						continue;

					if ( SortType.Ascending == original.SortType || SortType.Descending == original.SortType )
						originals.Add( original );
				}
			}

			// Columns that are no longer sorted get their sort type reset.
			//
			for ( int i = 0; i < this.Count; i++ )
			{
				UltraTreeNodeColumn oldColumn = this[ i ];

				if ( ! originals.Contains( oldColumn ) && SortType.None != oldColumn.SortType )
					oldColumn.SetSortType( SortType.None, true );
			}

			this.InternalClear( );

			for ( int i = 0; i < originals.Count; i++ )
				this.InternalAdd( originals[ i ] );

			// The version is not bumped here: the caller (UltraTreeColumnSet.Sort) goes on with
			// DirtySortForAssociatedNodesCollections, which dirties the nodes collections or bumps the version.
			//
			this.NotifyPropChange( PropertyIds.SortedColumns );
		}

		#endregion // InitializeFrom

		#region InitColumnSet

		internal void InitColumnSet( UltraTreeColumnSet columnSet )
		{
			this.columnSet = columnSet;
		}

		#endregion // InitColumnSet

		#region ShouldSerialize

		internal bool ShouldSerialize( )
		{
			return this.Count > 0 || this.ShouldSerializeTag( );
		}

		#endregion // ShouldSerialize

		#region OnSubObjectPropChanged

		/// <summary>
		/// Passes sub object property changes on to the listeners of this collection.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( propChange.PropId, propChange );
		}

		#endregion // OnSubObjectPropChanged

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
			this.BumpVersion( );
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
