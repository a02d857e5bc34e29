using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Runtime.Serialization.Formatters;

using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.Touch;
using System.Drawing.Design;
using Infragistics.Win.UltraWinScrollBar;
using ComponentModel = System.ComponentModel;
using System.Windows.Automation.Provider;
using Infragistics.Win.UIAutomation;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// UltraTree control
	/// </summary>
	public partial class UltraTree : UltraControlBase,
							IUltraLicensedComponent,
							ISelectionManager,
							System.ComponentModel.ISupportInitialize,
							IScrollableControl,
							ISilentTextBoxOwner,
							IImageListProvider,
							Design.ITreeDesignInfo,
							IPersistComponentSettings,
							IValidatorClient,
							Touch.IGestureConsumer
	{
		#region Private Vars

		#region Static Variables

		private static readonly object EVENT_AFTERACTIVATE = new object();
		private static readonly object EVENT_AFTERCHECK = new object();
		private static readonly object EVENT_AFTERCOLLAPSE = new object();
		private static readonly object EVENT_AFTEREXPAND = new object();
		private static readonly object EVENT_AFTERLABELEDIT = new object();
		private static readonly object EVENT_AFTERSELECT = new object();
		private static readonly object EVENT_BEFOREACTIVATE = new object();
		private static readonly object EVENT_AFTERDELETE = new object();
		private static readonly object EVENT_BEFOREDELETE = new object();
		private static readonly object EVENT_BEFORECHECK = new object();
		private static readonly object EVENT_BEFORECOLLAPSE = new object();
		private static readonly object EVENT_BEFORELABELEDIT = new object();
		private static readonly object EVENT_BEFOREEXPAND = new object();
		private static readonly object EVENT_BEFORESELECT = new object();
		private static readonly object EVENT_SELECTIONDRAGSTART = new object();
		private static readonly object EVENT_VALIDATELABELEDIT = new object();
		private static readonly object EVENT_SCROLL = new object();
		private static readonly object EVENT_BEFORECUT = new object();
		private static readonly object EVENT_BEFORECOPY = new object();
		private static readonly object EVENT_BEFOREPASTE = new object();
		private static readonly object EVENT_AFTERCUT = new object();
		private static readonly object EVENT_AFTERCOPY = new object();
		private static readonly object EVENT_AFTERPASTE = new object();
		private static readonly object EVENT_PASTEERROR = new object();
		private static readonly object EVENT_AFTERNODELAYOUTITEMRESIZE = new object();
		private static readonly object EVENT_AFTERSORTCHANGE = new object();
		private static readonly object EVENT_BEFORENODELAYOUTITEMRESIZE = new object();
		private static readonly object EVENT_BEFORESORTCHANGE = new object();
		private static readonly object EVENT_INITIALIZEDATANODE = new object();
		private static readonly object EVENT_BEFORENODESCOLLECTIONPOPULATED = new object();
		private static readonly object EVENT_AFTERNODESCOLLECTIONPOPULATED = new object();
		private static readonly object EVENT_COLUMNSETGENERATED = new object();
		private static readonly object EVENT_BEFOREDATASOURCECHANGED = new object();
		private static readonly object EVENT_BEFORECOLUMNMOVED = new object();
		private static readonly object EVENT_AFTERCOLUMNMOVED = new object();
		private static readonly object EVENT_BEFORENODELAYOUTITEMSPANRESIZE = new object();
		private static readonly object EVENT_AFTERNODELAYOUTITEMSPANRESIZE = new object();
		private static readonly object EVENT_BEFORECELLACTIVATE = new object();
		private static readonly object EVENT_BEFORECELLDEACTIVATE = new object();
		private static readonly object EVENT_AFTERCELLACTIVATE = new object();
		private static readonly object EVENT_BEFORECELLENTEREDITMODE = new object();
		private static readonly object EVENT_BEFORECELLEXITEDITMODE = new object();
		private static readonly object EVENT_AFTERCELLENTEREDITMODE = new object();
		private static readonly object EVENT_AFTERCELLEXITEDITMODE = new object();
		private static readonly object EVENT_CELLVALUECHANGED = new object();
		private static readonly object EVENT_DATAERROR = new object();
		private static readonly object EVENT_CELLVALIDATIONERROR = new object();
		private static readonly object EVENT_BEFORENODECANCELUPDATE = new object();
		private static readonly object EVENT_AFTERNODECANCELUPDATE = new object();
		private static readonly object EVENT_BEFORENODEUPDATE = new object();
		private static readonly object EVENT_AFTERNODEUPDATE = new object();
		private static readonly object EVENT_AFTERCHECKSYNCHRONIZATIONCOMPLETE = new object();

		internal static readonly Color defaultNodeConnectorColor = SystemColors.ControlDark;
		internal static readonly NodeConnectorStyle defaultNodeConnectorStyle = Infragistics.Win.UltraWinTree.NodeConnectorStyle.Dotted;
		internal static readonly Color defaultExpansionIndicatorColor = Color.Empty;
		internal static readonly Color defaultBorderColor = SystemColors.WindowFrame;
		internal static readonly Color defaultImageTransparentColor = Color.Transparent;
		private static int nextHandle = 0;
		internal static object dummyListObject = new object();
		internal static readonly Size defaultExpansionIndicatorSize = new Size( -1, -1 );
		internal static readonly Size defaultExpansionIndicatorSizeStandard = new Size( 9, 9 );
		private static readonly Size defaultExpansionIndicatorSizeWindowsVista = new Size( 11, 16 );

		#endregion //Static Variables

		#endregion //Private Vars
		
		#region Methods

		#region ProcessKeyMessage

		/// <summary>
		/// Routes one key message to exactly one handler. If several flags are set, KeyDown wins
		/// over KeyPress, and KeyPress wins over KeyUp.
		/// </summary>
		internal void ProcessKeyMessage( KeyMessageType keyMessageType, EventArgs eventArgs )
		{
			bool isKeyDown = ( keyMessageType & KeyMessageType.KeyDown ) == KeyMessageType.KeyDown;
			bool isKeyPress = ( keyMessageType & KeyMessageType.KeyPress ) == KeyMessageType.KeyPress;
			bool isKeyUp = ( keyMessageType & KeyMessageType.KeyUp ) == KeyMessageType.KeyUp;

			try
			{
				// Stored for the length of the dispatch so code running inside the handler can
				// tell which kind of message is being processed. The finally block resets it to
				// None even when a handler throws.
				this.keyMessageType = keyMessageType;

				if ( isKeyDown )
				{
					// The as cast yields null when eventArgs is of another type, and the handler
					// then receives null.
					this.OnKeyDown( eventArgs as System.Windows.Forms.KeyEventArgs );
				}
				else if ( isKeyPress )
				{
					this.OnKeyPress( eventArgs as System.Windows.Forms.KeyPressEventArgs );
				}
				else if ( isKeyUp )
				{
					this.OnKeyUp( eventArgs as System.Windows.Forms.KeyEventArgs ); 
				}
			}
			finally
			{
				this.keyMessageType = KeyMessageType.None;
			}
		}

		#endregion //ProcessKeyMessage
		
		#region EndUpdate (ISupportInitialize redirect method)

		/// <summary>
		/// Releases the lock on the control and optionally paints it.
		/// </summary>
		/// <param name="invalidate">true to immediately cause a repaint; otherwise, false.</param>
		/// <remarks>
		/// <p class="body">The <b>EndUpdate</b> method will end a BeginUpdate locking operation. This method will release the
		/// lock on the control. When the re-enabling a control that was disabled by <b>BeginUpdate</b> <b>EndUpdate</b>
		/// will raise the <b>Draw</b> event with the DrawPhase set to After::OnDrawControl. To redraw
		/// the control when it is re-enabled set the invalidate parameter to False. When the invalidate
		/// parameter is set to True the <b>EndUpdate</b> method will cause the control to be repainted
		/// immediately</p>
		/// </remarks>
		public override void EndUpdate( bool invalidate )
		{
			// We will just bump the dirty counters and leave it upto the visible nodes manager
			// to get them if needed when redrawing. VerifyVisibleNodesAndExpand() doesn't care
			// how many times it's called anyways.
			//
			VisibleNodesManager vnm = this.VisibleNodesManager;
			// The dirty flags are raised before the base call releases the lock, so a paint that
			// follows recomputes the visible nodes and scroll size.
			vnm.IsDirty = true;
			vnm.IsScrollSizeDirty = true;
			
			base.EndUpdate (invalidate);

			// Reinitialization runs after the lock is released. The horizontal scroll bar is
			// recalculated only when invalidate is true.
			vnm.Reinitialize( );
			if ( invalidate )
				this.ScrollbarControl.RecalcHScroll( );

			// Done last, once the visible nodes have been reinitialized, so the node's position is
			// measured against the current layout.
			this.VerifyPendingBringIntoViewInfo( );
		}

		#endregion //EndUpdate (ISupportInitialize redirect method)
				
		#region OnFontChanged
		/// <summary>
		/// Overriden to update extents on font changes.
		/// </summary>
		/// <param name="e">A standard EventArgs instance.</param>
		protected override void OnFontChanged( EventArgs e )
		{
			// The metrics version is bumped before the resize helper and the base handler run, so
			// neither reuses measurements taken with the old font.
			this.BumpMetricsVersion( );
			this.OnResizeHelper( );
			base.OnFontChanged( e );
		}
		#endregion //OnFontChanged

		/// <summary>
		/// Runs the deferred bring-into-view only while its node is undisposed and still belongs to
		/// this tree. Otherwise the request is left in place.
		/// </summary>
		private void VerifyPendingBringIntoViewInfo( )
		{
			if ( null != this.pendingBringIntoViewInfo
				&& !this.pendingBringIntoViewInfo.Node.Disposed
				&& this.pendingBringIntoViewInfo.Node.Control == this )
			{
				UltraTreeNode.BringIntoViewInfo info = this.pendingBringIntoViewInfo;
				// Cleared before the call so the helper sees no pending request. It is cleared
				// again afterwards, so a request recorded during this call is dropped as well.
				this.pendingBringIntoViewInfo = null;
				info.Node.BringIntoViewHelper( info.IncludeChildNodes, info.IncludeHorizontal, info.IncludeVertical, info.LeftOnly, true );
				this.ClearPendingBringIntoViewInfo( );
			}
		}

		#region Refresh
		/// <summary>
		/// Refreshed the tree control.
		/// </summary>
		/// <remarks>
		/// <p class="body">Overridden. Refreshes an ultra tree and redisplays it. Refresh is called when nodes are removed, expanded, collapsed or otherwise change so that the entire UltraTree object is repainted.</p>
		/// <p class="body">Because Refresh repaints the entire object, it may have a negative impact on performance. Use Refresh sparingly.</p>
		/// </remarks>
		public override void Refresh()
		{
			// Don't refresh if suspended.
			//
			if ( !this.IsUpdating )
				base.Refresh( );
		}
		#endregion //Refresh

		#region GetAllNodesCollections

		/// <summary>
		/// Returns every non-empty nodes collection in depth-first pre-order, starting with the
		/// root Nodes. The list is empty when the tree has no nodes.
		/// </summary>
		internal System.Collections.ArrayList GetAllNodesCollections( bool includeCollapsed )
		{
			System.Collections.ArrayList list = new System.Collections.ArrayList( );
			GetAllNodesCollections( ref list, this.Nodes, includeCollapsed );
			return list;
		}

		internal static void GetAllNodesCollections ( ref System.Collections.ArrayList list
			, TreeNodesCollection startingCollection, bool includeCollapsed )
		{
			// A null list is replaced, and because it is passed by ref the caller receives the new
			// instance.
			if ( null == list )
				list = new System.Collections.ArrayList( );

			// Empty collections are never added, and recursion stops there.
			if ( null == startingCollection || 0 == startingCollection.Count )
				return;

			list.Add( startingCollection );

			using ( NodeEnumerator nodeEnum = startingCollection.GetEnumerator( ) )
			{
				while ( nodeEnum.MoveNext( ) )
				{
					UltraTreeNode node = nodeEnum.Current;
					// Descends only into nodes that have visible child nodes and are expanded,
					// unless includeCollapsed is set. Both operands of | are evaluated.
					if ( node.HasVisibleNodes && ( node.Expanded | includeCollapsed ) )					
						GetAllNodesCollections( ref list, node.Nodes, includeCollapsed );
				}
			}
		}

		#endregion // GetAllNodesCollections

		#region ClearPendingBringIntoViewInfo
		internal void ClearPendingBringIntoViewInfo( )
		{
			this.pendingBringIntoViewInfo = null;
		}
		#endregion //ClearPendingBringIntoViewInfo
		
		#region SetPendingBringIntoViewInfo
		internal void SetPendingBringIntoViewInfo( UltraTreeNode node, bool includeChildNodes, bool includeHorizontal, bool includeVertical, bool leftOnly )
		{
			this.pendingBringIntoViewInfo = new UltraTreeNode.BringIntoViewInfo( node, includeChildNodes, includeHorizontal, includeVertical, leftOnly );
		}
		#endregion //SetPendingBringIntoViewInfo

		#region Animation

		/// <summary>
		/// Created lazily. The visible node count only sets the initial capacity.
		/// </summary>
		private List<ExpansionIndicatorUIElement> ExpansionIndicatorUIElementList
		{
			get
			{
				if (this.expansionIndicatorUIElementList == null)
					this.expansionIndicatorUIElementList = new List<ExpansionIndicatorUIElement>(this.VisibleNodesArray.Count);

				return this.expansionIndicatorUIElementList;
			}
		}

		internal bool IsAnimatingExpansionIndicators
		{
			get
			{
				// True only while the timer exists and is enabled.
				return this.expansionIndicatorAnimationTimer != null && this.expansionIndicatorAnimationTimer.Enabled == true;
			}
		}

		internal void AddExpansionIndicatorToAnimationListIfNeeded(ExpansionIndicatorUIElement expansionIndicatorElement)
		{
			// Elements are collected only during a running animation; otherwise the call does
			// nothing.
			if (this.IsAnimatingExpansionIndicators == true)
				this.ExpansionIndicatorUIElementList.Add(expansionIndicatorElement);
		}

		#endregion //Animation

		#region IsInputKeyInternal
		internal bool IsInputKeyInternal( System.Windows.Forms.Keys keyData )
		{
			return this.IsInputKey( keyData );
		}
	
		#endregion // IsInputKeyInternal

		#region OnKeyDownInternal
		internal void OnKeyDownInternal( System.Windows.Forms.KeyEventArgs e )
		{
			this.OnKeyDown( e );
		}
		#endregion // OnKeyDownInternal

		#region DirtyTreeElement
		internal void DirtyTreeElement()
		{
			if (this.element != null )
				this.element.DirtyChildElements();
		}
		#endregion DirtyTreeElement

		#region AdjustForTouchMode

		internal int AdjustForTouchMode( int extent )
		{
			return this.AdjustForTouchMode( extent, 0 );
		}

		internal int AdjustForTouchMode( int extent, int padding )
		{
			return this.AdjustForTouchMode( extent, true, padding );
		}

		/// <summary>
		/// Without a UI element no touch adjustment is made, but the padding is still added. For
		/// example, extent 16 with padding 2 gives 18.
		/// </summary>
		internal int AdjustForTouchMode( int extent, bool adjustByWidth = true, int padding = 0 )
		{
			ControlUIElementBase cue = this.UIElement;
			return cue != null ? cue.AdjustForTouchMode( extent, adjustByWidth, padding ) : extent + padding;
		}

		internal Size AdjustForTouchMode( Size size )
		{
			ControlUIElementBase cue = this.UIElement;
			// Without a UI element the size is returned unchanged.
			return cue != null ? cue.AdjustForTouchMode( size ) : size;
		}

		internal bool AreTouchMetricsEnabled
		{
			get
			{
				ControlUIElementBase cue = this.UIElement;
				// False when there is no UI element.
				return cue != null && cue.AreTouchMetricsEnabled;
			}
		}


		/// <summary>
		/// Called when a particular provider starts providing a touch mode or stops providing a touch mode. We need to override this since touch mode affects the element heights in a tree.
		/// </summary>
		/// <param name="touchProvider">The touch provider instance the changed its touch mode provide state.</param>
		/// <param name="touchProviderListVersion">The new version info for the touch providers.</param>
		protected override void OnTouchProviderRegistrationChanged(Infragistics.Win.Touch.ITouchProvider touchProvider, int touchProviderListVersion)
		{
			// We can't call RaiseOnHeightRecalcNeededRecursiveResettingCachedValues since UIElements need to be reparented
			// to UltraTreeUIElement first before they can query properties like AreTouchMetricsEnabled
			if (this.visibleNodesManager != null)
				this.visibleNodesManager.IsDirty = true;

			// Both touch handlers mark the visible nodes dirty, bump the metrics version and clear
			// cached property values before dirtying the elements. This way the next measurements
			// cannot reuse values from the previous touch state.
			this.BumpMetricsVersion();

			this.ComponentRole.ClearCachedPropertyValues();

			// Recursively force a re-sync of UIElements with their input managers
			this.DirtyChildElementRecursive(this.UIElement);

			base.OnTouchProviderRegistrationChanged(touchProvider, touchProviderListVersion);
		}

		/// <summary>
		/// Called when the touch provider state changes. Touch mode affects the element heights in a tree.
		/// </summary>
		/// <param name="invalidate">true to redraw the element</param>
		protected override void OnTouchProviderStateChange(bool invalidate)
		{
			if (this.visibleNodesManager != null)
				this.visibleNodesManager.IsDirty = true;

			this.ComponentRole.ClearCachedPropertyValues();

			this.BumpMetricsVersion();

			// We can't call RaiseOnHeightRecalcNeededRecursiveResettingCachedValues since UIElements need to be reparented
			// to UltraTreeUIElement first before they can query properties like AreTouchMetricsEnabled
			// Recursively force a re-sync of UIElements with their input managers
			//
			this.DirtyChildElementRecursive(this.UIElement);

			base.OnTouchProviderStateChange(invalidate);
		}

		// Recursively forces a re-sync of UIElements with their input managers
		private void DirtyChildElementRecursive(UIElement element)
		{
			// The element must be non-null. Each element is dirtied before its children are
			// visited, so the whole subtree is marked, depth first.
			element.DirtyChildElements();

			foreach (UIElement childElement in element.ChildElements)
				this.DirtyChildElementRecursive(childElement);
		}

		#endregion // AdjustForTouchMode

		#region IGestureConsumer Implementation

		#region ConvertItemsToScrollUnits

		int Touch.IGestureConsumer.ConvertItemsToScrollUnits( UIElement containerElement, System.Windows.Forms.Orientation orientation, int items )
		{
			// Without a container element the count is returned unchanged.
			if ( containerElement == null )
				return items;

			// Horizontal item counts are divided by 4 with integer truncation: 10 items give 2
			// units, and 3 items give 0. Vertical counts map one to one.
			int mult = orientation == Orientation.Horizontal ? 4 : 1;
			return items / mult;
		}

		#endregion // ConvertItemsToScrollUnits

		#region ConvertPixelsToScrollUnits

		int Touch.IGestureConsumer.ConvertPixelsToScrollUnits( UIElement containerElement, System.Windows.Forms.Orientation orientation, int pixels )
		{
			if ( containerElement == null )
				return pixels;

			// Horizontal pixels are halved with truncation, so 25 pixels give 12 units.
			if ( orientation == Orientation.Horizontal )
				return pixels / 2;

			// Vertical units are whole top-node heights: 100 pixels with an 18-pixel node give 5
			// units. Without a top node the pixels are returned unchanged.
			UltraTreeNode topNode = this.TopNode;
			if ( topNode == null )
				return pixels;

			int height = topNode.Size.Height;
			// Keeps a zero-height node from causing a division by zero.
			height = Math.Max( height, 1 );
			return pixels / height;
		}

		#endregion // ConvertPixelsToScrollUnits

		#region GetGestureInfo

		/// <summary>
		/// Walks up from the element under the point. Over a scroll bar, splitter or header every
		/// gesture is turned off. The nearest node client area stops the walk and supplies the
		/// scroll bars for panning.
		/// </summary>
		Touch.GestureInfo Touch.IGestureConsumer.GetGestureInfo( Point clientPos )
		{
			GestureInfo result = null;

			UIElement rootElement = this.UIElement;
			UIElement currentElement = rootElement != null ? rootElement.ElementFromPoint( clientPos ) : null;

			var flags = GestureModes.Pinch | GestureModes.Stretch | GestureModes.Rotate | GestureModes.PanHorizontal | GestureModes.PanVertical | GestureModes.PressAndHold;
			NodeClientAreaUIElement nodeClientArea = null;
			while ( currentElement != null )
			{
				// Tested before the node client area check at each level, so these elements turn
				// gestures off even when nested in a client area.
				if ( currentElement is ScrollBarUIElement || currentElement is SplitterUIElement || currentElement is HeaderUIElementBase )
				{
					flags = GestureModes.None;
					break;
				}

				nodeClientArea = currentElement as NodeClientAreaUIElement;
				if ( nodeClientArea != null )
					break;

				currentElement = currentElement.Parent;
			}

			ScrollBarInfo horzSB = null;
			ScrollBarInfo vertSB = null;
			// Scroll bars are offered only when the point is inside a node client area. A point
			// over no element keeps the full flag set, with no scroll bars and no client area.
			if ( nodeClientArea != null )
			{
				horzSB = this.ScrollbarControl.HorizontalScroll;
				vertSB = this.ScrollbarControl.VerticalScroll;
			}

			// Disabled scroll bars are passed as null so they cannot be panned.
			if ( horzSB != null && false == horzSB.EnabledResolved )
				horzSB = null;

			if ( vertSB != null && false == vertSB.EnabledResolved )
				vertSB = null;

			result = new GestureInfo( horzSB, vertSB, flags, nodeClientArea );
			return result;
		}

		#endregion // GetGestureInfo

		#region StartDragSelection

		bool Touch.IGestureConsumer.StartDragSelection( Infragistics.Win.UIElement containerElement, Keys modifierKeys, out System.Collections.Generic.IEnumerable<ISelectableItem> initialSelection, out Type selectableItemType )
		{
			// The item type is always set, even when false is returned and initialSelection stays
			// null.
			selectableItemType = typeof( UltraTreeNode );
			initialSelection = null;

			if ( containerElement == null )
				return false;

			List<ISelectableItem> initialSel = new List<ISelectableItem>( );
			initialSelection = initialSel;

			// Only Control keeps the existing selection; other modifiers are ignored.
			bool isSelecting = ( modifierKeys & Keys.Control ) == Keys.Control;

			SelectedNodesCollection sel = this.SelectedNodes;

			// Without Control the selection is cleared, so the initial selection is empty.
			if ( false == isSelecting )
				sel.Clear( );
			else if ( sel.Count > 0 )
			{
				using ( NodeEnumerator nodeEnum = sel.GetEnumerator( ) )
				{
					while ( nodeEnum.MoveNext( ) )
					{
						UltraTreeNode node = nodeEnum.Current;
						initialSel.Add( node );
					}
				}
			}

			return true;
		}

		#endregion // StartDragSelection

		#region GesturesEnabled

		bool Touch.IGestureConsumer.GesturesEnabled
		{
			get
			{
				// Requires both the control being enabled and the resolved gesture setting.
				return this.Enabled && this.GesturesEnabledResolved;
			}
		}

		#endregion // GesturesEnabled

		#region SupportsPressAndHold

		bool Touch.IGestureConsumer.SupportsPressAndHold( Point clientPos )
		{
			// Press-and-hold is refused while a cell is being edited or while another control's
			// drop-down is open.
			var activeCell = this.ActiveCell;
			if ( activeCell != null && activeCell.IsInEditMode )
				return false;

			var openDropdown = DropDownManager.GetCurrentDropDownControl( this );
			if ( openDropdown != null && openDropdown != this )
				return false;

			return true;
		}

		#endregion // SupportsPressAndHold

		#region GetSupportedPanningActions

		Touch.SupportedPanningActions Touch.IGestureConsumer.GetSupportedPanningActions( UIElement containerElement, Point clientPos )
		{
			SupportedPanningActions result = SupportedPanningActions.None;

			if ( containerElement == null )
				return result;

			ScrollBarInfo horzSB = null;
			ScrollBarInfo vertSB = null;

			if ( containerElement != null )
			{
				horzSB = this.ScrollbarControl.HorizontalScroll;
				vertSB = this.ScrollbarControl.VerticalScroll;
			}

			if ( horzSB != null && horzSB.EnabledResolved )
				result |= SupportedPanningActions.PanHorizontal;

			if ( vertSB != null && vertSB.EnabledResolved )
				result |= SupportedPanningActions.PanVertical;

			// Banner paging is always reported once a container element is given.
			result |= SupportedPanningActions.BannerPage;

			return result;
		}

		#endregion // GetSupportedPanningActions

		#region PerformDefaultAction

		bool Touch.IGestureConsumer.PerformDefaultAction( GestureEventArgs eventArgs )
		{
			return false;
		}

		#endregion // PerformDefaultAction

		#region StartGesture

		void Touch.IGestureConsumer.StartGesture( Gesture gesture )
		{
			// Ends any cell edit and closes another control's drop-down before the gesture runs.
			// These are the same two states that SupportsPressAndHold refuses.
			var activeCell = this.ActiveCell;
			if ( activeCell != null && activeCell.IsInEditMode )
				activeCell.EndEdit( false );

			var openDropdown = DropDownManager.GetCurrentDropDownControl( this );
			if ( openDropdown != null && openDropdown != this )
				DropDownManager.CloseDropDown( this );
		}

		#endregion // StartGesture

		#region RaiseEvent

		void Touch.IGestureConsumer.RaiseEvent( GestureEventIds eventId, EventArgs eventArgs )
		{
			this.RaiseGestureEventInternal( eventId, eventArgs );
		}

		#endregion // RaiseEvent
		#endregion // IGestureConsumer Implementation

		#endregion //Methods

		#region Gesture Support

		#region GesturesEnabled

		[LocalizedDescription( "LD_UltraTree_P_GesturesEnabled" )]
		[LocalizedCategory( "LC_Touch" )]
		public DefaultableBoolean GesturesEnabled
		{
			get
			{
				return this.gesturesEnabled;
			}
			set
			{
				if ( value != this.gesturesEnabled )
				{
					this.gesturesEnabled = value;
					this.NotifyPropChange( PropertyIds.GesturesEnabled );
				}
			}
		}

		/// <summary>
		/// Used by the designer to determine if this property should be persisted.
		/// </summary>
		/// <returns>Returns true if it should be persisted.</returns>
		protected bool ShouldSerializeGesturesEnabled( )
		{
			// Persisted only when the property differs from Default.
			return this.gesturesEnabled != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the associated property to its default value.
		/// </summary>
		public void ResetGesturesEnabled( )
		{
			this.GesturesEnabled = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Returns the resolved value of the associated property.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool GesturesEnabledResolved
		{
			get
			{
				// Default falls back to the shared UltraControlBase.GesturesEnabled value.
				if ( this.gesturesEnabled != DefaultableBoolean.Default )
					return this.gesturesEnabled == DefaultableBoolean.True;

				return UltraControlBase.GesturesEnabled;
			}
		}

		#endregion // GesturesEnabled

		#region Gesture Event Overrides

		#region OnGestureQueryStatus

		protected override void OnGestureQueryStatus( GestureQueryStatusEventArgs e )
		{
			// Each gesture override skips the base handling entirely while the matching tree event
			// is disabled in the EventManager.
			if ( this.EventManager.IsEnabled( TreeEventIds.GestureQueryStatus ) )
				base.OnGestureQueryStatus( e );
		}

		#endregion // OnGestureQueryStatus

		#region OnGestureStarting

		protected override void OnGestureStarting( GestureStartingEventArgs e )
		{
			if ( this.EventManager.IsEnabled( TreeEventIds.GestureStarting ) )
				base.OnGestureStarting( e );
		}

		#endregion // OnGestureStarting

		#region OnGestureCompleted

		protected override void OnGestureCompleted( GestureCompletedEventArgs e )
		{
			if ( this.EventManager.IsEnabled( TreeEventIds.GestureCompleted ) )
				base.OnGestureCompleted( e );
		}

		#endregion // OnGestureCompleted

		#region OnPanGesture

		protected override void OnPanGesture( PanGestureEventArgs e )
		{
			if ( this.EventManager.IsEnabled( TreeEventIds.PanGesture ) )
				base.OnPanGesture( e );
		}

		#endregion // OnPanGesture

		#region OnZoomGesture

		protected override void OnZoomGesture( ZoomGestureEventArgs e )
		{
			if ( this.EventManager.IsEnabled( TreeEventIds.ZoomGesture ) )
				base.OnZoomGesture( e );
		}

		#endregion // OnZoomGesture

		#region OnRotateGesture

		protected override void OnRotateGesture( RotateGestureEventArgs e )
		{
			if ( this.EventManager.IsEnabled( TreeEventIds.RotateGesture ) )
				base.OnRotateGesture( e );
		}

		#endregion // OnRotateGesture

		#region OnPressAndTapGesture

		protected override void OnPressAndTapGesture( PressAndTapGestureEventArgs e )
		{
			if ( this.EventManager.IsEnabled( TreeEventIds.PressAndTapGesture ) )
				base.OnPressAndTapGesture( e );
		}

		#endregion // OnPressAndTapGesture

		#region OnTwoFingerTapGesture

		protected override void OnTwoFingerTapGesture( TwoFingerTapGestureEventArgs e )
		{
			if ( this.EventManager.IsEnabled( TreeEventIds.TwoFingerTapGesture ) )
				base.OnTwoFingerTapGesture( e );
		}

		#endregion // OnTwoFingerTapGesture

		#region OnPressAndHoldGesture

		protected override void OnPressAndHoldGesture( PressAndHoldGestureEventArgs e )
		{
			if ( this.EventManager.IsEnabled( TreeEventIds.PressAndHoldGesture ) )
				base.OnPressAndHoldGesture( e );
		}

		#endregion // OnPressAndHoldGesture

		#endregion // Gesture Event Overrides

		#endregion Gesture Support

		#region RaiseGestureEventInternal
		internal void RaiseGestureEventInternal( GestureEventIds eventId, EventArgs eventArgs )
		{
			// Unlisted ids are ignored. The as casts pass null when the args type does not match
			// the id.
			switch ( eventId )
			{
				case Touch.GestureEventIds.GestureQueryStatus:
					this.OnGestureQueryStatus( eventArgs as GestureQueryStatusEventArgs );
					break;
				case Touch.GestureEventIds.GestureStarting:
					this.OnGestureStarting( eventArgs as GestureStartingEventArgs );
					break;
				case Touch.GestureEventIds.GestureCompleted:
					this.OnGestureCompleted( eventArgs as GestureCompletedEventArgs );
					break;
				case Touch.GestureEventIds.Pan:
					this.OnPanGesture( eventArgs as PanGestureEventArgs );
					break;
				case Touch.GestureEventIds.Zoom:
					this.OnZoomGesture( eventArgs as ZoomGestureEventArgs );
					break;
				case Touch.GestureEventIds.Rotate:
					this.OnRotateGesture( eventArgs as RotateGestureEventArgs );
					break;
				case Touch.GestureEventIds.PressAndTap:
					this.OnPressAndTapGesture( eventArgs as PressAndTapGestureEventArgs );
					break;
				case Touch.GestureEventIds.TwoFingerTap:
					this.OnTwoFingerTapGesture( eventArgs as TwoFingerTapGestureEventArgs );
					break;
				case Touch.GestureEventIds.PressAndHold:
					this.OnPressAndHoldGesture( eventArgs as PressAndHoldGestureEventArgs );
					break;
			}
		}
		#endregion // RaiseGestureEventInternal

		#region Key Navigation

		#region KeyboardSearchInterval

		[System.ComponentModel.Browsable(false)]
		[DefaultValue(KEYBOARD_SEARCH_INTERVAL)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraTree_P_KeyboardSearchInterval")]
		public int KeyboardSearchInterval
		{
			get { return this.keyboardSearchInterval; }
			set
			{
				// Zero and negative intervals are rejected. Setting the current value again raises
				// no change notification.
				if (value <= 0)
					throw new ArgumentOutOfRangeException("value", SR.GetString("LE_ArgumentOutOfRangException_KeyboardSearchInterval"));

				if (this.keyboardSearchInterval != value)
				{
					this.keyboardSearchInterval = value;
					this.NotifyPropChange(PropertyIds.KeyboardSearchInterval);
				}
			}
		}
		#endregion //KeyboardSearchInterval

		#endregion // Key Navigation

		#region Graphics

		/// <summary>
		/// Gets the cached graphics object, creating it if necessary.
		/// </summary>
		internal System.Drawing.Graphics GetCachedGraphics()
		{
			// While printing, measurement uses the print document's graphics, and release then
			// does nothing. Get and release must happen under the same IsPrint state, or a screen
			// graphics is never released, or a print graphics is passed to the screen cache.
			if ( this.IsPrint )
				return this.PrintDocument.GetMeasurementGraphics();

			return DrawUtility.GetCachedGraphics( this );
		}

		/// <summary>
		/// Releases the cached graphics object...
		/// </summary>
		internal void ReleaseCachedGraphics( System.Drawing.Graphics g )
		{
			if ( this.IsPrint )
				return;

			DrawUtility.ReleaseCachedGraphics( g );
		}

		#endregion	// Graphics

		#region Printing
		
		internal UltraTreePrintDocument PrintDocument
		{
			get { return this.printDocument; }
			set { this.printDocument = value; }
		}

		#region IsPrint

		internal bool IsPrint
		{
			get
			{
				// Printing mode is defined solely by a print document being assigned.
				return null != this.printDocument;
			}
		}

		#endregion //IsPrint

		#region ColorRenderMode

		internal ColorRenderMode ColorRenderMode
		{
			get
			{
				if ( null != this.printDocument )
					return this.printDocument.PrintColorStyle;

				// Outside printing, colors are always rendered as is.
				return ColorRenderMode.RenderColorsAsIs;
			}
		}

		#endregion	// ColorRenderMode

		#endregion // Printing

		#region FireAfterCheckSynchronization

		internal void FireAfterCheckSynchronization( HashSet<UltraTreeNode> affectedNodes )
		{
			// A null set raises no event, but an empty set still does.
			if ( null != affectedNodes )
			{
				AfterCheckSynchronizationCompleteEventArgs e = new AfterCheckSynchronizationCompleteEventArgs( affectedNodes );
				this.OnAfterCheckSynchronizationComplete( e );
			}
		}

		#endregion // FireAfterCheckSynchronization

		#region OnParentChanged

		/// <summary>
		/// Raises the <see cref="Control.ParentChanged"/> event.
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);

			// Skipped when the visible nodes manager has not been created yet.
			if (visibleNodesManager != null)
				visibleNodesManager.MarkDirty(true, false);
		}

		#endregion //OnParentChanged

		#region DoNotClearStoredComponentNames

		/// <summary>
		/// Used internally to clear the set of Nodes.
		/// True prevents the storing of component keys.
		/// </summary>
		internal bool DoNotClearStoredComponentNames { get; set; }

		#endregion //DoNotClearStoredComponentNames

		#region CreateUIAutomationProvider
		/// <summary>
		/// Creates the UI Automation provider for the control.
		/// </summary>
		/// <param name="context">An object that provides context for the UI automation.</param>
		/// <returns>An AutomationProvider for the control.</returns>
		protected override IRawElementProviderFragment CreateUIAutomationProvider(object context)
		{
			// The tree's own provider is used only when the context is the tree itself.
			if (context == this)
				return new UltraTreeUIAProviderStub(this).Provider;

			return base.CreateUIAutomationProvider(context);
		}
		#endregion CreateUIAutomationProvider

		#region RaiseUIAutomationEventInternal

		internal void RaiseUIAutomationEventInternal(AutomationEventIds automationEventId, IRawElementProviderFragment provider = null)
		{
			this.RaiseUIAutomationEvent(automationEventId, provider);
		}
		#endregion

		#region RaiseUIAutomationPropertyChangedEventInternal
		internal void RaiseUIAutomationPropertyChangedEventInternal(AutomationPropertyIds propertyId, object oldValue, object newValue,
																			IRawElementProviderFragment provider = null)
		{
			this.RaiseUIAutomationPropertyChangedEvent(propertyId, oldValue, newValue, provider);
		}

		#endregion RaiseUIAutomationPropertyChangedEventInternal

		#region UltraTreeEditorOwner
		/// <summary>
		/// Used to provide properties about how and UltraTree and UltraTreeNode should render itself when part of editing activies.
		/// </summary>
		internal partial class UltraTreeEditorOwner : EmbeddableEditorOwnerBase
		{
			#region Private Members

			private UltraTree tree;

			#endregion //Private Members

			#region Constructor

			/// <summary>
			/// Initializes a new <see cref="UltraTreeEditorOwner"/>
			/// </summary>
			internal UltraTreeEditorOwner( UltraTree tree )
			{
				this.tree = tree;
			}

			/// <summary>
			/// Returns the associated <see cref="UltraTreeNode"/> for the owner.
			/// </summary>
			/// <param name="ownerContext">An object that provides owner with context. For example the tree node</param>
			/// <returns>The associated <see cref="UltraTreeNode"/> object.</returns>
			private UltraTreeNode GetNode( object ownerContext )
			{
				// A node context maps to itself, and a ToolTip context maps to the node whose tip
				// is showing. Anything else gives null.
				if( ownerContext is UltraTreeNode )
					return ownerContext as UltraTreeNode;

				if( ownerContext is ToolTip )
					return tree.showingTipForNode;

				return null;
			}

			#endregion //Constructor					
	
			#region Base Overrides

			#region DrawAsActive
			/// <summary>
			/// Returns whether the owner should be rendered as active.
			/// </summary>
			/// <param name="ownerContext">The owner context.</param>
			/// <returns></returns>
			public override DefaultableBoolean DrawAsActive( object ownerContext )
			{
				// Uses the context directly rather than GetNode, so ToolTip contexts fall through
				// to the base result.
				UltraTreeNode node = ownerContext as UltraTreeNode;
				if (node != null)
				{
					if (node == tree.ActiveNode)
						return DefaultableBoolean.True;
					else
						return DefaultableBoolean.False;
				}

				return base.DrawAsActive( ownerContext );
			}
			#endregion //DrawAsActive

			#region GetControl
			/// <summary>
			/// Returns the owners control
			/// </summary>
			/// <param name="ownerContext">An object that provides the owner with context. For example the tree node</param>
			/// <returns>The associated control.</returns>
			public override Control GetControl( object ownerContext )
			{
				return tree;
			}
			#endregion GetControl

			#region GetValue
			/// <summary>
			/// Returns the configured value for the tree node.
			/// </summary>
			/// <param name="ownerContext">An object that provides the owner with context. For example the tree node</param>
			/// <returns>The value of the tree node</returns>
			public override object GetValue( object ownerContext )
			{
				UltraTreeNode node = this.GetNode( ownerContext );
				if( null != node )
				{
					// Tooltips show the node's Text, while in-place rendering uses TextToRender.
					if( ownerContext is ToolTip )
						return node.Text;
					else
						return node.TextToRender;
				}

				return string.Empty;
			}
			#endregion GetValue

			#region IsEnabled
			/// <summary>
			/// Returns if the underlying node is enabled or not.
			/// </summary>
			/// <param name="ownerContext">An object that provides the owner with context. For example the tree node</param>
			/// <returns>True if the node is enabled; otherwise false.</returns>
			public override bool IsEnabled( object ownerContext )
			{
				UltraTreeNode node = this.GetNode( ownerContext );
				// A context without a node is treated as enabled.
				return node == null || node.EnabledResolved;
			}
			#endregion IsEnabled

			#region IsHotTrackingEnabled

				public override bool IsHotTrackingEnabled( object ownerContext )
			{
				UltraTreeNode node = ownerContext as UltraTreeNode;
				if (node != null)
				{
					// Hot tracking is suppressed on every other node while the active node is
					// being edited. Non-node contexts, tooltips included, never hot track.
					if (tree.ActiveNode != null && tree.ActiveNode != node 
						&& tree.ActiveNode.IsEditing)
					{
						return false;
					}

					return true;
				}

				return false;
			}

			#endregion //IsHotTrackingEnabled

			#region ResolveAppearance
			/// <summary>
			/// Resolves the appearance for the tree node.
			/// </summary>
			/// <param name="appearance">Reference to an <see cref="AppearanceData"/> instance that is to contain the resolved settings.</param>
			/// <param name="requestedProps">The flags identifying the properties being requested.</param>
			/// <param name="ownerContext">An object that provides the owner with context. For example the tree node</param>
			/// <param name="area">Identifies the area of the underlying control from which the appearance is being requested.</param>
			/// <param name="hotTracking">Indicates if a request is being made for a hot tracking appearance. Please refer to <see cref="EmbeddableUIElementBase.HotTracking"/> for more info.</param>
			/// <param name="customArea">Indicates the custom area if the underlying control supports custom areas. Please refer to <see cref="EmbeddableUIElementBase.CustomArea"/> for more info.</param>
			/// <returns>True if anything from the appearance was resolved; otherwise false.</returns>
			public override bool ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea )
			{
				// Only the Text and HAlignAsString areas are resolved here; the other areas go to
				// the base.
				if( area == EmbeddableEditorArea.Text || area == EmbeddableEditorArea.HAlignAsString )
				{
					bool editing = false;

					UltraTreeNode node = this.GetNode( ownerContext );
					if( null == node )
						return false;

					editing = node.IsEditing; 
												

					// A node being edited takes the label-edit appearance instead of its normal
					// one.
					if( editing  )
					{
						node.ResolveLabelEditAppearance( ref appearance, ref requestedProps );
					}
					else
					{
						node.ResolveAppearance( ref appearance, ref requestedProps );
					}

					// Remove unwanted props.
					appearance.Image = null;
					// The image is removed from both the result and the requested flags, so later
					// resolution does not fill it back in.
					requestedProps &= ~AppearancePropFlags.Image;

					if( ownerContext is ToolTip )
					{
						// Tooltip text is never underlined or struck out. The flags are cleared so
						// later resolution cannot set them again.
						appearance.FontData.Underline = DefaultableBoolean.False;
						appearance.FontData.Strikeout = DefaultableBoolean.False;
						requestedProps &= ~AppearancePropFlags.FontStrikeout;	
						requestedProps &= ~AppearancePropFlags.FontUnderline;	
					}
	
					// True is returned for any resolved node, even if no property changed.
					return true;
				}

				return base.ResolveAppearance( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea );
			}
			#endregion ResolveAppearance

			#region ShouldDrawFocus
			/// <summary>
			/// Returns if focus should be drawn for the tree node.
			/// </summary>
			/// <param name="ownerContext">An object that provides the owner with context. For example the tree node.</param>
			/// <returns>True if focus should be drawn; otherwise false.</returns>
			public override bool ShouldDrawFocus( object ownerContext )
			{
				UltraTreeNode node = ownerContext as UltraTreeNode;
				// Focus is drawn only for a node context that is the active node.
				return null != node && node.IsActive;
			}
			#endregion ShouldDrawFocus

			#region IsMultiLine

			public override bool IsMultiLine( object ownerContext )
			{
				UltraTreeNode node = ownerContext as UltraTreeNode;
				// A context without a node is treated as multiline.
				return node == null || node.MultilineResolved;
			}

			#endregion IsMultiLine

			#region IsReadOnly

				public override bool IsReadOnly( object ownerContext )
			{
				// Always false, whatever the context.
				return false;
            }

            #endregion IsReadOnly

            #endregion //Base Overrides
        }
        #endregion //UltraTreeEditorOwner
    }
}
