#region Using directives

using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using Infragistics.Win.UltraWinTree;
using System.Collections;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Diagnostics;
using System.Drawing;
using System.Data;
using System.Globalization;
using Infragistics.Win.UltraWinTree.Design;
using Infragistics.Win.UIAutomation;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using Infragistics.Win.UIAutomation.Stubs;
using PropChangeEventHandler = Infragistics.Shared.SubObjectPropChangeEventHandler;

#endregion // Using directives

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// A collection of <see cref="Infragistics.Win.UltraWinTree.UltraTreeNode"/> objects.
	/// </summary>
	[Serializable()]
	[ListBindable(false)]
	public class TreeNodesCollection : KeyedSubObjectsCollectionBase,
		IList, ISerializable, IComparer, IDeserializationCallback
	{
		#region Constructors / Private Data Members

		private NodesCollectionUiaProviderStub nodesCollectionUiaProviderStub;

		private UltraTree owningControl = null;

		// The node the collection belongs to
		private UltraTreeNode parentNode = null;
		private int initialCapacity = 5;		

		private Override overrideObj = null;
		private int checkedOptionButtonIndex = -1;

		// Binding data members.
		private object dataSource			= null;
		internal string dataMember			= String.Empty;
		private BindingInfo bindingInfo		= null;
		private bool inVerifyBoundNodes		= false;
		private bool boundNodesDirty		= true;
		private IList dataList				= null;
		private PropertyDescriptorInfo propertyDescriptorInfo = null;
		private NodeSparseArray boundNodeList = null;
		private UltraTreeColumnSet lastParentColumnSet = null;
		private int lastListColumnVersion	= -1;
		private int lastColumnStructureVersion	= -1;
		private int lastColumnSetIndex		= -1;

		private BindingInfoManager bindingInfoManager = null;

		private bool isBandNodesCollection	= false;

		Dictionary<object, UltraTreeNode>	cachedNodes	= null;

		// Only incremented when this node collection is actually sorted by columns.
		private int columnSortVersion		= -1;

		// Changes whenever the sort settings change so the collection knows it
		// has to re-sort its contents.
		// 
		private int sortVersion		= Int32.MinValue;

		// The version is changed each time the DataList has a different 
		// object in it than previously.
		internal int dataListVersion	= 0;

		// Lazily created because most node collections do not use them.
		private HashSet<UltraTreeNode> synchronizedCheckedNodes;
		private HashSet<UltraTreeNode> synchronizedUncheckedNodes;
		private HashSet<UltraTreeNode> synchronizedIndeterminateNodes;

		private bool isDataSourceDisposing = false;
		private bool isInParentNodesStyleResolvedChanged = false;

		internal NodesCollectionUiaProviderStub GetUiaProviderStub( )
		{
			return this.GetUiaProviderStub( true );
		}

		/// <summary>
		/// The provider stub is created on first request unless createIfNeeded is false, in which
		/// case null may be returned.
		/// </summary>
		internal NodesCollectionUiaProviderStub GetUiaProviderStub( bool createIfNeeded )
		{
			if ( null == this.nodesCollectionUiaProviderStub && createIfNeeded )
				this.nodesCollectionUiaProviderStub = new NodesCollectionUiaProviderStub( this );

			return this.nodesCollectionUiaProviderStub;
		}

		internal TreeNodesCollection( int initialCapacity )
		{
			this.initialCapacity = initialCapacity;
		}

		/// <summary>
		/// Only a control's root collection, with no parent node, starts with capacity 50; others
		/// start with 5.
		/// </summary>
		internal TreeNodesCollection( UltraTree owningControl, UltraTreeNode parentNode )
		{
			this.owningControl = owningControl;
			this.parentNode = parentNode;

			// The root collection of a control gets a larger initial capacity.
			//
			if ( null != owningControl && null == this.parentNode )
				this.initialCapacity = 50;
		}
		

		/// <summary>
		/// The comparer's result is used as is. Only the IComparable result is flipped for
		/// Descending.
		/// </summary>
		private int CompareNodeAtIndex (UltraTreeNode node, IComparer compare, int index)
		{
			// If a comparer exists, use it.
			if (compare != null)
			{
				return compare.Compare( node, this[ index ] );
			}
			// Otherwise, compare the nodes to see if they need to be re-arranged.
			else
			{
				int val;

				val = ((IComparable) node).CompareTo( this[index] );

				if ( this.SortResolved == SortType.Descending )
					val *= -1;

				return val;
			}
		}
		private void InsertSortedHelper (UltraTreeNode node, IComparer compare)
		{
			if ( this.Count == 0)
			{
				this.AddNodeToCollection(node, true);
				return;
			}

   			if (this.Count == 1)
			{
				int temp = CompareNodeAtIndex(node, compare, 0);
				// With one node, an equal node goes after it.
				if (temp == 0 || temp > 0)
				{
					this.AddNodeToCollection(node, true);
					return;
				}
				else
				{
					this.InsertNodeHelper (0, node, true);
					return;
				}
			}

			// If our node belongs first
			if ( CompareNodeAtIndex(node, compare, 0) < 0)
			{
				this.InsertNodeHelper (0, node, true);
				return;
			}

			// If our node belongs last
			if (CompareNodeAtIndex(node, compare, this.Count-1) >= 0)
			{
				this.AddNodeToCollection(node, true);
				return;
			}
			

			// With only 2 nodes, the first and last comparisons above settle it.
			if (this.Count == 2)
			{
				this.InsertNodeHelper (1, node, true);
				return;
			}
			
			// High and low will define our location in the search
			int high = Count - 1;
			int low = 0;
			
			// Start in the middle
			int indexTest = ( high - low ) / 2;

			int lastIndexTest = 0;

			// Keep testing the node until it is in the right space.
			bool done = false;
			while (!done)
			{
				// Check and see if our node belongs after the tested index
				if (CompareNodeAtIndex(node, compare, indexTest) > 0 && CompareNodeAtIndex(node, compare, indexTest + 1) < 0  || CompareNodeAtIndex(node, compare, indexTest) < 0 && CompareNodeAtIndex(node, compare, indexTest + 1) > 0)
				{
					InsertNodeHelper (indexTest + 1, node, true);
					return;
				}

				// Check and see if our node belongs before the tested index
				else if (CompareNodeAtIndex(node, compare, indexTest) > 0 && CompareNodeAtIndex(node, compare, indexTest - 1) < 0  || CompareNodeAtIndex(node, compare, indexTest) < 0 && CompareNodeAtIndex(node, compare, indexTest - 1) > 0)
				{
					this.InsertNodeHelper (indexTest, node, true);
					return;
				}
				
				// Equal to the tested node
				else if ( CompareNodeAtIndex(node, compare, indexTest) == 0)
				{
					this.InsertNodeHelper (indexTest, node, true);

					return;
				}
				
				// Move our low/high depending on our test
				else if ( CompareNodeAtIndex(node, compare, indexTest) > 0 )
				{
					low = indexTest;
				}
				else
				{
					high = indexTest;
				}

				// Reset our index for testing
				lastIndexTest = (high - low) / 2;
				indexTest = low + lastIndexTest;

				if (low == high)
					done = true;
			}
		}

		// This method is no longer used.
		// 
		internal bool InsertSorted (UltraTreeNode node)
		{
			return false;
		}
		

		internal TreeNodesCollection( UltraTree owningControl, UltraTreeNode parentNode, string[] keys )
		{
			this.owningControl = owningControl;
			this.parentNode = parentNode;

			// Each key also becomes the node's text.
			for ( int i = 0; i < keys.Length; i++ )
				this.Add( keys[i] );
		}

		internal void ApplySort( )
		{
			if (this.Control == null)
				return;

			SortType sort = this.SortResolved;

			if (sort == SortType.Ascending || sort == SortType.Descending)
			{
				this.Sort();

				if (null != this.Control)
					this.Control.VisibleNodesManager.MarkDirty(true, true);
			}
		}

		internal void Sort( )
		{
			this.Sort( true );
		}

		internal void Sort( bool checkVersion )
		{
			this.Sort( checkVersion, true );
		}

		internal void SortByColumns(bool checkVersion)
		{
			this.Sort(checkVersion, false);
		}

		internal void Sort( bool checkVersion, bool checkSortResolved )
		{
			// Only sort if sorting is specified on the TreeNodesCollection.
			//
			if ( checkSortResolved && SortType.None == this.SortResolved )
				return;

			// Without an owning control, the local version is compared with itself. Sort(true)
			// then never sorts, and only calls with checkVersion false re-sort.
			int sortVersion = this.owningControl != null ? this.owningControl.SortVersion : this.sortVersion;

			bool doSort = !checkVersion || this.sortVersion != sortVersion;

			if (doSort)
			{
				// The version is recorded even when sorting is prevented or there are fewer than
				// two nodes. A skipped sort is therefore not retried until the version changes
				// again.
				this.sortVersion = sortVersion;

				// Don't sort while sorting is prevented, e.g. during a batch update.
				bool isUpdating = this.owningControl != null ? this.owningControl.preventSorting : false;

				if (!isUpdating && this.Count > 1)
				{
					Utilities.SortMerge(this.List, new TreeNodesCollectionComparer(this));
				}
			}
		}

		// Dirties the sort version so the next call to Sort re-sorts the collection.
		//
		internal void DirtySortVersion()
		{
			// When the incremented value happens to equal the control's SortVersion, it is bumped
			// once more so that the next Sort(true) still sees a mismatch and re-sorts. Example:
			// control SortVersion 7 and local 6 gives 7, which matches, so the local version
			// becomes 8.
			this.sortVersion++;

			UltraTree control = this.Control;
			int controlSortVersion = control != null ? control.SortVersion : 0;

			if (this.sortVersion == controlSortVersion)
				this.sortVersion = controlSortVersion + 1;
		}

		#endregion // Constructors / Private Data Members

		#region Serialization / Deserialization / Shadowing

		#region Constructor

		/// <summary>
		/// Constructs new TreeNodesCollection object from the serialization data.
		/// </summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">Streaming context</param>
		protected TreeNodesCollection( SerializationInfo info, StreamingContext context )
		{
			SerializationInfoEnumerator serInfoEnum = info.GetEnumerator( );
			while (serInfoEnum.MoveNext())
			{
				SerializationEntry serEntry = serInfoEnum.Current;
				Type propType = serEntry.ObjectType;

				// Node entries are identified by their type, not their name, because GetObjectData
				// writes each node under its index ("0", "1", ...).
				if ( propType == typeof( UltraTreeNode ) ||
					propType.IsSubclassOf( typeof( UltraTreeNode ) ) )
				{
					UltraTreeNode node = (UltraTreeNode)Utils.DeserializeProperty( serEntry, typeof(UltraTreeNode), null );

					// InternalAdd does not subscribe to SubObjectPropChanged. The subscriptions
					// are added in OnDeserialization.
					if ( null != node )
						this.InternalAdd( node );
				}
				else
				{
					switch ( serEntry.Name )
					{
						case "Count":
							// A serialized count can only raise the initial capacity, never lower
							// it. Example: default 5 with a stored count 3 stays 5, and with 12
							// becomes 12.
							this.initialCapacity = Math.Max( initialCapacity, (int)Utils.DeserializeProperty( serEntry, typeof( int ), this.initialCapacity ) );
							break;
						case  "Tag":
							base.DeserializeTag( serEntry );
							break;
						case "Override":
							this.overrideObj = (Override)Utils.DeserializeProperty( serEntry, typeof( Override ), this.Override );
							break;
						case "CheckedOptionButtonIndex":
							this.checkedOptionButtonIndex = (int)Utils.DeserializeProperty(serEntry, typeof(int), this.CheckedOptionButtonIndex);
							break;
							
						default:
							break;
					}
				}
			}
		}
		#endregion // Constructor

		#region GetObjectData

		[ SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter ) ]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Count is written first so the reader can size the collection before the node entries
			// are read.
			Utils.SerializeProperty( info, "Count", this.Count );
			
			for ( int i = 0; i < this.Count; i++ )
				Utils.SerializeProperty( info, i.ToString( ), this[i] );

			// Tag
			//
			this.SerializeTag( info );

			// Override
			//
			if (this.ShouldSerializeOverride())
				Utils.SerializeProperty(info, "Override", this.Override);

			// CheckedOptionButtonIndex
			//
			if (this.checkedOptionButtonIndex != -1)
				Utils.SerializeProperty(info, "CheckedOptionButtonIndex", this.checkedOptionButtonIndex);
		}

		#endregion // GetObjectData

		#region OnDeserialization

		/// <summary>
		/// Handlers are attached here rather than in the deserialization constructor, which adds
		/// nodes through InternalAdd without subscribing.
		/// </summary>
		void IDeserializationCallback.OnDeserialization( object sender )
		{
			foreach ( UltraTreeNode node in this )
				node.SubObjectPropChanged += new PropChangeEventHandler( this.SubObjectPropChangeHandler );

			if ( null != this.overrideObj )
				this.overrideObj.SubObjectPropChanged += new PropChangeEventHandler( this.SubObjectPropChangeHandler );
		}

		#endregion // OnDeserialization

		#endregion // Serialization / Deserialization / Shadowing

		#region List

		object IList.this[ int index ] 
		{
			get
			{
				this.VerifyBoundNodes( );
				this.VerifySortVersion( );

				return this.GetItem( index );
			}
			set
			{
				// The value is validated before anything is removed, so a non-node value throws
				// and leaves the collection unchanged.
				UltraTreeNode nodeToMove = this.GetNodeFromObject( value );

				this.RemoveAt( index );

				this.InsertNodeHelper( index, nodeToMove, true );
			}
		}

		bool IList.Contains( object value )
		{
			return base.Contains( value );
		}

		/// <summary>
		/// Returns true if the collection size can not be changed.
		/// </summary>
		[ LocalizedDescription("LD_TreeNodesCollection_P_IsFixedSize") ]
		[ LocalizedCategory("LC_Data") ]
		public bool IsFixedSize
		{
			get
			{
				return false;
			}
		}

		#endregion // List

		#region Add Methods

		/// <summary>
		/// Adds an element to the TreeNodesCollection.
		/// </summary>
		/// <param name="value">The object to add, must be a UltraTreeNode or derived.</param>
		/// <returns>An int specifying the index of the newlly added element.</returns>
		/// <exception cref="ArgumentException">Thrown if 'value' is not convertible to UltraTreeNode</exception>
		public int Add( object value )
		{
			if (!( value is UltraTreeNode ) )
				throw new ArgumentException( SR.GetString("LER_Exception_2", typeof(UltraTreeNode).ToString() ) );

			this.VerifyCanAdd();

			// We need to reset the controls for the nodes being added
			if ( this.ParentNode != null )
				if (this.owningControl != this.ParentNode.Control)
					this.owningControl = this.ParentNode.Control;

			UltraTreeNode node = GetNodeFromObject( value );

			int index = this.AddNodeHelper( node, true, false );

			// Set again after AddNodeHelper, which already set it, so the node's parent matches
			// this collection.
			if ( null != node )
				node.SetParent( this.parentNode );

			return index;
		}
		/// <summary>
		/// Adds an element to the TreeNodesCollection.
		/// </summary>
		/// <param name="node">Node to add to the collection.</param>
		/// <returns>An int specifying the index of the newlly added element.</returns>
		public int Add( UltraTreeNode node )
		{
			return this.Add( (object)node );
		}

		#endregion // Add Methods

		#region Remove Methods

		/// <summary>
		/// Removes an element from the Collection.
		/// </summary>
		/// <param name="value">The UltraTreeNode object to remove.</param>
		/// <exception cref="ArgumentException">Thrown if 'value' is not convertible to UltraTreeNode</exception>
		void IList.Remove(object value)
		{
			this.Remove( this.GetNodeFromObject( value ) );
		}

		/// <summary>
		/// Removes an element at the given index.
		/// </summary>
		/// <param name="index">An int specifying the index of the UltraTreeNode object to remove.</param>
		/// <exception cref="ArgumentOutOfRangeException">Thrown if ‘index’ is outside the range from 0 to Count - 1.</exception>
		public void RemoveAt( int index )
		{
			this.Remove( this[index] );
		}

		private UltraTreeNode GetNodeFromObject( object value )
		{
			UltraTreeNode node = value as UltraTreeNode;

			// Make certain they are not trying to add something to the collection that is not
			// an UltraTreeNode
			if ( node == null )
				throw new ArgumentException( SR.GetString("LE_V3_Exception_43" ) );
        
			// We need to reset the controls for the nodes being added
			if (node.Control == null)
				node.InitControl(this.owningControl);
			
			return node;
		}
		#endregion // Remove Methods

		#region Insert Methods

		/// <summary>
		/// Insert an element into the Collection at the given index.
		/// </summary>
		/// <param name="index">An int specifying the position to insert the element</param>
		/// <param name="value">An object that must be convertible to UltraTreeNode</param>
		/// <exception cref="ArgumentOutOfRangeException">Thrown if ‘index’ is outside the range from 0 to Count - 1.</exception>
		public void Insert( int index, object value )
		{
			this.VerifyCanAdd();

			this.InsertNodeHelper( index, this.GetNodeFromObject( value ), true );
		}
		#endregion Insert Methods

		#region InitControl method
		internal void InitControl( UltraTree control )
		{
			if ( null != this.overrideObj )
				this.Override.InitControl( control );

			this.owningControl = control;

			foreach ( UltraTreeNode node in this )
			{
				node.InitControl( control );
			
				if ( this.parentNode == null)
				{
					this.initialCapacity = Math.Max( this.initialCapacity, 50 );

                    // The level affects sorting, so set it here.
                    // SetLevelAndVerifyDescendantLevels calls SetLevel.
                    // 
                    this.SetLevelAndVerifyDescendantLevels( node );
				}
			}
		}
		#endregion InitControl method

		#region Node Accessors Methods

		/// <summary>
		/// Retreives the UltraTreeNode object at the given index
		/// </summary>
		/// <param name="index">An int specifying the index position in the collection</param>
		public UltraTreeNode this[ int index ]
		{
			get
			{
				this.VerifyBoundNodes( );
				this.VerifySortVersion( );

				return (UltraTreeNode)this.GetItem( index );
			}
			set
			{
				// Resolving the node first means an invalid value throws before the node at index
				// is removed.
				UltraTreeNode nodeToMove = this.GetNodeFromObject( value );

				this.RemoveAt( index );

				this.InsertNodeHelper( index, nodeToMove, true );
			}
		}

		/// <summary>
		/// Indexer of the UltraTreeNode object.
		/// </summary>
		/// <param name="key">Key (string) of the tree node to return.</param>
		public UltraTreeNode this[ string key ]
		{
			get
			{
				this.VerifyBoundNodes( );
				this.VerifySortVersion( );

				return (UltraTreeNode)this.GetItem( key );
			}
		}

		#endregion // Node Accessors Methods

		/// <summary>
		/// Returns string representation of this collection.
		/// </summary>
		/// <returns>String representation of this collection.</returns>
		public override string ToString( )
		{			
			return "";
		}

		#region InitialCapacity

		/// <summary>
		/// The number of records that should be reserved space.
		/// </summary>
		[ Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		protected override int InitialCapacity
		{
			get
			{
				return this.initialCapacity;
			}
		}

		#endregion // InitialCapacity

		#region Control

		/// <summary>
		/// The control the node is part of.
		/// </summary>
		[ LocalizedDescription("LD_TreeNodesCollection_P_Control") ]
		[ LocalizedCategory("LC_Data") ]
		public UltraTree Control
		{
			get
			{
				return this.owningControl;
			}
		}

		#endregion // Control

		#region Adding/Clearing/Removing Nodes

		/// <summary>
		/// Adds a new node to the collection.
		/// </summary>
		/// <returns>The new node object.</returns>
		public UltraTreeNode Add( )
		{			
			this.VerifyCanAdd();

			UltraTreeNode node = this.InternalAdd( );

			UltraTree control = this.Control;

			// Make the newly added node the active node.
			// 
			if ( null != control && ! control.IsCellInEditMode )
				control.SetActiveNode( node, false );

			return node;
		}
		
		internal UltraTreeNode InternalAdd( )
		{
			UltraTreeNode node = new UltraTreeNode( this.owningControl, this.parentNode );															   
			
			this.AddNodeHelper( node, true, true );
			return node;
		}

		/// <summary>
		/// Adds a new node with the given key.
		/// </summary>
		/// <param name="key">Key to be assigned to the node being added.</param>
		/// <returns>The new node object.</returns>
		public UltraTreeNode Add( string key )
		{			
			return this.Add( key, key );
		}

		/// <summary>
		/// Adds a new node with the givne key and text.
		/// </summary>
		/// <param name="key">Key to be assigned to the node being added.</param>
		/// <param name="text">Text of the node.</param>
		/// <returns>The new node object.</returns>
		public UltraTreeNode Add( string key, string text )																	   
		{			
			this.VerifyCanAdd();

			this.ValidateKeyDoesNotExist( key );

			UltraTreeNode node = new UltraTreeNode( this.owningControl, this.parentNode, key, text );
			
			this.AddNodeHelper( node, true, true );
			return node;
		}


		/// <summary>
		/// Keys are validated against the whole tree through the control, not just this collection.
		/// A node with an empty key that is already present is not added again; its current index
		/// is returned.
		/// </summary>
		internal int AddNodeHelper( UltraTreeNode node, bool notify, bool internallyCreatedNode )
		{
			// Set the parent here since nodes can be added to the collection directly.
			//
			node.SetParent( this.parentNode );

			// Only do key checking for public methods. Internally created nodes
			// always come with unique keys.
			//
			if ( ! internallyCreatedNode )
			{
				// If the key is empty then only add the node if doesn't already exist in the
				// collection.
				//
				if ( node.Key.Length > 0 )
					this.ValidateKeyDoesNotExist( node.Key );
				else if ( this.Contains( node ) )
					return this.IndexOf( node );

				// Verify that none of the child nodes of the node being added have keys that 
				// collide with the keys in the tree.
				//
				if ( node.HasNodes )
					this.ValidateChildKeysDontExist( node.Nodes );
			}

			if ( this.InsertSorted( node ) )
				return node.Index;

			return this.AddNodeToCollection( node, notify );
		}

		private int AddNodeToCollection( UltraTreeNode node, bool notify )
		{
			// Every node added through this path is subscribed. InternalAdd alone does not
			// subscribe.
			node.SubObjectPropChanged += new PropChangeEventHandler( this.SubObjectPropChangeHandler );

			int newNodeIndex = this.InternalAdd( node );
			
			if ( notify )
				this.NotifyPropChange( PropertyIds.Nodes );

			// Adding a node invalidates the column sort, so the next access re-sorts.
			this.DirtyColumnSortVersion( );

			return newNodeIndex;
		}

		internal static void ValidateChildKeysDontExist( TreeNodesCollection nodes, UltraTree tree )
		{
			if ( null != nodes )
			{
				NodeEnumerator enumerator = nodes.GetEnumerator( );
				while ( enumerator.MoveNext( ) )
				{
					UltraTreeNode node = enumerator.Current;
					tree.ValidateKeyDoesNotExist( node.Key );
					TreeNodesCollection.ValidateChildKeysDontExist( node.Nodes, tree );
				}
			}
		}

		internal void ValidateChildKeysDontExist( TreeNodesCollection nodes )
		{
			if ( null != nodes )
			{
				NodeEnumerator enumerator = nodes.GetEnumerator( );
				while ( enumerator.MoveNext( ) )
				{
					UltraTreeNode node = enumerator.Current;
					this.ValidateKeyDoesNotExist( node.Key );

					if ( node.HasNodes )
						this.ValidateChildKeysDontExist( node.Nodes );
				}
			}
		}

		/// <summary>
		/// Inserts a new node at the specified index with empty text and empty key.
		/// </summary>
		/// <param name="index">Index in the collection to insert the new node at.</param>
		/// <returns>The new node object.</returns>
		/// <exception cref="ArgumentOutOfRangeException">Thrown if ‘index’ is outside the range from 0 to Count - 1.</exception>
		public UltraTreeNode Insert( int index )
		{
			return this.Insert( index, string.Empty, string.Empty );
		}
		/// <summary>
		/// Inserts a new node at the specified index with the given key. Additionally a new key is assigne to the new node.
		/// </summary>
		/// <param name="index">Index in the collection to insert the new node at.</param>
		/// <param name="key">Key of the node.</param>
		/// <returns>The new node object.</returns>
		/// <exception cref="ArgumentOutOfRangeException">Thrown if ‘index’ is outside the range from 0 to Count - 1.</exception>
		public UltraTreeNode Insert( int index, string key )
		{
			return this.Insert( index, key, key );
		}


		/// <summary>
		/// Inserts a new node at the specified index with the given key and text.
		/// </summary>
		/// <param name="index">Index in the collection to insert the new node at.</param>
		/// <param name="key">Key of the node.</param>
		/// <param name="text">Text of the node.</param>
		/// <returns>The new node object.</returns>
		/// <exception cref="ArgumentOutOfRangeException">Thrown if ‘index’ is outside the range from 0 to Count - 1.</exception>
		public UltraTreeNode Insert( int index, string key, string text )
		{
			// Done first so that no extra node object is initialized for a bound collection.
			//
			this.VerifyCanAdd();

			UltraTreeNode node;				
			
			if ( key != null && key.Length > 0 )
			{
				this.ValidateKeyDoesNotExist( key );
				node = new UltraTreeNode( this.owningControl, this.parentNode, key, null );
			}
			else
			{
				node = new UltraTreeNode( this.owningControl, this.parentNode );
			}

			// Text is applied only when non-empty. A null or empty key leaves the node without a
			// key.
			if ( text != null && text.Length > 0 )
				node.Text = text;

			this.InsertNodeHelper( index, node, true );
			return node;
		}

		private void InsertNodeHelper( int index, UltraTreeNode node, bool notify )
		{			
			node.SubObjectPropChanged += new  PropChangeEventHandler( this.SubObjectPropChangeHandler );

			this.InternalInsert( index, node );

			if ( notify )
				this.NotifyPropChange( PropertyIds.Nodes );
		}


		/// <summary>
		/// Removes all nodes from the collection.
		/// </summary>
		public void Clear( )
		{	
			this.ClearHelper( true );
		}

		/// <summary>
		/// Edit mode is ended even when the collection is empty. The bound check comes after the
		/// emptiness check, so clearing an empty bound collection does not throw. validateBound is
		/// false when repopulating bound nodes.
		/// </summary>
		private void ClearHelper( bool validateBound )
		{
			// Exit edit mode before the nodes are cleared.
			//
			UltraTree tree = this.Control;
			if ( null != tree )
			{
				UltraTreeNode activeNode = tree.ActiveNode;
				if ( tree.IsCellInEditMode )
					activeNode.EndCellEdit( false );
				else if ( null != activeNode && activeNode.IsEditing )
					activeNode.EndEdit( false );
			}

			// There is no need to go any further if there are no nodes in this
			// collection.
			// 
			if ( this.List.Count == 0 )
				return;

			// Don't let the collection be cleared if it's bound.
			//
			if ( validateBound )
				this.VerifyCanClear( );
			
			// Reset the sort index counter so nodes added later are sorted properly.
			// 
			if ( null != this.Control )
				this.Control.ResetNextNodeIndex( );

			// Reset the tree's active cell column.
			// 
			if ( null != this.Control )
				this.Control.ClearActiveCellColumn( );

			// Only clear all of the control's node keys if this is the root
			// node collection of the control.
			//
			if ( null != this.Control && this.Control.Nodes == this )
				this.Control.TreeNodeKeys.Clear();

			// The root collection drops all of the tree's keys at once (above). A child collection
			// removes only its own nodes' keys, one by one.
			if ( null != this.Control )
			{
				for ( int i = 0; i < Count; i++ )
				{
					this[i].SubObjectPropChanged -= new PropChangeEventHandler( this.SubObjectPropChangeHandler );
					
					if ( this.Control.Nodes != this )
						this.Control.RemoveNodeKey( this[i], true );
				}
			}

			// Also remove nodes in this collection from the control's selected nodes collection.
			//
			if ( null != this.Control && this.Control.SelectedNodes.Count > 0 )
			{
				// If this is the root node collection then simply clear the selected nodes.
				//
				if ( this.Control.Nodes == this ) 
					this.Control.SelectedNodes.Clear( );
				else
				{
					// Otherwise remove only the nodes that are in this nodes collection.
					//
					int prevSelectedNodesCount = this.Control.SelectedNodes.Count;
					// The selection is copied first because SelectNewSelection replaces it. The
					// selection is replaced only when at least one selected node was in this
					// collection.
					UltraTreeNode[] selectedNodes = new UltraTreeNode[ prevSelectedNodesCount ];
					this.Control.SelectedNodes.CopyTo( selectedNodes, 0 );

					// Create a new selected collection consisting of nodes that are not in
					// this nodes collection (this nodes collection is being cleared).
					//
					SelectedNodesCollection newSelection = new SelectedNodesCollection( true );

					// Keep track of whether any nodes are removed.
					//
					bool anyNodesRemoved = false;
					for ( int i = 0; i < prevSelectedNodesCount; i++ )
					{
						UltraTreeNode selectedNode = selectedNodes[i];
						if ( this.Contains( selectedNode ) )
							anyNodesRemoved = true;
						else
							newSelection.InternalAdd( selectedNode );
					}

					if ( anyNodesRemoved )
						this.Control.SelectNewSelection( newSelection );
				}
			}

			// Clear any cached node check values
			this.synchronizedCheckedNodes	= null;
			this.synchronizedUncheckedNodes	= null;
			this.synchronizedIndeterminateNodes = null;

			// Parent and control are reset while the nodes are still enumerable. After
			// InternalClear the collection is empty.
			foreach ( UltraTreeNode node in this )
			{
				// Reset the parent and the control of the nodes.
				//
				node.ResetParent();
				node.ResetControl();
			}

			base.InternalClear();

			foreach ( UltraTreeNode node in this )
			{
				System.Windows.Forms.Control treeControl = node.Control;
				string name = treeControl.Name;
			}

			// Reset the top node so it doesn't point to a cleared node.
			// 
			if ( null != this.Control && this.Control.Nodes == this )
				this.Control.TopNode = null;

            if ( null != this.Control )
                this.Control.VisibleNodesManager.MarkDirty( true, true );

            if ( null != this.Control && null == this.ParentNode )
                this.Control.UIElement.DirtyChildElements( );

			// Reset the checked option button index.
			//
			this.checkedOptionButtonIndex = -1;

			// checkedOptionButtonIndex is reset above because every index it could refer to is
			// gone.
			base.NotifyPropChange(PropertyIds.Nodes );			
		}

		
		/// <summary>
		/// Removes a node from the collection.
		/// </summary>
		/// <param name="value">The UltraTreeNode object to Remove.</param>
		public void Remove( UltraTreeNode value )
		{			
			this.Remove( value, true );
		}

		internal void Remove( UltraTreeNode value, bool verifyBound )
		{
			if ( null == value )
			{	
				return; 
			}
			
			// If the node being removed is in edit mode then exit the edit mode.
			//
			if ( this.Control != null && value.IsActive )
			{
				UltraTreeNodeColumn activeCellColumn = this.Control.ActiveCellColumn;

				if ( activeCellColumn != null && this.Control.IsActiveCell( value, activeCellColumn ) && this.Control.IsCellInEditMode )
					value.EndCellEdit( false );
				else if ( value.IsEditing )
					value.EndEdit( false );
			}

			// Only verify that the collection isn't bound when invoked from the public API.
			// 
			if ( verifyBound )
				this.VerifyCanRemove( );

			// Detach event.
			//
			value.SubObjectPropChanged -= new  PropChangeEventHandler( this.SubObjectPropChangeHandler );

			// If the ActiveNode is being removed from the tree, set the new active node before
			// the node is removed.
			//
			UltraTreeNode removingNode = value;
			UltraTreeNode newActiveNode = null;
			// BoundRootDescendantCount is assigned to 0 by the InternalRemove
			// method, so we need to decrement it now.
			if ( null != this.parentNode )
				this.parentNode.DecrementBoundRootDescendantCount( removingNode.BoundRootDescendantCount );

			// The tree is read from the node before InternalRemove, because InternalRemove ends
			// with ResetControl. After that, value.Control would no longer reach the tree, but
			// value.Key is still used below.
			UltraTree tree = removingNode.Control;
			if ( null != tree && removingNode == tree.ActiveNode )
			{
				// The replacement active node is chosen while the node is still in the collection,
				// so its neighbours can still be found.
				newActiveNode = tree.GetNewActiveNodeAfterDeletion( removingNode, false );
				if ( null != newActiveNode )
					tree.ActiveNode = newActiveNode;
				tree.ClearActiveCellColumn( );
			}

			this.InternalRemove(value);

			if ( null != tree )
			{
				ScrollbarControl scrollbarControl = tree.ScrollbarControl;
				scrollbarControl.SetVScrollbarDirty( true );

				if ( ! tree.IsUpdating )
					scrollbarControl.RecalcVScroll( );

				// The key is removed only if the tree still holds it. InternalRemove already asked
				// the control to remove it.
				if ( ! string.IsNullOrEmpty( value.Key ) && tree.TreeNodeKeys.Contains( value.Key ) )
					tree.RemoveNodeKey( value, true );
			}

			base.NotifyPropChange( PropertyIds.Nodes, null );	
		}

		#endregion Adding/Clearing/Removing Nodes

		#region GetEnumerator

		/// <summary>
		/// Returns an enumerator that enumerates the elements of the collection.
		/// </summary>
		/// <returns>An NodeEnumerator object.</returns>
		public NodeEnumerator GetEnumerator( )
		{
			this.VerifySortVersion( );
			return new NodeEnumerator( this );
		}
		
		#endregion // GetEnumerator

		#region IsReadOnly
		/// <summary>
		/// Returns false. The collection is not read-only.
		/// </summary>
		[ LocalizedDescription("LD_TreeNodesCollection_P_IsReadOnly") ]
		[ LocalizedCategory("LC_Data") ]
		public override bool IsReadOnly
		{
			get
			{
				return false;
			}
		}
		#endregion // IsReadOnly

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a property of a sub object has changed.
		/// </summary>
		/// <param name="propChangeInfo">The prop change info.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
			if (propChangeInfo.PropId is PropertyIds)
			{
				switch ((PropertyIds)propChangeInfo.PropId)
				{
					case PropertyIds.ActiveNodeAppearance:
					case PropertyIds.ExpandedNodeAppearance:
					case PropertyIds.HotTrackingNodeAppearance:
					case PropertyIds.NodeAppearance:
					case PropertyIds.SelectedNodeAppearance:
					case PropertyIds.BorderStyleNode:
					case PropertyIds.ShowExpansionIndicator:
					case PropertyIds.Editor:
					case PropertyIds.MaxLabelWidth:
					case PropertyIds.MaxLabelHeight:
					case PropertyIds.Multiline:
					case PropertyIds.UseEditor:
					case PropertyIds.ShowEditorButtons:

						// Mark all nodes as needing to recalc their size
						//
						int count = this.List.Count;
						for (int i = 0; i < count; i++)
						{
							UltraTreeNode node = this.GetNodeWithoutVerification( i );

							if ( null != node )
								node.RecalcSize = true;
						}

						if ( null != this.Control )
							this.Control.UIElement.DirtyChildElements( );

						break;

					case PropertyIds.SortComparer:
					case PropertyIds.Sort:
						// The sort settings changed so the collection needs to be sorted.
						//
						this.ApplySort( );
						if(null != this.Control)
						{
							int cachedScrollCount = this.Control.VScrollOriginOffSet;
							UltraTree tree = this.Control;
							// After a re-sort, the top node becomes the first visible node. The
							// view is scrolled back to the active node only when not every visible
							// node fits.
							if ( tree.VisibleNodesArray.Count > 0 )
								tree.TopNode = tree.VisibleNodesArray[0] as UltraTreeNode;

							// If not all visible nodes are in view and there is an active node,
							// the active node may be outside the visible area after sorting.
							// 
							if ( ! this.Control.AllVisibleNodesAreInView && null != this.Control.ActiveNode )
							{
								this.Control.ScrollbarControl.VerticalScroll.Value = 0;
								this.Control.ScrollNodeIntoView( this.Control.ActiveNode, false );
							}
						}

						break;
					
					case PropertyIds.Visible:
						// A Visible change marks the visible nodes dirty only while bound nodes
						// are being rebuilt.
						if ( this.inVerifyBoundNodes )
						{
							if ( null != this.Control )
								this.Control.VisibleNodesManager.IsDirty = true;
						}
						break;
				}
			}

			base.NotifyPropChange(PropertyIds.Nodes, propChangeInfo );
		}

		#endregion // OnSubObjectPropChanged

		#region CloneFrom

		internal void CloneFrom( TreeNodesCollection treeNodesClone )
		{
			if ( 0 < this.Count )
				this.Clear();

			this.Tag = treeNodesClone.Tag;

			if ( 0 == treeNodesClone.Count )
				return;

			for ( int i = 0; i < treeNodesClone.Count; i++ )
			{
				UltraTreeNode newNode = (UltraTreeNode)treeNodesClone[i].Clone();

				// Clones are added without notification, and the collection is cleared first only
				// when it has nodes.
				this.AddNodeToCollection( newNode, false );
			}

			if( treeNodesClone.HasOverride )
				this.Override.CloneFrom( treeNodesClone.Override );

			this.checkedOptionButtonIndex = treeNodesClone.checkedOptionButtonIndex;
		}

		#endregion // CloneFrom	

		#region InitControl

		/// <summary>
		/// The node's own parent is preferred, then this collection's parent, else level 0.
		/// Children are walked with the unverified accessors so that setting levels does not
		/// trigger a rebuild or sort.
		/// </summary>
		internal void SetLevelAndVerifyDescendantLevels( UltraTreeNode node )
		{
			UltraTreeNode parentNode = node.Parent;

			if ( null != parentNode )
				node.SetLevel( parentNode.Level + 1 );
			else if ( null != this.ParentNode )
				node.SetLevel( this.ParentNode.Level + 1 );
			else
				node.SetLevel( 0 );

			if( node.HasNodesWithoutVerification )
			{
				TreeNodesCollection childCollection = node.GetNodesWithoutVerification( );

				for ( int i = 0; i < childCollection.ListCount; i++ )
				{
					this.SetLevelAndVerifyDescendantLevels( childCollection.GetNodeWithoutVerification( i ) );
				}
			}		
		}

		internal void InternalSetOwningControl( UltraTree owningControl, UltraTreeNode treeNode )
		{
			UltraTree oldOwningControl = this.owningControl;

			if ( null != this.overrideObj )
				this.Override.InitControl( owningControl );

			this.owningControl = owningControl;
			this.parentNode = treeNode;			
		
			for( int i = 0; i < this.ListCount; i++ )
			{
				this.GetNodeWithoutVerification( i ).InternalSetOwningControl( owningControl, treeNode );
			}

			// When the control changes, the Disposed handler and binding state are dropped and the
			// nodes are marked for rebuild against the new control. The data source reference
			// itself is kept.
			if ( this.owningControl != oldOwningControl )
			{
				if ( this.dataSource as IComponent != null )
					( (IComponent)this.dataSource ).Disposed -= new EventHandler( this.DataSource_Dispose );

				this.ResetBindingManager( false );
				this.ResetDataList( false );
				this.boundNodesDirty = true;
			}
		}
		#endregion // InitControl

		#region InternalAdd
		/// <summary>
		/// Nodes without a control are accepted. Nodes owned by a different control throw before
		/// any state is changed.
		/// </summary>
		internal int InternalAdd( UltraTreeNode node )
		{			
			// Do not allow adding nodes that belong to another control.
			//
			if ( null != node.Control && node.Control != this.owningControl )
				throw new Exception( SR.GetString("LER_Exception_CantAddNodeThatBelongsToDifferentControl") );

			// Associate the node key with the control.
			//
			if ( null != this.Control )
				this.Control.AddNodeKey( node, true );

			// Levels are set before the node enters the list, because the level affects sorting.
			this.SetLevelAndVerifyDescendantLevels( node );

			int index = (this.List.Add( node ) );

			// OnReAddedToCollection and InitializeIndex follow the list add because they need the
			// final position.
			node.OnReAddedToCollection( this );

			node.InitializeIndex( index );

			if ( null != this.Control )
                this.Control.VisibleNodesManager.MarkDirty( true, true );

            if ( null != this.owningControl && null != this.owningControl.UIElement )
                this.owningControl.UIElement.DirtyChildElements( true );

			UltraTreeNode parentNode = this.ParentNode;

			// Resolve the styles here so we can use IsSynchronizedCheckBox
			node.GetNodeStyleResolved( true );

			// Styles were resolved above so that IsSynchronizedCheckBox is accurate.
			// Synchronization runs only when both the parent and the new node take part.
			if ( null != parentNode && parentNode.IsSynchronizedCheckBox && node.IsSynchronizedCheckBox )
			{
				HashSet<UltraTreeNode> affectedNodes = new HashSet<UltraTreeNode>( );
				node.VerifyParentNodeCheckBoxSynchronization( affectedNodes );
                this.FireAfterCheckSynchronization( affectedNodes );
			}
			
			return index;			
		}

		#endregion // InternalAdd

		#region InternalInsert
		/// <summary>
		/// The control is compared with this.Control, and the node's key is registered before it is
		/// reparented.
		/// </summary>
		internal void InternalInsert( int index, UltraTreeNode node)
		{
			// Do not allow adding nodes that belong to another control.
			//
			if ( null != node.Control && node.Control != this.Control )
				throw new Exception( SR.GetString("LER_Exception_CantAddNodeThatBelongsToDifferentControl") );

			// Associate the node key with the control.
			//
			if ( null != this.Control )
				this.Control.AddNodeKey( node, ! this.IsBound );

			// Reset the parent node and initialize the control for the node being inserted.
			// 
			node.SetParent( this.parentNode );
			// The owning control and parent are pushed down the node's subtree before the insert,
			// so its levels are computed from this parent.
			node.InternalSetOwningControl( this.Control, this.parentNode );
			this.SetLevelAndVerifyDescendantLevels( node );

			this.List.Insert( index, node );

			node.OnReAddedToCollection( this );

			node.InitializeIndex( index );

			if ( null != this.Control )
                this.Control.VisibleNodesManager.MarkDirty( true, true );

            if ( null != this.owningControl && null != this.owningControl.UIElement )
                this.owningControl.UIElement.DirtyChildElements( true );
		}
		#endregion // InternalInsert

		#region InternalRemove
		internal void InternalRemove( UltraTreeNode node )
		{
			// The index is captured before the node leaves the list, because
			// checkedOptionButtonIndex is adjusted against it below.
			int index = node.Index;

			// Make sure the node being removed is in this collection.
			//
			if ( node.ParentNodesCollection != this )	
				throw new Exception( SR.GetString("LE_Exception_TreeNodesCollection_CannotRemoveNodeFromOtherCollection" ) ); 

			if ( null != this.Control )
				this.Control.RemoveNodeKey( node, true );

			// ResetControl and ResetParent are left to the end of this method, because the steps
			// in between still read node.Parent, node.Nodes and the control.
			base.InternalRemove( (IKeyedSubObject)node );

			// When the top node is removed, update the top node to point to the
			// next visible node.
			// 
			if ( null != this.Control && node == this.Control.TopNode )
			{
				// The next visible node is looked up after the node has left the list but while
				// its parent is still set.
				UltraTreeNode nextVisibleNode = node.GetNextVisibleNode( true );

				if ( null != nextVisibleNode )
				{
					this.Control.TopNode = nextVisibleNode;

					// If a root node was removed and the next node is now the first visible
					// node, scroll back to the top.
					if ( null == node.Parent &&
						this.Control.VisibleNodesArray.Count > 0 &&
						nextVisibleNode == this.Control.VisibleNodesArray[0] &&
						this.Control.IsVerticalScrollShown )
					{
						this.Control.ScrollbarControl.VerticalScroll.Value = 0;
					}
				}
			}

			// Remove the node from the selection and reset the active node if the
			// tree became empty.
			//
			UltraTree control = this.Control;
			if ( null != control )
			{
				if ( control.SelectedNodes.Contains( node ) )
				{
					SelectedNodesCollection selNodes = control.SelectedNodes;
					SelectedNodesCollection newSelection = new SelectedNodesCollection( true );
					for ( int i = 0; i < selNodes.Count; i++ )
					{
						UltraTreeNode selectedNode = selNodes[i];
						if ( selectedNode != node )
							newSelection.InternalAdd( selNodes[i] );
					}

					control.SelectNewSelection( newSelection );
				}

				// This checks the control's root collection, not this one, so the active node is
				// cleared only when the whole tree is empty.
				if ( control.Nodes.Count == 0 )
					control.ActiveNode = null;
			}

			// Update the checkedOptionButtonIndex to account for the removal of the node.
			//
			if ( this.checkedOptionButtonIndex == index )
				this.checkedOptionButtonIndex = -1;
			else if ( -1 != this.checkedOptionButtonIndex && this.checkedOptionButtonIndex > index )
				this.checkedOptionButtonIndex--;

            // Example for the adjustment above: with the checked index at 4, removing index 4
            // gives -1, removing index 2 gives 3, and removing index 6 leaves 4.
            this.UpdateSynchronizedNodeCheckStateOnRemove( node );

			// Parent check box synchronization runs before ResetParent so that it can still reach
			// the former parent.
			HashSet<UltraTreeNode> affectedNodes = new HashSet<UltraTreeNode>( );
			node.VerifyParentNodeCheckBoxSynchronization( affectedNodes );
            this.FireAfterCheckSynchronization( affectedNodes );

            if ( null != this.owningControl )
            {
                this.owningControl.VisibleNodesManager.Remove( node );
                this.owningControl.UIElement.DirtyChildElements( true );
            }

            // The removed node's descendants lose their binding state recursively, so they are
            // rebuilt if the node is re-added.
            if ( node.HasNodesCollectionBeenCreated )
            {
                node.Nodes.SetBoundNodesDirty( false, true );
                node.Nodes.ResetBindingManager( true );
                node.Nodes.ResetDataList( true );
            }

			node.ResetControl( );
			node.ResetParent();
		}
		#endregion // InternalRemove

		#region GetNextVisibleNode

		/// <summary>
		/// The search continues with the parent's next sibling, moving up level by level until a
		/// visible node is found, or returns null at the end of the root collection.
		/// </summary>
		internal UltraTreeNode GetNextVisibleNode( int nodeNumber )
		{
			for( int i = nodeNumber; i < this.Count; i++ )
				if(this[i].VisibleResolved)
					return this[i];

			if( this.parentNode != null )
			{
				if(this.parentNode.Parent == null)
					return this.Control.Nodes.GetNextVisibleNode( (this.parentNode.Index +1 ));

				return this.parentNode.Parent.Nodes.GetNextVisibleNode( (this.parentNode.Index +1 ));
			}

			return null;
		}

		#endregion // GetNextVisibleNode

		#region LastVisibleNode

		internal UltraTreeNode LastVisibleNode
		{
			get
			{
				for( int i = this.Count - 1; i >= 0; i-- )
					if(this[i].VisibleResolved)
						return this[i];							
			
				return null;
			}		
		}

		#endregion // LastVisibleNode

        #region ParentNode

        /// <summary>
        /// Provides access to the parent node. null if this is the root node collection.
        /// </summary>
        public UltraTreeNode ParentNode
        {
            get
            {
                return this.parentNode;
            }
        }

        #endregion // ParentNode

        #region CheckedOptionButtonIndex

		/// <summary>
		/// -1 means no option button is checked. The setter unchecks the old node before checking
		/// the new one.
		/// </summary>
		internal int CheckedOptionButtonIndex
		{
			get
			{
				return this.checkedOptionButtonIndex;
			}
			set
			{
				if ( value != this.checkedOptionButtonIndex )
				{
					if ( this.checkedOptionButtonIndex != -1 )
						this[this.checkedOptionButtonIndex].InternalSetCheckedState(CheckState.Unchecked);

					// Negative values other than -1 are stored, but no node is checked for them.
					this.checkedOptionButtonIndex = value;

					if ( this.checkedOptionButtonIndex > -1 )
						this[this.checkedOptionButtonIndex].InternalSetCheckedState(CheckState.Checked);
				}
			}
		}

		#endregion // CheckedOptionButtonIndex

		#region ValidateKeyDoesNotExist

		/// <summary>
		/// Validates that no node with the given key exists in the tree. If a node with the key exists
		/// then an exception is thrown.
		/// </summary>
		/// <param name="key">Node of the key to check for existence.</param>
		/// <exception cref="Exception">Thrown if a node with the specified key exists in the tree.</exception>
		internal void ValidateKeyDoesNotExist( string key )
		{
			// Null or empty keys, and collections without a control, are never checked. Several
			// nodes may therefore have an empty key.
			if ( null != key && key.Length > 0 && null != this.Control )
				this.Control.ValidateKeyDoesNotExist( key );
		}

		#endregion // ValidateKeyDoesNotExist

		#region AddRange
		/// <summary>
		/// Adds an array of UltraTreeNode objects the collection.
		/// </summary>
		/// <param name="nodes">An array of UltraTreeNode objects.</param>
		/// <exception cref="ArgumentException">Thrown if any of the element in the array is not convertible to UltraTreeNode</exception>
		public void AddRange( UltraTreeNode[] nodes )
		{
			if ( nodes == null )
				throw new ArgumentException(SR.GetString("LE_ArgumentException_18"));

			this.VerifyCanAdd();

			// We need to reset the controls for the nodes being added
			if ( this.ParentNode != null )
				if (this.owningControl != this.ParentNode.Control)
					this.owningControl = this.ParentNode.Control;

			for ( int i = 0; i < nodes.Length; i++ )
			{				
				if ( nodes[i] == null )
					throw new ArgumentException(SR.GetString("LER_Exception_1",i.ToString()));

				if ( null == nodes[i].Control )
					nodes[i].InitControl( this.owningControl );

				// A null element throws partway through, and the elements before it stay added.
				this.AddNodeHelper( nodes[i], false, false );
			}

			// Call only once as that is more efficient
			//
			this.NotifyPropChange( PropertyIds.Nodes );
		}


		internal void PasteNodes( int index, object[ ] nodes )
		{
			if( null == nodes )
				throw new ArgumentException( SR.GetString( "LE_ArgumentException_18" ) );

			for ( int i = 0; i < nodes.Length; i++ )
			{				
				if ( ! ( nodes[i] is UltraTreeNode ) )
					throw new ArgumentException( SR.GetString( "LER_Exception_1", i.ToString( ) ) );
			}

			this.VerifyPastedNodes( ref nodes );

			UltraTreeNode node;
			for ( int i = 0; i < nodes.Length; i++ )
			{				
				node = (UltraTreeNode)nodes[i];

				// Nodes go to consecutive positions starting at index, with a single change
				// notification at the end.
				this.InsertNodeHelper( index + i, node, false );

				node.InternalSetOwningControl( this.owningControl, this.parentNode );
			}

			// Call only once as that is more efficient
			//
			this.NotifyPropChange( PropertyIds.Nodes );
		}


		/// <summary>
		/// A node whose ancestor is also in the array is dropped, because moving the ancestor
		/// already moves it. The remaining nodes keep their order.
		/// </summary>
		private void VerifyPastedNodes( ref object[] nodeArray )
		{
			if ( null == nodeArray )
				return;

			int count = nodeArray.Length;

            Dictionary<UltraTreeNode, UltraTreeNode> hash = new Dictionary<UltraTreeNode, UltraTreeNode>( count );

			for ( int i = 0; i < count; i++ )
			{
				UltraTreeNode node = nodeArray[i] as UltraTreeNode;

				if ( node.HasNodes )
				{
					// Loop through the collection looking for nodes that have the current node as
					// an ancestor.
					//
					for ( int j = 0; j < count; j++ )
					{
						UltraTreeNode curNode = nodeArray[j] as UltraTreeNode;

						// HasDescendant returns true for the node itself, so a node is not
						// compared with itself.
						if ( curNode != node &&   
							this.HasDescendant( node, curNode ) )
						{
							// If another node in the array descends from the current node, we 
							// cannot move both nodes so we will remove the descendant from the 
							// collection.
							//
                            if ( !hash.ContainsKey( curNode ) )
                                hash.Add( curNode, curNode );
						}
					}
				}
			}

			List<UltraTreeNode> nodeList = new List<UltraTreeNode>( count );
			for ( int i = 0; i < count; i++ )
			{
				UltraTreeNode node = nodeArray[i] as UltraTreeNode;

                if ( !hash.ContainsKey( node ) )
					nodeList.Add( node );
			}

			nodeArray = nodeList.ToArray();
		}

		// Returns true if a node exists in the parent's descendant nodes.
		//
		private bool HasDescendant( UltraTreeNode parentNode, UltraTreeNode searchNode )
		{
			if( searchNode == parentNode )
				return true;

			if ( parentNode.HasNodes )
			{
				TreeNodesCollection nodes = parentNode.Nodes;
				int count = nodes.Count;

				for ( int i = 0; i < count; i++ )
				{
					UltraTreeNode node = nodes[i];

					// Search this node
					//
					if ( this.HasDescendant( node, searchNode ) )
						return true;
				}
			}

			return false;
		}

		#endregion // AddRange

		#region Override

		/// <summary>
		/// Provides access to the override of the nodes collection.
		/// </summary>
		[ LocalizedDescription("LD_TreeNodesCollection_P_Override") ]
		[ LocalizedCategory("LC_Data") ]
		[  DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public Override Override
		{
			get
			{
				// The Override is created lazily and subscribed here. HasOverride and
				// ShouldSerializeOverride never create it.
				if ( null == this.overrideObj )
				{
					this.overrideObj = new Override( this.Control );
					this.overrideObj.SubObjectPropChanged += new PropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				return this.overrideObj;
			}
			set
			{
				// The old Override is unsubscribed so that its changes no longer reach this
				// collection.
				if ( value != this.overrideObj )
				{
					if ( null != this.overrideObj )
						this.overrideObj.SubObjectPropChanged -= new PropChangeEventHandler( this.SubObjectPropChangeHandler );

					this.overrideObj = value;

					if ( null != this.overrideObj )
					{
						this.overrideObj.SubObjectPropChanged += new PropChangeEventHandler( this.SubObjectPropChangeHandler );
						this.overrideObj.InitControl( this.Control );
					}
					this.NotifyPropChange( PropertyIds.Override );
				}
			}
		}

		/// <summary>
		/// Returns true if this node has an Override object associated with.
		/// </summary>
        [Browsable(false)]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ LocalizedDescription("LD_TreeNodesCollection_P_HasOverride") ]
		[ LocalizedCategory("LC_Data") ]
		public bool HasOverride
		{
			get
			{
				return null != this.overrideObj;
			}
		}

		/// <summary>
		/// Indicates whether the Override object should be serialized.
		/// </summary>
		/// <returns>True if the Override object has data to serialize.</returns>
		protected bool ShouldSerializeOverride() 
		{
			return this.HasOverride && this.overrideObj.ShouldSerialize();
		}

		/// <summary>
		/// Resets the override object to be its default values.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetOverride( ) 
		{
			if ( this.HasOverride )
				this.overrideObj.Reset();
		}

		internal void ResetControl( )
		{
			this.owningControl = null;
		}

		#endregion // Override

		#region SortResolved

		/// <summary>
		/// Returns the resolved sort setting. Resolved sort setting is the sort setting that's in effect by taking what's specified off the Override and Control objects.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ LocalizedDescription("LD_TreeNodesCollection_P_SortResolved") ]
		[ LocalizedCategory("LC_Data") ]
		public SortType SortResolved
		{
			get
			{
				// The precedence is the collection's own Override, then the level override for the
				// first node's level, then the control. An empty collection skips the level
				// override.
				if( this.HasOverride && this.Override.ShouldSerializeSort( ) )
					return this.Override.Sort;
				else if 
					(   null != this.Control && this.Count > 0
					 && this.Control.HasNodeLevelOverride( this[0].Level ) 
					 && this.Control.NodeLevelOverrides[this[0].Level].ShouldSerializeSort( ) )
				{
					return this.Control.NodeLevelOverrides[ this[0].Level ].Sort;
				}
				else if( null != this.Control )
					return this.Control.SortResolved;

				return SortType.None;
			}
		}
		#endregion // SortResolved

		#region SortComparerResolved

		/// <summary>
		/// Returns the resolved comparer.  Resolved comparer is the comparer that's in effect 
		/// through the Override objects and Control objects.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ LocalizedDescription("LD_TreeNodesCollection_P_SortComparerResolved") ]
		[ LocalizedCategory("LC_Data") ]
		public IComparer SortComparerResolved
		{
			get
			{
				// overrideObj is tested directly so that reading this does not create an Override.
				if( null!= this.overrideObj && this.overrideObj.ShouldSerializeSortComparer( ) )
					return this.Override.SortComparer;
				else if
					(null != this.Control && this.Count > 0
					&& this.Control.HasNodeLevelOverride( this[0].Level ) 
					&& this.Control.NodeLevelOverrides[this[0].Level].ShouldSerializeSortComparer( ) )
				{
					return this.Control.NodeLevelOverrides[ this[0].Level ].SortComparer;
				}
				else if( null != this.Control )
					return this.Control.SortComparerResolved;
				return null;
			}
		}

		#endregion // SortComparerResolved

		#region System.Collections.IComparer.Compare
		int IComparer.Compare( object x, object y )
		{
			return TreeNodesCollectionComparer.CompareHelper( x, y, 
				this.ColumnSetResolved, this.SortComparerResolved, this.SortResolved );
		}
		#endregion System.Collections.IComparer.Compare

        /// <summary>
        /// Null and DBNull sort before every other value, and two of them compare equal. Example:
        /// (null, 5) gives -1, (5, DBNull.Value) gives 1, (null, DBNull.Value) gives 0.
        /// </summary>
        internal static int DefaultCompare(object x, object y)
        {
            // If it's null or DBNull then treat it as less.
            //
            if (null == x || DBNull.Value == x)
            {
                if (null == y || DBNull.Value == y)
                    return 0;
                else
                    return -1;
            }
            else if (null == y || DBNull.Value == y)
            {
                return 1;
            }

            // Any IComparable value is compared through its own CompareTo, which receives y
            // unconverted.
            IComparable ic_x = x as IComparable;
            if ( ic_x != null )
                return ic_x.CompareTo( y );

            Type type = x.GetType();
            int result = 0;

            if (typeof(string) == type)
                return string.Compare((string)x, (string)y, false, System.Globalization.CultureInfo.CurrentCulture);

            else if (typeof(char) == type)
            {
                if ((char)x < (char)y)
                    result = -1;
                else if ((char)x > (char)y)
                    result = 1;
            }
            else if (typeof(int) == type)
            {
                if ((int)x < (int)y)
                    result = -1;
                else if ((int)x > (int)y)
                    result = 1;
            }
            else if (typeof(uint) == type)
            {
                if ((uint)x < (uint)y)
                    result = -1;
                else if ((uint)x > (uint)y)
                    result = 1;
            }
            else if (typeof(long) == type)
            {
                if ((long)x < (long)y)
                    result = -1;
                else if ((long)x > (long)y)
                    result = 1;
            }
            else if (typeof(ulong) == type)
            {
                if ((ulong)x < (ulong)y)
                    result = -1;
                else if ((ulong)x > (ulong)y)
                    result = 1;
            }
            else if (typeof(DayOfWeek) == type)
            {
                if ((DayOfWeek)x < (DayOfWeek)y)
                    result = -1;
                else if ((DayOfWeek)x > (DayOfWeek)y)
                    result = 1;
            }
            else if (typeof(short) == type)
            {
                if ((short)x < (short)y)
                    result = -1;
                else if ((short)x > (short)y)
                    result = 1;
            }
            else if (typeof(ushort) == type)
            {
                if ((ushort)x < (ushort)y)
                    result = -1;
                else if ((ushort)x > (ushort)y)
                    result = 1;
            }
            else if (typeof(double) == type)
            {
                if ((double)x < (double)y)
                    result = -1;
                else if ((double)x > (double)y)
                    result = 1;
            }
            else if (typeof(float) == type)
            {
                if ((float)x < (float)y)
                    result = -1;
                else if ((float)x > (float)y)
                    result = 1;
            }
            else if (typeof(decimal) == type)
            {
                if ((decimal)x < (decimal)y)
                    result = -1;
                else if ((decimal)x > (decimal)y)
                    result = 1;
            }
            else if (typeof(DateTime) == type)
            {
                if ((DateTime)x < (DateTime)y)
                    result = -1;
                else if ((DateTime)x > (DateTime)y)
                    result = 1;
            }
            else if (typeof(byte) == type)
            {
                if ((byte)x < (byte)y)
                    result = -1;
                else if ((byte)x > (byte)y)
                    result = 1;
            }
            else if (typeof(sbyte) == type)
            {
                if ((sbyte)x < (sbyte)y)
                    result = -1;
                else if ((sbyte)x > (sbyte)y)
                    result = 1;
            }
            else if (typeof(Color) == type)
            {
                // Colors are ordered by their signed ARGB integer, so opaque colors come before
                // translucent ones. Example: an opaque white is -1 (0xFFFFFFFF), while 0x00FFFFFF
                // is 16777215.
                int a = ((Color)x).ToArgb();
                int b = ((Color)y).ToArgb();
                if (a < b)
                    result = -1;
                else if (a > b)
                    result = 1;
            }
            else
            {
                // Any other type is compared by its ToString text, case-sensitive, using the
                // current culture.
                result = string.Compare( x.ToString( ), y.ToString( ), false, CultureInfo.CurrentCulture );
            }

            return result;
        }

        #region AddRangeInternal

        internal void AddRangeInternal( ICollection nodes )
		{
			this.List.AddRange( nodes );
		}

		#endregion // AddRangeInternal

		#region ShouldSerialize

		internal void ResetForceSuppresionOfExpansionIndicator( int level )
		{
			int count = this.Count;

			for (int i = 0; i < count; i++)
			{
				this[i].ResetForceSuppresionOfExpansionIndicator( level );
			}
		}

		internal void ResetForceSuppresionOfExpansionIndicator( )
		{
			int count = this.Count;

			for (int i = 0; i < count; i++)
			{
				this[i].ResetForceSuppresionOfExpansionIndicator( );
			}
		}

		internal bool ShouldSerialize()
		{
			// Don't serialize node collections that are databound because they are
			// recreated by the data binding when the control loads.
			//
			if ( this.IsBound )
				return false;

			bool result = 0 < this.Count ||
						  this.ShouldSerializeOverride() ||
						  this.ShouldSerializeTag();

			return result;
		}

		#endregion // ShouldSerialize

		#region ColumnSetResolved

		/// <summary>
		/// Provides access to the resolved UltraTreeColumnSet.
		/// </summary>
		/// <remarks>
		/// <para class="body">This property can be used to obtain the column set that is in effect on the node collection.
		/// For example if column sets have been specified for various node levels, then this property can be used to
		/// determine the column set that's in effect for nodes at a specific node level which is based on the node level
		/// of the first node in this nodes collection.</para>
		/// </remarks>
		public UltraTreeColumnSet ColumnSetResolved
		{
			get
			{
				return this.GetColumnSetResolved( true );
			}
		}

		internal UltraTreeColumnSet GetColumnSetResolved( bool includeRootColumnSet )
		{
			UltraTree tree = this.Control;

			// The level comes from the parent node, so an empty collection still resolves the
			// level override for where its nodes would sit.
			int levelOfFirstNode = this.ParentNode != null ? this.ParentNode.Level + 1 : 0; 

			Override nodesCollectionOverride = this.HasOverride ? this.Override : null;
			Override nodeLevelOverride = null != tree && tree.HasNodeLevelOverride( levelOfFirstNode ) 
				? tree.NodeLevelOverrides[ levelOfFirstNode ] : null;
			Override treeOverride = null != tree && tree.HasOverride ? tree.Override : null;

            // Only use a column set when it has columns.
            // 
			if ( null != nodesCollectionOverride && nodesCollectionOverride.HasColumnSet 
                && nodesCollectionOverride.ColumnSet.HasColumns
                && nodesCollectionOverride.ColumnSet.Columns.Count > 0 )
				return nodesCollectionOverride.ColumnSet;
			else if ( null != nodeLevelOverride && nodeLevelOverride.HasColumnSet 
                && nodeLevelOverride.ColumnSet.HasColumns
                && nodeLevelOverride.ColumnSet.Columns.Count > 0 )
				return nodeLevelOverride.ColumnSet;
			else if ( null != treeOverride && treeOverride.HasColumnSet 
                && treeOverride.ColumnSet.HasColumns
                && treeOverride.ColumnSet.Columns.Count > 0 )
				return treeOverride.ColumnSet;

			else if ( null != tree && this.IsBound )
			{
				ColumnSetsCollection columnSets = tree.ColumnSettings.ColumnSets;

				// This parses as a null DataMember, or an empty one on a collection that is not a
				// band collection.
				bool requestingRootColumnSet = this.DataMember == null 
					|| this.DataMember.Length == 0 && false == this.IsBandNodesCollection;

				// The cached index is used only when it is still in range and its key still
				// matches, because column sets can be added or removed between calls.
				if ( this.lastColumnSetIndex >= 0 && this.lastColumnSetIndex < columnSets.Count )
				{
					UltraTreeColumnSet lastColumnSet = columnSets[this.lastColumnSetIndex];

					bool cachedIsRootColumnSet = lastColumnSet.Key == null || lastColumnSet.Key.Length == 0;

					if ( requestingRootColumnSet && cachedIsRootColumnSet )
					{
						return lastColumnSet;
					}
					else if ( ! requestingRootColumnSet && ! cachedIsRootColumnSet )
					{
						if ( lastColumnSet.Key.Length == this.DataMember.Length )
						{
							// With interned strings, the lowercase interned key is compared by
							// reference with the interned lowercase DataMember.
							if ( InternStrings )
							{
								if ( (object)( (IKeyedSubObjectEx)lastColumnSet ).KeyLowercaseInterned == (object)string.Intern( this.DataMember.ToLower( CultureInfo.CurrentCulture ) ) )
									return lastColumnSet;
							}
							else if ( string.Compare( lastColumnSet.Key, this.DataMember, true, CultureInfo.CurrentCulture ) == 0 )
								return lastColumnSet;
						}
					}
				}

				if ( requestingRootColumnSet )
				{
					for ( int i = 0, count = columnSets.Count; i < count; i++ )
					{
						UltraTreeColumnSet columnSet = columnSets[i];
						if ( columnSet.Key == null || columnSet.Key.Length == 0 )
						{
							this.lastColumnSetIndex = i;
							return columnSet;
						}
					}

					this.lastColumnSetIndex = -1;
				}
				else
				{
					this.lastColumnSetIndex = columnSets.IndexOf( this.DataMember );

					if ( this.lastColumnSetIndex >= 0 )
						return columnSets[this.lastColumnSetIndex];	
				}
			}

			// The root column set is the last fallback, and only when includeRootColumnSet is
			// true. Auto-generation passes false, so it can detect that no specific set exists.
			if ( includeRootColumnSet && null != tree )
				return tree.ColumnSettings.RootColumnSet;

		    return null;
		}

		#endregion // ColumnSetResolved

		#region DataBinding Stuff

		#region Methods

		#region InitDataBindingMembers

		internal void InitDataBindingMembers( object dataSource, string dataMember )
		{
			this.dataSource = dataSource;
			this.dataMember = dataMember;
		}

		#endregion // InitDataBindingMembers

        #region DirtyColumnSortVersion

		// DirtyColumnSortVersion, UnDirtyColumnSortVersion and ColumnSortVersion are used
		// to dynamically re-sort the nodes if any of the column props that affect sorting
		// of the nodes are changed.
		// 
		internal void DirtyColumnSortVersion( )
		{
			// Starts at -1 and wraps to 0 after Int32.MaxValue instead of overflowing.
			if ( this.columnSortVersion < int.MaxValue )
				this.columnSortVersion++;
			else
				this.columnSortVersion = 0;
		}

        #endregion // DirtyColumnSortVersion

        #region UnDirtyColumnSortVersion

		// Set the column version to that of the sorted column set, otherwise Sort
		// gets called repeatedly.
		//
		internal void UnDirtyColumnSortVersion( )
		{					
			// Adopting the column set's version stops VerifySortVersion from seeing a mismatch and
			// sorting again.
			UltraTreeColumnSet sortedColumnSet = this.ColumnSetResolved;
			if ( null != sortedColumnSet )
				this.columnSortVersion = sortedColumnSet.SortedColumns.SortVersion;
		}

        #endregion // UnDirtyColumnSortVersion

        #region ColumnSortVersion

		internal int ColumnSortVersion
		{
			get
			{
				return this.columnSortVersion;
			}
		}

        #endregion // ColumnSortVersion

        #region VerifySortVersion

		// Re-sorts the nodes lazily if the column properties or the sort settings
		// that affect sorting have changed.
		// 
		private void VerifySortVersion( )
		{
			// This runs from Count, the indexers and GetEnumerator, so merely reading the
			// collection can reorder it.
			UltraTreeColumnSet columnSetUsed = this.ColumnSetResolved;					

			// Sorting by columns takes precedence. Standard view sorting by the control's
			// SortVersion applies only when no sorted columns apply.
			if ( null != columnSetUsed && columnSetUsed.HasSortedColumns && this.columnSortVersion != columnSetUsed.SortedColumns.SortVersion )
			{
				this.columnSortVersion = columnSetUsed.SortedColumns.SortVersion;
				if ( columnSetUsed.HasSortedColumns )
				{
					this.SortByColumns( false );

					if ( null != this.owningControl )
						this.owningControl.VisibleNodesManager.MarkDirty( true, true );
				}
			}
            else if ( null != this.owningControl && ViewStyle.Standard == this.owningControl.ViewStyleResolved )
            {
				int newVersion = null != this.owningControl 
					? this.owningControl.SortVersion 
					: this.sortVersion;

				if ( newVersion != this.sortVersion )
				{
					this.sortVersion = newVersion;

					this.Sort( false );

					if ( null != this.owningControl )
						this.owningControl.VisibleNodesManager.MarkDirty( true, false );
				}
            }
		}

        #endregion // VerifySortVersion

		#region DataSource
		
		/// <summary>
		/// Gets or sets the datasource used to populate the collection.
		/// </summary>
		/// <returns>The datasource.</returns>
		/// <remarks>
		/// <p class="body">
		/// To bind a node collection, set o UltraTreeNode.DataSource or UltraTreeNode.SetDataBinding.  To unbind the node collection, simply pass null as the first argument of UltraTreeNode.SetDataBinding or set the UltraTree.DataSource to null.
		/// </p> 
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		internal object DataSource
		{
			get
			{
				return this.dataSource;
			}
			set
			{
				if ( value != this.dataSource )
					this.SetDataBinding( value, this.dataMember );
			}
		}

		/// <summary>
		/// Indicates if the UltraTree.DataSource property should be serialized.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		internal bool ShouldSerializeDataSource() 
		{
			return this.dataSource != null;
		}

		/// <summary>
		/// Resets the UltraTree.DataSource property to a null reference.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		internal void ResetDataSource()
		{
			this.DataSource = null;
		}

		#endregion // DataSource

		#region DataMember

		/// <summary>
		/// Gets or sets the name of the list or table in the data source for which the collection is displaying data.
		/// </summary>
		/// <returns>The name of the table or list in the data source for which the collection is displaying data.</returns>
		/// <remarks>
		/// <p class="body">
		/// To bind a node collection, set o UltraTreeNode.DataSource or UltraTreeNode.SetDataBinding.  To unbind the node collection, simply pass null as the first argument of UltraTreeNode.SetDataBinding or set the UltraTree.DataSource to null.
		/// </p> 
		/// </remarks>
		internal string DataMember
		{
			get
			{
				return this.dataMember;
			}
			set
			{
				if ( value != this.dataMember )
				{
					this.SetDataBinding( this.DataSource, value );

					NotifyPropChange(PropertyIds.DataMember);
				}
			}
		}

		/// <summary>
		/// Indicates if UltraTree.DataMember property should be persisted.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		internal bool ShouldSerializeDataMember() 
		{
			return this.dataMember != null && this.dataMember.Length > 0;
		}

		/// <summary>
		/// Resets UltraTree.DataMember property to its default value of an empty string.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		internal void ResetDataMember() 
		{
			this.DataMember = string.Empty;
		}

		#endregion // DataMember

		#region IsBandNodesCollection

		/// <summary>
		/// Indicates whether the nodes collection is a collection of band nodes.
		/// </summary>
		public bool IsBandNodesCollection
		{
			get
			{
				return this.isBandNodesCollection;
			}
		}

		#endregion // IsBandNodesCollection

		#region SetDataBinding

		/// <summary>
		/// Binds the node collection to specified data source. Pass null to the first argument to bind to unbind.
		/// </summary>
		/// <param name="dataSource">.Net data source to bind the nodes collection. Pass null to unbind.</param>
		/// <param name="dataMember">Data member inside the .Net data source that we are binding to.</param>
		/// <remarks>
		/// To bind a node collection, set o UltraTreeNode.DataSource or UltraTreeNode.SetDataBinding.  To unbind the node collection, simply pass null as the first argument of UltraTreeNode.SetDataBinding or set the UltraTree.DataSource to null.
		/// </remarks>
		public void SetDataBinding( object dataSource, string dataMember )
		{
			this.SetDataBindingHelper( dataSource, dataMember, false );
		}

		#endregion // SetDataBinding

		#region IsDataSourceDisposing
		/// <summary>
		/// The flag is set only for the duration of the unbind, so IsDataSourceDisposing is true
		/// only while SetDataBinding(null, null) runs.
		/// </summary>
		private void DataSource_Dispose( object sender, EventArgs e )
		{
			try
			{
				this.isDataSourceDisposing = true;

				this.SetDataBinding( null, null );
			}
			finally
			{
				this.isDataSourceDisposing = false;
			}
		}

		/// <summary>
		/// Indicates whether the data source that this object is bound to is disposed.
		/// </summary>
		internal bool IsDataSourceDisposing
		{
			get
			{
				return this.isDataSourceDisposing;
			}
		}
		#endregion // IsDataSourceDisposing

		#region BindingInfo

		/// <summary>
		/// Returns the BindingInfo object associated with this collection.
		/// </summary>
		internal BindingInfo BindingInfo
		{
			get { return this.bindingInfo; }
		}

		#endregion // BindingInfo

		#region BindingInfoManager

		/// <summary>
		/// Returns the binding info manager which holds on to the binding infos. This is only 
		/// available on bound root nodes. Non-root bound nodes and non-bound nodes will throw
		/// an exception.
		/// </summary>
		internal BindingInfoManager BindingInfoManager
		{
			get
			{
				// Only the bound root owns binding infos. Child collections share the root's
				// manager.
				if ( !this.IsBoundRoot )
					throw new InvalidOperationException("BindingInfoManager can only be accessed on a bound root");

				if ( null == this.bindingInfoManager )
					this.bindingInfoManager = new BindingInfoManager();

				return this.bindingInfoManager;
			}
		}

		#endregion // BindingInfoManager

		#region BoundNodeList

		internal NodeSparseArray BoundNodeList
		{
			get 
			{
				if ( null == this.boundNodeList )
					this.boundNodeList = new NodeSparseArray();

				return this.boundNodeList; 
			}
		}

		#endregion BoundNodeList

		#region DecrementBoundRootDescendantCount
		private void DecrementBoundRootDescendantCount()
		{
			if ( null != this.parentNode )
			{
				this.parentNode.DecrementBoundRootDescendantCount();
			}
			else if ( null != this.Control )
			{
				this.Control.DecrementBoundRootDescendantCount();
			}
		}
		#endregion // DecrementBoundRootDescendantCount

		#region IncrementBoundRootDescendantCount
		private void IncrementBoundRootDescendantCount()
		{
			if ( null != this.parentNode )
			{
				this.parentNode.IncrementBoundRootDescendantCount();
			}
			else if ( null != this.Control )
			{
				this.Control.IncrementBoundRootDescendantCount();
			}
		}
		#endregion // IncrementBoundRootDescendantCount

		#region BumpDataListVersion
		private void BumpDataListVersion()
		{
			// Increment the version.  Set back to initial value of 0 when 
			// we roll over.
			if ( this.dataListVersion < Int32.MaxValue )
				this.dataListVersion++;
			else
				this.dataListVersion = 0;
		}
		#endregion // BumpDataListVersion

		#region CacheBoundNodes
		/// <summary>
		/// Band collections are keyed by band name and bound ones by the comparison object. An
		/// unbound collection caches nothing and returns at its first node.
		/// </summary>
		internal void CacheBoundNodes( bool recursive )
		{
			foreach ( UltraTreeNode node in this )
			{
				if ( this.IsBandNodesCollection )
					this.CachedNodes[ node.BandName ] = node;
				else if ( this.IsBound )
				{
					if ( null != node.listObject )
					{
						// Use the underlying object so the cached nodes are found when
						// list objects are compared during VerifyBoundNodes.
						//
						object listObject = TreeUtils.GetObjectForRowComparision(node.listObject);
						this.CachedNodes[ listObject ]		= node;
					}
				}
				else
					return;

				if( recursive && node.HasNodesCollectionBeenCreated )
					node.Nodes.CacheBoundNodes( true );
			}
		}

		internal Dictionary<object, UltraTreeNode> CachedNodes
		{
			get
			{
				if ( null == this.cachedNodes )
					this.cachedNodes = new Dictionary<object, UltraTreeNode>();

				return this.cachedNodes;
			}
		}

		internal void ResetCachedNodes()
		{
			this.cachedNodes = null;
		}
		#endregion // CacheBoundNodes

		#region DataList

		internal IList DataList
		{
			get { return this.dataList; }
		}

		#endregion // DataList

		#region DebugOutputBandNodeCreated
		[Conditional( "DEBUG_OUTPUT_BINDING_INFO" )]
		private void DebugOutputBandNodeCreated( UltraTreeNode node, bool cached )
		{
			UltraTreeNode parent = node.Parent;
		}
		#endregion // DebugOutputBandNodeCreated

		#region DebugOutputBoundNodeCreated
		[Conditional( "DEBUG_OUTPUT_BINDING_INFO" )]
		private void DebugOutputBoundNodeCreated( UltraTreeNode node, bool cached )
		{
			string cachedStr = cached ? "(Cached)" : string.Empty;
		
			TreeNodesCollection collection = node.ParentNodesCollection;
			UltraTreeNode parent = node.Parent;
			object listObject = node.listObject;
		}
		#endregion // DebugOutputBoundNodeCreated

		#region DebugOutputDummyNodeCreated
		[Conditional( "DEBUG_OUTPUT_BINDING_INFO" )]
		private void DebugOutputDummyNodeCreated( UltraTreeNode node )
		{
			TreeNodesCollection collection = node.ParentNodesCollection;
			UltraTreeNode parent = node.Parent;
			object listObject = node.listObject;
		}
		#endregion // DebugOutputDummyNodeCreated

		#region DebugVerifyBoundNodes
		[Conditional( "DEBUG_OUTPUT_BINDING_INFO" )]
		private void DebugVerifyBoundNodes()
		{
			UltraTreeNode parentNode = this.ParentNode;
		}
		#endregion // DebugVerifyBoundNodes

		#region DebugListChanged
		[Conditional( "DEBUG_OUTPUT_BINDING_INFO" )]
		private void DebugListChanged( System.ComponentModel.ListChangedType lct, int oldIndex, int newIndex )
		{
		}
		#endregion // DebugListChanged

		#region GetChildBandNode
		internal UltraTreeNode GetChildBandNode( string bandName )
		{
			if ( !this.isBandNodesCollection )
				return null;

			foreach ( UltraTreeNode node in this )
			{
				if ( node.BandName == bandName )
					return node;
			}

			return null;
		}
		#endregion // GetChildBandNode

		#region GetBindingManager

		private System.Windows.Forms.BindingManagerBase GetBindingManager( object dataSource, string dataMember )
		{
			return GetBindingManager( dataSource, dataMember, false );
		}

		/// <summary>
		/// A fresh binding context is used for per-object item properties so that the control's
		/// context does not keep an entry for a temporary list.
		/// </summary>
		private System.Windows.Forms.BindingManagerBase GetBindingManager( object dataSource, string dataMember, bool createNewBindingContext )
		{
			BindingContext bindingContext = null;

			if ( !createNewBindingContext )
			{
				if ( this.owningControl == null )
					return null;

				bindingContext = this.owningControl.BindingContext;
			}
			else
				bindingContext = new System.Windows.Forms.BindingContext();

			if ( bindingContext == null )
				return null;

			System.Windows.Forms.BindingManagerBase manager = null;

			if ( dataSource != null )
			{
				try
				{
					// Failure to create a binding manager gives null instead of an exception.
					manager = DataBindingUtils.GetCurrencyManager( bindingContext, dataSource, dataMember );
				}
				catch
				{
					// Don't throw if the binding manager can't be created.
				}
			}

			return manager;
		}

		#endregion GetBindingManager

		#region GetBoundList
		private System.Collections.IList GetBoundList()
		{
			if ( this.IsBoundRoot )
			{
				System.Windows.Forms.BindingManagerBase tempManager = null;
				tempManager = GetBindingManager( this.dataSource, this.dataMember, false );
				System.Windows.Forms.CurrencyManager currencyManager = tempManager as System.Windows.Forms.CurrencyManager;
				return currencyManager.List;
			}
			else if ( this.IsChildOfBoundRootBandNode )
			{
				// Just get the active list from the parent band nodes collection's binding manager...
				System.Windows.Forms.BindingManagerBase tempManager = null;
				tempManager = this.GetBindingManager( this.parentNode.ParentNodesCollection.DataSource,
                    this.parentNode.PropertyDescriptorInfo.GetFirstChapteredPropertyDescriptorName( this.GetParentDataColumnSet() ), 
					false );
				System.Windows.Forms.CurrencyManager currencyManager = tempManager as System.Windows.Forms.CurrencyManager;
				return currencyManager.List;
			}
			else if ( this.IsBandNodesCollection )
			{
				return null;
			}
			else
			{
				PropertyDescriptorCollection propertyDescriptors = this.GetParentPropertyDescriptorInfo().PropertyDescriptorCollection;
				string boundOn = this.GetParentPropertyDescriptorInfo().GetFirstChapteredPropertyDescriptorName( this.GetParentDataColumnSet() );

				if ( boundOn == null )
					return null;

				PropertyDescriptor propertyDescriptor = propertyDescriptors[ boundOn ];

				// A child list is the chaptered property's value on the parent row. The
				// placeholder row, failures and non-list values all give null.
				object listObj = this.GetParentListObject();

				if ( listObj == UltraTree.dummyListObject )
					return null;

				try
				{
					return propertyDescriptor.GetValue( listObj ) as System.Collections.IList;
				}
				catch
				{
					// The value could not be retrieved from the object.
					return null;
				}
			}
		}
		#endregion // GetBoundList

		#region GetBoundActiveNode
		private UltraTreeNode GetBoundActiveNode()
		{
			if ( this.IsBoundRoot || this.IsChildOfBoundRootBandNode )
				return this.GetNodeFromListIndex( this.bindingInfo.BindingManager.Position );

			UltraTreeNode parentNode = this.parentNode;

			if ( parentNode.isBandNode )
				parentNode = parentNode.Parent;

			UltraTreeNode parentActiveNode = parentNode.ParentNodesCollection.GetBoundActiveNode();

			// A non-root collection has a bound active node only when its parent data node is the
			// parent's active node.
			if ( parentActiveNode == parentNode )
				return this.GetNodeFromListIndex( this.bindingInfo.BindingManager.Position );

			return null;
		}
		#endregion // GetBoundActiveNode

		#region GetItemProperties
		private PropertyDescriptorCollection GetItemProperties( object listObject )
		{
			// Create a list so the list object can be put in it.
			ArrayList itemsList = new ArrayList();
			itemsList.Add( listObject );

			// The single object is wrapped in a list so that its item properties can be read
			// through a binding manager.
			System.Windows.Forms.BindingManagerBase newBindingManager = this.GetBindingManager( itemsList, null, true );

			return DataBindingUtils.GetItemProperties( newBindingManager, new DataBindingUtils.ValuePropertyDescriptorCreator( this.GetItemPropertiesCreator ) );
		}
		#endregion // GetItemProperties

		#region GetItemPropertiesCreator
		private PropertyDescriptor GetItemPropertiesCreator( Type type, string name )
		{
			return new ValuePropertyDescriptor( type, this, name );
		}
		#endregion // GetItemPropertiesCreator

		#region GetFullDataMember
		private string GetFullDataMember()
		{
			// This node collection may be a root element or a child of the root element, 
			// in either of these cases, return the dataMember as the full dataMember.
			if ( this.IsBoundRoot || this.IsChildOfBoundRootBandNode )
				return this.dataMember;

			UltraTreeNode parentNode = this.parentNode;

			if ( parentNode.Control == null )
				return this.dataMember;

			string parentDataMember = string.Empty;

			// Paths are joined with ".". Example: a parent path "Orders" and data member "Details"
			// give "Orders.Details".
			if ( !parentNode.isBandNode )
			{
				parentDataMember = parentNode.ParentNodesCollection.GetFullDataMember();

				// If the parent's DataMember is non-empty, the full data member is the parent's DataMember + 
				// this.DataMember.
				if ( parentDataMember != null && parentDataMember.Trim().Length > 0 )
					return parentNode.ParentNodesCollection.GetFullDataMember() + "." + this.dataMember;
				else
				{
					return this.dataMember;
				}
			}

			// Band nodes use their parent node's DataSource and DataMember so we need to get the full DataMember of the
			// node that contains the band node, and then add our DataMember.
			parentNode = parentNode.Parent;

			// Band nodes share their parent's source, so the path is taken from the node above the
			// band node, or from the control for a root band.
			if ( parentNode == null )
				parentDataMember = this.Control.DataMember;
			else
				parentDataMember = parentNode.ParentNodesCollection.GetFullDataMember();

			if ( parentDataMember != null && parentDataMember.Trim().Length > 0 )
				return parentNode.ParentNodesCollection.GetFullDataMember() + "." + this.dataMember;
			else
				return this.dataMember;
		}
		#endregion // GetFullDataMember

		#region GetParentBindingInfo
		private BindingInfo GetParentBindingInfo()
		{
			if ( this.IsBoundRoot )
				return null;

			UltraTreeNode parentNode = this.parentNode;

			if ( parentNode == null )
				return null;
		
			// For band nodes that are not direct children of the bound root, use the
			// binding info of the band node's parent.
			// 
			if ( parentNode.isBandNode && ! this.IsChildOfBoundRootBandNode )
			{
				parentNode = parentNode.Parent;

				if ( parentNode == null )
					return null;
			}

			return parentNode.ParentNodesCollection.BindingInfo;
		}

		#endregion // GetParentBindingInfo

		#region GetParentListObject
		private object GetParentListObject()
		{
			if ( this.DataSource == null )
			{
                UltraTreeNode parent = this.ParentNode;

				if ( null == parent )
					return null;

				return parent.ListObjectResolved;
			}
			else
				return this.DataSource;
		}
		#endregion // GetParentListObject

		#region GetParentDataColumnSet
		private UltraTreeColumnSet GetParentDataColumnSet()
		{
			if ( this.IsBoundRoot || this.IsChildOfBoundRootBandNode )
				return null;

			UltraTreeNode parentNode = this.parentNode;

			if ( parentNode == null )
				return null;

			if ( !parentNode.isBandNode )
				return parentNode.DataColumnSetResolved;

			parentNode = parentNode.Parent;

			if ( parentNode == null )
				return null;

			return parentNode.DataColumnSetResolved;
		}
        #endregion // GetParentDataColumnSet

		#region GetParentPropertyDescriptorInfo
		private PropertyDescriptorInfo GetParentPropertyDescriptorInfo()
		{
			if ( null == this.DataSource )
			{
				UltraTreeNode parent = this.ParentNode;

				if ( null == parent )
					return null;

				return parent.PropertyDescriptorInfo;
			}

			return this.propertyDescriptorInfo;
		}
		#endregion // GetParentPropertyDescriptorInfo

		#region GetNodeFromListIndex

		internal UltraTreeNode GetNodeFromListIndex( int listIndex )
		{
			if ( null == this.boundNodeList )
				return null;

			// VerifyBoundNodes can rebuild and replace the sparse array, so it is checked for null
			// again below.
			this.VerifyBoundNodes();

			if ( null == this.boundNodeList )
				return null;

			// Out-of-range list indices give null rather than an exception.
			if ( listIndex < 0 || listIndex >= this.boundNodeList.Count )
				return null;

			return (UltraTreeNode)this.boundNodeList[ listIndex ];
		}

		#endregion // GetNodeFromListIndex

		#region GetRootDataNodesCollection

		internal TreeNodesCollection GetRootDataNodesCollection()
		{
			if ( this.IsBoundRoot )
				return this;
			else if ( this.ParentNode != null && this.ParentNode.ParentNodesCollection != null )
				return this.ParentNode.ParentNodesCollection.GetRootDataNodesCollection();
			
			return null;
		}

		#endregion // GetRootDataNodesCollection

		#region IsBound
        
        /// <summary>
        /// Reading this can rebuild the bound nodes. Band collections count as bound even without a
        /// binding info.
        /// </summary>
        internal bool IsBound
		{
			get 
			{
				// Verify the bound nodes so an accurate value is returned.
				// 
				this.VerifyBoundNodes( );

				// Band nodes collections are also considered bound.
				//
				return this.IsBandNodesCollection || null != this.bindingInfo;
			}
		}
		#endregion // IsBound

		#region IsBoundRoot
		internal bool IsBoundRoot
		{
			get
			{
				return this.DataSource != null;
			}
		}
		#endregion // IsBoundRoot

		#region IsChildOfBoundRootBandNode

		internal bool IsChildOfBoundRootBandNode
		{
			get
			{
				return ( this.parentNode != null &&
						 this.parentNode.isBandNode &&
						 this.parentNode.ParentNodesCollection != null &&
						 this.parentNode.ParentNodesCollection.DataSource != null );
			}
		}

		#endregion // IsChildOfBoundRootBandNode

		#region InitializeBindingManager
		private void InitializeBindingManager()
		{
			if ( this.dataSource != null )
			{
				this.InitializeBindingManager( this.dataSource, this.dataMember );
			}
			else
			{
				PropertyDescriptorInfo parentPropertyDescriptorInfo = this.GetParentPropertyDescriptorInfo();
				// For a child collection, the data member is rewritten from the parent's first
				// chaptered property before the full path is built.
				this.dataMember = parentPropertyDescriptorInfo.GetFirstChapteredPropertyDescriptorName( this.GetParentDataColumnSet() );

				string fullDataMember = this.GetFullDataMember();

				// Bind the nodes collection...
				TreeNodesCollection rootDataNodes = this.GetRootDataNodesCollection();

				object dataSource = rootDataNodes != null ? rootDataNodes.DataSource : this.dataSource;

                this.InitializeBindingManager(dataSource, fullDataMember); 
			}
		}

		private void InitializeBindingManager( object dataSource, string dataMember )
		{
			// Make sure we don't have a BindingInfo hanging around.
			this.ResetBindingManager( false );

			TreeNodesCollection root = this.GetRootDataNodesCollection();

			if ( root == null )
				return;

			System.Windows.Forms.BindingManagerBase newBindingManager = this.GetBindingManager( dataSource, dataMember );

			// Sanity check.
			if ( newBindingManager == null )
				return;

			// Binding infos are shared per binding manager through the root, so collections bound
			// to the same list reuse one binding info.
			BindingInfo bi = root.BindingInfoManager.GetBindingInfo( newBindingManager );

			if ( null == bi )
			{
				if ( this.IsBoundRoot )
					bi = new BindingInfo( this.Control, newBindingManager, this, this.dataMember );
				else
					bi = new BindingInfo( this.Control, newBindingManager, this.GetParentBindingInfo(), parentNode.BandName, this.dataMember );

				root.BindingInfoManager.Add( newBindingManager, bi );
			}

			this.bindingInfo = bi;

			this.InitializePropertyDescriptorInfo();
		}

		#endregion InitializeBindingManager

		#region InitializeDataList
		private void InitializeDataList()
		{
			this.ResetDataList( false );

			this.dataList = this.GetBoundList();

			if ( this.dataList == null )
				return;

			// Only IBindingList sources raise change events. Other lists are updated only when
			// rebuilt.
			IBindingList bindingList = this.dataList as IBindingList;

			if ( bindingList == null )
				return;

			bindingList.ListChanged += new System.ComponentModel.ListChangedEventHandler( this.dataList_ListChanged );
		}

		#endregion // InitializateDataList

		#region InitializePropertyDescriptorInfo
		private void InitializePropertyDescriptorInfo()
		{
			PropertyDescriptorCollection props = null;

			if ( this.bindingInfo == null || this.bindingInfo.BindingManager == null )
				return;

			props = DataBindingUtils.GetItemProperties( this.bindingInfo.BindingManager, new DataBindingUtils.ValuePropertyDescriptorCreator( GetItemPropertiesCreator ) );

			this.propertyDescriptorInfo = this.Control.PropertyDescriptorManager.GetPropDescWrapper( props );
		}

        #endregion // InitializePropertyDescriptorInfo

        #region PopulateBandNodes

        private void PopulateBandNodes(string[] chapteredColumnNames)
		{
			// The dirty flag is cleared before ClearHelper, whose Count and indexer calls would
			// otherwise start VerifyBoundNodes again.
			this.boundNodesDirty = false;

			this.CacheBoundNodes( false );
			this.ClearHelper( false );

			if ( null == this.Control )
				return;

			PropertyDescriptorCollection propDescriptors = null;

			if ( null == this.dataSource )
				propDescriptors = this.parentNode.PropertyDescriptorInfo.PropertyDescriptorCollection;
			else
				propDescriptors = this.propertyDescriptorInfo.PropertyDescriptorCollection;

			this.ResetBoundNodeList();

			// This is used to differentiate band nodes from data nodes in case the user
			// bound in the InitializeDataNode event handler.
			this.isBandNodesCollection = true;

			BeforeDataNodesCollectionPopulatedEventArgs args1 = new BeforeDataNodesCollectionPopulatedEventArgs( this );
			this.Control.FireEvent( TreeEventIds.BeforeDataNodesCollectionPopulated, args1 );

			UltraTreeColumnSet columnSet = this.GetParentDataColumnSet();

			this.InitializeDataList( );

			// With a parent column set, only names that match a visible chaptered column are kept,
			// compared case-sensitively. If none match, the method returns with no band nodes and
			// without the after-populate event.
			if ( columnSet != null )
			{
				System.Collections.ArrayList validChapteredColumnNames = new System.Collections.ArrayList( );
				foreach ( UltraTreeNodeColumn column in columnSet.Columns )
				{
					if ( column.IsChaptered && column.Visible )
					{
						foreach ( string columnName in chapteredColumnNames )
						{
							if ( String.Compare( columnName, column.Key ) == 0 )
							{
								validChapteredColumnNames.Add( columnName );
								break;
							}
						}
					}
				}

				if ( validChapteredColumnNames.Count == 0 )
					return;

				chapteredColumnNames = new string[ validChapteredColumnNames.Count ];
				validChapteredColumnNames.CopyTo( chapteredColumnNames );
			}

			foreach ( string chapteredColumnName in chapteredColumnNames )
			{
				UltraTreeNode node = null;
				bool isExistingNode = false;

				// Band nodes are cached by band name, so an existing band node keeps its state
				// when repopulated.
				if ( this.cachedNodes != null )
				{
					bool success = this.cachedNodes.TryGetValue( chapteredColumnName, out node );

					if ( success )
						isExistingNode = true;
				}

				if ( null == node )
					node = new UltraTreeNode( this.owningControl, this.parentNode, null, chapteredColumnName );

				node.isBandNode = true;

				// Band nodes don't have a binding info, so set the property descriptor
				// info explicitly.
				//
				System.ComponentModel.PropertyDescriptor propDesc = propDescriptors.Find( chapteredColumnName, true );
				PropertyDescriptorInfo propDescInfo = this.Control.PropertyDescriptorManager.GetPropDescWrapper( propDesc );
                
                node.listObject = null;
				node.PropertyDescriptorInfo = propDescInfo;

				// Band nodes go on the sparse array in the same order as they are appended to the
				// list.
				this.BoundNodeList.Add( node );

				this.InsertNodeHelper( this.List.Count, node, false );

                if ( node.HasNodesCollectionBeenCreated )
                    node.Nodes.SetBoundNodesDirty( true, true );

				InitializeDataNodeEventArgs args = new InitializeDataNodeEventArgs( node, isExistingNode );
				this.Control.FireEvent( TreeEventIds.InitializeDataNode, args );
			}

			AfterDataNodesCollectionPopulatedEventArgs args2 = new AfterDataNodesCollectionPopulatedEventArgs( this );
			this.Control.FireEvent( TreeEventIds.AfterDataNodesCollectionPopulated, args2 );
		}

        #endregion // PopulateBandNodes

        #region PopulateBoundNodes

        private void PopulateBoundNodes()
		{
			// Nodes are cached before ClearHelper(false) empties the collection.
			// ClearHelper(false) skips the bound check that would otherwise throw.
			this.CacheBoundNodes( false );
			this.ClearHelper( false );
			
			if ( null == this.Control )
				return;

			this.isBandNodesCollection = false;

			if ( ! this.IsBound )
				return;

			System.Windows.Forms.BindingManagerBase dataBindingManager = this.bindingInfo.BindingManager;

			PropertyDescriptorCollection props = DataBindingUtils.GetItemProperties( this.bindingInfo.BindingManager, new DataBindingUtils.ValuePropertyDescriptorCreator( GetItemPropertiesCreator ) );
			PropertyDescriptorInfo propertyDescriptorInfo = this.Control.PropertyDescriptorManager.GetPropDescWrapper( props );

            // Generate the column set before checking whether the data list is empty.
            // 
            this.VerifyAutoGeneratedColumnSet( propertyDescriptorInfo );

			BeforeDataNodesCollectionPopulatedEventArgs args1 = new BeforeDataNodesCollectionPopulatedEventArgs( this );
			this.Control.FireEvent( TreeEventIds.BeforeDataNodesCollectionPopulated, args1 );

			UltraTreeColumnSet resolvedColumnSet = this.GetColumnSetResolved( true );

			// An empty list, or a parent that holds the placeholder list object, produces no nodes
			// at run time. At design time it produces two placeholder nodes.
			if ( dataList == null || dataList.Count == 0 ||
				this.ParentNode != null && this.ParentNode.listObject == UltraTree.dummyListObject )
			{
				// At design time, show two placeholder nodes.
				//
				if ( this.Control.IsDesignMode )
				{
					for ( int i = 0; i < 2; i++ )
					{
						UltraTreeNode node = null;
						node = new UltraTreeNode( this.owningControl, this.parentNode );

						node.listObject				= UltraTree.dummyListObject;
						node.PropertyDescriptorInfo = propertyDescriptorInfo;

						this.InsertNodeHelper( this.List.Count, node, false );
					}
				}

				return;
			}

			// A list that is not an ITypedList gets item properties per object below, since its
			// items can differ in shape.
			bool listIsITypedList = this.dataList is ITypedList;

			// Loop through the list we're attached to in the binding manager, creating
			// a node per item in the list.
			for ( int i = 0; i < this.dataList.Count; ++i )
			{
				object obj = this.dataList[ i ];

				UltraTreeNode node = null;
				bool isExistingNode = false;

				// Try to resolve the node from our cache.
				if ( this.cachedNodes != null )
				{
					object listObj = TreeUtils.GetObjectForRowComparision(obj);
					bool foundNode = this.cachedNodes.TryGetValue( listObj, out node );
					// The cache entry is nulled after lookup, so a list object that occurs twice
					// does not get the same node twice. The second occurrence finds null and gets
					// a new node.
					this.cachedNodes[ listObj ] = null;

					if ( foundNode )
						isExistingNode = true;
				}

				if ( node == null )
					node = new UltraTreeNode( this.owningControl, this.parentNode );

				// Initialize the node's properties.
				node.listObject = obj;
				node.RefreshMetrics( );

				// If our list doesn't implement ITypedList, we need to get item properties for each instance of an object
				// we're binding the node collection to.
				if ( !listIsITypedList )
				{
					System.ComponentModel.PropertyDescriptorCollection specificProps = this.GetItemProperties( obj );
					propertyDescriptorInfo = this.Control.PropertyDescriptorManager.GetPropDescWrapper( specificProps );
				}

				node.PropertyDescriptorInfo = propertyDescriptorInfo;

				// Put the node on the sparse array we use to get nodes from list indices.
				this.BoundNodeList.Add( node );

				this.InsertNodeHelper( this.List.Count, node, false );

				// Reset the hierarchy of existing nodes since VerifyBoundNodes is lazy.
				// 
				if ( node.HasNodesCollectionBeenCreated )
					node.Nodes.SetBoundNodesDirty( true, true );

				InitializeDataNodeEventArgs args = new InitializeDataNodeEventArgs( node, isExistingNode );
				this.Control.FireEvent( TreeEventIds.InitializeDataNode, args );
			}

			// The nodes need to be sorted after they are repopulated.
			// 
			UltraTreeColumnSet columnSet = this.ColumnSetResolved;
			// Dirtying the column sort version makes VerifySortVersion see a mismatch and re-sort
			// the new nodes on the next access.
			if ( null != columnSet && columnSet.HasSortedColumns && null != this.owningControl )
				this.DirtyColumnSortVersion( );

			AfterDataNodesCollectionPopulatedEventArgs args2 = new AfterDataNodesCollectionPopulatedEventArgs( this );
			this.Control.FireEvent( TreeEventIds.AfterDataNodesCollectionPopulated, args2 );
		}

        #endregion // PopulateBoundNodes

		#region RefreshShowBandNode
		
		internal void RefreshShowBandNode()
		{
			foreach ( UltraTreeNode node in this )
			{
				// Only refresh child collections that contain bound nodes.
				if ( null != node && node.HasNodesCollectionBeenCreated &&
					node.BoundRootDescendantCount > 0 )
				{
					node.Nodes.RefreshShowBandNode();
				}
			}

			if ( this.IsBoundRoot )
			{
				this.ResetDataBinding();
			}
		}
		#endregion // RefreshShowBandNode

		#region ResetDataBinding

		private void ResetDataBinding()
		{	
			// Bound nodes are marked clean first, because Count and the indexers used by
			// ClearHelper call VerifyBoundNodes. A dirty flag there would repopulate the
			// collection in the middle of the reset.
			this.SetBoundNodesDirty( false, true );
			// Existing nodes are cached before the clear so that the next population can reuse
			// them for the same list objects.
			this.CacheBoundNodes( true );
			this.ResetBindingManager( true );
			this.ResetDataList( true );
			this.ClearHelper( false );

			// The collection is marked dirty only after it has been cleared, so the next access
			// rebuilds it from the data.
			this.SetBoundNodesDirty( true, true );

			if ( this.Control != null )
			{
				this.Control.EnsureTreeColumnSetsGenerated( false );
				this.Control.DirtyTreeElement();
			}
		}

		#endregion // ResetDataBinding

		#region ResetBindingManager

		internal void ResetBindingManager( bool recursive )
		{
			if ( recursive )
			{
				foreach ( UltraTreeNode node in this.List )
				{
					if ( node.HasNodesCollectionBeenCreated )
						node.Nodes.ResetBindingManager( true );
				}
			}

			if ( null != this.bindingInfoManager )
			{
				this.bindingInfoManager.Dispose();
				this.bindingInfoManager = null;
			}

			this.bindingInfo = null;
			this.propertyDescriptorInfo = null;

			if ( null != this.Control )
				this.Control.ResetPropertyDescriptorManager( );
		}
		#endregion // ResetBindingManager

		#region ResetBoundNodeList

		internal void ResetBoundNodeList()
		{
			this.ResetBoundNodeList( false );
		}

		internal void ResetBoundNodeList( bool recursive )
		{
			if ( recursive )
			{
				foreach ( UltraTreeNode node in this.List )
				{
					if ( node.HasNodesCollectionBeenCreated )
						node.Nodes.ResetBoundNodeList( true );
				}
			}

			this.boundNodeList = null;
		}

		#endregion // ResetBoundNodeList

		#region ResetDataList

		internal void ResetDataList( bool recursive )
		{
			if ( recursive )
			{
				foreach ( UltraTreeNode node in this.List )
				{
					if ( node.HasNodesCollectionBeenCreated )
						node.Nodes.ResetDataList( true );
				}
			}

			// ListChanged is unhooked before the list is dropped, so a released list no longer
			// calls back into this collection.
			IBindingList bindingList = this.dataList as IBindingList;

			if ( bindingList != null )
				bindingList.ListChanged -= new System.ComponentModel.ListChangedEventHandler( this.dataList_ListChanged );

			this.ResetBoundNodeList();
			this.dataList = null;
		}

		#endregion // ResetDataList

		#region SetBoundNodesDirty

		/// <summary>
		/// Marking dirty also clears the band flag, so the next population decides again whether
		/// band nodes are needed.
		/// </summary>
		internal void SetBoundNodesDirty( bool dirty, bool recursive )
		{
			if ( recursive )
			{
				foreach ( UltraTreeNode node in this.List )
				{
					if ( node.HasNodesCollectionBeenCreated )
						node.Nodes.SetBoundNodesDirty( dirty, true );
				}
			}

			this.boundNodesDirty = dirty;
            this.isBandNodesCollection = false;
		}
		#endregion // SetBoundNodesDirty

		#region SetDataBindingHelper

		// The forceUpdate parameter forces the notifications and the rebinding even if
		// the passed in dataSource and dataMember are the same as the current ones.
		//
		internal void SetDataBindingHelper( object dataSource, string dataMember, bool forceUpdate )
		{
			// Only the bound root can change its binding.
			if ( this.IsBound && ! this.IsBoundRoot )
				throw new InvalidOperationException( SR.GetString("LE_Exception_55") );


			bool dataSourceChanged = false;
			bool dataMemberChanged = false;

			// Equals is checked in both directions so that a change from or to null is detected.
			dataSourceChanged = dataSource != null && ! dataSource.Equals( this.dataSource )
				|| this.dataSource != null && ! this.dataSource.Equals( dataSource );

			// A data member that does not fit the new data source is dropped to empty before the
			// change test.
			if ( Utilities.IsDataMemberChangeRequired( this.Control, dataSource, dataMember ) )
				// Clear out the data member because the new data source
				// does not work with the old data member
				dataMember = string.Empty;


			dataMemberChanged = dataMember != this.DataMember;

			// Without forceUpdate, setting the same source and member does nothing.
			if ( ! forceUpdate && ! dataSourceChanged && ! dataMemberChanged )
				return;

			// The before-change event is skipped when forced or while the control is initializing.
			if ( ! forceUpdate && null != this.Control && ! this.Control.Initializing )
			{
				Infragistics.Win.UltraWinTree.Design.DataSourceEventArgs evtArgs = new Infragistics.Win.UltraWinTree.Design.DataSourceEventArgs(dataSource, dataMember);

				this.Control.OnBeforeDataSourceChanged( evtArgs );
			}

			this.boundNodesDirty = true;

			// The Disposed subscription follows the data source, so disposing an old source no
			// longer unbinds this collection.
			if ( dataSourceChanged )
			{
				if ( this.dataSource as IComponent != null )
					( (IComponent)this.dataSource ).Disposed -= new EventHandler( this.DataSource_Dispose );

				this.dataSource = dataSource;

				if ( this.dataSource as IComponent != null )
					( (IComponent)this.dataSource ).Disposed += new EventHandler( this.DataSource_Dispose );
			}

			if ( dataMemberChanged )
			{
				this.dataMember = dataMember;
			}

			// Don't rebind while the control is initializing.
			//
            if (this.Control == null || this.Control.Initializing)
                return;

			// During initialization the method has already returned, so state is stored but no
			// rebinding, counting or notification happens.
			if ( dataSourceChanged )
			{
				if ( this.DataSource != null )
					IncrementBoundRootDescendantCount();
				else
				{
					DecrementBoundRootDescendantCount();
					ResetDataBinding();
				}
			}

			if ( null == this.parentNode && null != this.Control && this.Control.IsDesignMode )
			{
				TypeDescriptor.Refresh( this.Control );
			}

			if ( dataSourceChanged )
				this.NotifyPropChange( PropertyIds.DataSource );

			if ( dataMemberChanged )
				this.NotifyPropChange( PropertyIds.DataMember );

            this.VerifyBoundNodes();
			// Control is non-null here because a null control returned earlier.
			this.Control.EnsureTreeColumnSetsGenerated( false );
		}

		#endregion // SetDataBindingHelper

		#region SetBindingManagerPosition

		internal void SetBindingManagerPosition( UltraTreeNode newActiveNode )
		{
			if ( null == this.Control || null == this.bindingInfo || null == this.bindingInfo.BindingManager )
				return;

			if ( ! this.Control.SynchronizeCurrencyManager )
				return;

			// The previous flag is restored in finally so that nested calls made while positioning
			// the parent keep it set until the outermost call ends.
			bool orig = this.Control.inSetBindingManagerPosition;
			this.Control.inSetBindingManagerPosition = true;

			try
			{
				// Make the binding manager reflect the active node.
				//
				if ( this.IsBoundRoot || this.IsChildOfBoundRootBandNode )
				{
					// IndexOf returns -1 for a node that is not on the sparse array, and that
					// value is passed to the binding manager.
					this.bindingInfo.BindingManager.Position = this.BoundNodeList.IndexOf( newActiveNode );
					return;
				}

				// Position the parent's binding manager on the parent data node first.
				//
				UltraTreeNode parentNode = this.ParentNode;

				if ( this.ParentNode.isBandNode )
					parentNode = parentNode.Parent;

				// Parent binding managers are positioned first, so this manager's list belongs to
				// the parent's current row before its own position is set.
				parentNode.ParentNodesCollection.SetBindingManagerPosition( parentNode );
				this.bindingInfo.BindingManager.Position = this.BoundNodeList.IndexOf( newActiveNode );
			}
			finally
			{
				this.Control.inSetBindingManagerPosition = orig;
			}
		}
		#endregion // SetBindingManagerPosition

		#region ShouldChildrenBeBandNodes

		/// <summary>
		/// A child of a band node never gets band nodes. Otherwise the children are band nodes with
		/// Always, or when there is more than one chaptered property. The root uses band nodes only
		/// when every member is chaptered.
		/// </summary>
		private bool ShouldChildrenBeBandNodes( PropertyDescriptorInfo propsWrapper )
		{
			ShowBandNodes showBandNodes = this.Control.ShowBandNodes;

			if ( ! this.IsBoundRoot )
			{
				// If the parent is a band node, it cannot be a band node and
				// if the parent is a regular node, then child nodes must be
				// band nodes if the property has a chaptered property.
				if ( this.parentNode.isBandNode )
					return false;
				else if ( showBandNodes == ShowBandNodes.Always )
					return true;

				return ( propsWrapper.GetChapteredPropertyDescriptorNames( this.GetParentDataColumnSet() ).Length > 1 );
			}
			else
			{
				// The root collection gets band nodes only if all of its members
				// are chaptered.
				return ! TreeUtils.HasNonChapteredColumns( propsWrapper.PropertyDescriptorCollection );
			}
		}
        #endregion // ShouldChildrenBeBandNodes

        #region VerifyAutoGeneratedColumnSet

        private void VerifyAutoGeneratedColumnSet( PropertyDescriptorInfo propWrapper )
        {
			// Auto-generation happens only when no specific column set resolves. The root fallback
			// is excluded so that it does not hide a missing set.
			UltraTreeColumnSet columnSet = this.GetColumnSetResolved( false );

			if ( this.Control.ColumnSettings.AutoGenerateColumnSets && null == columnSet )
            {
				UltraTreeColumnSet newColumnSet = TreeUtils.GenerateColumnSet( propWrapper.PropertyDescriptorCollection );

                // The generated set is keyed by the data member so that later lookups by
                // DataMember find it.
                newColumnSet.Key = this.dataMember;
                this.Control.ColumnSettings.ColumnSets.Add( newColumnSet );

                ColumnSetGeneratedEventArgs args = new ColumnSetGeneratedEventArgs( newColumnSet );
			    this.Control.FireEvent( TreeEventIds.ColumnSetGenerated, args );
            }
        }

        #endregion // VerifyAutoGeneratedColumnSet

        #region VerifyBoundNodes

        /// <summary>
        /// Verifies the node structure and if necessary, rebuilds the structure.
        /// </summary>
        /// <remarks>
        /// If the nodes collection is bound, the current node structure of the nodes collection will be scraped and rebuilt.
        /// </remarks>
        internal void VerifyBoundNodes()
		{
			// The flag stops re-entry, since almost every member used below calls back into
			// VerifyBoundNodes through Count or the indexers.
			if ( this.inVerifyBoundNodes )
				return;

			if ( null == this.Control || this.Control.Initializing )
				return;

            UltraTreeColumnSet parentColumnSet = null;

            // If the bound nodes are not dirty, only proceed when the column structure
            // has changed in a way that affects the bound nodes.
            // 
            if ( !this.boundNodesDirty )
            {
                // With clean bound nodes, the work is redone only when the control's column
                // structure version has moved. Even then it runs only if the parent column set or
                // its list-column version changed.
                if ( lastColumnStructureVersion == this.Control.ColumnStructureVersion )
                    return;

                lastColumnStructureVersion = this.Control.ColumnStructureVersion;

                parentColumnSet = this.GetParentDataColumnSet();

                if ( this.lastParentColumnSet != parentColumnSet )
                {
                    this.boundNodesDirty = true;
                    this.lastParentColumnSet = parentColumnSet;

                    if ( null != parentColumnSet )
                        this.lastListColumnVersion = parentColumnSet.ListColumnsVersion;
                    else
                        this.lastListColumnVersion = 0;
                }
                else if ( null == parentColumnSet )
                {
                    this.lastListColumnVersion = 0;
                }
                else if ( parentColumnSet.ListColumnsVersion != this.lastListColumnVersion )
                {
                    this.boundNodesDirty = true;
                    this.lastListColumnVersion = parentColumnSet.ListColumnsVersion;
                }

                if ( ! this.boundNodesDirty )
                    return;
            }

			UltraTree tree = this.Control;
			// preventPropChangeNotification is changed only in design mode, and the finally block
			// restores it only in design mode.
			bool orig = this.Control.preventPropChangeNotification;			

			try
			{
				this.inVerifyBoundNodes = true;

				// Suppress designer change notifications while the nodes are rebuilt.
				this.Control.InternalDesignerChangeNotificationsDisabled = true;

				if ( this.Control.IsDesignMode)
					this.Control.preventPropChangeNotification = true;

				// For the bound root, the binding manager must exist first, because the property
				// descriptor info read next comes from it.
				if ( this.DataSource != null )
				{
					this.InitializeBindingManager();
				}

				PropertyDescriptorInfo parentPropertyDescriptorInfo = this.GetParentPropertyDescriptorInfo();

				// Returning here still runs the finally block, so the collection is marked clean
				// and the node cache is dropped.
				if ( null == parentPropertyDescriptorInfo )
					return;

				string[] chapteredPropertyNames = parentPropertyDescriptorInfo.GetChapteredPropertyDescriptorNames();

				bool shouldBeBandNodes = this.ShouldChildrenBeBandNodes( parentPropertyDescriptorInfo );

				// Check to see if the children should be band nodes. 
				if ( shouldBeBandNodes )
				{			
					this.PopulateBandNodes( chapteredPropertyNames );				
					return;
				}

				UltraTreeColumnSet parentDataColumnSet = this.GetParentDataColumnSet();

				this.lastParentColumnSet = parentDataColumnSet;

				if ( null != parentDataColumnSet )
				{
					this.lastListColumnVersion = parentDataColumnSet.ListColumnsVersion;

					chapteredPropertyNames = parentPropertyDescriptorInfo.GetChapteredPropertyDescriptorNames( parentDataColumnSet );
					string colName = chapteredPropertyNames.Length > 0 ? chapteredPropertyNames[0] : null;

					int colIndex = parentDataColumnSet.Columns.IndexOf( colName );

					// If the chaptered column is missing, hidden or not chaptered, the collection
					// is emptied rather than populated.
					if ( colIndex < 0 )
					{
						this.ClearHelper( false );
						return;
					}

					if ( ! parentDataColumnSet.Columns[ colIndex ].IsChaptered || ! parentDataColumnSet.Columns[ colIndex ].Visible )
					{
						this.ClearHelper( false );
						return;
					}
				}
				else
					this.lastListColumnVersion = 0;

				// For non-root collections the data list is read before the binding manager is
				// created, and the binding manager then sets dataMember from the parent.
				this.InitializeDataList();
			
				if ( this.dataSource == null )
				{
					this.InitializeBindingManager();
				}

				this.PopulateBoundNodes();
			}
			finally
			{
				this.ResetCachedNodes();
				// The cache is dropped and the dirty flag cleared on every exit path, including
				// exceptions.
				this.boundNodesDirty		= false;
				this.inVerifyBoundNodes		= false;
				tree.InternalDesignerChangeNotificationsDisabled = false;

				if ( tree.IsDesignMode )
					tree.preventPropChangeNotification = orig;
			}
		}
		#endregion // VerifyBoundNodes

		#region IsVerifyBoundNodesInProgress

		internal bool IsVerifyBoundNodesInProgress
		{
			get
			{
				return this.inVerifyBoundNodes;
			}
		}

		#endregion // IsVerifyBoundNodesInProgress

		#region VerifyCanAdd
		private void VerifyCanAdd()
		{
			this.VerifyBoundNodes();

			if ( this.IsBound )
				throw new System.InvalidOperationException( SR.GetString("LE_Exception_50") );
		}
		#endregion // VerifyCanAdd

		#region VerifyCanClear
		private void VerifyCanClear()
		{
			this.VerifyBoundNodes();

			if ( this.IsBound )
				throw new System.InvalidOperationException( SR.GetString("LE_Exception_49") );
		}
		#endregion // VerifyCanClear

		#region VerifyCanRemove
		private void VerifyCanRemove()
		{
			this.VerifyBoundNodes();

			if ( this.IsBound )
				throw new System.InvalidOperationException( SR.GetString("LE_Exception_51") );
		}
		#endregion // VerifyCanRemove

		#endregion // Methods

		#region EventHandlers

		#region dataList_ListChanged

		private void dataList_ListChanged( object sender, System.ComponentModel.ListChangedEventArgs e )
		{
			switch( e.ListChangedType )
			{
				case System.ComponentModel.ListChangedType.ItemAdded:
					this.dataList_ItemAdded( e );
					break;
				case System.ComponentModel.ListChangedType.ItemChanged:
					this.dataList_ItemChanged( e );
					break;
				case System.ComponentModel.ListChangedType.ItemDeleted:
					this.dataList_ItemDeleted( e );
					break;
				case System.ComponentModel.ListChangedType.ItemMoved:
					this.dataList_ItemMoved( e );
					break;
				case System.ComponentModel.ListChangedType.PropertyDescriptorAdded:
					this.dataList_PropertyDescriptorAdded( e );
					break;
				case System.ComponentModel.ListChangedType.PropertyDescriptorChanged:
					this.dataList_PropertyDescriptorChanged( e );
					break;
				case System.ComponentModel.ListChangedType.PropertyDescriptorDeleted:
					this.dataList_PropertyDescriptorDeleted( e );
					break;
				case System.ComponentModel.ListChangedType.Reset:
					this.dataList_Reset( e );
					break;
				default:
					break;
			}
		}

		#endregion

		#region dataList_ItemAdded

		private void dataList_ItemAdded( System.ComponentModel.ListChangedEventArgs e )
		{
			if ( this.boundNodesDirty )
				return;

			// If the sparse array already has as many nodes as the list has items, the event
			// cannot be matched to a new item and is handled as a change.
			int boundNodeCount = this.boundNodeList == null ? 0 : this.boundNodeList.Count;
			int listc = this.dataList == null  ? 0 : this.dataList.Count;

			// Check to see if the count of nodes on our sparse array matches the count of items in the data list
			if ( boundNodeCount >= listc )
			{
				// Don't know exactly where we got this item from, so treat it as a change
				this.dataList_ItemChanged( e );
				return;
			}

			// Make sure we're initialized properly
			if ( !this.IsBound )
				this.InitializeBindingManager();

			object listObject	= this.dataList[ e.NewIndex ];

			UltraTreeNode node = new UltraTreeNode( this.owningControl, this.parentNode );
			node.listObject = listObject;

			this.BumpDataListVersion();

			System.ComponentModel.PropertyDescriptorCollection props = null;

            if ( this.dataList is ITypedList )
                props = DataBindingUtils.GetItemProperties( this.bindingInfo.BindingManager, new DataBindingUtils.ValuePropertyDescriptorCreator( GetItemPropertiesCreator ) );
            else
                props = this.GetItemProperties( listObject );

			PropertyDescriptorInfo propertyDescriptorInfo = this.Control.PropertyDescriptorManager.GetPropDescWrapper( props );

			node.PropertyDescriptorInfo = propertyDescriptorInfo;

			// The sparse array always follows list order. The visible list follows it only when
			// unsorted; sorted collections append and rely on the re-sort.
			this.BoundNodeList.Insert( e.NewIndex, node );

			// If we're sorted, add the node at the end since it will be sorted in.
			// Otherwise, insert at the list's index
			if ( this.IsSorted )
				this.InsertNodeHelper( this.List.Count, node, false );
			else
				this.InsertNodeHelper( e.NewIndex, node, false );

			if ( this.Control != null )
			{
				InitializeDataNodeEventArgs evtArgs = new InitializeDataNodeEventArgs( node, false );
				this.Control.FireEvent( TreeEventIds.InitializeDataNode, evtArgs );
			}
		}

		#endregion // dataList_ItemAdded

		#region dataList_ItemChanged

		private void dataList_ItemChanged( System.ComponentModel.ListChangedEventArgs e )
		{
			if ( this.boundNodesDirty )
				return;
            
			UltraTreeNode node = this.GetNodeFromListIndex( e.NewIndex );

			if ( node == null )
				return;

			// Bump the version number if the list object at the index has changed.
			if ( this.dataList[e.NewIndex] != node.ListObject )
				this.BumpDataListVersion();

			// Mark the node as dirty
			node.RecalcSize = true;

			if ( this.Control != null )
			{
				InitializeDataNodeEventArgs evtArgs = new InitializeDataNodeEventArgs( node, true );
				this.Control.FireEvent( TreeEventIds.InitializeDataNode, evtArgs );
			}

			UIElement nodeUIElement = node.UIElement;

			if ( nodeUIElement == null )
				return;

			UIElement nodeClientAreaElement = nodeUIElement.GetAncestor( typeof( NodeClientAreaUIElement ) );

			if ( nodeClientAreaElement == null )
				return;

			nodeClientAreaElement.DirtyChildElements();
		}
		#endregion // dataList_ItemChanged

		#region dataList_ItemDeleted

		private void dataList_ItemDeleted( System.ComponentModel.ListChangedEventArgs e )
		{
			if ( this.boundNodesDirty )
				return;

			// A delete is acted on only when there are more bound nodes than list items. Otherwise
			// it is taken to be already reflected.
			int boundNodeCount = this.boundNodeList == null ? 0 : this.boundNodeList.Count;
			int listc = this.dataList == null  ? 0 : this.dataList.Count;

			// Check to see if the count of nodes on our sparse array matches the count of items in the data list
			if ( boundNodeCount <= listc )
				return;


			UltraTreeNode node = this.GetNodeFromListIndex( e.NewIndex );

			if ( node == null )
				return;

            // Remove from the bound node list so we don't treat it as a valid list index/node combo when we place another node on a particular spot in the sparse array.
            this.BoundNodeList.Remove( node );

			// verifyBound is false so that the bound-collection check does not throw for this
			// internal removal.
			this.Remove( node, false );

            // Dispose of the node as we're completely done with it.
			node.Dispose();
            
            this.BumpDataListVersion();
		 }
		#endregion // dataList_ItemDeleted

		#region dataList_ItemMoved

		private void dataList_ItemMoved( System.ComponentModel.ListChangedEventArgs e )
		{
			if ( this.boundNodesDirty )
				return;
            
			int oldIndex = e.OldIndex;
			int newIndex = e.NewIndex;

			int boundNodeCount = this.boundNodeList == null ? 0 : this.boundNodeList.Count;
			
			// Only the sparse array is reordered. The visible order is left to sorting.
			if ( oldIndex >= 0 && oldIndex < boundNodeCount && newIndex >= 0 && newIndex < boundNodeCount )
			{
				// Move it from the old index to the new one.
				UltraTreeNode movingNode = (UltraTreeNode)this.boundNodeList[ oldIndex ];

				if( movingNode == null || movingNode.ListIndex == oldIndex )
				{
					this.boundNodeList.RemoveAt( oldIndex );
					this.boundNodeList.Insert( newIndex, movingNode );
					return;
				}
			}
			else if ( this.boundNodeList != null && this.dataList != null )
			{
				// An out-of-range move with mismatched counts forces a full rebuild. With matching
				// counts it is ignored.
				if( boundNodeCount != this.dataList.Count )
				{
					// Something happened we didn't anticipate, so reset.
					this.dataList_Reset( e );
					return;
				}
			}
		}
		#endregion // dataList_ItemMoved

		#region dataList_PropertyDescriptorAdded

		private void dataList_PropertyDescriptorAdded( System.ComponentModel.ListChangedEventArgs e )
		{
			// When column sets are auto-generated, add columns for the new property descriptors.
			//
			if ( null != this.Control && null != this.Control.ColumnSettings && this.Control.ColumnSettings.AutoGenerateColumnSets && ! this.IsBandNodesCollection )
			{
				UltraTreeColumnSet columnSet = this.GetColumnSetResolved( false );

				if ( null != columnSet )
				{
					// The previous descriptor info is kept before it is reinitialized so that the
					// two can be compared.
					PropertyDescriptorInfo prevPropDescInfo = this.propertyDescriptorInfo;
					this.InitializePropertyDescriptorInfo();
					PropertyDescriptorInfo currPropDescInfo = this.propertyDescriptorInfo;

					PropertyDescriptor[] addedPropDescs =			
						PropertyDescriptorInfo.FindDifferentPropertyDescriptors( currPropDescInfo, prevPropDescInfo );

					if ( null != addedPropDescs )
					{
						// Create a new column for the new prop desc.
						//
						foreach ( PropertyDescriptor addedPropDesc in addedPropDescs )
						{
							// Columns are added only for names the set does not already contain,
							// so user-defined columns are not duplicated.
							if ( ! columnSet.Columns.Exists( addedPropDesc.Name ) )
							{
								UltraTreeNodeColumn newColumn = TreeUtils.GenerateColumn( addedPropDesc );
								columnSet.Columns.Add( newColumn );
							}
						}
					}
				}
			}

			// Band collections are not rebuilt when a property descriptor is added.
			if ( ! this.IsBandNodesCollection )
				this.ResetDataBinding();
		}
		#endregion // dataList_PropertyDescriptorAdded

		#region dataList_PropertyDescriptorChanged

		private void dataList_PropertyDescriptorChanged( System.ComponentModel.ListChangedEventArgs e )
		{
			// When column sets are auto-generated, update the columns of the changed property descriptors.
			//
			if ( null != this.Control && null != this.Control.ColumnSettings && this.Control.ColumnSettings.AutoGenerateColumnSets && ! this.IsBandNodesCollection)
			{
				UltraTreeColumnSet columnSet = this.GetColumnSetResolved( false );

				if ( null != columnSet )
				{
					PropertyDescriptorInfo prevPropDescInfo = this.propertyDescriptorInfo;
                    if (null != prevPropDescInfo)
                    {
                        // Update the columns for the ones whose name has changed.
                        //
                        foreach (PropertyDescriptor propDesc in prevPropDescInfo.PropertyDescriptorCollection)
                        {
                            // Renamed descriptors are matched to their columns through the
                            // original name before the info is refreshed.
                            string origName = (string)prevPropDescInfo.OriginalPropNames[propDesc];

                            if (propDesc.Name != origName)
                            {
                                int index = columnSet.Columns.IndexOf(origName);

                                if (index >= 0)
                                    TreeUtils.GenerateColumn(propDesc, columnSet.Columns[index]);
                            }
                        }
                    }

					// Now find any prop descs who have changed and update the columns
					// for those whose name hasn't changed.
					//
					this.InitializePropertyDescriptorInfo();
					PropertyDescriptorInfo currPropDescInfo = this.propertyDescriptorInfo;

					PropertyDescriptor[] changedPropDescs =			
						PropertyDescriptorInfo.FindSamePropertyDescriptors( currPropDescInfo, prevPropDescInfo );

					if ( null != changedPropDescs )
					{
						foreach ( PropertyDescriptor changedPropDesc in changedPropDescs )
						{
							int index = columnSet.Columns.IndexOf( changedPropDesc.Name );

							if ( index >= 0 )
								TreeUtils.GenerateColumn( changedPropDesc, columnSet.Columns[index] );
						}
					}
				}
			}

			this.ResetDataBinding();
		}
		#endregion // dataList_PropertyDescriptorChanged

		#region dataList_PropertyDescriptorDeleted

		private void dataList_PropertyDescriptorDeleted( System.ComponentModel.ListChangedEventArgs e )
		{
			// When column sets are auto-generated, remove the columns of the deleted property descriptors.
			//
			if ( null != this.Control && null != this.Control.ColumnSettings && this.Control.ColumnSettings.AutoGenerateColumnSets && ! this.IsBandNodesCollection )
			{
				UltraTreeColumnSet columnSet = this.GetColumnSetResolved( false );

				if ( null != columnSet )
				{
					PropertyDescriptorInfo prevPropDescInfo = this.propertyDescriptorInfo;
					this.InitializePropertyDescriptorInfo();
					PropertyDescriptorInfo currPropDescInfo = this.propertyDescriptorInfo;

					// Here the previous info is compared against the current one, so the result is
					// the descriptors that disappeared.
					PropertyDescriptor[] removedPropDescs =			
						PropertyDescriptorInfo.FindDifferentPropertyDescriptors( prevPropDescInfo, currPropDescInfo );

					if ( null != removedPropDescs )
					{
						// Remove the corresponding column for the removed prop desc.
						//
						foreach ( PropertyDescriptor removedPropDesc in removedPropDescs )
						{
							int index = columnSet.Columns.IndexOf( removedPropDesc.Name );

							if ( index >= 0 )
							{
								UltraTreeNodeColumn columnToRemove = columnSet.Columns[index];
								columnSet.Columns.Remove( columnToRemove );
							}
						}
					}
				}
			}

			this.ResetDataBinding();
		}
		#endregion // dataList_PropertyDescriptorDeleted

		#region dataList_Reset

		private void dataList_Reset( System.ComponentModel.ListChangedEventArgs e )
		{
			this.ResetDataBinding();
		}
		#endregion // dataList_Reset

		#endregion // EventHandlers

		#endregion // DataBinding Stuff

		#region Count

		/// <summary>
		/// Returns the number of UltraTreeNode objects in the collection.
		/// </summary>
		public override int Count
		{
			get 
			{
				return this.GetCount( true );
			}
		}

		#endregion // Count

		#region ListCount

		internal int ListCount
		{
			get
			{
				return this.List.Count;
			}
		}

		#endregion // ListCount

		#region GetCount

		/// <summary>
		/// Count, unlike ListCount, may rebuild bound nodes and re-sort. ListCount reads the raw
		/// list.
		/// </summary>
		internal int GetCount( bool verifySortVersion )
		{
			this.VerifyBoundNodes();

			if ( verifySortVersion )
				this.VerifySortVersion( );

			return base.Count;
		}

		#endregion // GetCount

        #region OnDispose

        /// <summary>
        /// Called when the collection is disposed.
        /// </summary>
        protected override void OnDispose()
        {
            // Bindings and list subscriptions are torn down recursively before the base dispose.
            this.ResetBindingManager( true );
            this.ResetDataList( true );
            base.OnDispose();
        }

        #endregion // OnDispose

        #region VerifyNodesCollection

        /// <summary>
        /// Performs verifications that need to be done before accessing the node collection.
        /// </summary>
        internal void VerifyNodesCollection()
        {
            this.VerifyBoundNodes();
            this.VerifySortVersion();
        }

        #endregion // VerifyNodesCollection

        #region GetNodeWithoutVerification

        /// <summary>
        /// Reads the raw list without rebuilding or sorting. It is used where that could re-enter.
        /// </summary>
        internal UltraTreeNode GetNodeWithoutVerification( int index )
        {
            return (UltraTreeNode)this.List[ index ];
        }

        #endregion // GetNodeWithoutVerification

        #region IsSorted

        private bool IsSorted
        {
            get
            {
                UltraTreeColumnSet columnSet = this.ColumnSetResolved;

                if ( null != columnSet && columnSet.HasSortedColumns )
                    return true;

                if( this.owningControl != null && ViewStyle.Standard == this.owningControl.ViewStyleResolved && this.SortResolved != SortType.None )
                    return true;

                return false;
            }
        }

        #endregion // IsSorted

        #region Dispose

        /// <summary>
        /// Disposes the collection.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            if ( null != this.synchronizedCheckedNodes )
                this.synchronizedCheckedNodes = null;

            if ( null != this.synchronizedUncheckedNodes )
                this.synchronizedUncheckedNodes = null;

            if ( null != this.synchronizedIndeterminateNodes )
                this.synchronizedIndeterminateNodes = null;
        }

        #endregion // Dispose

        #region Check Box Synchronization

        /// <summary>
        /// An empty collection has no resolved state. When no child takes part, all three sets are
        /// empty, both counts equal 0 and the result is Checked. Example: 2 checked and 1 unchecked
        /// give Indeterminate.
        /// </summary>
        internal CheckState? GetResolvedSynchronizedCheckState()
        {
            if ( this.Count == 0 )
                return null;

            if ( this.SynchronizedCheckedNodes.Count == this.SynchronizedChildNodeCount )
                return CheckState.Checked;

            if ( this.SynchronizedUncheckedNodes.Count == this.SynchronizedChildNodeCount )
                return CheckState.Unchecked;

            return CheckState.Indeterminate;
        }

        internal void ParentNodesStyleResolvedChanged( bool verifyCheckBoxSynchronization = false )
        {
            // The guard stops re-entry while the sets are rebuilt and synchronization runs.
            if ( this.isInParentNodesStyleResolvedChanged )
                return;

            this.isInParentNodesStyleResolvedChanged = true;

            try
            {
                // Rebuild the cache of the check states of the child nodes.
                //
                this.synchronizedCheckedNodes = null;
                this.synchronizedUncheckedNodes = null;
                this.synchronizedIndeterminateNodes = null;

                UltraTreeNode parent = this.ParentNode;

                if ( null == parent || ! parent.IsSynchronizedCheckBox )
                    return;

                foreach ( UltraTreeNode node in this )
                {
                    if ( ! node.IsSynchronizedCheckBox )
                        continue;

                    switch ( node.CheckedState )
                    {
                        case CheckState.Checked:
                            this.SynchronizedCheckedNodes.Add( node );
                            break;
                        case CheckState.Unchecked:
                            this.SynchronizedUncheckedNodes.Add( node );
                            break;
                        case CheckState.Indeterminate:
                            this.SynchronizedIndeterminateNodes.Add( node );
                            break;
                    }
                }

                // Synchronization of the parent is optional, so callers that only need the sets
                // rebuilt avoid firing events.
                if ( verifyCheckBoxSynchronization )
                {
                    HashSet<UltraTreeNode> affectedNodes = new HashSet<UltraTreeNode>( );
                    parent.VerifyCheckBoxSynchronization( affectedNodes );
                    this.FireAfterCheckSynchronization( affectedNodes );
                }
            }
            finally
            {
                this.isInParentNodesStyleResolvedChanged = false;
            }
        }

        private int SynchronizedChildNodeCount
        {
            get
            {
                return this.SynchronizedCheckedNodes.Count + this.SynchronizedUncheckedNodes.Count + this.SynchronizedIndeterminateNodes.Count;
            }
        }

        private HashSet<UltraTreeNode> SynchronizedCheckedNodes
        {
            get
            {
                if ( null == this.synchronizedCheckedNodes )
                    this.synchronizedCheckedNodes = new HashSet<UltraTreeNode>( );

                return this.synchronizedCheckedNodes;
            }
        }

        private HashSet<UltraTreeNode> SynchronizedUncheckedNodes
        {
            get
            {
                if ( null == this.synchronizedUncheckedNodes )
                    this.synchronizedUncheckedNodes = new HashSet<UltraTreeNode>( );

                return this.synchronizedUncheckedNodes;
            }
        }

        private HashSet<UltraTreeNode> SynchronizedIndeterminateNodes
        {
            get
            {
                if ( null == this.synchronizedIndeterminateNodes )
                    this.synchronizedIndeterminateNodes = new HashSet<UltraTreeNode>( );

                return this.synchronizedIndeterminateNodes;
            }
        }

        /// <summary>
        /// The node is removed from the set for its current state, so it must not have changed
        /// state since it was added.
        /// </summary>
        internal void UpdateSynchronizedNodeCheckStateOnRemove( UltraTreeNode node )
        {
            switch ( node.CheckedState )
            {
                case CheckState.Checked:
                    this.SynchronizedCheckedNodes.Remove( node );
                    break;
                case CheckState.Unchecked:
                    this.SynchronizedUncheckedNodes.Remove( node );
                    break;
                case CheckState.Indeterminate:
                    this.SynchronizedIndeterminateNodes.Remove( node );
                    break;
            }
        }

        internal void UpdateSynchronizedNodeCheckState( UltraTreeNode node, CheckState originalCheckedState )
        {
            switch ( originalCheckedState )
            {
                case CheckState.Checked:
                    this.SynchronizedCheckedNodes.Remove( node );
                    break;
                case CheckState.Unchecked:
                    this.SynchronizedUncheckedNodes.Remove( node );
                    break;
                case CheckState.Indeterminate:
                    this.SynchronizedIndeterminateNodes.Remove( node );
                    break;
            }

            switch ( node.CheckedState )
            {
                case CheckState.Checked:
                    this.SynchronizedCheckedNodes.Add( node );
                    break;
                case CheckState.Unchecked:
                    this.SynchronizedUncheckedNodes.Add( node );
                    break;
                case CheckState.Indeterminate:
                    this.SynchronizedIndeterminateNodes.Add( node );
                    break;
            }
        }

        private void FireAfterCheckSynchronization( HashSet<UltraTreeNode> affectedNodes )
        {
            UltraTree tree = this.Control;

            if ( null != tree )
                tree.FireAfterCheckSynchronization( affectedNodes );
        }

        internal void ChildNodesStyleResolvedChanged( UltraTreeNode node )
        {
            // Passing Unchecked as the original state removes the node from the unchecked set, if
            // present, and adds it to the set for its current state.
            if ( node.IsSynchronizedCheckBox )
                this.UpdateSynchronizedNodeCheckState( node, CheckState.Unchecked );
            else
                this.UpdateSynchronizedNodeCheckStateOnRemove( node );

            HashSet<UltraTreeNode> affectedNodes = new HashSet<UltraTreeNode>( );
            affectedNodes.Add( node );

            UltraTreeNode parent = node.Parent;

            if ( null != parent && parent.IsSynchronizedCheckBox )
                parent.VerifyCheckBoxSynchronization( affectedNodes );

            this.FireAfterCheckSynchronization( affectedNodes );
        }

        #endregion // Check Box Synchronization

		#region HelperClasses

		#region NodesCollectionUiaProviderStub

		internal class NodesCollectionUiaProviderStub : FragmentUIAProviderStub
		{
			internal NodesCollectionUiaProviderStub( TreeNodesCollection nodes )
				: base( nodes )
			{
			}

			public TreeNodesCollection Nodes
			{
				get
				{
					return this.Context as TreeNodesCollection;
				}
			}

			// Returns the next (or previous) visible node after the starting node, or the
			// first (or last) visible node if no starting node is specified.
			private UltraTreeNode GetRelatedVisibleNode( UltraTreeNode startingNode, bool forward )
			{
				UltraTreeNode relatedNode = null;
				int startIndex;

				if ( null != startingNode )
					startIndex = startingNode.Index;
				else
					startIndex = forward ? -1 : this.Nodes.Count;

				int step = forward ? 1 : -1;
				// With no starting node, the start is -1 or Count, so the first step lands on
				// index 0 or Count - 1. Hidden nodes are skipped.
				int index = startIndex + step;

				while ( index >= 0 && index < this.Nodes.Count )
				{
					UltraTreeNode node = this.Nodes[index];

					if ( node.VisibleResolved )
					{
						relatedNode = node;
						break;
					}

					index += step;
				}

				if ( null != relatedNode )
					return relatedNode;

				return null;
			}

			public override bool IsDelegatingProvider
			{
				get
				{
					return true;
				}
			}

			public override Rectangle GetBoundingRectangle( )
			{
				return Rectangle.Empty;
			}

			public override ControlType GetControlType( )
			{
				return ControlType.List;
			}

			public override IRawElementProviderFragment GetFirstChild( )
			{
				if ( this.Nodes.Count == 0 )
					return null;

				UltraTreeNode node = this.GetRelatedVisibleNode( null, true );

				if ( null != node )
					return node.GetUiaProviderStub( ).Provider;

				return null;
			}

			public override IRawElementProviderFragment GetLastChild( )
			{
				if ( this.Nodes.Count == 0 )
					return null;

				UltraTreeNode node = this.GetRelatedVisibleNode( null, false );

				if ( null != node )
					return node.GetUiaProviderStub( ).Provider;

				return null;
			}

			public override IRawElementProviderFragmentRoot GetFragmentRoot( )
			{
				UltraTree tree = this.Nodes.Control;

				if ( null == tree )
					return null;

				return (IRawElementProviderFragmentRoot)tree.UIAutomationProvider;
			}

			protected override bool GetIsEnabled( )
			{
				return true;
			}

			protected override bool GetIsKeyboardFocusable( )
			{
				return true;
			}

			protected override System.Windows.Forms.Control GetMarshallingControl( )
			{
				return this.Nodes.Control;
			}

			public override IRawElementProviderFragment GetParent( )
			{
				UltraTreeNode parentNode = this.Nodes.ParentNode;

				if ( null == parentNode )
				{
					UltraTree tree = this.Nodes.Control;

					if ( null == tree )
						return null;

					return tree.UIAutomationProvider;
				}

				return parentNode.GetUiaProviderStub( ).Provider;
			}

			public override IRawElementProviderFragment NavigateChildren( FragmentUIAProviderStub childStub, bool forward )
			{
				UltraTreeNode.NodeUiaProviderStub nodeStub = childStub as UltraTreeNode.NodeUiaProviderStub;

				if ( null != nodeStub )
				{
					UltraTreeNode node = nodeStub.Node;
					UltraTreeNode relatedNode = this.GetRelatedVisibleNode( node, forward );

					if ( null != relatedNode )
						return relatedNode.GetUiaProviderStub( ).Provider;

					return null;
				}

				return base.NavigateChildren( childStub, forward );
			}
		}

		#endregion // NodesCollectionUiaProviderStub

		#region TreeNodesCollectionComparer

		internal class TreeNodesCollectionComparer : IComparer
		{
			#region Constructor

			private TreeNodesCollection owningCollection;

			private UltraTreeColumnSet columnSet;
			
			private IComparer sortComparer;
			private SortType sort = SortType.None;

			internal TreeNodesCollectionComparer( TreeNodesCollection owningCollection )
			{
				if (null == owningCollection)
					throw new ArgumentNullException("owningCollection");

				this.owningCollection = owningCollection;

				this.columnSet = this.owningCollection.ColumnSetResolved;

				this.sortComparer = this.owningCollection.SortComparerResolved;
				this.sort = this.owningCollection.SortResolved;
			}

			#endregion // Constructor

			#region System.Collections.IComparer.Compare

			int IComparer.Compare(object x, object y)
			{
				return CompareHelper( x, y, this.columnSet, this.sortComparer, this.sort );
			}

			#endregion // System.Collections.IComparer.Compare

			#region CompareHelper

			// Supports sorting by multiple columns.
			// 
			internal static int CompareHelper( object x, object y, UltraTreeColumnSet columnSet, IComparer sortComparer, SortType sort )
			{
				// When the resolved column set has columns, only the sorted columns decide the
				// order. The passed sortComparer and sort arguments are ignored on this path.
				if( null != columnSet && columnSet.HasColumns )
				{
					UltraTreeNode xNode = x as UltraTreeNode;
					UltraTreeNode yNode = y as UltraTreeNode;

					if( xNode == yNode )
						return 0;

					SortedColumnsCollection sortedColumns = columnSet.SortedColumns;
					// If every sorted column compares equal, or there are no sorted columns,
					// result stays 0 and the tie is broken by the current Index. Two distinct
					// nodes never compare equal here, so the existing relative order survives a
					// re-sort.
					int result = 0;
					for ( int i = 0; i < sortedColumns.Count; i++ )
					{
						UltraTreeNodeColumn column = sortedColumns[i];
						UltraTreeNodeColumn xColumn = xNode.GetDataColumnFromDisplayColumn( column );
						UltraTreeNodeColumn yColumn = yNode.GetDataColumnFromDisplayColumn( column );

						if ( null != column.SortComparer )
						{
							// Always use the underlying cells when calling the custom sort comparer.
							UltraTreeNodeCell xCell = xNode.Cells[xColumn];
							UltraTreeNodeCell yCell = yNode.Cells[yColumn];
							result = column.SortComparer.Compare( xCell, yCell );
						}
						else
						{
							object xVal = xNode.GetCellValue( xColumn );
							object yVal = yNode.GetCellValue( yColumn );

							// Values of different runtime types cannot be compared directly, so
							// both are turned into their editor display text and compared as
							// strings.
							if ( null != xVal && null != yVal && xVal.GetType( ) != yVal.GetType( ) )
							{
								// Values of different types are compared by their display text.
								// Only use existing cells.
								// 
								UltraTreeNodeCell xCell = xNode.HasCells && xNode.Cells.HasCell( xColumn ) ? xNode.Cells[xColumn] : null;
								UltraTreeNodeCell yCell = yNode.HasCells && yNode.Cells.HasCell( yColumn ) ? yNode.Cells[yColumn] : null;

								EmbeddableEditorBase xEditor   = xColumn.SettingsResolved.GetEditor( xCell );
								EmbeddableEditorBase yEditor   = yColumn.SettingsResolved.GetEditor( yCell );

								xVal = xEditor.DataValueToText( xVal, (EmbeddableEditorOwnerBase)xColumn.EditorOwner, xColumn );
								yVal = yEditor.DataValueToText( yVal, (EmbeddableEditorOwnerBase)yColumn.EditorOwner, yColumn );
							}

							if (xVal is IComparable)
								result    = ((IComparable)xVal).CompareTo(yVal);
							else
                                result = TreeNodesCollection.DefaultCompare(xVal, yVal);
						}

						// If comparison was not zero then we have compared the two nodes.
						if ( 0 != result )
						{
							// Descending is applied per column, so each sorted column can have its
							// own direction.
							if ( column.SettingsResolved.SortType == SortType.Descending )
								result *= -1;

							return result;
						}
					}

					// Keep the existing order of nodes that compare equal.
					if (0 == result) 
						result = xNode.Index < yNode.Index ? -1 : 1;

					return result;
				}

				int compareResult = 0;

				// A custom comparer's result is used as is, and then negated for Descending.
				// Without one, the nodes' own IComparable implementation decides.
				IComparer comparer = sortComparer;
				if( null != comparer )
					compareResult = comparer.Compare( x, y );
				else
				{
					UltraTreeNode xNode = x as UltraTreeNode;
					UltraTreeNode yNode = y as UltraTreeNode;

					compareResult = ((IComparable)xNode).CompareTo( yNode );
				}

				if ( sort == SortType.Descending )
					return -compareResult;
				
				return compareResult;
			}

			#endregion // CompareHelper
		}

		#endregion // TreeNodesCollectionComparer

		#endregion // HelperClasses
	}
}
