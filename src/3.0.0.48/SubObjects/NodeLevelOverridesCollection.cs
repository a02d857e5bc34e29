#region Using directives
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.ComponentModel;


using Infragistics.Shared;
using Infragistics.Shared.Serialization;
#endregion // Using directives


namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	///     Collection class for Node Level Overrides
	/// </summary>
	[Serializable()]
    [ListBindable(false)]
    public class NodeLevelOverridesCollection : SubObjectsCollectionBase,
		 ISerializable, IList, IDeserializationCallback
	{

		#region Private Members

		private UltraTree		treeControl = null;

		/// <summary>
		/// initial node level overrides capacity
		/// </summary>
		private int				initialCapacity	= 10;

		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// Constructur
		/// </summary>
		/// <param name="treeControl"></param>
		public NodeLevelOverridesCollection( UltraTree treeControl )
		{
			this.treeControl	= treeControl;
		}

		#endregion // Constructor

		#region OnDispose

		/// <summary>
		/// OnDispose
		/// </summary>
		protected override void OnDispose()
		{ 

			// go through added Node Level Overrides and
			// unregister the prop change notifications and dispose them
			//
			foreach ( Override overrideObj in this )
			{
				// Padded slots may hold null and have nothing to unhook or dispose.
				if ( overrideObj == null )
					continue;

				// Unhooks before disposing so that changes raised during disposal are not
				// forwarded to this collection.
				overrideObj.SubObjectPropChanged		-= this.SubObjectPropChangeHandler;
				overrideObj.Dispose();
			}

			// Clears directly through the base so no per-item removal logic runs on overrides that
			// are already disposed.
			base.InternalClear();
		}

		#endregion // OnDispose

		#region IsReadOnly

		/// <summary>
		///     Return true if this collection is read-only.
		/// </summary>
		public override bool IsReadOnly
		{
            get { return false; }
		}
		#endregion // IsReadOnly


		#region Indexer

		/// <summary>
		///     Indexer for override by index
		/// </summary>
		public Override this[int index]
		{
			get 
			{
				if ( index >= this.Count )
				{
					// Reading past the end creates the entry instead of throwing. The setter pads
					// the gap with nulls, so with Count 2, reading this[5] leaves nulls at 2 to 4,
					// the new override at 5, and Count 6.
					this[index]	= new Override( treeControl );
					return this[index];
				}

				Override val = (Override)this.GetItem( index );

				if ( val == null )
				{
					// A null slot left by padding is filled on first read, so this getter never
					// returns null.
					this[index]	= new Override( treeControl );
					return this[index];
				}

				return val;
			}
			set 
			{
				// if value supplied is beyond the capacity of the list, then we should fill
				// all elements with null in the target list
				//
				while ( base.Count < index )
					this.List.Add( null );

				// this is a reverse situation from Get..., when this[index] is going to be something
				// other than null, we need to remove that override.
				//
				if ( index < this.Count )
				{
					// A padded null slot has no handler to unhook, so it is removed directly. A
					// real override goes through RemoveAt so its change handler is detached before
					// it is replaced.
					if ( this.GetItem( index ) == null )
						this.InternalRemove( index );
					else
						this.RemoveAt( index );
				}
				
				// The new override is then inserted at the same index the old one was removed
				// from, which keeps the positions of the other levels unchanged.
				value.SubObjectPropChanged += this.SubObjectPropChangeHandler;

				this.InternalInsert( index, value );
				this.NotifyPropChange( PropertyIds.NodeLevelOverrides, null );
			}
		}
		#endregion // Indexer

		#region InitialCapacity

		/// <summary>
		///     The default capacity for the collection
		/// </summary>
		protected override int InitialCapacity
		{
			get 
			{
				return this.initialCapacity;
			}
		}
		#endregion // InitialCapacity

		#region Add
		/// <summary>
		/// Creates a new override object and adds it to the collection.
		/// </summary>
		public Override Add()
		{
			Override overrideObj		= new Override( this.treeControl );
			overrideObj.SubObjectPropChanged		+= this.SubObjectPropChangeHandler;
			this.InternalAdd( overrideObj );
			return overrideObj;
		}
		#endregion // Add

		#region GetObjectDataHelper

		#region ISerializable.GetObjectData

		[SecurityPermissionAttribute( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Count is written first. On load it only sizes the initial capacity, and the
			// overrides themselves are rebuilt from the typed entries.
			Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Count", this.Count );

			for ( int i = 0; i < this.Count; i++ )
			{
				// Make sure the indexer is used for serialization to ensure that
				// the base classes GetItem method gets called if this is an extension of the 
				// collection class
				//
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, i.ToString(), this[i] );
			}

			// The tag and any data added by derived classes follow the items, so keys written by a
			// derived class must not clash with "Count", "Tag" or the numeric item keys.
			this.SerializeTag(info);

			this.GetObjectData(info, context);
		}

		#endregion ISerializable.GetObjectData 
		#endregion // GetObjectDataHelper

		#region Constructor Helper
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected NodeLevelOverridesCollection( SerializationInfo info, StreamingContext context)
		{
			// Get the enumerator for the passed-in info data
			//
			SerializationInfoEnumerator enumerator = info.GetEnumerator();

			// Loop through the entries in the data object and use
			// them to initialize the new collection
			//
			while(enumerator.MoveNext())
			{
				SerializationEntry entry = enumerator.Current;

				// If the type is an Override or one of it's derivatives
				// add the deserialized object to the collection
				//
				if (entry.ObjectType == typeof(Override) ||
					entry.ObjectType.IsSubclassOf( typeof(Override) ) )
				{
					// Entries are added in the order the enumerator returns them, and each
					// override is hooked for change notifications as it is added.
					Override overrideObj =	(Override)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof(Override), null );
					if ( overrideObj != null )
						this.AddOverrideHelper( overrideObj );
				}
				else
				{
					// Based on the Name of the entry, restore the different
					// properties of the collection
					//
					switch( entry.Name )
					{
						case "Count":
						{
							// The saved count can only raise the capacity, never lower it. A saved
							// count of 25 gives 25, while a saved count of 3 keeps 10.
							this.initialCapacity = Math.Max(initialCapacity,  (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof(int), this.initialCapacity ));
							break;
						}
						case "Tag":
						{
							this.DeserializeTag(entry);
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds the override to this collection and registers
		/// for its property change notifications
		/// </summary>
		private int AddOverrideHelper( Override overrideObj )
		{
			// Register for property change notifications
			//
			overrideObj.SubObjectPropChanged	+= this.SubObjectPropChangeHandler;

			return this.InternalAdd( overrideObj );
		}
		#endregion // Constructor Helper

		#region IList Implementation


		/// <summary>
		/// This collection has a fixed size (false)
		/// </summary>
		public bool IsFixedSize
		{
			get
			{				
				return false;
			}
		}



		/// <summary>
		/// Removes the item at the specified index
		/// </summary>
		/// <param name="index"></param>
		public void RemoveAt( int index )
		{
			if ( index > this.Count || index < 0 )
				throw new System.ArgumentException( Infragistics.Shared.SR.GetString( "LE_ArgumentException_3" ) );

			// The override is fetched before removal so its handler can be detached afterwards.
			Override overrideObj = this[ index ];

			this.InternalRemove( index );

			overrideObj.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
		}

		/// <summary>
		/// Clears the collection
		/// </summary>
		public void Clear()
		{
			this.InternalClear();
		}

		#region All

		/// <summary>
		/// Returns all items in the collection. Setting is not supported.
		/// </summary>
		public override object[] All
		{
			get
			{
				return base.All;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		#endregion // All

		#region IList Members

		/// <summary>
		/// Adds the specified object to this collection
		/// </summary>
		/// <param name="value"></param>
		/// <returns>The object's index</returns>
		public int Add( object value )
		{
			return ( (IList)this ).Add( value );
		}

		int IList.Add( object value )
		{
			if ( value == null )
				throw new System.ArgumentException( Infragistics.Shared.SR.GetString( "LE_ArgumentException_4" ) );

			Override overrideObj = value as Override;

			if ( null == overrideObj )
				throw new System.ArgumentException( Infragistics.Shared.SR.GetString( "LER_Exception_4", value.GetType().Name ) );

			// Binds an externally created override to this tree before it joins the collection.
			overrideObj.InitControl( this.treeControl );

			overrideObj.SubObjectPropChanged +=  this.SubObjectPropChangeHandler;
			return this.InternalAdd( overrideObj );
		}

		void IList.Insert( int index, object value )
		{
			if ( value == null )
				throw new System.ArgumentException( Infragistics.Shared.SR.GetString( "LE_ArgumentException_4" ) );

			Override overrideObj = value as Override;

			if ( null == overrideObj )
				throw new System.ArgumentException( Infragistics.Shared.SR.GetString( "LER_Exception_4", value.GetType().Name ) );

			overrideObj.SubObjectPropChanged +=  this.SubObjectPropChangeHandler;
			this.InternalInsert( index, overrideObj );
		}

		object IList.this[int index]
		{
			get
			{
				return this.GetItem( index );
			}
			set 
			{
				// Replacing through the untyped IList indexer is refused. Only the typed indexer
				// swaps an item and keeps handler registration consistent.
				throw new NotSupportedException( Infragistics.Shared.SR.GetString( "LE_NotSupportedException_6" ) );
			}
		}

		/// <summary>
		/// Removes the specified object from this collection
		/// </summary>
		/// <param name="value"></param>
		public void Remove( object value )
		{
			if (value == null)
				throw new System.ArgumentException( Infragistics.Shared.SR.GetString( "LE_ArgumentException_7" ) );


			Override item = value as Override;

			if (null == item)
				throw new System.ArgumentException( Infragistics.Shared.SR.GetString( "LER_Exception_3", value.GetType().Name ) );

			item.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.InternalRemove( item );
		}
		#endregion // IList Members

		#endregion // IList Implementation

		#region Methods

		#region ShouldSerialize

		internal bool ShouldSerialize()
		{
			if ( this.Count > 0 )
			{
				for ( int i = 0; i < this.Count; i++ )
				{
					// Reading through the indexer turns any null slot into a default Override.
					// Returns true as soon as one override has state to persist. Otherwise the tag
					// alone decides, including when the collection is empty.
					if ( this[i].ShouldSerialize() )
						return true;
				}
			}

			return this.ShouldSerializeTag();
		}


		#endregion // ShouldSerialize

		#region InitControl

		internal void InitControl( UltraTree treeControl )
		{
			// The control is stored before the loop because null slots read through the indexer
			// create overrides from this field, and those must bind to the new control.
			this.treeControl = treeControl;
			if ( this.Count > 0 )
			{
				for ( int i = 0; i < this.Count; i++ )
				{
					this[i].InitControl( treeControl );
				}
			}
		}

		#endregion // InitControl

		#region CopyTo

		/// <summary>
		/// Copies items into a typed array, starting at the specified index
		/// </summary>
		/// <param name="array"></param>
		/// <param name="index"></param>
		public void CopyTo( Override[] array, int index ) 
		{
			base.CopyTo( array, index );
		}

		#endregion // CopyTo

		#region Add

		/// <summary>
		/// Adds a Node Level Override
		/// </summary>
		/// <param name="nodeLevelOverride"></param>
		/// <returns>Added Node Level Override index</returns>
		public int Add( Override nodeLevelOverride )
		{
            return ((IList)this).Add(nodeLevelOverride);
        }

		#endregion // Add

		#region Remove

		/// <summary>
		/// Removes a Node Level Override
		/// </summary>
		/// <param name="nodeLevelOverride"></param>
		public void Remove( Override nodeLevelOverride ) 
		{
            this.Remove((object)nodeLevelOverride);
		}

		#endregion // Remove

		#region Insert

		/// <summary>
		/// Adds a Node Level Override at the specified position in the collection 
		/// </summary>
		/// <param name="index"></param>
		/// <param name="nodeLevelOverride"></param>
		public void Insert( int index, Override nodeLevelOverride ) 
		{
            ((IList)this).Insert(index, (object)nodeLevelOverride);
		}

		#endregion // Insert

		#region IndexOf
		
		/// <summary>
		/// Returns the zero-based index of the specified node level override in the collection 
		/// </summary>
		/// <param name="nodeLevelOverride"></param>
		/// <returns>Zero based index</returns>
		public int IndexOf( Override nodeLevelOverride ) 
		{
			return base.IndexOf( nodeLevelOverride );
		}
		#endregion // IndexOf
		
		#region Contains
		
		/// <summary>
		/// Determines whether a specified Node Level Override is in the collection 
		/// </summary>
		/// <param name="nodeLevelOverride"></param>
		/// <returns>True if the Node Level Override is in the collection; otherwise, false.</returns>
		public bool Contains( Override nodeLevelOverride ) 
		{
			return base.Contains( nodeLevelOverride );
		}

		#endregion // Contains

		#endregion // Methods

		#region ISerializable Implementation



		/// <summary>
		/// Called during serialization so derived classes can add their own data
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[SecurityPermissionAttribute( SecurityAction.LinkDemand, SerializationFormatter = true )]
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
        }
		#endregion // ISerializable Implementation

		#region IDeserialization Implementation

		void IDeserializationCallback.OnDeserialization( object sender )
		{
			foreach ( Override overrideObj in this )
				overrideObj.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.OnDeserialization(sender);
		}

		/// <summary>
		/// OnDeserialization
		/// </summary>
		/// <param name="sender"></param>
		protected virtual void OnDeserialization( Object sender )
		{
        }
		#endregion // IDeserialization Implementation

		#region Contains

        bool IList.Contains(object value)
        {
            return base.Contains( value );
        }

		#endregion // Contains

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a sub object property changes
		/// </summary>
		/// <param name="propChange"></param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Forwards the child's property id and passes the original change as context, so
			// listeners can trace which nested property changed.
			this.NotifyPropChange( propChange.PropId, propChange );
		}
		#endregion // OnSubObjectPropChanged
	}
}
