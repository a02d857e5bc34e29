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
	/// A keyed collection of <see cref="UltraTreeColumnSet"/> objects, held by the control's
	/// <see cref="UltraTreeColumnSettings.ColumnSets"/> property.
	/// </summary>
	[Serializable()]
	[ListBindable( false )]
	public class ColumnSetsCollection : KeyedSubObjectsCollectionBase, ISerializable, IDeserializationCallback
	{
		#region Private Members

		private UltraTree owningControl = null;
		private int initialCapacity = 5;

		#endregion // Private Members

		#region Constructors

		/// <summary>
		/// Creates a column sets collection for the specified control.
		/// </summary>
		/// <param name="owningControl">The tree that owns the collection (may be null).</param>
		internal ColumnSetsCollection( UltraTree owningControl )
		{
			this.owningControl = owningControl;
		}

		/// <summary>
		/// Constructor used for deserialization.
		/// </summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">Serialization context</param>
		protected ColumnSetsCollection( SerializationInfo info, StreamingContext context )
		{
			SerializationInfoEnumerator enumerator = info.GetEnumerator( );

			while ( enumerator.MoveNext( ) )
			{
				SerializationEntry entry = enumerator.Current;

				if ( null != entry.ObjectType && typeof( UltraTreeColumnSet ).IsAssignableFrom( entry.ObjectType ) )
				{
					UltraTreeColumnSet columnSet = (UltraTreeColumnSet)Utils.DeserializeProperty( entry, typeof( UltraTreeColumnSet ), null );

					if ( null != columnSet )
						this.InternalAdd( columnSet );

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
		/// Returns the column set at the specified index.
		/// </summary>
		public UltraTreeColumnSet this[ int index ]
		{
			get { return (UltraTreeColumnSet)this.GetItem( index ); }
		}

		/// <summary>
		/// Returns the column set with the specified key.
		/// </summary>
		public UltraTreeColumnSet this[ string key ]
		{
			get { return (UltraTreeColumnSet)this.GetItem( key ); }
		}

		/// <summary>
		/// Returns false: column sets can be added and removed.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// The initial capacity of the collection.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return this.initialCapacity; }
		}

		/// <summary>
		/// Returns the tree the collection belongs to.
		/// </summary>
		[Browsable( false )]
		public UltraTree Control
		{
			get { return this.owningControl; }
		}

		#endregion // Properties

		#region Methods

		#region Add

		/// <summary>
		/// Creates a new column set with the specified key and adds it to the collection.
		/// </summary>
		/// <param name="key">The key of the new column set.</param>
		/// <returns>The new column set.</returns>
		public UltraTreeColumnSet Add( string key )
		{
			UltraTreeColumnSet columnSet = new UltraTreeColumnSet( this.owningControl, key );
			this.Add( columnSet );
			return columnSet;
		}

		/// <summary>
		/// Adds the specified column set to the collection.
		/// </summary>
		/// <param name="columnSet">The column set to add.</param>
		/// <returns>The index of the column set in the collection.</returns>
		public int Add( UltraTreeColumnSet columnSet )
		{
			if ( null == columnSet )
				throw new ArgumentNullException( "columnSet" );

			if ( this.Contains( columnSet ) )
				return this.IndexOf( columnSet );

			int index = this.InternalAdd( columnSet );

			this.OnColumnSetAdded( columnSet );

			return index;
		}

		#endregion // Add

		#region Insert

		/// <summary>
		/// Inserts the specified column set at the specified index.
		/// </summary>
		public void Insert( int index, UltraTreeColumnSet columnSet )
		{
			if ( null == columnSet )
				throw new ArgumentNullException( "columnSet" );

			this.InternalInsert( index, columnSet );

			this.OnColumnSetAdded( columnSet );
		}

		#endregion // Insert

		#region Remove

		/// <summary>
		/// Removes the specified column set from the collection.
		/// </summary>
		public void Remove( UltraTreeColumnSet columnSet )
		{
			if ( null == columnSet || ! this.Contains( columnSet ) )
				return;

			this.InternalRemove( columnSet );

			columnSet.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.NotifyPropChange( PropertyIds.ColumnSets );
		}

		/// <summary>
		/// Removes the column set at the specified index.
		/// </summary>
		public void RemoveAt( int index )
		{
			this.Remove( this[ index ] );
		}

		#endregion // Remove

		#region Clear

		/// <summary>
		/// Removes all the column sets.
		/// </summary>
		public void Clear( )
		{
			if ( 0 == this.Count )
				return;

			for ( int i = 0; i < this.Count; i++ )
				this[ i ].SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.InternalClear( );

			this.NotifyPropChange( PropertyIds.ColumnSets );
		}

		#endregion // Clear

		#region Contains / IndexOf

		/// <summary>
		/// Returns true if the specified column set is in the collection.
		/// </summary>
		public bool Contains( UltraTreeColumnSet columnSet )
		{
			return null != columnSet && this.IndexOf( columnSet ) >= 0;
		}

		/// <summary>
		/// Returns the index of the specified column set or -1.
		/// </summary>
		public int IndexOf( UltraTreeColumnSet columnSet )
		{
			return base.IndexOf( columnSet );
		}

		#endregion // Contains / IndexOf

		#region CopyTo

		/// <summary>
		/// Copies the column sets into the array, starting at the specified index.
		/// </summary>
		public void CopyTo( UltraTreeColumnSet[] array, int index )
		{
			base.CopyTo( array, index );
		}

		#endregion // CopyTo

		#region InitControl

		internal void InitControl( UltraTree owningControl )
		{
			this.owningControl = owningControl;

			for ( int i = 0; i < this.Count; i++ )
				this[ i ].InitControl( owningControl );
		}

		#endregion // InitControl

		#region ShouldSerialize

		internal bool ShouldSerialize( )
		{
			return this.Count > 0 || this.ShouldSerializeTag( );
		}

		#endregion // ShouldSerialize

		#region OnColumnSetAdded

		private void OnColumnSetAdded( UltraTreeColumnSet columnSet )
		{
			columnSet.InitControl( this.owningControl );
			columnSet.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.NotifyPropChange( PropertyIds.ColumnSets );
		}

		#endregion // OnColumnSetAdded

		#region OnSubObjectPropChanged

		/// <summary>
		/// Passes the property change notifications of the column sets on to the listeners of this collection.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( propChange.PropId, propChange );
		}

		#endregion // OnSubObjectPropChanged

		#region OnDispose

		/// <summary>
		/// Unhooks from and disposes the column sets.
		/// </summary>
		protected override void OnDispose( )
		{
			for ( int i = 0; i < this.Count; i++ )
			{
				UltraTreeColumnSet columnSet = this[ i ];
				columnSet.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				columnSet.Dispose( );
			}

			this.InternalClear( );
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
