#region Using directives

using System;
using System.Security.Permissions;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design; 
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;
using System.Reflection;

	using Infragistics.Win.AppStyling;

using Infragistics.Shared;
using Infragistics.Win.AppStyling.Runtime;
using System.Collections.Generic;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinTree.Design;
using Infragistics.Win.Touch;


#endregion Using directives

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Represents a tree control.
	/// </summary>
	/// <remarks>
	/// <para class="body">The UltraTree control displays a collection of 
	/// hierarchical objects, called nodes, in a tree-like appearance.</para>
	/// </remarks>
	public partial class UltraTree : UltraControlBase, IUltraLicensedComponent, ISelectionManager, System.ComponentModel.ISupportInitialize, IScrollableControl, ISilentTextBoxOwner, IImageListProvider, ITreeDesignInfo, System.Configuration.IPersistComponentSettings, IValidatorClient, IGestureConsumer
	{
		#region MarkupPropertiesCache

		/// <summary>
		/// Determines whether the active node should be serialized
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeActiveNode()
		{
			return this.activeNode != null;
		}

		/// <summary>
		/// Resets the active node in the tree
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetActiveNode()
		{
			this.activeNode = null;
		}

		#endregion //MarkupPropertiesCache

		#region Properties

		#region HideSelection

		/// <summary>
		/// Specifies whether or not the selection will be hidden when 
		/// the control loses focus.
		/// </summary>
		/// <value>
		/// <para class="body">
		/// If this property is true, then the selection will be hidden when 
		/// the control loses focus.
		/// </para>
		/// </value>
		[
		LocalizedDescription("LD_UltraTree_P_HideSelection"),
		LocalizedCategory("LC_Appearance")
		]
		public bool HideSelection
		{
			get
			{
				return this.hideSelection;
			}
			set
			{
				if (this.hideSelection != value)
				{
					this.hideSelection = value;
					// Changing this needs a full repaint rather than a metrics bump, because only
					// how the selection is drawn changes.
					this.Refresh();
					this.NotifyPropChange( PropertyIds.HideSelection );
				}
			}
		}
		#endregion

		#region ImageList

		/// <summary>
		/// Returns or sets the ImageList that provides the icons used in the tree.
		/// </summary>
		/// <value>
		/// <para class="body">
		/// The ImageList is the source of all the icons which are displayed 
		/// in a TreeNodeColumn cell 
		/// </para>
		/// </value>
		/// <remarks>
		/// <para class="body">
		/// Needs to be initialized to an object reference which must contain all the 
		/// images the tree could possibly display. 
		/// </para>
		/// </remarks>
		[
		LocalizedDescription("LD_UltraTree_P_ImageList"),
		LocalizedCategory("LC_Appearance")
		]
		public ImageList ImageList
		{
			get
			{
				return this.imageList;
			}
			set
			{
				if (this.imageList != value)
				{
					this.imageList = value;
					this.NotifyPropChange( PropertyIds.ImageList );
				}
			}
		}
		#endregion  

		#region ImagesSize
		#region LeftImagesSize

		/// <summary>
		/// This property is used to specify the bounds of the images displayed in the cell
		/// </summary>
		/// <value>
		/// <para class="body">
		/// The LeftImagesSize property sets the size of the images displayed to the left of the data in the cell. A node is not expected to display more than two images from the same ImageList.
		/// </para>
		/// <para class="body">
		/// If an image is larger than the LeftImagesSize property setting, it will be clipped.
		/// </para>
		/// <para class="body">
		/// The default value item of the property is (16,16).
		/// </para>
		/// </value>
		[
		LocalizedDescription("LD_UltraTree_P_LeftImagesSize"),
		LocalizedCategory("LC_Appearance")
		]
		public Size LeftImagesSize
		{
			get
			{
				return this.leftImagesSize;
			}
			set
			{
				if (this.leftImagesSize != value)
				{
					this.leftImagesSize = value;
					// Image size feeds node layout, so the metrics version is bumped to force
					// remeasuring. ImageList and ShowLines changes only notify.
					BumpMetricsVersion();
					this.NotifyPropChange( PropertyIds.LeftImagesSize );
				}
			}
		}

		/// <summary>
		/// Determines whether the LeftImagesSize differs from its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeLeftImagesSize()
		{
			// Serialized when either dimension differs from DEFAULT_IMAGES_SIZE.
			return this.leftImagesSize.Height != DEFAULT_IMAGES_SIZE || this.leftImagesSize.Width != DEFAULT_IMAGES_SIZE;
		}

		/// <summary>
		/// Resets the LeftImagesSize to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetLeftImagesSize()
		{
			this.leftImagesSize = new Size(DEFAULT_IMAGES_SIZE, DEFAULT_IMAGES_SIZE);
			this.NotifyPropChange( PropertyIds.LeftImagesSize );
		}
		#endregion //LeftImagesSize
		#region RightImagesSize

		/// <summary>
		/// This property is used to specify the bounds of the images displayed in the cell
		/// </summary>
		/// <value>
		/// <para class="body">
		/// The rightImagesSize property sets the size of the images displayed to the right of the data in the cell. A node is not expected to display more than two images from the same ImageList.
		/// </para>
		/// <para class="body">
		/// If an image is larger than the rightImagesSize property setting, it will be clipped.
		/// </para>
		/// <para class="body">
		/// The default value item of the property is (16,16).
		/// </para>
		/// </value>
		[
		LocalizedDescription("LD_UltraTree_P_RightImageSize"),
		LocalizedCategory("LC_Appearance")
		]
		public Size RightImagesSize
		{
			get
			{
				return this.rightImagesSize;
			}
			set
			{
                if (this.rightImagesSize != value)
                {
                    this.rightImagesSize = value;
                    BumpMetricsVersion();
                    this.NotifyPropChange( PropertyIds.RightImagesSize );
                }
			}
		}

		/// <summary>
		/// Determines whether the RightImagesSize differs from its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeRightImagesSize()
		{
			return this.rightImagesSize.Height != DEFAULT_IMAGES_SIZE || this.rightImagesSize.Width != DEFAULT_IMAGES_SIZE;
		}

		/// <summary>
		/// Resets the RightImagesSize to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetRightImagesSize()
		{
			this.rightImagesSize = new Size(DEFAULT_IMAGES_SIZE, DEFAULT_IMAGES_SIZE);
			this.NotifyPropChange( PropertyIds.RightImagesSize );
		}
		#endregion //RightImagesSize
		#endregion //ImagesSize
		#region Indent

		/// <summary>
		/// Returns or sets the number of pixels added for each level of node on the tree.
		/// </summary>
		/// <value>
		/// <para class="body">
		/// The Indent property returns or sets the amount of indent for each level of 
		/// UltraTree node. 
		/// </para>
		/// </value>
		/// <remarks>
		/// <para class="body">
		/// The property is measured in pixels. The default is 19.  The expansion indicators
		/// are centered about the indent point.
		/// </para>
		/// </remarks>
		[
		LocalizedDescription("LD_UltraTree_P_Indent"),
		LocalizedCategory("LC_Appearance")
		]
		public int Indent
		{
			get
			{
				return this.indent;
			}
			set
			{
				if (this.indent != value)
				{
					this.indent = value;
					// Indent changes every node's horizontal offset, so layout is remeasured.
					BumpMetricsVersion();
					this.NotifyPropChange( PropertyIds.Indent );
				}
			}
		}

		/// <summary>
		/// Determines whether the Indent differs from its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeIndent()
		{
            return this.indent != DEFAULT_INDENT;
		}

		/// <summary>
		/// Resets the Indent to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetIndent()
		{
            this.indent = DEFAULT_INDENT;
			this.NotifyPropChange( PropertyIds.Indent );
		}
		#endregion
		#region NodeLevelOverrides
		/// <summary>
		/// NodeLevelOverrides collection. Returns an object that can be used to control the node prefix area
		/// background color and dimensions for each level. This affects the entire node area across all columns.
		/// </summary>
		/// <remarks>
		/// <para class="note"><b>Note: </b> Use TreeNodeColumn.NodeLevelOverrides collection to color individual cells. The TreeNodeColumn.NodeLevelOverridesCollection works on a per level basis similar to overrides of this collection.</para>
		/// </remarks>
		[
		LocalizedDescription("LD_UltraTree_P_NodeLevelOverrides"),
		LocalizedCategory("LC_Appearance")
		]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NodeLevelOverridesCollection NodeLevelOverrides
		{
			get
			{
                if (null == this.nodeLevelOverrides)
                {
                    this.nodeLevelOverrides = new NodeLevelOverridesCollection(this);
                    // Created on first access and hooked to SubObjectPropChangeHandler, so changes
                    // inside any level override are reported as changes of the tree.
                    this.nodeLevelOverrides.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.nodeLevelOverrides;
			}
		}

		/// <summary>
		/// Determines whether the <see cref="NodeLevelOverrides"/> collection should be serialized
		/// </summary>
		/// <returns>If true, the <see cref="NodeLevelOverrides"/> collection will be serialized</returns>
		protected bool ShouldSerializeNodeLevelOverrides()
		{
			// A collection that was never created has nothing to serialize, and reading the
			// property here would create one.
			return this.nodeLevelOverrides != null && this.nodeLevelOverrides.ShouldSerialize();
		}

		/// <summary>
		/// Resets NodeLevelOverrides collection to its default state
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNodeLevelOverrides()
		{
			// Cleared in place, so the instance and its change handler stay attached.
			if (null != this.nodeLevelOverrides)
				this.nodeLevelOverrides.Clear();
		}
		#endregion //NodeLevelOverrides
		#region PathSeparator

		/// <summary>
		/// Specifies a character used to separate a node's parent key from the expected children keys.
		/// </summary>
		/// <value>
		/// <para class="body">
		/// After the tree control looks for a node to create in the Prefix array, it then
		/// traverses the Suffixes array looking for nodes which are children of the node
		/// it just created.  By default, this is a backslash (\).
		/// </para>
		/// </value>
		/// <remarks>
		/// <para class="body">
		/// Each element in the Prefix and Suffix arrays may contain the path separator 
		/// character when you choose to override the control's default path delimiter.
		/// </para>
		/// </remarks>
		[
		LocalizedDescription("LD_UltraTree_P_PathSeparator"),
		LocalizedCategory("LC_Appearance")
		]
		public string PathSeparator
		{
			get	
			{
                return this.pathSeparator;
            }
            set	
            { 
                if (this.pathSeparator != value)
                {
                    this.pathSeparator = value;
			        this.NotifyPropChange( PropertyIds.PathSeparator );
                }
            }
        }

		/// <summary>
		/// Determines whether the PathSeparator differs from its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializePathSeparator()
        {
            // The default separator is a single backslash; the C# literal is escaped.
            return this.pathSeparator != "\\";
        }

		/// <summary>
		/// Resets the PathSeparator to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetPathSeparator()
        {
            // Goes through the setter, so a notification is raised only when the value actually
            // changes.
            this.PathSeparator = "\\";
		}
		#endregion
		#region Scrollable

		/// <summary>
		/// Indicates whether or not horizontal scrolling is allowed on the control.
		/// </summary>                     
		/// <value>
		/// <para class="body">
		/// If the Scrollable property is set to <see cref="Scrollbar.Horizontal"/> then a horizontal scrollbar is shown and the 
		/// control supports horizontal scrolling when necessary.  If it is set to <see cref="Scrollbar.None"/> the horizontal
		/// scrollbar is hidden and the user cannot scroll horizontally. The default value is <see cref="Scrollbar.Default"/> which 
		/// allows horizontal scrolling.
		/// </para>
		/// </value>
		/// <remarks>
		/// <para class="body">This setting also controls whether or not right to left scrolling is allowed for 
		/// checkboxes, images and expansion indicators.  By default horizontal scrolling is allowed and these icons are 
		/// from right to left as the user scrolls.  If this is set to None then these icons will from scroll left to right and 
		/// they remain visible all the time.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraTree_P_Scrollable"),
		LocalizedCategory("LC_Appearance")
		]
		public Scrollbar Scrollable
		{
			get
			{
				return this.scrollable;
			}
			set
			{
				if (this.scrollable != value)
				{
					// The enum check runs only when the value differs, so assigning the current
					// value never throws.
					if (!Enum.IsDefined(typeof(Scrollbar), value))
						throw new InvalidEnumArgumentException("value", (int)value, typeof(Scrollbar));

					this.scrollable = value;
					this.NotifyPropChange( PropertyIds.Scrollable );
				}
			}
		}

		/// <summary>
		/// Determines whether the Scrollable differs from its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeScrollable()
		{
			return this.scrollable != Scrollbar.Default;
		}

		/// <summary>
		/// Resets the Scrollable to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetScrollable()
		{
			this.scrollable = Scrollbar.Default;
			this.NotifyPropChange( PropertyIds.Scrollable );
		}
		#endregion
		#region SelectedNodes
		/// <summary>
		/// Returns the collection of all the UltraTreeNode objects currently selected
		/// </summary>
		/// <value>
		/// <para class="body">
		/// The SelectedNodesCollection includes all UltraTreeNodes which are currently
		/// selected. The SelectedNodesCollection is a collection of all the nodes
		/// which are still in the Nodes collection.
		/// </para>
		/// </value>
		/// <remarks>
		/// <para class="body">
		/// The SelectedNodes collection includes all the root level nodes in addition to
		/// the child nodes of the root nodes.  The SelectedNodes collection is an amalgamation
		/// of all the selected nodes contained in Nodes collection of the UltraTree.  The
		/// UltraTree's RootNode object always contains exactly one node in the Nodes collection.
		/// </para>
		/// </remarks>
		[
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),        
        Browsable(false)
		]
		public SelectedNodesCollection SelectedNodes
		{
			get
			{
                // We want to return an empty collection even if the selectedNodes object is null
                if (null == this.selectedNodes)
                    this.selectedNodes = new SelectedNodesCollection(this);

                return this.selectedNodes;
			}
		}

		/// <summary>
		/// Determines whether the <see cref="SelectedNodes"/> collection should be serialized
		/// </summary>
		/// <returns>If true, the <see cref="SelectedNodes"/> collection will be serialized</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeSelectedNodes()
		{
			return (this.selectedNodes != null && this.selectedNodes.Count > 0);
		}
		#endregion
		#region EventManager
		/// <summary>
		/// The event manager for this control.
		/// </summary>
		/// <value>
		/// <para class="body">
		/// The TreeEventManager instance used by the control.  The 
		/// TreeEventManager controls whether certain events are 
		/// raised and who handles them.
		/// </para>
		/// </value>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public TreeEventManager EventManager
		{
			get
			{
				if (null == this.eventManager)
					this.eventManager = new TreeEventManager(this);

				return this.eventManager;
			}
		}
		#endregion EventManager
		#region SelectionStrategyFilter

		/// <summary>
		/// Returns or sets an object that will have control over whether a node can be selected
		/// </summary>
		/// <value>
		/// Returns or sets an object that will have control over whether a node can be selected
		/// </value>
		/// <remarks>
		/// <para class="body">Selection Strategy Filter is used to determine if a node can be selected or if a range of nodes can be selected </para>
		/// </remarks>
		[
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public ISelectionStrategyFilter SelectionStrategyFilter
		{
			get
			{
				return this.selectionStrategyFilter;
			}
			set
			{
                // Assigning a filter raises no property notification.
                if (value != this.selectionStrategyFilter)
                {
                    this.selectionStrategyFilter = value;
                }
			}
		}

		/// <summary>
		/// Determines whether the <see cref="SelectionStrategyFilter"/> property should be serialized
		/// </summary>
		/// <returns>if true, the <see cref="SelectionStrategyFilter"/> property has changed from the default</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeSelectionStrategyFilter()
		{
			return this.selectionStrategyFilter != null;
		}

		/// <summary>
		/// Resets the <see cref="SelectionStrategyFilter"/> property to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetSelectionStrategyFilter()
		{
			this.selectionStrategyFilter = null;
		}
		#endregion
		#region ShowLines

		/// <summary>
		/// Specifies whether the lines between tree hierarchy levels appear in an 
		/// UltraTree control. 
		/// </summary>
		/// <value>
		/// <para class="body">
		/// The ShowLines property shows the lines between hierarchy levels as in 
		/// a Windows TreeView control.
		/// </para>
		/// </value>
		[
		LocalizedDescription("LD_UltraTree_P_ShowLines"),
		LocalizedCategory("LC_Appearance")
		]
		public bool ShowLines
		{
			get
			{
				return this.showLines;
			}
			set
			{
				if (this.showLines != value)
				{
					this.showLines = value;
					this.NotifyPropChange( PropertyIds.ShowLines );
				}
			}
		}


		/// <summary>
		/// Determines whether the ShowLines differs from its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeShowLines()
		{
			return this.showLines != true;
		}

		/// <summary>
		/// Resets the ShowLines to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetShowLines()
		{
			this.showLines = true;
			this.NotifyPropChange( PropertyIds.ShowLines );
		}

		internal bool ShowLinesResolved
		{
			get
			{
				// The Outlook Express view style never draws lines, whatever ShowLines is set to.
				if ( this.IsViewStyleOutlookExpress )
					return false;

				return this.ShowLines;
			}
		}
        #endregion
		#region ShowRootLines

		/// <summary>
		/// Specifies whether the lines attached to root level nodes appear in an UltraTree control. 
		/// </summary>
		/// <value>
		/// <para class="body">
		/// The ShowRootLines property shows the lines attached to root level nodes of an UltraTree.
		/// </para>
		/// </value>
		[
		LocalizedDescription("LD_UltraTree_P_ShowRootLines"),
		LocalizedCategory("LC_Appearance")
		]
		public bool ShowRootLines
		{
			get
			{
				return this.showRootLines;
			}
			set
			{
                if (this.showRootLines != value)
                {
                    this.showRootLines = value;
                    // Root lines take horizontal space, so toggling them remeasures node layout.
                    BumpMetricsVersion();
                    this.NotifyPropChange( PropertyIds.ShowRootLines );
                }
			}
		}


		/// <summary>
		/// Determines whether the ShowRootLines differs from its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeShowRootLines()
		{
			return this.showRootLines != true;
		}

		/// <summary>
		/// Resets the ShowRootLines to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetShowRootLines()
		{
			this.showRootLines = true;
			this.NotifyPropChange( PropertyIds.ShowRootLines );
		}

		internal bool ShowRootLinesResolved
		{
			get
			{
				// Root lines are likewise suppressed in the Outlook Express view style.
				if ( this.IsViewStyleOutlookExpress )
					return false;

				return this.ShowRootLines;
			}
        }
        #endregion
        #endregion

		#region GetSelectionStrategy

		/// <summary>
		/// Keeps one lazily created strategy per selection type in five slots (0 Single, 1
		/// SingleAutoDrag, 2 Extended, 3 ExtendedAutoDrag, 4 None), so repeated calls for the same
		/// type return the same instance.
		/// </summary>
		private SelectionStrategyBase GetSelectionStrategy(SelectType selectionType)
		{
			if (null == this.selectionStrategies)
				this.selectionStrategies = new SelectionStrategyBase[5];

			// The default selection type resolves to single selection.
			//
			if (selectionType == SelectType.Default)
				selectionType = SelectType.Single;

			int index = 0;
			// The selection manager is only handed to a strategy the first time its slot is
			// filled. Later calls reuse that strategy with the manager it was built with.
			ISelectionManager selectionManager = this.GetSelectionManagerInternal();

			switch (selectionType)
			{
				// Default was already mapped to Single above, so this label only shares the Single
				// slot.
				case SelectType.Default:
				case SelectType.Single:
					index = 0;
					if (null == this.selectionStrategies[index])
						this.selectionStrategies[index] = new SelectionStrategySingle(selectionManager);
					break;
				case SelectType.SingleAutoDrag:
					index = 1;
					if (null == this.selectionStrategies[index])
						this.selectionStrategies[index] = new SelectionStrategySingleAutoDrag(selectionManager);
					break;
				case SelectType.Extended:
					index = 2;
					if (null == this.selectionStrategies[index])
						this.selectionStrategies[index] = new SelectionStrategyExtended(selectionManager);
					break;
				case SelectType.ExtendedAutoDrag:
					index = 3;
					if (null == this.selectionStrategies[index])
						this.selectionStrategies[index] = new SelectionStrategyExtendedAutoDrag(selectionManager);
					break;
				case SelectType.None:
					index = 4;
					if (null == this.selectionStrategies[index])
						this.selectionStrategies[index] = new SelectionStrategyNone(selectionManager);
					break;
				// Values outside the listed types fall back to the Single strategy. The recursion
				// ends after one step because Single is handled above.
				default:
					return this.GetSelectionStrategy(SelectType.Single);
			}

			return this.selectionStrategies[index];
		}

		#endregion //GetSelectionStrategy

		#region ISelectionManager Members

		bool ISelectionManager.IsItemSelectableWithCurrentSelection(ISelectableItem item)
		{
			// This will never be called for columns.
			// 
            if ( null == this.pivotItem ) 
                return true;

			// With no pivot set, any item is accepted. An empty selection also drops a stale
			// pivot, so the next click starts a fresh anchor.
			if (this.selectedNodes == null || this.selectedNodes.Count == 0)
			{
				this.pivotItem = null;
                return true;
            }
          	
            // Once a pivot exists, only tree nodes can join the selection; columns and other items
            // are refused.
            if ( item as UltraTreeNode == null ) 
                return false;

            UltraTreeNode node = (UltraTreeNode)item;

			// If the nodes have the same parent, fine. Otherwise, looks up whether
			// selection across containers is allowed.
			//
            if ( node.Parent == this.pivotItem.Parent )
                return true;
			else
				return this.CanSelectAcrossCollections;
        }

		bool ISelectionManager.IsMaxSelectedItemsExceeded(ISelectableItem item)
		{
			return false;
		}

		ISelectableItem ISelectionManager.ItemNearestPoint(System.Drawing.Point point, ISelectableItem lastItem)
		{
			// Column drags never resolve to a node, and without a previous item there is nothing
			// to extend from.
			if ( lastItem as UltraTreeNodeColumn != null )
				return null;
			if ( lastItem == null )
				return null;

            NodeClientAreaUIElement nodeClientAreaUIElement;
            UltraTreeUIElement treeUIElement;

            treeUIElement = this.UIElement;

            if ( null != treeUIElement ) 
            {                
                nodeClientAreaUIElement = (NodeClientAreaUIElement)treeUIElement.GetDescendant( typeof(NodeClientAreaUIElement));

                if ( null != nodeClientAreaUIElement )
					// If the point is within a node, then select that node.
					//
                {
					UIElementsCollection childElementsCollection = nodeClientAreaUIElement.ChildElements;

					// No need to look for a mouse down element. Simply look for 
					// a node whose vertical area encompasses the mouse position.
					//
					for( int i = 0; i < childElementsCollection.Count; i++ )
					{
						TreeNodeUIElement treeNodeUIElement = childElementsCollection[i] as TreeNodeUIElement;
						if ( treeNodeUIElement != null )
						{
							Rectangle rect = treeNodeUIElement.DrawingRect;
							// Only the vertical position is compared, so a point left or right of
							// a node's text still picks that node. Both edges are inclusive, so a
							// point on a shared boundary matches the earlier child element.
							if ( point.Y >= rect.Top && point.Y <= rect.Bottom )
								return treeNodeUIElement.Node;
						}
					}
                }
                return null;
            }
			// If no node is found, then return the null meaning no new node is found.
			//
			return null;
        }
 		/// <summary>
 		/// For a column this starts a reposition drag and returns true, unless a BeforeColumnMoved
 		/// handler cancels it. For a node it only flags the drag and returns false.
 		/// </summary>
 		bool ISelectionManager.OnDragStart(ISelectableItem item, System.Drawing.Point mousePosition)
		{
			// Handle node selection.
			if ( item as UltraTreeNodeColumn != null)
			{
                UltraTreeNodeColumn col = (UltraTreeNodeColumn)item;

                BeforeColumnMovedEventArgs e = new BeforeColumnMovedEventArgs( col );

				this.FireEvent( TreeEventIds.BeforeColumnMoved, e );

                // if the canceled flag is set then return
                //
                if ( e.Cancel )
                    return false;

				// A non-null selectedColumn is what routes OnDragMove and OnDragEnd to column
				// repositioning instead of node selection.
				this.selectedColumn = item as UltraTreeNodeColumn;
				GridBagLayoutDragManager.ColumnRepositionDragStart( this.selectedColumn, mousePosition );
				if (this.IsHandleCreated)
					this.Invalidate();
				return true;
			}

			// Prohibits default selection in Single and Extended selection mode. Sets a flag
			// that the drag operation through the selection manager is in progress.
			//
			this.dragInProgress = true;

			// Fire the SelectionDragStart event.
			//
			this.FireEvent( TreeEventIds.SelectionDragStart, null );

			return false;
		}
		void ISelectionManager.OnDragMove(ref MouseMessageInfo msginfo)
		{
			if ( this.selectedColumn != null)
			{
				System.Drawing.Point tempPoint = new System.Drawing.Point(msginfo.X, msginfo.Y);
				GridBagLayoutDragManager.ColumnRepositionDragMove(tempPoint);
				return;
			}
		}
		void ISelectionManager.OnDragEnd(bool cancelled)
		{
			if ( this.selectedColumn != null)
			{
				UltraTreeNodeColumn col = this.selectedColumn;

				// Cleared before the drop is processed, so any further drag callbacks take the
				// node path.
				this.selectedColumn = null;

				// Set the cancelled flag if we are outside of the control's client rect.
				//
				Point pParm = this.PointToClient(System.Windows.Forms.Control.MousePosition);
				// Horizontal bounds come from the viewable area scaled by ZoomFactor, while
				// vertical bounds come from the main UI element. With no element, the rectangle is
				// empty and nearly any point counts as outside.
				Rectangle clientArea = Utilities.GetRectangleForZoomFactor(this.ViewableArea, this.ZoomFactor, false);
				UltraTreeUIElement mainElem = this.UIElement;

                Rectangle boundingRect = (mainElem != null) ? mainElem.Rect : Rectangle.Empty;
				if (pParm.X < clientArea.Left || pParm.X > clientArea.Right || pParm.Y < boundingRect.Top || pParm.Y > boundingRect.Bottom)
                    cancelled = true;


				if ( !cancelled )
				{
					// Move the column to the new location if it can rech there
					//
					bool moved = this.GridBagLayoutDragManager.ColumnRepositionDragEnd(pParm);
					// Metrics are bumped and AfterColumnMoved fires only when the drag manager
					// reports that the column actually moved. A drop onto its own position raises
					// no event.
					if ( moved )
					{
						this.BumpMetricsVersion();
						if (this.IsHandleCreated)
							this.Invalidate();

						AfterColumnMovedEventArgs e = new AfterColumnMovedEventArgs( col );

						this.FireEvent( TreeEventIds.AfterColumnMoved, e );
					}
				}
				else
					this.GridBagLayoutDragManager.ColumnSpanResizeDragAbort();

				return;
			}

			// Reached only for node drags; a column drag returns above and leaves this flag
			// unchanged.
			this.dragInProgress = false;
		}
		bool ISelectionManager.SelectItem(ISelectableItem item, bool clearExistingSelection)
		{

			if (item as UltraTreeNodeColumn != null)
				return false;

			if ( item.IsSelected && !clearExistingSelection )
				return false;
			// We also want to bail out if we're trying to clear the
			// selection for the only selected node because its going to just unselect
			// and then reselect the node.
			//
			if (item.IsSelected && clearExistingSelection && this.SelectedNodes.Count == 1)
				return false;
			

			// The finally block sends the accessibility notification even when InternalSelectItem
			// returns false or throws. The cast requires the item to be an UltraTreeNode.
			try
			{
				return this.InternalSelectItem(item, clearExistingSelection, true);
			}
			finally
			{
				// The accessibility events should only be fired when the selection
				// is the result of an action by the end user.
				//
				if (clearExistingSelection)
					this.AccessibilityNotifyClientsInternal(AccessibleEvents.Selection, ((UltraTreeNode)item).VisibleIndex);
				else
					this.AccessibilityNotifyClientsInternal(AccessibleEvents.SelectionAdd, ((UltraTreeNode)item).VisibleIndex);
			}
		}
 		bool ISelectionManager.UnselectItem(ISelectableItem item, bool clearExistingSelection)
		{
			if (item as UltraTreeNodeColumn != null)
				return false;
			if ( !item.IsSelected && !clearExistingSelection)
				return false;

			try
			{
				return this.InternalSelectItem(item, clearExistingSelection, false);
			}
			finally
			{
				// The accessibility events should only be fired when the selection
				// is the result of an action by the end user.
				//
				this.AccessibilityNotifyClientsInternal(AccessibleEvents.SelectionRemove, ((UltraTreeNode)item).VisibleIndex);
			}
		}

		/// <summary>
		/// Convenience overload that always repaints after selecting.
		/// </summary>
		internal bool InternalSelectItem(ISelectableItem item, bool clearExistingSelection, bool select)
		{
			return InternalSelectItem(item, clearExistingSelection,select,true);
		}

		internal bool InternalSelectItem(ISelectableItem item, bool clearExistingSelection, bool select, bool invalidate)
		{
			UltraTreeNode node = item as UltraTreeNode;

			// If node can't be selected, don't update anything.

            if ( !node.CanBeSelected(clearExistingSelection) )
                return false;

			// Calculate new selection, set selection strategy internals.
			//
			SelectedNodesCollection newSelection = this.CalcNewSelection(node, clearExistingSelection, select);



			// Then focus on this node.
			// 
			// Pass false, don't set the pivot item to the node, since this operation could
			// be done to unselect a node or select a node.
			//
			bool retVal = SelectNewSelection(newSelection,false,invalidate);
            if (retVal)
				return true;


			return false;
		}

		// Note: If selecting and clearing the existing selection, only the node we're working with
		//  remains selected at the end of the method. If this method is called to remove the selection,
		//  the node will not have been selected when the method returns.
		//
		internal SelectedNodesCollection CalcNewSelection(UltraTreeNode node, bool clearExistingSelection, bool select)
		{
			// Create the selection which will be returned
			//
			SelectedNodesCollection newSelection = new SelectedNodesCollection(true);

			// Without clearing, the new selection starts as a copy of the current one in its
			// current order. With clearing, it starts empty, so only the given node can end up in
			// it.
			if (clearExistingSelection == false)
			{
				for (int i = 0, count = this.SelectedNodes.Count; i < count; i ++)
				{
					UltraTreeNode previousItem = this.SelectedNodes[i];
					newSelection.InternalAdd(previousItem);
				}
			}

			if (select == true)
				newSelection.InternalAdd(node);
			else
				newSelection.Remove(node);

			return newSelection;
		}

		internal SelectedNodesCollection CalcNewSelectionRange(UltraTreeNode item, bool clearExistingSelection, bool select)
		{
			SelectedNodesCollection newSelection = new SelectedNodesCollection(true);

			this.CalcSelectionRange(item, ref newSelection, clearExistingSelection, select);

			return newSelection;

		}


		private void CalcSelectionRange(UltraTreeNode item, ref SelectedNodesCollection newSelection, bool clearExistingSelection, bool select)
		{
			// Selection across collections
			//
			if ( this.CanSelectAcrossCollections )
			{
				this.CalcSelectionRangeAcrossCollections(item, ref newSelection, clearExistingSelection, select);
				return;
			}

			// Index is the position within the parent's Nodes, so this range only makes sense when
			// item and pivot are siblings. IsItemSelectableWithCurrentSelection refuses a node
			// with a different parent whenever CanSelectAcrossCollections is false.
			int itemIndex = item.Index;
			int pivotIndex = this.pivotItem.Index;

			int beginIndex, endIndex;

			// The pivot is left out of the range so it can be put at position 0 below. For
			// example, pivot 2 and item 5 select 3..5, while pivot 2 and item 0 select 0..1.
			if ( itemIndex != pivotIndex )
			{
				// Indicate which item comes first by setting indexes determining
				// the beginning to end items.
				//
				if (itemIndex > pivotIndex)
				{
					beginIndex = pivotIndex + 1;
					endIndex = itemIndex;
				}
				else
				{
					beginIndex = itemIndex;
					endIndex = pivotIndex - 1;
				}


				if ( select )
				{
					// Iterate through all the items from beginning to end indicated
					// and select them. Only select enabled and visible items.
					// Takes care of any recently expanded or collapsed nodes.
					//
					TreeNodesCollection nodes;
					// Root-level nodes have no Parent; their siblings are the control's own Nodes
					// collection.
					if ( item.Parent == null )
						nodes = this.Nodes;
					else
						nodes = item.Parent.Nodes;

					for (int i = beginIndex; i <= endIndex; i ++)
					{
						UltraTreeNode node = nodes[i];
						// Disabled or hidden siblings inside the range are skipped, but they do
						// not stop the range.
						if ( node.Enabled && node.Visible )
							newSelection.InternalAdd(nodes[i]);
					}
				}
			}
			else
				beginIndex = endIndex = itemIndex;

			// If the pivot item is currently selected, then add it back to
			// the selection. We do this after selecting the range above so
			// that the pivot item is at the beginning of the selected nodes
			// collection. We do this so that the selection strategy can just
			// remove the first item when you shift select upwards. Like MFC,
			// this works since there is only one anchor, AND so is only available
			// in the extended selection mode.
			
			if ( this.pivotItem.Selected && select == true)
				newSelection.InternalInsert(0, this.pivotItem);
			

			// Add any other previous selections to the list if we aren't clearing
			// the previous selections.
			//
			if ( !clearExistingSelection )
			{
				// We use the intialSelection variable so we don't cause the
				// previous selected collection to be created if it doesn't already
				// exist
				// 
				// Check initialSelection (the selected collection before the 
				// click on the nodes)
				//
				if ( this.initialSelection != null )
				{
					// Walks the initial selection backwards and inserts each entry at 0, so the
					// original order is kept ahead of the range. For example, initial [A,B] and
					// range [C] give [B,C], then [A,B,C].
					for (int i = this.initialSelection.Count - 1; i >= 0; i -- )
					{
						// Matched by sibling Index rather than by reference.
						if( !select && this.initialSelection[i].Index == pivotIndex )
							continue; // If selection is being removed then don't include the pivot within our range.

						// Remove this item, then re-add it to the beginning of the selection.
						//
						newSelection.Remove(this.initialSelection[i]);
						// Removing first means a node that is both in the range and in the initial
						// selection appears only once, at its place in the initial order.
						newSelection.InternalInsert(0, this.initialSelection[i]);
					}
				}
			}

			// If nobody was already selected and this event was not fired to remove the selection
			// when only a single node was clicked, then add the clicked node into the range.
			//
			if ( ( this.initialSelection == null || this.initialSelection.Count == 0 )
				&& 0 == newSelection.Count && item.Selected == false )
				newSelection.InternalAdd( item );

		}


		// Selection across collections
		//
		private void CalcSelectionRangeAcrossCollections(UltraTreeNode item, ref SelectedNodesCollection newSelection, bool clearExistingSelection, bool select)
		{
			// Retrieve the visible index of the itme we're working with.
			//
			int itemIndex			= item.VisibleIndex;

			// Retrieve the visible index of the pivot item.
			//
			int pivotIndex			= this.pivotItem.VisibleIndex;

			int beginIndex, endIndex;

			// Range positions come from VisibleIndex values but are looked up in
			// VisibleNodesArray, so the two must agree. Nodes inside collapsed parents are not in
			// this range.
			ArrayList nodes = this.VisibleNodesArray;

			// If the what is being worked on is the pivot and the selection is beign 
			// removed do nothing, includes the equal case.
			//
			if ( itemIndex != pivotIndex )
			{
				// Indicate which item comes first by setting indexes determining
				// the beginning to end items.
				//
				if (itemIndex > pivotIndex)
				{
					beginIndex = pivotIndex + 1;
					endIndex = itemIndex;
				}
				else
				{
					beginIndex = itemIndex;
					endIndex = pivotIndex - 1;
				}


				if ( select )
				{
					// Iterate through all the items from beginning to end indicated
					// and select them. Only select enabled and visible items.
					// Takes care of any recently expanded or collapsed nodes.
					//
					for (int i = beginIndex; i <= endIndex; i ++)
					{
						// Across collections the test is CanBeSelected(false, false) instead of
						// the Enabled/Visible check used for siblings.
						UltraTreeNode node = nodes[i] as UltraTreeNode;
						if ( node.CanBeSelected(false, false) )
							newSelection.InternalAdd(node);
					}
				}
			}
			else
				beginIndex = endIndex = itemIndex; // to take care of empty initial selection

			// If the pivot item is currently selected, and the range selection is being added,
			// then add it back to the selection. We do this after selecting the range above so
			// that the pivot item is at the beginning of the selected nodes
			// collection. We do this so that the selection strategy can just
			// remove the first item when you shift select upwards. Like MFC,
			// this works since there is only one anchor, AND so is only available
			// in the extended selection mode.
			
			if ( this.pivotItem.Selected && select == true)
				newSelection.InternalInsert(0, this.pivotItem);
			

			// Add any other previous selections to the list if we aren't clearing
			// the previous selections.
			//
			if ( !clearExistingSelection )
			{
				// We use the intialSelection variable so we don't cause the
				// previous selected collection to be created if it doesn't already
				// exist
				// 
				// Check initialSelection (the selected collection before the 
				// click on the nodes)
				//
			if ( this.initialSelection != null )
			{
					for (int i = this.initialSelection.Count - 1; i >= 0; i -- )
					{
						// Unlike the sibling-only path, entries are inserted at 0 without first
						// being removed from newSelection.
						UltraTreeNode nodeToAdd = this.initialSelection[i];
						// Always keep the initial selected node
						//
						if( !select && nodeToAdd.VisibleIndex == pivotIndex ) 
							continue; // If selection is being removed then don't include the pivot within our range.

						// Insert the item into the new selection at the beginning of the 
						// selected nodes collection. We do it this way so that the selection strategy
						// will always remove the last item int he list, which in this case will be the initial
						// selection itme, when it is not being selected (noted by the select parameter).
						// 
						newSelection.InternalInsert(0, nodeToAdd);
					}
				}
			}

			// If nobody was already selected and this event was not fired to remove the selection
			// when only a single node was clicked, then add the clicked node into the range.
			//
			if ( ( this.initialSelection == null || this.initialSelection.Count == 0 )
				&& 0 == newSelection.Count && item.Selected == false )
				newSelection.InternalAdd( item );

		}

		/// <summary>
        /// Returns a SelectedNodesCollection that contains all the nodes in the given collection and all 
        /// their descendants
        /// </summary>
        /// <param name="selectedNodes"></param>
        /// <returns>null if the given selectedNodes collection was empty, 
        /// otherwise a new SelectedNodesCollection that has all applicable descendants</returns>       
        private SelectedNodesCollection GetSelectionWithAllDescendants(SelectedNodesCollection selectedNodes )
		{
            // Returns null for an empty selection, which makes SelectNewSelection fall back to the
            // collection it was given.
            int count = selectedNodes.Count;

            if (count == 0)
                return null;
        
            SelectedNodesCollection  newSelectedNodes = new SelectedNodesCollection(true); 

            // The walk stops when it reaches the last node of the selection. This relies on the
            // selection being ordered as it appears in the tree, and it leaves out that node's own
            // descendants.
            UltraTreeNode lastNode = selectedNodes[count - 1];

            // for each node in the list
            //
            for (int i = 0; i < count; i++)
            {
                UltraTreeNode node = selectedNodes[i];

                // Add the node itself if it can be selected
                //
                if ( node.CanBeSelected( false ) )
                    newSelectedNodes.InternalAdd(node);

                // get all the node's descendants
                //
                this.SelectAllDescendants(node, ref newSelectedNodes, lastNode);
            }

            // A false result from SelectAllDescendants only ends the walk under one top-level
            // entry. The outer loop still visits every remaining entry of the selection.
            return newSelectedNodes;
		}
        
		/// <summary>
        /// Recursively adds all the visible nodes below and including the given parentNode to the selectedNodes collection
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="selectedNodes"></param>
        /// <param name="lastNodeInSelection"></param>
        /// <returns>true to keep processing false ot end</returns> 
        private bool SelectAllDescendants(UltraTreeNode parentNode, ref SelectedNodesCollection selectedNodes, UltraTreeNode lastNodeInSelection)
		{
            // if the parent has no visible nodes then return
            //
            if (parentNode == null || !parentNode.HasVisibleNodes)
                return true;

            // Stops before descending into the last selected node, so its children are never
            // added.
            if (parentNode == lastNodeInSelection)
                return false;
            
            // Whether a subtree is walked depends on HasVisibleNodes of each parent; a parent
            // reporting false is skipped with all of its descendants. Whether each node is added
            // depends on its own CanBeSelected(false).
            TreeNodesCollection nodes = parentNode.Nodes;

            // for each node in the list
            //
            for (int i = 0, count = nodes.Count; i < count; i++)
            {
                UltraTreeNode node = nodes[i];

                // Add the node if it can be selected
                //
                if ( node.CanBeSelected( false ) )
                    selectedNodes.InternalAdd(node);

                // if this node is the last one in the selection the
                // indicate that processing is done by returning false
                //
                if (node == lastNodeInSelection)
                    return false;

                // get all the node's visible descendants
                //
                bool keepProcessing = this.SelectAllDescendants(node, ref selectedNodes, lastNodeInSelection);

                // if all decendant processing is done then end
                //
                if (!keepProcessing)
                    return false;
            }

            // indicate to the caller that this recursive iteration
            // should continue processing
            //
            return true;
        }

        /// <summary>
        /// Non-range overload, so collapsed descendants are never added on this path.
        /// </summary>
        internal bool SelectNewSelection(SelectedNodesCollection selected)
        {
            return this.SelectNewSelection(selected, false );
        }

        internal bool SelectNewSelection(SelectedNodesCollection selected, bool isRangeSelect)
        {
            return this.SelectNewSelection(selected, isRangeSelect, true);
        }

        // Call GetSelectionWithAllDescendants if the isRange parameter is true and the 
        // IncludeCollapsedDescendantsOnRangeSelection property is true
        //
        internal bool SelectNewSelection(SelectedNodesCollection selected, bool isRangeSelect, bool invalidate)
		{
			// Get a list of currently selected nodes.
			//
            SelectedNodesCollection deselectedNodesClone = this.SelectedNodes.Clone() as SelectedNodesCollection;

            // Call GetSelectionWithAllDescendants if the isRange parameter is true and the 
            // IncludeCollapsedDescendantsOnRangeSelection property is true
            //
            SelectedNodesCollection includeCollapsedDescendantsColl = isRangeSelect   &&
                                                                 this.IncludeCollapsedDescendantsOnRangeSelection == DefaultableBoolean.True ?
                                                                 this.GetSelectionWithAllDescendants ( selected): null;

            // Descendants are added only for a range select with
            // IncludeCollapsedDescendantsOnRangeSelection set to True. Otherwise, or when the
            // selection is empty, the collection passed in is used.
            SelectedNodesCollection selectionToUse = includeCollapsedDescendantsColl != null ? includeCollapsedDescendantsColl : selected;

            // The flag tells handlers whether descendants were already included, and they may
            // change it before the selection is applied.
            BeforeSelectEventArgs before_select = new BeforeSelectEventArgs(
                                                                        selectionToUse,
                                                                        includeCollapsedDescendantsColl != null );

            // A cancelled BeforeSelect returns before any node's state or SelectedNodes has
            // changed.
            this.FireEvent(TreeEventIds.BeforeSelect, before_select);

            // Only process the entire selection if the selection wasn't cancelled
            //
            if ( before_select.Cancel )
                return true;

            // Check to see if the value of the property has changed. If so, then recalculate
            // the selection to include the needed collapsed node descendents; otherwise, use
            // the collection as it was passed in.
            //
            if (isRangeSelect && before_select.IncludeCollapsedDescendantsOnRangeSelection)
            {
                // A handler may turn the option on when the property was off, so the expanded
                // collection is built here if it was not built yet. If a handler turns it off, the
                // original collection is used even when the expanded one already exists.
                if (includeCollapsedDescendantsColl == null)
                {
                    includeCollapsedDescendantsColl = this.GetSelectionWithAllDescendants(selected);
                }
                selected = includeCollapsedDescendantsColl  != null ? includeCollapsedDescendantsColl  : selected;
            }

            // Deselect all previously selected nodes.
            //
            bool retVal = false;

            // Every currently selected node is deselected first, including ones that stay
            // selected; the next loop selects them again. retVal records whether any node's state
            // actually changed.
            if (null != this.selectedNodes)
            {
                foreach (ISelectableItem item in this.selectedNodes)
                {
                    if ( ((UltraTreeNode)item).InternalSelect(false) )
                    {
                        retVal = true;
                    }
                }	// foreach()
            }

            // Select all new nodes which are scheduled to be selected.
            foreach (ISelectableItem item in selected)
            {
                if ( (item as UltraTreeNode).InternalSelect( true ) )
                {
                    retVal = true;
                }
            }

			// Copy the new selection into our selected collection.
			//
			this.SelectedNodes.CloneContents(selected);

            // When any node changed state, the child elements are dirtied so they are rebuilt with
            // the new selection. Otherwise the control is only invalidated, and only when asked
            // to.
            if (retVal)
            {
                this.UIElement.DirtyChildElements( invalidate );
            }
            else
                if (invalidate)
                    this.Invalidate();
 
            // SelectEventArgs should pass in the collection that was used for the selection
            //
            SelectEventArgs selectEvent = new SelectEventArgs(selected);
			// AfterSelect fires after SelectedNodes already holds the new contents, so handlers
			// see the final selection.
			this.FireEvent(TreeEventIds.AfterSelect, selectEvent);

            // Refresh the metrics of every newly selected and every deselected node that
			// has a selected node appearance so that it is displayed correctly.
			//
			if ( this.selectedNodes != null )
			{
				// Both counts are taken after AfterSelect, so the loop covers what the selection
				// holds once handlers have run. The second collection is the snapshot taken before
				// anything changed.
				int nowSelectedCount = this.selectedNodes.Count;
				int noLongerSelectedCount = deselectedNodesClone.Count;

				// Pass 0 covers the nodes now selected and pass 1 the nodes that were selected
				// before. A node in both is refreshed twice. For example, [A,B] changing to [B,C]
				// refreshes C, B, A, B.
				for(int j = 0; j < 2; ++j)
				{
					SelectedNodesCollection nc = (0 == j) ? this.selectedNodes : deselectedNodesClone;
					int count = (0 == j) ? nowSelectedCount : noLongerSelectedCount;

					for ( int i = 0 ; i < count ; i ++ )
					{
						UltraTreeNode nd = nc[i];

						// Only nodes with a selected-node appearance are refreshed, since only
						// their metrics depend on being selected.
						if ( nd.HasSelectedNodeAppearance )
						{
							nd.RefreshMetrics();

							UIElement elem = nd.UIElement;
							if ( elem != null )
								elem.DirtyChildElements();
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// The pivot is the anchor for shift-range selection. Column items never become the pivot.
		/// </summary>
		void ISelectionManager.SetPivotItem(ISelectableItem item, bool IsRangeSelect)
		{
			if (item as UltraTreeNodeColumn != null)
				return;

			ISelectableItem oldPivot = this.pivotItem;

			// During a range select an existing pivot is kept, so successive shift-clicks extend
			// from the same anchor.
			if ( IsRangeSelect && oldPivot != null )
				return;

			this.pivotItem = item as UltraTreeNode;
		}

		void ISelectionManager.SetInitialSelection(ISelectableItem item)
		{
            // Snapshot of the selection taken before the click, used by the range calculations. It
            // stays null when the selected collection was never created, so no empty collection is
            // created just for this.
            this.initialSelection = this.selectedNodes == null ? null : this.selectedNodes.Clone() as SelectedNodesCollection;
		}

		void ISelectionManager.TranslateItem(ref ISelectableItem item)
		{
			// This method really isn't necessary for UltraTreeNode controls, since UltraTreeNodes
			// of this point have no need for UI association, unlike UltraGridRows. The UI
			// association is used to find the RowEnumerator of a row.
			//
		}

		bool ISelectionManager.SelectRange(ISelectableItem item, bool clearExistingSelection)
		{
			// This should never be called. It's used to select an entire
			// range only when the UIElement is non null apparently.
			//
			if (item as UltraTreeNodeColumn != null)
				return false;

			// Quit if the given item cannot be selected.
			//
			ISelectionManager selMgr = this as ISelectionManager;
			if ( !selMgr.IsItemSelectableWithCurrentSelection(item) )
				return false;

			try 
			{
				// If the pivot item hasn't been set, then the user is trying to create a range
				// selection in the first place! So, start the range selection off with the item given;
				//

              	if ( this.pivotItem == null ) 
                	this.pivotItem = this.ActiveNode;
			
				// With no pivot and no active node to fall back on, nothing is selected, yet the
				// call still reports true.
				if ( this.pivotItem != null ) 
					return this.InternalSelectRange( item, clearExistingSelection, true );

				return true;
			} 
			finally
			{
				// The accessibility events should only be fired when the selection
				// is the result of an action by the end user.
				//
				this.AccessibilityNotifyClientsInternal(AccessibleEvents.SelectionWithin, 0);
			}
		}

  		bool ISelectionManager.UnselectRange(ISelectableItem item, bool clearExistingSelection)
		{
			// This should never be called. It's used to select an entire
			// range only when the UIElement is non null apparently.
			//
			if (item as UltraTreeNodeColumn != null)
				return false;

			// Unselecting a range skips the selectability check and the ActiveNode fallback that
			// SelectRange performs.
			return InternalSelectRange(item, clearExistingSelection, false);
		}

		internal bool InternalSelectRange(ISelectableItem item, bool clearExistingSelection, bool select)
		{
			// remember the last inserted one
			UltraTreeNode lastInsertedNode = (UltraTreeNode)item;

			// If the node isn't valid, don't select it.
			if( !lastInsertedNode.EnabledResolved )
				return false;

			// Always routed through SelectNewSelection with isRangeSelect true, so collapsed
			// descendants can be added.
			SelectedNodesCollection newSelection = this.CalcNewSelectionRange(lastInsertedNode, clearExistingSelection, select);

            bool retVal = SelectNewSelection(newSelection, true);

            if (retVal)
				return true;

			
			return false;
		}


        #endregion // ISelectionManager Members
    }
}
