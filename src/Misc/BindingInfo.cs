using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTree
{	
	internal class BindingInfo : DisposableObject
	{
		private BindingManagerBase	bindingManager;
		private BindingInfo			parentBindingInfo;
		private UltraTree		treeControl;

		private TreeNodesCollection boundRootNodesCollection;
		private string				parentBandName;
		private string				bandName;
		private PropertyDescriptorInfo	propertyDescriptorInfo;
		private bool				inPositionChanged;

		/// <summary>
		/// Child-level binding. A parent is required, while the root constructor requires a bound
		/// nodes collection. Exactly one of parentBindingInfo and boundRootNodesCollection is
		/// non-null, and GetActiveNode and GetBoundRootNodesCollection depend on that.
		/// </summary>
		public BindingInfo( UltraTree treeControl,
							BindingManagerBase bindingManager,
							BindingInfo parentBindingInfo,
							string parentBandName,
							string bandName )
		{
			if ( parentBindingInfo == null )
				throw new ArgumentNullException("parentBindingInfo");

			this.Initialize( treeControl,
							 bindingManager, 
							 parentBindingInfo,
							 parentBandName,
							 null,
							 bandName );
		}

		public BindingInfo( UltraTree treeControl,
							BindingManagerBase bindingManager,
							TreeNodesCollection boundRootNodesCollection,
							string bandName )
		{
			if ( boundRootNodesCollection == null )
				throw new ArgumentNullException("boundRootNodesCollection");

			this.Initialize( treeControl,
							bindingManager, 
							null, 
							null,
							boundRootNodesCollection,
							bandName );
		}

		public string BandName
		{
			get { return this.bandName; }
		}

		public BindingManagerBase BindingManager
		{
			get { return this.bindingManager; }
		}

		public BindingInfo ParentBindingInfo
		{
			get { return this.parentBindingInfo; }
		}

		public UltraTree TreeControl
		{
			get { return this.treeControl; }
		}

		/// <summary>
		/// The root level looks up its current item in its own collection. A child level first
		/// resolves the parent's active node, then steps into the child band node named
		/// childBandName if the children are grouped by band. It returns null when the parent has
		/// no active node or that band node is missing.
		/// </summary>
		public UltraTreeNode GetActiveNode( string childBandName )
		{
			if ( this.boundRootNodesCollection != null )
			{
				return this.boundRootNodesCollection.GetNodeFromListIndex( this.bindingManager.Position );
			}
			else
			{
				UltraTreeNode parentActiveNode = this.ParentBindingInfo.GetActiveNode( this.parentBandName );

				if ( parentActiveNode == null )
					return null;

				TreeNodesCollection nodes = parentActiveNode.Nodes;

				if ( nodes.IsBandNodesCollection )
				{
					UltraTreeNode bandNode = nodes.GetChildBandNode( childBandName );

					if ( bandNode == null )
						return null;

					nodes = bandNode.Nodes;
				}

				return nodes.GetNodeFromListIndex( this.bindingManager.Position );
			}
		}

		/// <summary>
		/// Looks for ColumnSet in the Tree.ColumnSettings.ColumnSets
		/// collection that has its Key set to this.bandName
		/// </summary>
		/// <returns></returns>
		private UltraTreeColumnSet FindColumnSet( )
		{
            // If the bandName is not specified, we should look for a column set with the
            // Key property of null or empty-string
            //
            bool keyProvided = !string.IsNullOrEmpty(this.bandName);

			ColumnSetsCollection columnSets = this.TreeControl.ColumnSettings.ColumnSets;

            // If the key property value was not specified, we will return the first one
            // that has its Key property set to null or empty-string
            //
            if (!keyProvided)
            {
                // If there are no columnsets that have the Key set to null or empty-string,
                // then we will just return null
                //
                for (int i = 0, count = columnSets.Count; i < count; i++)
                {
                    UltraTreeColumnSet columnSet = columnSets[i];

                    if (columnSet.Key == null || columnSet.Key.Length == 0)
                        return columnSet;
                }
            }
            else
            {
                int index = columnSets.IndexOf( this.bandName );

                if ( index >= 0 )
                    return columnSets[index];
            }

			return null;
		}

		/// <summary>
		/// This climbs the parent chain until it reaches the root level, which always holds the
		/// collection.
		/// </summary>
		internal TreeNodesCollection GetBoundRootNodesCollection( )
		{
			if ( this.boundRootNodesCollection != null )
				return this.boundRootNodesCollection;
			else
				return this.parentBindingInfo.GetBoundRootNodesCollection( );
		}

		private void Initialize( UltraTree treeControl,
								 BindingManagerBase bindingManager,
								 BindingInfo parentBindingInfo,
								 string parentBandName,
								 TreeNodesCollection boundRootNodesCollection,
								 string bandName )
		{
			if ( treeControl == null )
				throw new ArgumentNullException("treeControl");

			if ( bindingManager == null )
				throw new ArgumentNullException("bindingManager");

			this.bandName = bandName;
			this.treeControl = treeControl;
			this.bindingManager = bindingManager;
			// The bindingManager must be a CurrencyManager, or the cast on the next line throws.
			// Every handler hooked here is unhooked in OnDispose.
			this.bindingManager.PositionChanged += new EventHandler( this.bindingManager_PositionChanged );
			((CurrencyManager)this.bindingManager).ItemChanged += new ItemChangedEventHandler( bindingManager_ItemChanged );

			// If this is the design-time, the control is going to hook to be notified of changes
			// in the property descriptor - this is so the control can update the underlying nodes
			// collection
			//
			IBindingList list = ((CurrencyManager)this.bindingManager).List as System.ComponentModel.IBindingList;
			// ListChanged is hooked, and propertyDescriptorInfo is filled, only in design mode and
			// only for an IBindingList. Outside that case propertyDescriptorInfo stays null and
			// the column handlers never run.
			if ( null != list && this.treeControl.IsDesignMode )
			{
				this.InitializePropertyDescriptorInfo( );
				list.ListChanged += new ListChangedEventHandler( this.dataList_ListChanged );
			}

			this.parentBandName = parentBandName;
			this.parentBindingInfo = parentBindingInfo;
			this.boundRootNodesCollection = boundRootNodesCollection;
		}

		private void InitializePropertyDescriptorInfo( )
		{
			PropertyDescriptorCollection propertyDescriptorCollection = this.bindingManager.GetItemProperties( );
			this.propertyDescriptorInfo = this.treeControl.PropertyDescriptorManager.GetPropDescWrapper( propertyDescriptorCollection );
		}

		private void bindingManager_PositionChanged( object sender,
													 System.EventArgs e )
		{
			// Setting ActiveNode can raise PositionChanged again on this manager.
			// inPositionChanged stops that nested call from re-entering, and
			// inSetBindingManagerPosition skips the sync while the tree is moving the position
			// itself.
			if ( this.treeControl.SynchronizeCurrencyManager &&
				 this.inPositionChanged == false && this.treeControl.inSetBindingManagerPosition == false &&
				 this.treeControl.IsDesignMode == false )
			{
				try
				{
					this.inPositionChanged = true;

					this.treeControl.ActiveNode = this.GetActiveNode( this.bandName );						
				}
				finally
				{
					// The flag is reset in finally so that an exception from the ActiveNode setter
					// does not leave synchronization switched off for good.
					this.inPositionChanged = false;
				}
			}
		}

		private void bindingManager_ItemChanged(object sender, System.Windows.Forms.ItemChangedEventArgs e)
		{
			if (this.boundRootNodesCollection != null)
			{
				// An ItemChanged index of -1 means the whole list changed, so every bound node is
				// marked dirty, recursively.
				if ( e.Index == -1 )
					this.boundRootNodesCollection.SetBoundNodesDirty( true, true /*recursively*/ );
							
				// Only the root level repaints here. Child levels dirty their elements below,
				// after checking their node count.
				this.treeControl.UIElement.DirtyChildElements( );
			}

			if ( e.Index == -1 )
			{
				// The CurrencyManager of data bound child rows may change but this
				// may not be recognized because the parent rows' ListIndex may not
				// change - we should check the parent row's node collection
				// before binding to see if the CurrencyManager is still valid
				// otherwise we should dirty the nodes collection
				//
				TreeNodesCollection nodes = this.GetBoundRootNodesCollection( );
				
				if	( nodes != null && this.parentBindingInfo != null )
				{
					// The parent's own band name is passed here, the same way PositionChanged
					// passes this.bandName.
					UltraTreeNode node = this.parentBindingInfo.GetActiveNode( this.parentBindingInfo.bandName );

					if ( node != null && node.HasNodesCollectionBeenCreated )
					{
						// the updated count is when the node's collection was last updated
						int lastCount = node.Nodes.Count;
						// get the source count (i.e. # of data source items)
						BindingManagerBase bm = this.BindingManager;

						if (bm != null)
						{
							// Suppose the parent's node has 3 child nodes but the source now has 4
							// items. The counts differ, so the children are rebuilt. A position
							// below 0 means there is no current item, which also forces a rebuild.
							int currCount = bm.Count;

							// If the item count at the source has changed or there is no active node
							// then we should dirty or source stuff.
							//
							if ( currCount != lastCount || bm.Position < 0 )
							{
								node.Nodes.SetBoundNodesDirty( true, true );

								this.treeControl.UIElement.DirtyChildElements( );
							}
						}
					}
				}									
			}
		}

		private void dataList_ListChanged( object sender, ListChangedEventArgs e )
		{
			switch ( e.ListChangedType )
			{
				// A column was added to the list
				//
				case ListChangedType.PropertyDescriptorAdded:
					this.dataList_PropertyDescriptorAdded( e );
					break;
												
                // A column was changed in the list
                //
                case ListChangedType.PropertyDescriptorChanged:
					this.dataList_PropertyDescriptorChanged( e );
                    break;
								
                // A column was deleted to the list
                //
                case ListChangedType.PropertyDescriptorDeleted:
					this.dataList_PropertyDescriptorDeleted( e );
					break;
			}
		}

		internal void dataList_PropertyDescriptorAdded( ListChangedEventArgs e )
		{
			if ( this.TreeControl.ColumnSettings != null && this.TreeControl.ColumnSettings.AutoGenerateColumnSets )
			{
				UltraTreeColumnSet columnSet = this.FindColumnSet( );

				if ( columnSet != null )
				{
					// Get the old property descriptor info
					// before it is changing
					//
					PropertyDescriptorInfo oldPropDescWrapper = this.propertyDescriptorInfo;

					// Regenerate the property to get the new
					// property descriptor 
					//
					this.InitializePropertyDescriptorInfo( );

					PropertyDescriptorInfo newPropDescWrapper = this.propertyDescriptorInfo;

					// Find any different property descriptors
					//
					System.ComponentModel.PropertyDescriptor[] uniquePropertyDescriptors
						= PropertyDescriptorInfo.FindDifferentPropertyDescriptors( newPropDescWrapper,
															oldPropDescWrapper );

					if ( uniquePropertyDescriptors != null )
					{
						for ( int i = 0; i < uniquePropertyDescriptors.Length; i++ )
						{
							// No column exists that has this property descriptor
							// as the ProxyPropertyDescriptor, so create one
							// and add it to the column set.
							//
							if ( false == columnSet.Columns.Exists( uniquePropertyDescriptors[i].Name ) )
							{
								UltraTreeNodeColumn column = TreeUtils.GenerateColumn( uniquePropertyDescriptors[i] );
								columnSet.Columns.Add( column ); 
							}
						}
					}
				}
			}
		}

		private void dataList_PropertyDescriptorChanged( ListChangedEventArgs e )
		{
			if ( this.TreeControl.ColumnSettings != null && this.TreeControl.ColumnSettings.AutoGenerateColumnSets )
			{
				UltraTreeColumnSet columnSet = this.FindColumnSet( );

				if ( columnSet != null )
				{
					// Get the old property descriptor info
					// before it is changing
					//
					PropertyDescriptorInfo oldPropDescWrapper = this.propertyDescriptorInfo;

					// Update the Columns property with the 
					// new property descriptor
					//
					if ( oldPropDescWrapper != null )
					{
						foreach( System.ComponentModel.PropertyDescriptor o in oldPropDescWrapper.PropertyDescriptorCollection )
						{
							// A descriptor whose Name differs from its recorded original name was
							// renamed. Its column is still keyed by the original name, so it is
							// looked up by that name and regenerated from the descriptor.
							string originalPropName = (string)oldPropDescWrapper.OriginalPropNames[ o ];
                            
            				if ( o.Name != originalPropName )
            				{
								int index = columnSet.Columns.IndexOf( originalPropName );
								if ( index >= 0 )
									TreeUtils.GenerateColumn( o, columnSet.Columns[ index ] );								
            				}
						}
					}
					

					// Regenerate the property to get the new
					// property descriptor 
					//
					this.InitializePropertyDescriptorInfo( );

					PropertyDescriptorInfo newPropDescWrapper = this.propertyDescriptorInfo;

					System.ComponentModel.PropertyDescriptor[] samePropertyDescriptors =
						PropertyDescriptorInfo.FindSamePropertyDescriptors( newPropDescWrapper,
																		    oldPropDescWrapper );
					
					if ( samePropertyDescriptors != null )
					{
						// Descriptors found in both the old and new sets have their columns,
						// matched by current name, regenerated in place.
						foreach( System.ComponentModel.PropertyDescriptor o in samePropertyDescriptors )
						{
							int index = columnSet.Columns.IndexOf( o.Name );
							if ( index >= 0 )
								TreeUtils.GenerateColumn( o, columnSet.Columns[ index ] );							
						}
					}
				}
			}
		}
		
		private void dataList_PropertyDescriptorDeleted( ListChangedEventArgs e )
		{
			if ( this.TreeControl.ColumnSettings != null && this.TreeControl.ColumnSettings.AutoGenerateColumnSets )
			{
				UltraTreeColumnSet columnSet = this.FindColumnSet( );

				if ( columnSet != null )
				{
					// Get the old property descriptor info
					// before it is changing
					//
					PropertyDescriptorInfo oldPropDescWrapper = this.propertyDescriptorInfo;

					// Regenerate the property to get the new
					// property descriptor 
					//
					this.InitializePropertyDescriptorInfo( );

					PropertyDescriptorInfo newPropDescWrapper = this.propertyDescriptorInfo;

					// Find any different property descriptors
					//
					System.ComponentModel.PropertyDescriptor[] uniquePropertyDescriptors
						= PropertyDescriptorInfo.FindDifferentPropertyDescriptors( oldPropDescWrapper,
																				newPropDescWrapper );

					if ( uniquePropertyDescriptors != null )
					{
						for ( int i = 0; i < uniquePropertyDescriptors.Length; i++ )
						{
							int index = columnSet.Columns.IndexOf( uniquePropertyDescriptors[i].Name );
							if ( index >= 0 )
							{
								UltraTreeNodeColumn column = columnSet.Columns[ index ];
								columnSet.Columns.Remove( column ); 
							}
						}
					}
				}
			}
		}

		protected override void OnDispose()
		{
			this.bindingManager.PositionChanged -= new EventHandler( this.bindingManager_PositionChanged );
			((CurrencyManager)this.bindingManager).ItemChanged -= new ItemChangedEventHandler( bindingManager_ItemChanged );

			// Remove the event hook
			IBindingList list = ((CurrencyManager)this.bindingManager).List as System.ComponentModel.IBindingList;
			// This uses the same condition as the hook in Initialize, so only a handler that was
			// actually added gets removed.
			if ( null != list && this.treeControl.IsDesignMode )
			{
				list.ListChanged -= new ListChangedEventHandler( this.dataList_ListChanged );
			}
		}
	}
}
