/*
 * Represents one tree node: its text, check state, images, child nodes, override settings, cell
 * values and its place in the owning tree. Ownership is pushed down through
 * InternalSetOwningControl, which also passes the control to any existing child collection and
 * override. A deserialized node has no control until InitControl runs, which reattaches ownership,
 * checks cached cell values and binds the cells collections of the node and its whole subtree.
 * Property changes raised by child collections, the override, images and cells come through
 * OnSubObjectPropChanged, which marks sizes dirty and raises them again from this node. Positions
 * are computed from indent level, scroll offsets and the tree's TopNode, and UI automation stubs
 * are created lazily.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Xml.Serialization;

using System.ComponentModel;
using System.ComponentModel.Design.Serialization;


using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.Notifications;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UIAutomation.Providers;
using Infragistics.Win.UIAutomation.Stubs;
using System.Drawing;
using System.Drawing.Design;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Contains all properties of a UltraTreeNode object
	/// </summary>
	[TypeConverter(typeof(Infragistics.Win.UltraWinTree.UltraTreeNode.UltraTreeNodeTypeConverter))]
	[Serializable()]
	[DesignerSerializer("Infragistics.Win.Design.Tree.UltraTreeNodeCodeDomSerializer, Fensarix.Win.v22.2.Design, Version=22.2.20222.16, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", "System.ComponentModel.Design.Serialization.CodeDomSerializer, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public partial class UltraTreeNode : KeyedSubObjectBase, ISerializable, ICloneable, IComparable, ISelectableItem, IDeserializationCallback, INotificationBadgeProvider
	{
        #region Class-level members
        // *** BEGIN SUPPORT FOR UIAUTOMATION ***
        private NodeUiaProviderStub nodeUiaProviderStub = null;
        /// <summary>
        /// Only handed out while the node displays a header area; DisposeUiaProviderStub clears it
        /// together with the node stub.
        /// </summary>
        private ColumnHeaderAreaUiaProviderStub columnHeaderAreaUiaProviderStub = null;
        // *** END SUPPORT FOR UIAUTOMATION ***
        private const string defaultText = "Node";
		private const int largeArraySize = 1000;

		/// <summary>
		/// Stored text; the Text getter returns something else when a data column supplies the node
		/// text.
		/// </summary>
		private string			text = string.Empty;
		private IntPtr			handle = IntPtr.Zero;
		private bool			enabled = true;
		private bool			visible = true;
		private VAlign			leftImagesAlignment = VAlign.Middle;
		private VAlign			rightImagesAlignment = VAlign.Middle;

		private Rectangle		textRectangle = new Rectangle( 0, 0, 0, 0 );

		private int				imageHeight;
		private int				imageWidth;

		private int				textWidth;

		private int				textOffset;

		internal const int		EXPANSION_INDICATOR_WIDTH = 9;
		internal const int		CHECKBOX_PADDING = 3;

		// Cached overall top value.
		internal int			cachedOverallTop = -1;
        
        		// These are the owned sub-objects of an UltraTreeNode
		private TreeNodesCollection     nodes;
		private ImagesCollection		leftImages;
		private ImagesCollection		rightImages;
		private Hashtable				cellValues;

		private UltraTree				owningControl;
		private Override				overrideObj;
		private Size					size;
		private CheckState				checkState;
		private int						index;
		private bool					editing;
		private bool					expanded;
		private bool					selected;
		private UltraTreeNode			parent;
		private Image					image;
		private bool					isImageFromImageList;
		private int						level;
		private int						metricsVersion;
		private object					dataKey;
		private bool					forceSuppresionOfExpansionIndicator;
		private uint					verticalPositionVersion;
		/// <summary>
		/// Set to null by the Text setter so that any single-line form of the text derived from the
		/// old value is rebuilt.
		/// </summary>
		private string					singleLineText;
		private bool					multilineCached;
		private Size					constrainedTextSize;
		private Size					unconstrainedTextSize;
		private object					editorContext;
		private AccessibleObject		accessibilityObject;
		private AccessibleObject		editorAccessibilityObject;
		internal object					listObject;
		private PropertyDescriptorInfo	propertyDescriptorInfo;
		internal bool					isBandNode;
		private object					sparseArrayOwnerData;
		private int						boundRootDescendantCount;
		private ColumnSetLayoutManager.LayoutPositionCalculator layoutPositionCalculator;
		private AllowCellEdit			allowCellEdit;
		private Hashtable				pendingCellValues;
		private int						verifiedDataListVersion;
		private Hashtable				changedBoundCellsHash;
		private int						canBeSelectedVersion;
		private UIElementBorderStyle	cachedBorderStyle;
		private UltraTreeColumnSet		cachedDataColumnSet;
		private UltraTreeColumnSet		cachedDisplayColumnSet;
		private int						dataColumnSetVersion;
		private int						displayColumnSetVersion;
		private Dictionary<string, object> clonedCellValues;
		private string					notificationBadgeText;
		private NotificationBadgeSettingsResolved notificationBadgeSettingsResolved;

		private int						visibleIndex = -1;
		private int						columnsCollectionVersion = int.MinValue;
		private CanBeSelectedType		cachedCanBeSelected = CanBeSelectedType.Extended;
		private int						borderStyleVersion = int.MinValue;
		private NodeStyle				lastNodeStyleResolved = NodeStyle.Standard;

		private TreeNodeCellsCollection cellsCollection = null;

		#endregion Class-level members

		#region UI Automation

		internal NodeUiaProviderStub GetUiaProviderStub( )
		{
			return this.GetUiaProviderStub( true );
		}

		/// <summary>
		/// VerifyNodeUiaProviderStub runs first, so a stub whose automation id no longer matches
		/// this node is discarded before any lookup. With createIfNeeded false, the result is null
		/// when no stub existed or when a stale one was just dropped.
		/// </summary>
		internal NodeUiaProviderStub GetUiaProviderStub( bool createIfNeeded )
		{
			this.VerifyNodeUiaProviderStub( );

			if ( null == this.nodeUiaProviderStub && createIfNeeded )
				this.nodeUiaProviderStub = new NodeUiaProviderStub( this );

			return this.nodeUiaProviderStub;
		}

		internal ColumnHeaderAreaUiaProviderStub GetColumnHeaderAreaUiaProviderStub( )
		{
			return this.GetColumnHeaderAreaUiaProviderStub( true );
		}

		/// <summary>
		/// Returns null whenever the node shows no header area, even if a stub was built earlier;
		/// that stub stays in the field and is returned again once the header area shows.
		/// </summary>
		internal ColumnHeaderAreaUiaProviderStub GetColumnHeaderAreaUiaProviderStub( bool createIfNeeded )
		{
			if ( ! this.DisplaysHeaderArea )
				return null;

			if ( null == this.columnHeaderAreaUiaProviderStub && createIfNeeded )
				this.columnHeaderAreaUiaProviderStub = new ColumnHeaderAreaUiaProviderStub( this );

			return this.columnHeaderAreaUiaProviderStub;
		}

		/// <summary>
		/// Rebuilds the automation id from the node's current state and compares it,
		/// case-sensitively, with the id the stub holds; any difference drops both the node stub
		/// and the header-area stub.
		/// </summary>
		private void VerifyNodeUiaProviderStub( )
		{
			if ( null == this.nodeUiaProviderStub )
				return;

			string automationId = NodeUiaProviderStub.BuildAutomationId( this );

			if ( string.Compare( automationId, this.nodeUiaProviderStub.GetAutomationIDInternal( ) ) != 0 )
				this.DisposeUiaProviderStub( );
		}

		internal FragmentUIAProviderStub GetHeaderUiaProviderStub( UltraTreeNodeColumn ultraTreeNodeColumn )
		{
			return this.GetHeaderUiaProviderStub( ultraTreeNodeColumn, true );
		}

		/// <summary>
		/// Looks up the cell for the column through the Cells indexer, and that cell creates or
		/// returns its own header stub.
		/// </summary>
		internal FragmentUIAProviderStub GetHeaderUiaProviderStub( UltraTreeNodeColumn ultraTreeNodeColumn, bool createIfNeeded )
		{
			UltraTreeNodeCell cell = this.Cells[ ultraTreeNodeColumn ];
			return cell.GetColumnHeaderUiaProviderStub( createIfNeeded );
		}

		/// <summary>
		/// Walks up from the node's element to the enclosing NodeClientAreaUIElement, then searches
		/// down for the header area tied to this node. Returns null if the node has no element,
		/// shows no header area, or has no client-area ancestor.
		/// </summary>
		internal ColumnHeaderAreaUIElement GetColumnHeaderAreaUIElement( )
		{
			UIElement nodeElement = this.UIElement;

			if ( null != nodeElement && this.DisplaysHeaderArea )
			{
				NodeClientAreaUIElement clientAreaElement = nodeElement.GetAncestor( typeof( NodeClientAreaUIElement ) ) as NodeClientAreaUIElement;

				if ( null != clientAreaElement )
					return clientAreaElement.GetDescendant( typeof( ColumnHeaderAreaUIElement ), this ) as ColumnHeaderAreaUIElement;
			}

			return null;
		}

		/// <summary>
		/// Only clears the references; the next Get call with createIfNeeded true builds fresh
		/// stubs.
		/// </summary>
		private void DisposeUiaProviderStub( )
		{
			this.nodeUiaProviderStub = null;
			this.columnHeaderAreaUiaProviderStub = null;
		}

		#endregion UI Automation

		#region Ctor/Init

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraTreeNode"/> class.
		/// </summary>
		/// <param name="key">The key of the node.</param>
		public UltraTreeNode( String key )
			: base( key )
		{
			// The key doubles as the display text; a null key leaves the text as string.Empty.
			if ( key != null )
				this.text = key;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraTreeNode"/> class.
		/// </summary>
		/// <param name="key">The key of the node.</param>
		/// <param name="text">The text to display for the node.</param>
		public UltraTreeNode( String key, String text )
			: base( key )
		{
			// A null text leaves the field as string.Empty, not the default "Node".
			if ( text != null )
				this.text = text;
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="UltraTreeNode"/> class.
        /// </summary>
        public UltraTreeNode( )
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UltraTreeNode"/> class.
        /// </summary>
        /// <param name="owningControl"></param>
        /// <param name="parent"></param>
		internal UltraTreeNode( UltraTree owningControl, UltraTreeNode parent )
			: this( owningControl, parent, null, null )
		{
		}

		/// <summary>
		/// Unlike the public constructors, a null text here falls back to the control's default
		/// text.
		/// </summary>
		internal UltraTreeNode( UltraTree owningControl, UltraTreeNode parent, string key, String text )
			: base( key )
		{
			if ( text != null )
				this.text = text;
			else
				this.text = UltraTreeNode.GetDefaultText( owningControl );

            // Attaches the node to its control and parent, which also passes the control down to
            // existing children and the override.
            this.InternalSetOwningControl( owningControl, parent );
		}

		/// <summary>
		/// Always sets the parent. Only when the control is non-null does it set the primary
		/// collection and push the control into the child collection and the override. With a null
		/// control, children keep whatever control they had.
		/// </summary>
		internal void InternalSetOwningControl( UltraTree owningControl, UltraTreeNode parentNode )
		{
			this.owningControl = owningControl;

			this.SetParent( parentNode );

			if ( this.owningControl != null )
			{
				// Every node, at any depth, gets the tree's root Nodes collection as its primary
				// collection, not its parent's collection.
				this.PrimaryCollection = this.owningControl.Nodes;

				if ( this.nodes != null )
					this.nodes.InternalSetOwningControl( owningControl, this );

				if ( this.HasOverride )
					this.overrideObj.InternalSetOwningControl( owningControl );
			}
		}

		/// <summary>
		/// Initializes a new instance of the UltraTreeNode class
		/// </summary>
		protected UltraTreeNode( SerializationInfo info, StreamingContext context )
		{
			// Entries are matched by name, so their order does not matter, and unknown names are
			// skipped. A missing entry leaves the field initializer's value. No control or parent
			// is set here; InitControl must follow before the node is used in a tree.
			SerializationInfoEnumerator items = info.GetEnumerator();
			while ( items.MoveNext() )
			{
				SerializationEntry entry = items.Current;

				switch( entry.Name )
				{
				
					case "CheckedState":
						this.checkState = (CheckState)Utils.DeserializeProperty( entry, typeof(CheckState), this.checkState );
						break;
					case "Enabled":
						this.enabled = (bool)Utils.DeserializeProperty( entry, typeof(bool), this.enabled );
						break;
					case "LeftImages":
						this.leftImages = (ImagesCollection)Utils.DeserializeProperty( entry, typeof(ImagesCollection), this.leftImages );
						break;
					case "LeftImagesAlignment":
						this.leftImagesAlignment = (VAlign)Utils.DeserializeProperty( entry, typeof(VAlign), this.leftImagesAlignment );
						break;
					case "RightImages":
						this.rightImages = (ImagesCollection)Utils.DeserializeProperty( entry, typeof(ImagesCollection), this.rightImages );
						break;
					case "RightImagesAlignment":
						this.rightImagesAlignment = (VAlign)Utils.DeserializeProperty( entry, typeof(VAlign), this.rightImagesAlignment );
						break;
					case "Key":
						// This constructor does not chain to base(key), so the key is applied
						// through the Key property.
						this.Key = (string)Utils.DeserializeProperty( entry, typeof(string), this.Key );
						break;
					case "Nodes":
						this.nodes = (TreeNodesCollection)Utils.DeserializeProperty( entry, typeof(TreeNodesCollection), this.nodes );
						break;
					case "Override":
						this.overrideObj = (Override)Utils.DeserializeProperty( entry, typeof(Override), this.Override );
						break;
					case "Tag":
						// Tag is read by the base class, mirroring SerializeTag in GetObjectData.
						this.DeserializeTag( entry );
						break;
					case "Text":
						this.text = (string)Utils.DeserializeProperty( entry, typeof(string), this.text );
						break;
					case "DataKey":
						// DataKey can be any type, so it goes through the object-level helper
						// instead of a typed cast.
						this.dataKey = Infragistics.Shared.Serialization.Utils.DeserializeObjectProperty( entry );
						break;
					case "Expanded":
						this.expanded = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.expanded );
						break;
					case "ForceSuppressionOfExpansionIndicator":
						this.forceSuppresionOfExpansionIndicator = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.forceSuppresionOfExpansionIndicator );
						break;
					case "Visible":
						this.visible = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.visible );
						break;
					// The entry is accepted and discarded, so the active state is never restored
					// from a stream.
					case "Active":
						break;
                    // Cell level support
                    //
                    case "AllowCellEdit":
						this.allowCellEdit = (AllowCellEdit)Utils.DeserializeProperty( entry, typeof( AllowCellEdit ), this.allowCellEdit );
						break;
                    case "CellValues":
						// Cell values are restored raw; InitControl later calls
						// VerifyCachedCellValues once a control is attached.
						this.cellValues = (Hashtable)Utils.DeserializeProperty( entry, typeof( Hashtable ), this.cellValues );
						break;

					// Added support for cell level tool tips.
					//
					case "Cells":
						// The cells collection is not yet bound to this node; InitCellsCollection
						// binds it and subscribes to it.
						this.cellsCollection = (TreeNodeCellsCollection)Utils.DeserializeProperty( entry, typeof( TreeNodeCellsCollection ), this.cellsCollection );
						break;

                    // Notification API
                    case "NotificationBadgeText":
                        this.notificationBadgeText = (string)Utils.DeserializeProperty(entry, typeof(string), this.notificationBadgeText);
                        break;
                }
			}
		}

		#endregion Ctor/Init

		#region CompareTo
		/// <summary>
		/// Case-sensitive comparison of the resolved Text under the current culture, so a
		/// data-bound text column drives the order. A non-node argument throws InvalidCastException
		/// at the cast, and a null argument throws NullReferenceException.
		/// </summary>
		int IComparable.CompareTo( object obj )
		{
			return string.Compare(this.Text, ((UltraTreeNode)obj).Text, 
				false, System.Globalization.CultureInfo.CurrentCulture);
		}
		#endregion // CompareTo

		#region Serialization

		/// <summary>
		/// Populates an instance of the SerializationInfo class with the information needed to serialize the UltraTreeNode
		/// </summary>
		/// <param name="info">The SerializationInfo instance.</param>
		/// <param name="context">The StreamingContext for the serialization operation.</param>
		[SecurityPermission(SecurityAction.LinkDemand, SerializationFormatter = true)]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Each property is written only when its ShouldSerialize check reports a non-default
			// value, under the same names the serialization constructor switches on. Renaming an
			// entry on one side breaks round-tripping.
			if ( this.ShouldSerializeCheckedState() )
				Utils.SerializeProperty( info, "CheckedState", this.CheckedState );

			if ( this.ShouldSerializeEnabled() )
				Utils.SerializeProperty( info, "Enabled", this.Enabled );

			if ( this.ShouldSerializeLeftImages() )
				Utils.SerializeProperty( info, "LeftImages", this.LeftImages );

			if ( this.ShouldSerializeLeftImagesAlignment() )
				Utils.SerializeProperty( info, "LeftImagesAlignment", this.LeftImagesAlignment );

			if ( this.ShouldSerializeRightImages() )
				Utils.SerializeProperty( info, "RightImages", this.RightImages );

			if ( this.ShouldSerializeRightImagesAlignment() )
				Utils.SerializeProperty( info, "RightImagesAlignment", this.RightImagesAlignment );

			// Uses the field, not the Nodes property, so serializing never creates an empty child
			// collection.
			if ( this.ShouldSerializeNodes() )
				Utils.SerializeProperty( info, "Nodes", this.nodes );

			if ( this.ShouldSerializeKey( ) )
				Utils.SerializeProperty( info, "Key", this.Key );
			
			if ( this.ShouldSerializeOverride() )
				Utils.SerializeProperty( info, "Override", this.Override );

			// Tag is always offered; the base class decides whether to write it.
			this.SerializeTag( info );

			if ( this.ShouldSerializeDataKey() )
				Infragistics.Shared.Serialization.Utils.SerializeObjectProperty(info, "DataKey", this.DataKey);

			if ( this.ShouldSerializeText() )
				Utils.SerializeProperty( info, "Text", this.Text );

			// These three flags have no ShouldSerialize methods. They are written only when they
			// differ from their field defaults: Expanded false, forced suppression false, Visible
			// true.
			if ( this.Expanded )
				Utils.SerializeProperty( info, "Expanded", this.Expanded );

			if ( this.forceSuppresionOfExpansionIndicator )
				Utils.SerializeProperty( info, "ForceSuppressionOfExpansionIndicator", this.forceSuppresionOfExpansionIndicator );

			if ( !this.Visible )
				Utils.SerializeProperty( info, "Visible", this.Visible );

            // Cell level support
            //
            if ( this.ShouldSerializeAllowCellEdit( ) )
				Utils.SerializeProperty( info, "AllowCellEdit", this.AllowCellEdit );

            // The raw hashtable of cell values is written, matching the raw read in the
            // constructor.
            if ( this.ShouldSerializeCellValues( ) )
				Utils.SerializeProperty( info, "CellValues", this.cellValues );

			// Added for cell level tool tips.
			//
			if ( this.ShouldSerializeCells( ) )
				Utils.SerializeProperty( info, "Cells", this.cellsCollection );

            // Notification API
            if (this.ShouldSerializeNotificationBadgeText())
                Utils.SerializeProperty(info, "NotificationBadgeText", this.notificationBadgeText);
        }

		/// <summary>
		/// Populates an instance of the SerializationInfo class with the information needed to serialize the UltraTreeNode
		/// </summary>
		/// <param name="info">The SerializationInfo instance.</param>
		/// <param name="context">The StreamingContext for the serialization operation.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context)
		{
			// The explicit interface member forwards to the protected virtual method, so derived
			// classes can add entries by overriding it.
			this.GetObjectData( info, context );
		}


		/// <summary>
		/// Completes the Initialization process, reestablishing the ownership of any subobjects
		/// </summary>
		internal void InitControl( UltraTree control )
		{
			// The parent is set to null, so this suits root nodes. Descendants receive the control
			// through the child collection's own InternalSetOwningControl.
			this.InternalSetOwningControl( control, null );

			// Cell values are verified only after the control is attached, since verifying needs
			// the control.
			if ( null != this.cellValues )
				this.VerifyCachedCellValues( );

            // Added support for cell level tool tips.
            //
            this.InitCellsCollection();
        }


        // Added support for cell level tool tips.
        //
        private void InitCellsCollection()
        {
            // Binds the cells collection to this node and relays its changes through
            // SubObjectPropChangeHandler. Child nodes are then visited recursively, so one call
            // covers the whole subtree.
            if (null != this.cellsCollection)
            {
                this.cellsCollection.InitNode(this);
                this.cellsCollection.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }

            // The HasNodes check keeps the Nodes getter from creating empty collections on leaf
            // nodes.
            if (this.HasNodes)
            {
                TreeNodesCollection nodesCollection = this.Nodes;
                foreach (UltraTreeNode childNode in nodesCollection)
                    childNode.InitCellsCollection();
            }
        }


		/// <summary>
		/// Returns true if any values for this UltraTreeNode should be serialized
		/// </summary>
		internal bool ShouldSerialize()
		{
			// The checks short-circuit, so evaluation stops at the first property that needs
			// saving.
			return	this.ShouldSerializeKey() ||
					this.ShouldSerializeText() ||
					this.ShouldSerializeNodes() ||
					this.ShouldSerializeCheckedState() ||
					this.ShouldSerializeEnabled() ||
					this.ShouldSerializeSelected() ||
					this.ShouldSerializeTag() ||
					this.ShouldSerializeDataKey() ||
					this.ShouldSerializeLeftImages() ||
					this.ShouldSerializeRightImages() ||
					this.ShouldSerializeOverride() ||
					this.ShouldSerializeLeftImagesAlignment() ||
					this.ShouldSerializeRightImagesAlignment() ||
					this.ShouldSerializeVisible() ||
                    // Cell level support
                    //
                    this.ShouldSerializeAllowCellEdit( ) ||
                    // Notification API
                    this.ShouldSerializeNotificationBadgeText();
        }

		/// <summary>
		/// Resets all values for this UltraTreeNode
		/// </summary>
		internal void Reset()
		{
			// ResetText goes through the Text setter, so it raises a change notification, re-sorts
			// the siblings and marks the size dirty, like a normal edit.
			this.ResetText();
			this.ResetCheckedState();
			this.ResetEnabled();
			this.ResetSelected();
			this.ResetTag();
			this.ResetDataKey();
			this.ResetLeftImages();
			this.ResetLeftImagesAlignment();
			this.ResetRightImages();
			this.ResetRightImagesAlignment();
			this.ResetNodes();
			this.ResetOverride();
			this.ResetKey();
			this.ResetVisible( );
            // Cell level support
            //
            this.ResetAllowCellEdit( );
            // Notification API
            this.ResetNotificationBadgeText();
        }

		#endregion Serialization

		#region OnDispose

		/// <summary>
		/// Called when the object is being disposed.
		/// </summary>
		protected override void OnDispose()
		{
			// Unhooks the handler from each sub-object so that later changes are no longer relayed
			// through this node. Only the child collection is disposed; the override, image
			// collections and cells are just released.
			if ( this.nodes != null )
			{
				this.nodes.SubObjectPropChanged -=this.SubObjectPropChangeHandler;
				this.nodes.Dispose();
				this.nodes = null;
			}

			if ( this.overrideObj != null )
				this.overrideObj.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			if ( this.leftImages != null )
				this.leftImages.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			if ( this.rightImages != null )
				this.rightImages.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			if ( null != this.cellsCollection )
				this.cellsCollection.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.overrideObj = null;
			this.leftImages = null;
			this.rightImages = null;
            this.cellsCollection = null;
		}

		#endregion OnDispose

		#region Index, Nodes, Control
		/// <summary>
		/// The index of this UltraTreeNode within its parent's nodes collection.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription("LD_UltraTreeNode_P_Index")]
		[LocalizedCategory("LC_Data")]
		public int Index
		{
			// The cached index is checked on every read: a valid slot that still holds this node
			// costs one lookup, otherwise IndexOf rescans. For example, with a cached 3 and the
			// sibling at 1 removed, slot 3 holds another node, so the index is found again as 2
			// and cached. A node with no parent collection reports 0.
			get
			{
				// verify that the cached index is correct
				TreeNodesCollection parentNodes = this.ParentNodesCollection;

				if ( parentNodes == null )
					return 0;

				if ( this.index < 0 ||
					this.index >= parentNodes.Count ||
					this != parentNodes.GetNodeWithoutVerification( this.index ) )
				{
					this.index = parentNodes.IndexOf( this );
				}

				return this.index;
			}
		}

		/// <summary>
		/// A collection of UltraTreeNode objects that represent the children of this UltraTreeNode.
		/// </summary>
		[Browsable(false)  ]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		[LocalizedDescription("LD_UltraTreeNode_P_Nodes")]
		[LocalizedCategory("LC_Data")]
		public TreeNodesCollection Nodes
		{
			// The collection is created on first access with the change handler attached, so
			// reading Nodes on a leaf allocates one.
			get
			{
				if ( this.nodes == null )
				{
					this.nodes = new TreeNodesCollection( this.owningControl, this );
					this.nodes.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
					
				// Verify that our control is set correctly. If the node was removed
				// from its collection, its control would otherwise stay as it was.
				//
				if ( this.parent != null && this.owningControl != this.parent.Control )
					this.InternalSetOwningControl( this.parent.Control, this.parent );

				return this.nodes;
			}
		}

        /// <summary>
		/// Returns true if we have custom NodeTree objects
		/// </summary>
		private bool ShouldSerializeNodes()
		{
			// Reads the field so that checking for serialization never creates a collection.
			return this.nodes != null && this.nodes.ShouldSerialize();
		}

		/// <summary>
		/// Resets nodes to an empty collection.
		/// </summary>
		private void ResetNodes()
		{
			// The next Nodes access builds a fresh, empty collection.
			this.nodes = null;
			this.NotifyPropChange( PropertyIds.Nodes );
		}
		#endregion Index, Nodes, Ownership

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a sub object has changed.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			// Changes are routed along three paths. Changes from the child collection may flag
			// every direct child for resize and are raised again as Nodes. Override changes may
			// re-sort and resize and are raised as Override. Image or text changes resize the node
			// and are raised under their own id. A change from a cell is raised as Cells, and any
			// other id is not relayed.
			if ( propChangeInfo.Source == this.nodes && this.nodes != null )
			{
				// The size decision rests on the trigger found in the change chain, not on the
				// notification the collection raised itself.
				PropChangeInfo trigger = propChangeInfo.FindTrigger( null );
				if ( trigger != null && trigger.PropId is PropertyIds && DoesPropIdDirtySize( (PropertyIds)trigger.PropId ) )
				{
					// Only direct children are flagged; deeper descendants are not marked here.
					foreach ( UltraTreeNode node in nodes )
					{
						node.RecalcSize = true;
					}
				}

				this.NotifyPropChange( PropertyIds.Nodes, propChangeInfo );
			}
			else if ( propChangeInfo.PropId is PropertyIds )
			{
				PropertyIds propId = (PropertyIds)propChangeInfo.PropId;

				if ( this.HasOverride && propChangeInfo.Source == this.Override )
				{
					// Call ApplySort if a sort prop changed, which will trigger re-populating of
					// the node.
					//
					if ( PropertyIds.SortComparer == propId || PropertyIds.Sort == propId )
					{
						// Re-sorts only an existing collection, so a sort change on a leaf does
						// not allocate one.
						if ( null != this.nodes )
							this.nodes.ApplySort( );
					}

					if ( DoesPropIdDirtySize( propId ) )
						this.RecalcSize = true;

					this.NotifyPropChange( PropertyIds.Override, propChangeInfo );
				}
				else if ( PropertyIds.LeftImages == propId || PropertyIds.RightImages == propId || PropertyIds.Text == propId )
				{
					this.RecalcSize = true;
					this.NotifyPropChange( propId, propChangeInfo );
				}
				else if ( null != propChangeInfo.FindSource( typeof( UltraTreeNodeCell ) ) )
					this.NotifyPropChange( PropertyIds.Cells, propChangeInfo );
			}
		}

		/// <summary>
		/// Lists the property ids whose change alters node metrics; any other id returns false. A
		/// new layout-affecting property has to be added here, or node sizes will not refresh when
		/// it changes.
		/// </summary>
		private static bool DoesPropIdDirtySize( PropertyIds id )
		{
			switch ( id )
			{
				case PropertyIds.Editor:
				case PropertyIds.MaxLabelWidth:
				case PropertyIds.MaxLabelHeight:
				case PropertyIds.Multiline:
				case PropertyIds.UseEditor:
				case PropertyIds.ShowEditorButtons:
				case PropertyIds.ItemHeight:
				case PropertyIds.ActiveNodeAppearance:
				case PropertyIds.ExpandedNodeAppearance:
				case PropertyIds.HotTrackingNodeAppearance:
				case PropertyIds.NodeAppearance:
				case PropertyIds.SelectedNodeAppearance:
				case PropertyIds.GlyphPadding:
				case PropertyIds.BorderStyleNode:
				case PropertyIds.NodeStyle:
				case PropertyIds.ReserveCheckBoxSpace:
				case PropertyIds.ReserveImageSpace:
				case PropertyIds.ImageSize:
				case PropertyIds.ShowExpansionIndicator:
					return true;
			}

			return false;
		}
		#endregion

		#region Control, Text, IsActive

		/// <summary>
		/// The tree control that owns this node.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		[LocalizedDescription("LD_UltraTreeNode_P_Control")]
		[LocalizedCategory("LC_Data")]
		public UltraTree Control
		{
			get
			{
				return this.owningControl;
			}
		}

		/// <summary>
		/// The text displayed for the node.
		/// </summary>
		[Editor(typeof(Infragistics.Win.Design.MultiLineTextEditor), typeof(UITypeEditor))]
		[LocalizedDescription("LD_UltraTreeNode_P_Text")]
		[LocalizedCategory("LC_Data")]
		[Localizable(true)]
		public virtual string Text
		{
			get
			{
				// On an attached node whose column set names a text column, the text comes from
				// that column's cell unless ShouldUseTextProperty is set. A null or DBNull value
				// shows the column's NullText, and any other value is formatted through the
				// column's editor.
				if ( this.owningControl != null )
				{
					UltraTreeColumnSet columnSet = this.DataColumnSetResolved;
					UltraTreeNodeColumn textColumn = null != columnSet ? columnSet.SettingsResolved.NodeTextColumn : null;

					if ( ! this.ShouldUseTextProperty && null != textColumn )
					{
						object cellValue = this.GetCellValue( textColumn );

						if ( null == cellValue || cellValue == DBNull.Value )
							return textColumn.SettingsResolved.NullText;

						EmbeddableEditorBase editor = textColumn.SettingsResolved.Editor;
						return editor.DataValueToText( cellValue, textColumn.EditorOwner, textColumn );
					}
				}

				return this.text;
			}
			set
			{
				// The comparison uses the resolved Text, so assigning the value already shown from
				// a text column does nothing. A null value is stored as string.Empty.
				if ( value != this.Text )
				{
					this.text = null == value ? string.Empty : value;
					this.singleLineText = null;
					this.NotifyPropChange( PropertyIds.Text );

					// Siblings are re-sorted because sorting compares nodes by Text. Root nodes
					// have no parent, so the control's root collection is sorted instead.
					if ( null != this.parent )
						this.parent.Nodes.ApplySort( );
					else if ( null != this.owningControl )
						this.owningControl.Nodes.ApplySort( );

					this.RecalcSize = true;
					this.VerifyHScrollbar( );
				}
			}
		}

		/// <summary>
		/// Only when the horizontal scrollbar is showing and the control is not inside an update,
		/// the node is resized and the horizontal scroll range recalculated, since the node's width
		/// may have changed.
		/// </summary>
		private void VerifyHScrollbar( )
		{
			if ( null == this.owningControl )
				return;

			if ( this.owningControl.IsUpdating )
				return;

			if ( this.owningControl.IsHorizontalScrollShown )
			{
				this.RecalcSize = true;
				this.owningControl.ScrollbarControl.RecalcHScroll( );
			}
		}

		/// <summary>
		/// Determines if the text should be serialized.
		/// </summary>
		/// <returns>True if the text differs from the default text.</returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public virtual bool ShouldSerializeText( )
		{
			// Compares the resolved Text with the "Node" constant, so a node whose text is exactly
			// "Node" writes no Text entry.
			return ! this.Text.Equals( defaultText );
		}

		/// <summary>
		/// Resets the text to the default text.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetText( )
		{
			// Goes through the setter, so the reset raises a notification, re-sorts and marks the
			// size dirty.
			this.Text = defaultText;
		}

		/// <summary>
		/// Returns the text of the node.
		/// </summary>
		public override string ToString( )
		{
			return this.Text;
		}

		/// <summary>
		/// Indicates whether this node is the active node of the tree.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription("LD_UltraTreeNode_P_IsActive")]
		[LocalizedCategory("LC_Data")]
		public bool IsActive
		{
			get
			{
				if ( null != this.owningControl && this.owningControl.ActiveNode == this )
					return true;

				return false;
			}
		}

		#endregion Control, Text, IsActive

		#region Size and Position

		/// <summary>
		/// Bounds of the node.
		/// </summary>
		[LocalizedDescription("LD_UltraTreeNode_P_Bounds")]
		[LocalizedCategory("LC_Appearance")]
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Rectangle Bounds
		{
			get
			{
                // Both positions are taken without offsets, then the viewable area's origin is
                // added. Width comes from CalcItemSizeInternal, while the height it computes is
                // replaced by ItemHeightResolved. On a detached node the offsets come from
                // Rectangle.Empty and add nothing.
                int top = this.GetVerticalPosition(false);
                int left = this.GetHorizontalPosition(false);
                int width = 0, height = 0;
                this.CalcItemSizeInternal(out height, out width);
                height = this.ItemHeightResolved;

                UltraTree tree = this.Control;
                Rectangle viewableArea = null != tree ? tree.ViewableArea : Rectangle.Empty;
                left += viewableArea.Left;
                top += viewableArea.Top;
                return new Rectangle(left, top, width, height);
			}
		}


		internal Size Size
		{
			get
			{
				// The size is recalculated whenever the stored metricsVersion differs from the
				// control's, and on every read while the node is detached.
				if ( this.owningControl == null || this.metricsVersion != this.owningControl.MetricsVersion )
				{
					int width, height;
					this.CalcItemSizeInternal( out height, out width );
					size = new Size( width, height );
				}

				return this.size;
			}
		}

        internal int HorizontalPosition { get { return this.GetHorizontalPosition(true); } }

		/// <summary>
		/// Starts from the indent-based OverallLeft, subtracts the horizontal scroll position and,
		/// with offset, adds ViewableArea.Left. For example, level 2 with an indent of 16 and an
		/// indented root level gives 32; a scroll of 10 gives 22; a viewable left of 1 gives 23.
		/// </summary>
		internal int GetHorizontalPosition( bool offset )
		{
			if ( this.owningControl == null )
				return 0;
            
            int left = this.OverallLeft - this.owningControl.GetScrollPosition(ScrollBarType.horizontal);
            if (offset)
                left += this.owningControl.ViewableArea.Left;
			return left;
		}

		/// <summary>
		/// Returns the vertical position of this node relative to the top node (TopNode property of the tree) in the control.
		/// </summary>
		internal int VerticalPosition { get { return this.GetVerticalPosition(true); } }


		/// <summary>
		/// The position is relative to the tree's TopNode. The top node itself gets the border
		/// offset plus its spacing before. Other nodes get the difference between their overall
		/// tops plus the offset; for example 200 − 120 + 2 = 82. Nodes above the top node get
		/// negative values, and a missing top node or an OverallTop of -1 gives 0.
		/// </summary>
		internal int GetVerticalPosition( bool offset )
		{
			if ( this.owningControl == null )
				return 0;

			// The vertical offset comes from the control element's RectInsideBorders, while the
			// horizontal one uses ViewableArea.
			int verticalOffset = offset ? this.owningControl.UIElement.RectInsideBorders.Top : 0;

			UltraTreeNode topNode = this.owningControl.TopNode;

			if ( null == topNode )
				return 0;

			if ( this == topNode )
				return verticalOffset + this.NodeSpacingBeforeResolved;

            // Use the overall top value if it's valid.
            //
            int overallTop = this.OverallTop;
            if ( overallTop == -1 )
                return 0;

            return overallTop - topNode.OverallTop + verticalOffset;
		}

		#region OverallLeft

		/// <summary>
		/// The indent is level times IndentResolved, less one indent when the root level is not
		/// indented. For example, level 3 with an indent of 19 and no root indent gives 57 − 19 =
		/// 38. The Outlook Express view style always returns 0.
		/// </summary>
		internal int OverallLeft
		{
			get
			{
				if ( null == this.owningControl )
					return 0;

				if ( this.owningControl.IsViewStyleOutlookExpress )
					return 0;

				int indentSize = this.level * this.owningControl.IndentResolved;

				if ( ! this.owningControl.ShouldIndentRootLevel && this.level >= 1 )
					indentSize -= this.owningControl.IndentResolved;

				return indentSize;
			}
		}

		#endregion OverallLeft

		#region OverallTop

		/// <summary>
		/// Delegates to the control's GetOverallTop, which computes the node's top across the whole
		/// tree; a detached node returns 0.
		/// </summary>
		internal int OverallTop
		{
			get
			{
				return null != this.owningControl ? this.owningControl.GetOverallTop( this ) : 0;
			}
		}

		#endregion OverallTop
       
		#endregion Size and Position
	}
}
