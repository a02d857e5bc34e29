using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Drawing;

using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms.Layout;
using Infragistics.Win.Layout;
using Infragistics.Shared;
using System.Configuration;

namespace Infragistics.Win.UltraWinTree
{
    #region UltraTree

	[System.ComponentModel.DefaultEvent("AfterSelect")]
    [ToolboxBitmap(typeof(UltraTree), "ToolboxBitmaps.CLR2.UltraTree.png"),
	System.ComponentModel.Designer( "Infragistics.Win.UltraWinTree.Design.UltraTreeDesigner, " + Infragistics.Shared.AssemblyRef.Win_UltraWinTree_Design, typeof(System.ComponentModel.Design.IDesigner) ), 
	LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider)),
    DefaultProperty("Nodes"),
    UltraLicense("UltraTree"),
    LocalizedDescription("LD_UltraTree")
	, ComplexBindingProperties("DataSource", "DataMember")
	, System.ComponentModel.Design.Serialization.DesignerSerializer("Infragistics.Win.UltraWinTree.TreeCodeDomSerializer, " + Infragistics.Shared.AssemblyRef.Win_UltraWinTree_Design, "System.ComponentModel.Design.Serialization.CodeDomSerializer, " + Infragistics.Shared.AssemblyRef.SystemDesign)
    ]
    public partial class UltraTree : UltraControlBase, Win.Touch.IGestureConsumer, Infragistics.Shared.IUltraLicensedComponent, 
        ISelectionManager, System.ComponentModel.ISupportInitialize, IScrollableControl, ISilentTextBoxOwner, IImageListProvider, Design.ITreeDesignInfo, 
        System.Configuration.IPersistComponentSettings, IValidatorClient
	{
		#region Constants

		internal const int DEFAULT_IMAGES_SIZE = 16;

		internal const int HORIZONTAL_SCROLL_SMALL_CHANGE	= 16;
		internal const int HORIZONTAL_SCROLL_TIMER_MAX_INTERVAL = 250;
		internal const int DEFAULT_INDENT = 19;
		internal const int DEFAULT_IMAGE_PADDING = 3;

		internal const int KEYBOARD_SEARCH_INTERVAL = 500;

		private const int autoDragScrollThreshold = 15;
		internal const bool defaultSynchronizeCurrencyManager = false;

		internal const ShowBandNodes defaultShowBandNodes = ShowBandNodes.OnlyForSiblingBands;

		#endregion Constants

		#region Private Members

		// Variables
		private Infragistics.Shared.UltraLicense	license					= null;
		private UltraTreeUIElement				        element					= null;
		private UIElementBorderStyle                borderStyle				= UIElementBorderStyle.Inset; 
		private TreeNodesCollection			            nodes		            = null;
		private Override						    overrideObj				= null;
		private Infragistics.Shared.SubObjectPropChangeEventHandler		subObjectPropChangeHandler;

		private int								nextNodeIndex			= 0;
		
		private UltraTreeNode			activeNode				= null;
		private UltraTreeNode			hotTrackingNode			= null;

		// SelectedNodesCollection
		private	SelectedNodesCollection			initialSelection		= null;

		// this holds all the selected nodes
		private	SelectedNodesCollection			selectedNodes			= null;

		// holds the currently selected item
		internal UltraTreeNode			pivotItem				= null;

		private ISelectionStrategyFilter selectionStrategyFilter = null;

		private NodeConnectorStyle				nodeConnectorStyle;
		private System.Windows.Forms.ImageList	imageList				= null;
		private NodeLevelOverridesCollection	nodeLevelOverrides		= null;

		// AppearanceHolder
		private AppearanceHolder			appearanceHolder			= null;

		// Collection of Appearances
		private AppearancesCollection		appearances					= null;

		// ScrollbarControl
		private ScrollbarControl				scrollbarControl	= null;

		// Key Action Mappings
		private TreeKeyActionMappings	keyActionMappings										= null;
	
		private UltraTreeNode							topNode						            = null;

		internal LabelEditNodeBase					labelEditNode				            = null;

		// event manager
		private TreeEventManager						eventManager						= null;

        private System.Collections.Specialized.HybridDictionary						    treeNodeKeys				 = new System.Collections.Specialized.HybridDictionary();

		private bool							initializing				 = false;

		private Infragistics.Win.UltraWinScrollBar.ScrollBarLook	scrollbarLook	 = null;

		internal System.EventHandler			keyboardTimerTickHandler	 = null;

        internal System.Windows.Forms.Timer keyboardTimer = null;

		internal EventHandler					dragHoverTimerTickHandler	 = null;

        internal System.Windows.Forms.Timer                 dragHoverTimer               = null;

		internal const int			AUTO_DRAG_HOVER_INTERVAL_DEFAULT = 2000;

		internal UltraTreeNode						lastHoverNode;
		internal bool								dragInProgress				 = false;

		// Custom Tool Tips
		internal ToolTip							toolTip						 = null;

		private bool							fullRowSelect				= false;
		
		// Workaround for .NET 2005 bug with RightToLeft and IM Editors.
		private string							oldLabelEditText			= null;

		private VisibleNodesManager				visibleNodesManager			= null;

		private uint							verticalPositionVersion		= 0;

		private bool							isScrollingVertically		= false;

		private bool isOnNodePropertyEditor = false;

		private bool isInExternalDragDropOperation = false;


		// EditorWithText
		private EditorWithText			defaultEditor		= null;
		private UltraTreeEditorOwner	editorOwner			= null;

		private	bool			inBeginEdit			= false;
		private	bool			inEndEdit			= false;

		// NOTE - display tip stuff
		private UltraTreeNode			showingTipForNode = null;

		private bool		isDeserializing;

		private System.Windows.Forms.Timer            mouseDownTimer;

		private System.WeakReference editorControlForm = null;

		// Added flag to keep track if we have painted
		private bool hasPainted = false;

		// support for saving settings
		private bool saveSettings = false;
		private UltraTree.UltraTreeApplicationSettings settings = null;
		private SaveSettingsFormat saveSettingsFormat;

		private UltraTreeColumnSettings	columnSettings			= null;

		private UltraTreeNodeColumn				selectedColumn		= null;

		private UltraTree.UltraTreeGridBagLayoutDragManager gridBagLayoutDragManager = null;
		private System.Windows.Forms.Cursor                 spanResizeCursorVert     = null;
		private System.Windows.Forms.Cursor                 spanResizeCursorHorz     = null;

		private bool							synchronizeCurrencyManager	= defaultSynchronizeCurrencyManager;

		private ViewStyle                       viewStyle = ViewStyle.SingleBand;

		private EditorWithText			defaultCellEditor			= null;

		private PropertyDescriptorManager propertyDescriptorManager = null;
		private int internalDesignerChangeNotificationsDisabled = 0;
		internal bool inSetBindingManagerPosition = false;

		// we need to know whether or not we have nodes with an
		// associated datasource
		private int                             boundRootDescendantCount = 0;


		private int								columnStructureVersion = 0;
		private bool                            forceSpanResizeMode = false;
	    private bool                            preventColumnOverlap = false;

        // we need to know what cell is in edit mode
        private UltraTreeNodeColumn activeCellColumn = null;

        private bool activeCellEditValueChanged = false;

        private bool isEditorInputKey = false;

        private bool cancelNextActivation = false;

        private int sortVersion = 0;

		private bool optimizeElementRegeneration = false;

		private SelectionBehavior selectionBehavior;
		private DefaultableBoolean includeCollapsedDescendantsOnRangeSelection = DefaultableBoolean.Default;

		private SelectionStrategyBase[] selectionStrategies;
        
		#region Style
		internal const HideExpansionIndicators defaultHideExpansionIndicators = HideExpansionIndicators.Default;
		internal const HideExpansionIndicators defaultHideExpansionIndicatorsStandard = HideExpansionIndicators.Default;

		internal const int				defaultExpansionIndicatorPadding = -1; // Padding is handled differently
		private const int				defaultExpansionIndicatorPaddingStandard = 5;
		private const int				defaultExpansionIndicatorPaddingWindowsVista = 4;

		private UltraTreeDisplayStyle displayStyle;
		private DefaultableBoolean drawsFocusRect = DefaultableBoolean.Default;
		private Image expansionIndicatorImageCollapsed;
		private Image expansionIndicatorImageExpanded;
		private Image expansionIndicatorImageCollapsedHotTracked;
		private Image expansionIndicatorImageExpandedHotTracked;
		private HideExpansionIndicators hideExpansionIndicators = HideExpansionIndicators.Default;
		#endregion //Style

        #region Image Container and Data Indicator
        private const short expansionIndicatorAlphaFadeOutIncrement = 15;
        private const short expansionIndicatorAlphaFadeInIncrement = 60;

        private List<ExpansionIndicatorUIElement> expansionIndicatorUIElementList = null;

        private const int horizontalScrollAnimationIncrement = 6;

        private DefaultableBoolean autoScrollHorizontal;

        private bool isMouseOverControl = false;

        private System.Windows.Forms.Timer expansionIndicatorAnimationTimer = null;

        // this timer is shared by horizontal scrolling with the mouse wheel
        // and by horizontal scrolling with the expansion indicator when the
        // mouse is hovering over one
        //
        private System.Windows.Forms.Timer  horizontalScrollAnimationTimer = null;

        private UltraTreeNode.BringIntoViewInfo				pendingBringIntoViewInfo = null;
        #endregion // Image Container and Data Indicator

		#region BorderStyleNodeVersion

		private int					borderStyleNodeVersion = 0;

		#endregion

		#region KeyMessageType
		// Used in KeyActionMappings to determine if the key was processed by an IME.
		// 
		private KeyMessageType keyMessageType = KeyMessageType.None;
		#endregion

		#region IsInOnLeave
		private bool isInOnLeave = false;
		#endregion
        
		#region Touch support
		private int mouseWheelBuffer;
        #endregion

		#region Tooltips

		#region lastTooltipNodeElementEntered

		// This is the last element in the tree that had a ToolTip associated with it
		private NodeSelectableAreaUIElement lastTooltipNodeElementEntered = null;

		#endregion // lastTooltipNodeElementEntered

		#endregion //Tooltips

		#region Touch Support
		private DefaultableBoolean				gesturesEnabled;
		#endregion //Touch Support

	    #region Printing

	    private UltraTreePrintDocument printDocument = null;

	    #endregion // Printing

        internal bool preventSorting = false;

		private WeakReference okToStartTimerNode;
		private WeakReference timerNode;
		#endregion Private Members

        // Prevents odd behavior when PropChange notification 
        // occurs while the PropertyDescriptors are being retrieved.
        internal bool preventPropChangeNotification;

		#region Public methods

		#region Load/Save


		/// <summary>
		/// Loads and restores the control's state from a stream.
		/// </summary>
		/// <param name="stream">Stream from which to load data.</param>
		public void LoadFromXml(System.IO.Stream stream)
		{
			this.LoadFromXmlHelper(stream);
		}

		/// <summary>
		/// Loads and restores the control's state from a file.
		/// </summary>
		/// <param name="filename">File from which to load data.</param>
		public void LoadFromXml(string filename)
		{
			System.IO.FileStream stream = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read);
			try
			{
				this.LoadFromXmlHelper(stream);
			}
			finally
			{
				stream.Close();
			}
		}

		private void LoadFromXmlHelper(System.IO.Stream stream)
		{
			System.Runtime.Serialization.Formatters.Soap.SoapFormatter soap = new System.Runtime.Serialization.Formatters.Soap.SoapFormatter();
			soap.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
			System.Runtime.Serialization.IFormatter formatter = soap;
			this.LoadHelper(stream, formatter);
		}

		/// <summary>
		/// Saves the control's current state to a stream.
		/// </summary>
		/// <param name="stream">Stream to which the data will be saved.</param>
		public void SaveAsXml(System.IO.Stream stream)
		{
			this.SaveAsXmlHelper(stream);
		}

		/// <summary>
		/// Saves the control's current state to a file.
		/// </summary>
		/// <param name="filename">File to which the data will be saved.</param>
		public void SaveAsXml(string filename)
		{
			System.IO.FileStream stream = new System.IO.FileStream(filename, System.IO.FileMode.Create, System.IO.FileAccess.Write);
			try
			{
				this.SaveAsXmlHelper(stream);
			}
			finally
			{
				stream.Close();
			}
		}

		private void SaveAsXmlHelper(System.IO.Stream stream)
		{
			UltraTreeStreamer streamer = new UltraTreeStreamer(this);

			System.Runtime.Serialization.StreamingContext context = new System.Runtime.Serialization.StreamingContext(
				System.Runtime.Serialization.StreamingContextStates.Persistence, streamer);

			System.Runtime.Serialization.Formatters.Soap.SoapFormatter soap =
				new System.Runtime.Serialization.Formatters.Soap.SoapFormatter(null, context);

			soap.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;

			System.Runtime.Serialization.IFormatter formatter = soap;

			this.SaveHelper(stream, streamer, formatter);
		}

		/// <summary>
		/// Loads component settings from an xml string
		/// </summary>
		/// <returns>True if settings were loaded</returns>
		private bool LoadComponentSettingsFromXml()
		{
			bool retVal = false;
			string xmlData = this.Settings.XmlData;
			if (null != xmlData && xmlData.Length > 0)
			{
				
				using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
				{
					System.IO.StreamWriter writer = new System.IO.StreamWriter(stream);
					writer.Write(xmlData);
					writer.Flush();

					stream.Position = 0;

					try
					{
						this.LoadFromXml(stream);
						retVal = true;
					}
					catch
					{
					}
				}
			}

			return retVal;
		}

		#endregion //Load/Save


		#region FireEvent
		/// <summary>
		/// Fires the specified event.
		/// </summary>
		/// <param name="id">The event id</param>
		/// <param name="e">The event args</param>
		internal void FireEvent( TreeEventIds id, System.EventArgs e )
		{
			if ( this.Initializing )
				return;
	
			if ( !this.EventManager.CanFireEvent( id ) )
				return;
	
			if ( !System.Enum.IsDefined( typeof( TreeEventIds ), id ) )
				return;

			this.EventManager.IncrementInProgress( id );

			try
			{
				switch ( id )
				{
					case TreeEventIds.AfterActivate:
						this.OnAfterActivate((NodeEventArgs)e);
						break;

					case TreeEventIds.AfterCheck:
						this.OnAfterCheck((NodeEventArgs)e);
						break;

					case TreeEventIds.AfterCollapse:
						this.OnAfterCollapse((NodeEventArgs)e);
						break;

					case TreeEventIds.AfterCopy:
						this.OnAfterCopy((AfterCopyEventArgs)e);
						break;

					case TreeEventIds.AfterCut:
						this.OnAfterCut((AfterCutEventArgs)e);
						break;

					case TreeEventIds.AfterDelete:
						this.OnAfterDelete(e);
						break;

					case TreeEventIds.AfterExpand:
						this.OnAfterExpand((NodeEventArgs)e);
						break;

					case TreeEventIds.AfterLabelEdit:
						this.OnAfterLabelEdit((NodeEventArgs)e);
						break;

					case TreeEventIds.AfterPaste:
						this.OnAfterPaste((AfterPasteEventArgs)e);
						break;

					case TreeEventIds.AfterSelect:
						this.OnAfterSelect((SelectEventArgs)e );
						break;

					case TreeEventIds.BeforeActivate:
						this.OnBeforeActivate((CancelableNodeEventArgs)e);
						break;

					case TreeEventIds.BeforeCheck:
						this.OnBeforeCheck((BeforeCheckEventArgs)e);
						break;

					case TreeEventIds.BeforeCollapse:
						this.OnBeforeCollapse((CancelableNodeEventArgs)e);
						break;

					case TreeEventIds.BeforeCopy:
						this.OnBeforeCopy((BeforeCopyEventArgs)e);
						break;

					case TreeEventIds.BeforeCut:
						this.OnBeforeCut((BeforeCutEventArgs)e);
						break;

					case TreeEventIds.BeforeDelete:
						this.OnBeforeDelete((BeforeNodesDeletedEventArgs)e);
						break;

					case TreeEventIds.BeforeExpand:
						this.OnBeforeExpand((CancelableNodeEventArgs)e);
						break;

					case TreeEventIds.BeforeLabelEdit:
						this.OnBeforeLabelEdit((CancelableNodeEventArgs)e);
						break;

					case TreeEventIds.BeforePaste:
						this.OnBeforePaste((BeforePasteEventArgs)e);
						break;

					case TreeEventIds.BeforeSelect:
						this.OnBeforeSelect((BeforeSelectEventArgs)e);
						break;

					case TreeEventIds.PasteError:
						this.OnPasteError((PasteErrorEventArgs)e);
						break;

					case TreeEventIds.SelectionDragStart:
						this.OnSelectionDragStart();
						break;

					case TreeEventIds.ValidateLabelEdit:
						this.OnValidateLabelEdit((ValidateLabelEditEventArgs)e);
						break;

					case TreeEventIds.Scroll:
						this.OnScroll((TreeScrollEventArgs) e);
						break;

					case TreeEventIds.AfterNodeLayoutItemResize:
						this.OnAfterNodeLayoutItemResize((AfterNodeLayoutItemResizeEventArgs) e);
						break;
					
					case TreeEventIds.AfterSortChange:
						this.OnAfterSortChange((AfterSortChangeEventArgs)e);
						break;

                    case TreeEventIds.BeforeNodeLayoutItemResize:
                        this.OnBeforeNodeLayoutItemResize((BeforeNodeLayoutItemResizeEventArgs)e);
						break;

					case TreeEventIds.BeforeSortChange:
						this.OnBeforeSortChange((BeforeSortChangeEventArgs)e);
						break;

					case TreeEventIds.InitializeDataNode:
						this.OnInitializeDataNode((InitializeDataNodeEventArgs)e);
						break;
					
					case TreeEventIds.BeforeDataNodesCollectionPopulated:
						this.OnBeforeDataNodesCollectionPopulated((BeforeDataNodesCollectionPopulatedEventArgs)e);
						break;

					case TreeEventIds.AfterDataNodesCollectionPopulated:
						this.OnAfterDataNodesCollectionPopulated((AfterDataNodesCollectionPopulatedEventArgs)e);
						break;

					case TreeEventIds.ColumnSetGenerated:
						this.OnColumnSetGenerated((ColumnSetGeneratedEventArgs)e);
						break;

					case TreeEventIds.BeforeColumnMoved:
						this.OnBeforeColumnMoved((BeforeColumnMovedEventArgs)e);
						break;

					case TreeEventIds.AfterColumnMoved:
						this.OnAfterColumnMoved((AfterColumnMovedEventArgs)e);
						break;

					case TreeEventIds.BeforeNodeLayoutItemSpanResize:
						this.OnBeforeNodeLayoutItemSpanResize((BeforeNodeLayoutItemSpanResizeEventArgs)e);
						break;

					case TreeEventIds.AfterNodeLayoutItemSpanResize:
						this.OnAfterNodeLayoutItemSpanResize((AfterNodeLayoutItemSpanResizeEventArgs)e);
						break;

					// Columns support
					case TreeEventIds.BeforeCellActivate:
						this.OnBeforeCellActivate( (BeforeCellActivateEventArgs)e );
						break;

					case TreeEventIds.AfterCellActivate:
						this.OnAfterCellActivate( e );
						break;
					
					case TreeEventIds.BeforeCellDeactivate:
						this.OnBeforeCellDeactivate( (BeforeCellDeactivateEventArgs)e );
						break;

					case TreeEventIds.BeforeCellEnterEditMode:
						this.OnBeforeCellEnterEditMode( (BeforeCellEnterEditModeEventArgs)e );
						break;

					case TreeEventIds.AfterCellEnterEditMode:
						this.OnAfterCellEnterEditMode( (AfterCellEnterEditModeEventArgs)e );
						break;
					
					case TreeEventIds.BeforeCellExitEditMode:
						this.OnBeforeCellExitEditMode( (BeforeCellExitEditModeEventArgs )e );
						break;
					
					case TreeEventIds.AfterCellExitEditMode:
						this.OnAfterCellExitEditMode( (AfterCellExitEditModeEventArgs)e );
						break;
					
					case TreeEventIds.CellValueChanged:
						this.OnCellValueChanged( (CellValueChangedEventArgs)e );
						break;

					case TreeEventIds.DataError:
						this.OnDataError( (DataErrorEventArgs)e );
						break;

					case TreeEventIds.CellValidationError:
						this.OnCellValidationError( (CellValidationErrorEventArgs)e );
						break;

					// Node data source integration
					case TreeEventIds.BeforeNodeUpdate:
						this.OnBeforeNodeUpdate((CancelableNodeEventArgs)e);
						break;

					case TreeEventIds.AfterNodeUpdate:
						this.OnAfterNodeUpdate((NodeEventArgs)e);
						break;

					case TreeEventIds.BeforeNodeCancelUpdate:
						this.OnBeforeNodeCancelUpdate((CancelableNodeEventArgs)e);
						break;

					case TreeEventIds.AfterNodeCancelUpdate:
						this.OnAfterNodeCancelUpdate((NodeEventArgs)e);
						break;
				}
			}
			finally
			{
				this.EventManager.DecrementInProgress( id );
			}
		} 
	
		#endregion // FireEvent
    
		#endregion Public methods

		#region Public Events

		#region Before/After Changed
        /// <summary>
        /// Occurs after the tree is the active tree. 
        /// </summary>
        /// <remarks>
        /// The event is not fired when Activate is called when the tree was active anyways.
        /// </remarks>
		[LocalizedDescription("LD_UltraTree_E_AfterActivate")]
		public event AfterNodeChangedEventHandler AfterActivate
		{
			add
			{
				this.EventsOptimized.AddHandler(UltraTree.EVENT_AFTERACTIVATE, value);
			}
			remove
			{
				this.EventsOptimized.RemoveHandler(UltraTree.EVENT_AFTERACTIVATE, value);
			}
		}

		/// <summary>
		/// Occurs after the node's check state is changed. 
		/// </summary>
		[LocalizedDescription("LD_UltraTree_E_AfterCheck")]
		public event AfterNodeChangedEventHandler AfterCheck
		{
			add
			{
				this.EventsOptimized.AddHandler(UltraTree.EVENT_AFTERCHECK, value);
			}
			remove
			{
				this.EventsOptimized.RemoveHandler(UltraTree.EVENT_AFTERCHECK, value);
			}
		}
	
		/// <summary>
		/// Occurs after the node is collapsed.
		/// </summary>
		[LocalizedDescription("LD_UltraTree_E_AfterCollapse")]
		public event AfterNodeChangedEventHandler AfterCollapse
		{
			add
			{
				this.EventsOptimized.AddHandler(UltraTree.EVENT_AFTERCOLLAPSE, value);
			}
			remove
			{
				this.EventsOptimized.RemoveHandler(UltraTree.EVENT_AFTERCOLLAPSE, value);
			}
		}

		/// <summary>
		/// Occurs after a selection in the tree is copied. 
		/// </summary>
		/// <remarks>
		/// <seealso cref="BeforeCopy"/>
		/// <seealso cref="AfterCut"/>
        /// <seealso cref="AfterPaste"/> 
        /// </remarks>
		[LocalizedDescription("LD_UltraTree_E_AfterCopy")]
		public event AfterCopyEventHandler AfterCopy
		{
			add
			{
				this.EventsOptimized.AddHandler(UltraTree.EVENT_AFTERCOPY, value);
			}
			remove
			{
				this.EventsOptimized.RemoveHandler(UltraTree.EVENT_AFTERCOPY, value);
			}
		}

		/// <summary>
		/// Occurs after a selection in the tree is cut. 
		/// </summary>
		/// <remarks>
		/// <seealso cref="BeforeCut"/>
		/// <seealso cref="AfterCopy"/>
        /// <seealso cref="AfterPaste"/> 
        /// </remarks>
		[LocalizedDescription("LD_UltraTree_E_AfterCut")]
		public event AfterCutEventHandler AfterCut
		{
			add
			{
				this.EventsOptimized.AddHandler(UltraTree.EVENT_AFTERCUT, value);
			}
			remove
			{
				this.EventsOptimized.RemoveHandler(UltraTree.EVENT_AFTERCUT, value);
			}
		}

		/// <summary>
		/// Occurs after the method specified in a BeforeDelete event handler is run.  
		/// </summary>
		[LocalizedDescription("LD_UltraTree_E_AfterDelete")]
		public event ChangedEventHandler AfterDelete
		{
			add
			{
				this.EventsOptimized.AddHandler(UltraTree.EVENT_AFTERDELETE, value);
			}
			remove
			{
				this.EventsOptimized.RemoveHandler(UltraTree.EVENT_AFTERDELETE, value);
			}
		}
	
		/// <summary>
		/// Occurs after the node is expanded. 
		/// </summary>
		[LocalizedDescription("LD_UltraTree_E_AfterExpand")]
		public event AfterNodeChangedEventHandler AfterExpand
		{
			add
			{
				this.EventsOptimized.AddHandler(UltraTree.EVENT_AFTEREXPAND, value);
			}
			remove
			{
				this.EventsOptimized.RemoveHandler(UltraTree.EVENT_AFTEREXPAND, value);
			}
		}

		/// <summary>
		/// Occurs after a node label is edited by the user. 
		/// </summary>
		/// <remarks>
		/// AllowLabelEdit specifies whether the tree allows editing of labels for all nodes.
		/// You can also customize the ability to edit on a node level with AllowLabelEditOverride.
		/// An AfterLabelEdit event occurs when the user commits a label edit operation, which occurs when the user 
		/// presses ENTER or clicks elsewhere with the mouse.
		/// </remarks>
		[LocalizedDescription("LD_UltraTree_E_AfterLabelEdit")]
		public event AfterNodeChangedEventHandler AfterLabelEdit
		{
			add
			{
				this.EventsOptimized.AddHandler(UltraTree.EVENT_AFTERLABELEDIT, value);
			}
			remove
			{
				this.EventsOptimized.RemoveHandler(UltraTree.EVENT_AFTERLABELEDIT, value);
			}
		}

		/// <summary>
		/// Occurs after a selection in the tree is pasted. 
		/// </summary>
		/// <remarks>
		/// <seealso cref="BeforePaste"/>
		/// <seealso cref="AfterCut"/>
		/// <seealso cref="AfterCopy"/>
        /// </remarks>
		[LocalizedDescription("LD_UltraTree_E_AfterPaste")]
		public event AfterPasteEventHandler AfterPaste
		{
			add
			{
				this.EventsOptimized.AddHandler(UltraTree.EVENT_AFTERPASTE, value);
			}
			remove
			{
				this.EventsOptimized.RemoveHandler(UltraTree.EVENT_AFTERPASTE, value);
			}
		}

		/// <summary>
		/// Occurs after a node is selected. 
		/// </summary>
		[LocalizedDescription("LD_UltraTree_E_AfterSelect")]
		public event AfterNodeSelectEventHandler AfterSelect
		{
			add
			{
				this.EventsOptimized.AddHandler(UltraTree.EVENT_AFTERSELECT, value);
			}
			remove
			{
				this.EventsOptimized.RemoveHandler(UltraTree.EVENT_AFTERSELECT, value);
			}
		}

        /// <summary>
        /// Occurs when the tree is about to be activated. 
        /// </summary>
        /// <remarks>
        /// Use the Activate(UltraTreeNode) method to activate a specific node.
        /// Use the Activate() method to activate the tree without affecting the active node.
        /// <para class="body">The event is not fired when the tree is already active</para>
        /// </remarks>
		[LocalizedDescription("LD_UltraTree_E_BeforeActivate")]
		public event BeforeNodeChangedEventHandler BeforeActivate
		{
			add
			{
				this.EventsOptimized.AddHandler(UltraTree.EVENT_BEFOREACTIVATE, value);
			}
			remove
			{
				this.EventsOptimized.RemoveHandler(UltraTree.EVENT_BEFOREACTIVATE, value);
			}
		}

		/// <summary>
		/// Occurs before a check box is checked in the control. 
		/// </summary>
		[LocalizedDescription("LD_UltraTree_E_BeforeCheck")]
		public event BeforeCheckEventHandler BeforeCheck
		{
			add
			{
				this.EventsOptimized.AddHandler(UltraTree.EVENT_BEFORECHECK, value);
			}
			remove
			{
				this.EventsOptimized.RemoveHandler(UltraTree.EVENT_BEFORECHECK, value);
			}
		}
	
		/// <summary>
		/// Occurs before a tree node collapses. 
		/// </summary>
		[LocalizedDescription("LD_UltraTree_E_BeforeCollapse")]
		public event BeforeNodeChangedEventHandler BeforeCollapse
		{
			add
			{
				this.EventsOptimized.AddHandler(UltraTree.EVENT_BEFORECOLLAPSE, value);
			}
			remove
			{
				this.EventsOptimized.RemoveHandler(UltraTree.EVENT_BEFORECOLLAPSE, value);
			}
		}

		/// <summary>
		/// Occurs before a selection in the tree is copied. 
		/// </summary>
		/// <remarks>
		/// <seealso cref="AfterCopy"/>
		/// <seealso cref="BeforeCut"/>
		/// <seealso cref="BeforePaste"/>
        /// </remarks>
		[LocalizedDescription("LD_UltraTree_E_BeforeCopy")]
		public event BeforeCopyEventHandler BeforeCopy
		{
			add
			{
				this.EventsOptimized.AddHandler(UltraTree.EVENT_BEFORECOPY, value);
			}
			remove
			{
				this.EventsOptimized.RemoveHandler(UltraTree.EVENT_BEFORECOPY, value);
			}
		}

		/// <summary>
		/// Occurs before a selection in the tree is cut. 
		/// </summary>
		/// <remarks>
		/// <seealso cref="AfterCut"/>
		/// <seealso cref="BeforeCopy"/>
		/// <seealso cref="BeforePaste"/>
        /// </remarks>
		[LocalizedDescription("LD_UltraTree_E_BeforeCut")]
		public event BeforeCutEventHandler BeforeCut
		{
			add
			{
				this.EventsOptimized.AddHandler(UltraTree.EVENT_BEFORECUT, value);
			}
			remove
			{
				this.EventsOptimized.RemoveHandler(UltraTree.EVENT_BEFORECUT, value);
			}
		}

		/// <summary>
		/// Occurs before a node is deleted.  
		/// </summary>
		[LocalizedDescription("LD_UltraTree_E_BeforeDelete")]
		public event BeforeNodeDeleteChangedEventHandler BeforeDelete
		{
			add
			{
				this.EventsOptimized.AddHandler(UltraTree.EVENT_BEFOREDELETE, value);
			}
			remove
			{
				this.EventsOptimized.RemoveHandler(UltraTree.EVENT_BEFOREDELETE, value);
			}
		}

        /// <summary>
        /// Occurs when a node's label is about to be edited. 
        /// </summary>
        /// <remarks>
        /// AllowLabelEdit specifies whether the tree allows editing of labels for all nodes.
        /// You can also customize the ability to edit on a node level with AllowLabelEditOverride.
        /// <para class="body">An BeforeLabelEdit event occurs when the user begins label editing a node by:
        /// <ul>
        /// <li>Selecting a node and then clicking on the node again.</li>
        /// <li>Selecting a node and then pressing F2.</li>
        /// <li>Selecting a node and then using the keyboard to enter characters.</li>
        /// <li>Holding down the CTRL key and double clicking on a node with the mouse button.</li>
        /// </ul></para>
        /// </remarks>
		[LocalizedDescription("LD_UltraTree_E_BeforeLabelEdit")]
		public event BeforeNodeChangedEventHandler BeforeLabelEdit
		{
			add
			{
				this.EventsOptimized.AddHandler(UltraTree.EVENT_BEFORELABELEDIT, value);
			}
			remove
			{
				this.EventsOptimized.RemoveHandler(UltraTree.EVENT_BEFORELABELEDIT, value);
			}
		}

		/// <summary>
		/// Occurs before a node is expanded.
		/// </summary>
		[LocalizedDescription("LD_UltraTree_E_BeforeExpand")]
		public event BeforeNodeChangedEventHandler BeforeExpand
		{
			add
			{
				this.EventsOptimized.AddHandler(UltraTree.EVENT_BEFOREEXPAND, value);
			}
			remove
			{
				this.EventsOptimized.RemoveHandler(UltraTree.EVENT_BEFOREEXPAND, value);
			}
		}
        
		/// <summary>
		/// Occurs before the selection in the tree is pasted. 
		/// </summary>
		/// <remarks>
		/// <seealso cref="AfterPaste"/>
		/// <seealso cref="BeforeCut"/>
		/// <seealso cref="BeforeCopy"/>
        /// </remarks>
		[LocalizedDescription("LD_UltraTree_E_BeforePaste")]
		public event BeforePasteEventHandler BeforePaste
		{
			add
			{
				this.EventsOptimized.AddHandler(UltraTree.EVENT_BEFOREPASTE, value);
			}
			remove
			{
				this.EventsOptimized.RemoveHandler(UltraTree.EVENT_BEFOREPASTE, value);
			}
		}

		/// <summary>
		/// Occurs before the specified node is selected. 
		/// </summary>
		/// <seealso cref="StopSelection"/>
		[LocalizedDescription("LD_UltraTree_E_BeforeSelect")]
		public event BeforeNodeSelectEventHandler BeforeSelect
		{
			add
			{
				this.EventsOptimized.AddHandler(UltraTree.EVENT_BEFORESELECT, value);
			}
			remove
			{
				this.EventsOptimized.RemoveHandler(UltraTree.EVENT_BEFORESELECT, value);
			}
		}

        /// <summary>
        /// Occurs when the tree encounters a problem pasting a node copied from another tree. 
        /// </summary>
        /// <seealso cref="BeforePaste"/>
        /// <seealso cref="AfterPaste"/>
        [LocalizedDescription("LD_UltraTree_E_PasteError")]
        public event PasteErrorEventHandler PasteError
		{
			add
			{
				this.EventsOptimized.AddHandler(UltraTree.EVENT_PASTEERROR, value);
			}
			remove
			{
				this.EventsOptimized.RemoveHandler(UltraTree.EVENT_PASTEERROR, value);
			}
		}

		#endregion //Before/After Changed

        /// <summary>
        /// Occurs when the tree view control is scrolled either vertically or horizontally.
        /// </summary>
        [LocalizedDescription("LD_UltraTree_E_Scroll")]
		public event TreeScrollEventHandler Scroll
        {
			add
			{
				this.EventsOptimized.AddHandler(UltraTree.EVENT_SCROLL, value);
			}
			remove
			{
				this.EventsOptimized.RemoveHandler(UltraTree.EVENT_SCROLL, value);
			}
        }
		
		/// <summary>
		/// Signals the beginning of a drag-and-drop operation. 
		/// </summary>
		[LocalizedDescription("LD_UltraTree_E_SelectionDragStart")]
		public event EventHandler SelectionDragStart
		{
			add
			{
				this.EventsOptimized.AddHandler(UltraTree.EVENT_SELECTIONDRAGSTART, value);
			}
			remove
			{
				this.EventsOptimized.RemoveHandler(UltraTree.EVENT_SELECTIONDRAGSTART, value);
			}
		}
		
		/// <summary>
		/// Occurs when validating the node. Use to cancel the validity of editing node text.
		/// </summary>
		/// <remarks>
		/// You can prevent the label from changing, keep edit mode active, and continue editing
		/// the label text by setting e.Cancel to 'false'.
		/// To enable the user to use ESC to cancel editing and revert back to the original
		/// node label, don't take any action in this event. 
		/// <para class="body">The ValidateLabelEdit event occurs when the label edit operation is committed.
		/// A ValidateLabelEdit event is different from an AfterLabelEdit event.  The ValidateLabelEdit
	    /// event only occurs when the user commits the label edit operation. User commits are done by
		/// pressing the ENTERKEY or clicking away from the label edit control.  A label edit 
		/// operation can be "commited" as in valid or stopped as being canceled. User cancel is
		/// done by pressing the ESCAPE key. </para>
		/// </remarks>
		[LocalizedDescription("LD_UltraTree_E_event")]
		public event ValidateLabelEditEventHandler ValidateLabelEdit
		{
			add
			{
				this.EventsOptimized.AddHandler( UltraTree.EVENT_VALIDATELABELEDIT, value );
			}
			remove
			{
				this.EventsOptimized.RemoveHandler( UltraTree.EVENT_VALIDATELABELEDIT, value );
			}
		}

		/// <summary>
		/// Occurs after a node's label layout item width is resized.
		/// </summary>
		/// <remarks>
		/// The event is fired after the node label layout item width has been resized.
		/// The user can resize a node layout item by dragging its right edge to the left
		/// or right. The <see cref="UltraTree.FormatNode"/> event is fired right after the 
		/// end of the resize operation. The <see cref="UltraTree.AfterNodeLayoutItemResize"/>
		/// is fired as part of the format operation. You can use the <see cref="AfterNodeLayoutItemResizeEventArgs.OriginalWidth"/> and
		/// <see cref="AfterNodeLayoutItemResizeEventArgs.NewWidth"/> properties of the event arg 
		/// to query the original and the new width of the element after the resize.
		/// </remarks>
		/// <seealso cref="FormatNode"/>
		/// <seealso cref="AfterNodeLayoutItemResizeEventHandler"/>
		/// <seealso cref="AfterNodeLayoutItemResizeEventArgs.OriginalWidth"/>
		/// <seealso cref="AfterNodeLayoutItemResizeEventArgs.NewWidth"/>
        [LocalizedDescription("LD_UltraTree_E_AfterNodeLayoutItemResize")]
        public event AfterNodeLayoutItemResizeEventHandler AfterNodeLayoutItemResize
		{
			add
			{
				this.EventsOptimized.AddHandler(UltraTree.EVENT_AFTERNODELAYOUTITEMRESIZE, value);
			}
			remove
			{
				this.EventsOptimized.RemoveHandler(UltraTree.EVENT_AFTERNODELAYOUTITEMRESIZE, value);
			}
		}

		/// <summary>
		/// Occurs after the <see cref="UltraTreeNode.IsSorted"/> property has changed.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The event gets fired when <see cref="UltraTreeNode.IsSorted"/> property is set through the UI OM, or when 
		/// the user clicks on column headers or node layout items in DataBoundMode or the <see cref="UltraTree.Sort()"/>
		/// is called. The event gets fired on all those nodes whose <see cref="UltraTreeNode.IsSorted"/> property has
		/// changed. On descendant nodes, the <see cref="UltraTreeNode.IsSorted"/> property may change as a result of changing
		/// of the parent's IsSorted property.
		/// </para>
		/// </remarks>
		/// <seealso cref="UltraTreeNode.IsSorted"/>
		/// <seealso cref="UltraTreeNode.NodeLayoutItemSortOrder"/>
		/// <seealso cref="UltraTreeNodeColumn.NodeLayoutItemSortOrder"/>
		[LocalizedDescription("LD_UltraTree_E_AfterSortChange")]
		[LocalizedCategory("LC_Behavior")]
		public event AfterSortChangeEventHandler AfterSortChange 
		{
			add { this.EventsOptimized.AddHandler(UltraTree.EVENT_AFTERSORTCHANGE, value); }
			remove { this.EventsOptimized.RemoveHandler(UltraTree.EVENT_AFTERSORTCHANGE, value); }
		}

		/// <summary>
		/// Occurs before a node's label layout item width is resized.
		/// </summary>
		/// <remarks>
		/// The event is fired before the node label layout item width is resized.
		/// The user can resize a node layout item by dragging its right edge to the left
		/// or right. The <see cref="UltraTree.FormatNode"/> event is fired right after the 
		/// end of the resize operation. If this event is cancelled, the node layout item
		/// will not be resized.
		/// </remarks>
		/// <seealso cref="FormatNode"/>
		/// <seealso cref="BeforeNodeLayoutItemResizeEventHandler"/>
		/// <seealso cref="BeforeNodeLayoutItemResizeEventArgs.OriginalWidth"/>
		/// <seealso cref="BeforeNodeLayoutItemResizeEventArgs.NewWidth"/>
        [LocalizedDescription("LD_UltraTree_E_BeforeNodeLayoutItemResize")]
		[LocalizedCategory("LC_Behavior")]
        public event BeforeNodeLayoutItemResizeEventHandler BeforeNodeLayoutItemResize
        {
			add { this.EventsOptimized.AddHandler(UltraTree.EVENT_BEFORENODELAYOUTITEMRESIZE, value); }
			remove { this.EventsOptimized.RemoveHandler(UltraTree.EVENT_BEFORENODELAYOUTITEMRESIZE, value); }
        }

		/// <summary>
		/// Occurs before the <see cref="UltraTreeNode.IsSorted"/> property changes.
		/// </summary>
		/// <seealso cref="UltraTreeNode.IsSorted"/>
		/// <seealso cref="UltraTreeNode.NodeLayoutItemSortOrder"/>
		/// <seealso cref="UltraTreeNodeColumn.NodeLayoutItemSortOrder"/>
		[LocalizedDescription("LD_UltraTree_E_BeforeSortChange")]
		[LocalizedCategory("LC_Behavior")]
		public event BeforeSortChangeEventHandler BeforeSortChange 
		{
			add { this.EventsOptimized.AddHandler(UltraTree.EVENT_BEFORESORTCHANGE, value); }
			remove { this.EventsOptimized.RemoveHandler(UltraTree.EVENT_BEFORESORTCHANGE, value); }
		}

		/// <summary>
		/// Occurs when a new UltraTreeNode is generated for a data node.
		/// </summary>
		/// <remarks>
		/// <p class="body"> Tree will raise this event when it needs to generate <see cref="UltraTreeNode"/> objects based on <see cref="UltraTree.DataSource"/> property.
		/// Since UltraTree needs to iterate through all the data nodes to generate <see cref="UltraTreeNode"/> objects, this event will be raised for each 
		/// and every data node.
		/// This event will be raised no matter whether the user clicks on expansion indicator or
		/// <see cref="UltraTreeDisplayStyle.TreeNodesOnly"/> is used. You can use this event to pick a different tree node 
		/// based on the data node being processed. For example, if we are binding the tree to company table and if we want
		/// to display URLs for web sites correctly rather than plain text, we can return an indentifer in <see cref="InitializeDataNodeEventArgs.TreeNodeKey"/>
		/// property and <see cref="UltraTreeNode"/> of corresponding key is used rather than the default URL node.
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_UltraTree_E_InitializeDataNode")]
		[LocalizedCategory("LC_Behavior")]
		public event InitializeDataNodeEventHandler InitializeDataNode
		{
			add { this.EventsOptimized.AddHandler(UltraTree.EVENT_INITIALIZEDATANODE, value); }
			remove { this.EventsOptimized.RemoveHandler(UltraTree.EVENT_INITIALIZEDATANODE, value); }
		}

		#endregion //Public Events
	}

	#endregion UltraTree
}
