using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// A strongly typed collection of Image objects.
	/// </summary>
	[ System.ComponentModel.Editor( "Infragistics.Win.UltraWinTree.ImagesCollectionEditor, Fensarix.Win.v22.2.Design, Version=22.2.20222.16, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ) ]
	[ System.ComponentModel.ListBindable( false ) ]
	[Serializable()]
	public class ImagesCollection : Infragistics.Shared.DisposableObjectCollectionBase, 
		IList,		
		ISerializable
	{
		#region Private Variables

		/// <summary>
		/// The deserialization constructor does not go through the int constructor. There this
		/// default of 5 is a floor that a larger serialized Count can only raise.
		/// </summary>
		private int initialCapacity = 5;

		#endregion // Private Variables

		#region Constructor

		internal ImagesCollection( int initialCapacity )
		{
			this.initialCapacity = initialCapacity;
		}

		#region Deserialization constructor

		/// <summary>
		/// Creates an instance of ImagesCollection class.
		/// </summary>
		/// <param name="info">Serializtion info</param>
		/// <param name="context">Serialization context</param>
		protected ImagesCollection( SerializationInfo info, StreamingContext context )
		{
			SerializationInfoEnumerator e = info.GetEnumerator( );

			while ( e.MoveNext( ) )
			{
				SerializationEntry entry = e.Current;

				// Image entries are recognized by their serialized type, not by their name, and a
				// null result is skipped. The order of the images follows the order of the entries
				// in info.
				if ( entry.ObjectType.IsSubclassOf( typeof( System.Drawing.Image ) ) )
				{
					System.Drawing.Image image = (System.Drawing.Image)Utils.DeserializeProperty( entry, typeof( System.Drawing.Image ), null );
                    
					if ( null != image )
						this.AddImageHelper( image );
				}
				else
				{
					switch ( entry.Name )
					{
						case "Count":
							// Count only grows the capacity and never shrinks it. A Count of 3
							// keeps 5, while a Count of 12 gives 12.
							this.initialCapacity = Math.Max( this.initialCapacity, (int)Utils.DeserializeProperty( entry, typeof( int ), this.initialCapacity ) );
							break;
						case "Tag":
							DeserializeTag( entry );
							break;
						default:
						{
							// Non-image items are written under their index as the name. Any entry
							// whose name starts with a digit is read back as one, and a null
							// result would throw in InternalAdd.
							if ( null != entry.Name && entry.Name.Length > 0 &&
								System.Char.IsNumber( entry.Name, 0 ) )
							{
								object imgObj = Utils.DeserializeObjectProperty(entry);
								this.AddImageHelper( imgObj );
							}
						}
						break;
					}
				}
			}
		}

		#endregion // Deserialization constructor
		
		#region GetObjectData

		/// <summary>
		/// Used to serialize the collection.
		/// </summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">Serialization context</param>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand,
			 Flags=SecurityPermissionFlag.SerializationFormatter)]
			void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Items are written under their index ("0", "1", ...). The deserializer relies on
			// these digit-leading names to find non-image items.
			Utils.SerializeProperty( info, "Count", this.Count );

			for ( int i = 0; i < this.Count; i++ )
			{
				object item = this[i];

				// Images and other objects are serialized differently. The deserializer tells them
				// apart by the entry's ObjectType.
				if ( item is System.Drawing.Image )
					Utils.SerializeProperty( info, i.ToString(), this[i] );
				else
					Utils.SerializeObjectProperty( info, i.ToString(), item );
			}

            // This is read back through the "Tag" case of the deserialization constructor.
            base.SerializeTag(info);
		}

		#endregion // GetObjectData

		#endregion // Constructor

		#region DataSource stuff

		object IList.this[ int index ]
		{
			get 
			{
				return base.GetItem(index);
			}
			set 
			{
				// Replacing an item is a removal followed by an insertion, so it raises two change
				// notifications.
				RemoveAt( index );

				InsertImageHelper( index, value );
			}
		}
		
		/// <summary>
		/// Returns false, indicating that the collection can acquire new value.
		/// </summary>
		public bool IsFixedSize
		{ get { return false; } }
		
		/// <summary>
		/// Adds an image to the collection.
		/// </summary>
		/// <param name="value">Image object to add to the collection.</param>
		/// <returns>Index at which the image object was added.</returns>
		public int Add( object value )
		{
			return this.AddImageHelper( value );
		}

		void IList.Remove(object value)
		{
			Remove( value );
		}
		
		/// <summary>
		/// Removes an image at the specified index.
		/// </summary>
		/// <param name="index">Index of the image to remove.</param>
		public void RemoveAt( int index )
		{
			Remove( this[ index ] );
		}

		// Throws an exception if the value isn't an image or is null.
		//
		private System.Drawing.Image GetImageFromObject( object value )
		{
			System.Drawing.Image image = value as System.Drawing.Image;

			if ( null == image )
				throw new ArgumentException( Infragistics.Shared.SR.GetString( "LE_ArgumentException_0" ) );

			return image;
		}

		void IList.Insert(int index, object value)
		{
			InsertImageHelper( index, value );
		}

		/// <summary>
		/// Gets or sets an image at the specified index.
		/// </summary>
		public object this[ int index ]
		{
			get 
			{
				return base.GetItem(index); 
			}
			set
			{
				// Same remove-then-insert replacement as the IList indexer, with two
				// notifications.
				RemoveAt( index );
				
				InsertImageHelper( index, value );
			}
		}

        /// <summary>
        /// Overridden. Returns an empty string. 
        /// </summary>
        /// <returns>An empty string.</returns>
        public override string ToString()
        {
            return "";
        }

        #endregion // DataSource stuff

        #region Base Class Overrides

        /// <summary>
        /// The amount of memory to allocate initially.
        /// </summary>
        [
        System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden),
		System.ComponentModel.Browsable( false )
        ]
        protected override int InitialCapacity {
            get { return this.initialCapacity; }
        }

        #endregion // Base Class Overrides

        #region Collection stuff

        internal int AddImageHelper( object image )
		{
			int retVal = this.InternalAdd( image );
            // The public Add paths raise the LeftImages notification. InternalAdd alone does not
            // notify.
            this.NotifyPropChange(PropertyIds.LeftImages);

			return retVal;
		}

		/// <summary>
		/// Adds an image object
		/// </summary>
		/// <param name="image">The image object to add.</param>
		/// <returns>The index of the newly added image object.</returns>
		/// <exception cref="System.ArgumentNullException">image can not be null.</exception>
		protected int InternalAdd( object image )
		{
			if ( image == null ) 
				throw new ArgumentNullException( Infragistics.Shared.SR.GetString( "LE_ArgumentNullException_1" ) );

            // Only null is rejected. Objects that are not images are accepted and stored as they
            // are.
            return this.List.Add( image );
		}

		/// <summary>
		/// Inserts an image object to the collection.
		/// </summary>
		/// <param name="index">The index at which to insert the image object.</param>
		/// <param name="image">The image object to insert.</param>
		/// <exception cref="System.ArgumentNullException">image can not be null.</exception>
		protected void InternalInsert( int index, object image )
		{
			if ( image == null ) 
				throw new ArgumentNullException( Infragistics.Shared.SR.GetString( "LE_ArgumentNullException_2" ) );

            // This rejects null just like InternalAdd, and likewise raises no notification on its
            // own.
            this.List.Insert( index, image );
		}

		
		/// <summary>
		/// Clears the collection
		/// </summary>
		protected void InternalClear( )
		{	           
            this.List.Clear( );
		}

		/// <summary>
		/// Removes an image object.
		/// </summary>
		/// <param name="image">The image object to remove.</param>
		protected void InternalRemove( object image )
		{
            this.List.Remove( image );
		}

		private void InsertImageHelper( int index, object image )
		{
			this.InternalInsert( index, image );
            // Insertions through the indexers and IList.Insert notify here, once per call.
            this.NotifyPropChange(PropertyIds.LeftImages);
		}

		/// <summary>
		/// Clears the collection.
		/// </summary>
		public void Clear()
		{
			this.InternalClear();
            this.NotifyPropChange(PropertyIds.LeftImages);
		}

		/// <summary>
		/// Removes an image in the collection.
		/// </summary>
		/// <param name="value">The image to remove from the collection.</param>
		public void Remove( object value )
		{
			this.InternalRemove( value );
			// This passes an explicit null PropChangeInfo, unlike Clear and AddImageHelper.
			this.NotifyPropChange(PropertyIds.LeftImages, null);
        }

		/// <summary>
		/// Returns an enumerator for the collection.
		/// </summary>
		/// <returns>An enumerator for the collection.</returns>
		public ImageEnumerator GetEnumerator()
		{
			return new ImageEnumerator(this);
		}

		#endregion Collection stuff

		#region IList Members

		/// <summary> 
		/// Returns a value indicating whether this collection is read-only.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}
    
        #endregion IList Members

        #region onSubObjectPropChanged

        /// <summary>
        /// Called when a sub object has been modified.
        /// </summary>
        /// <param name="propChangeInfo">detailed information related to the change.</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
        {
            // A change inside a contained object is reported as a LeftImages change, with the
            // original change info attached.
            this.NotifyPropChange(PropertyIds.LeftImages, propChangeInfo);
        }

        #endregion onSubObjectPropChanged

        #region CloneFrom

        internal void CloneFrom(ImagesCollection source)
        {
            // clear any objects already in 'this' collection
            //
            if (this.Count > 0)
                this.Clear();

            // After the Clear above, an empty source leaves this collection empty.
            if (source.Count == 0)
                return;

            for (int i = 0; i < source.Count;i++)
            {
            System.Drawing.Image sourceImage = source[i] as System.Drawing.Image;
            
            if (sourceImage == null) {
                // Non-image items are shared with the source by reference. InternalAdd raises no
                // per-item notification, so only the Clear above notifies.
                this.InternalAdd(source[i]);
            }
            else
            {
            // clone this
                this.InternalAdd(sourceImage.Clone());
            }
            }

        }
        #endregion CloneFrom

		// Needed for the designer.
		//
		bool IList.Contains( object value )
		{
			// IList.Contains is implemented explicitly and routed to the base Contains.
			return this.Contains( value );
		}
	}

	/// <summary>
	/// Enumerator for ImageCollection.
	/// </summary>
	public class ImageEnumerator : DisposableObjectEnumeratorBase
	{
		/// <summary>
		/// Enumerates the collection through the base enumerator. Current returns items typed as
		/// object, which may be non-image items.
		/// </summary>
		internal ImageEnumerator( ImagesCollection images ) : base( images )
		{		
		}

        /// <summary>
        /// Returns the current item (Image)
        /// </summary>
		public object Current { get { return ((IEnumerator)this).Current; } }
	}
}
