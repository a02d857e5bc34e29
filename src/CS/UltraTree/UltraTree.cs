using System;
using System.Reflection;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Data;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Drawing2D;
using System.Text;
using System.ComponentModel.Design.Serialization;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree.Design;
using Infragistics.Win.Specialized;
using System.Collections.Generic;



using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinTree.Serialization;
using Infragistics.Win.UltraWinTree.Internals;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.EmbeddableEditor;
using Infragistics.Win.EmbeddableEditor.Events;
using Infragistics.Win.Misc;
using Infragistics.Win.UIElementWrappers;
using Infragistics.Win.Util;






using System.Windows.Automation.Peers;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Automation.Text;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.Layout;
using Infragistics.Win.Touch;
using Infragistics.Shared.Services;


namespace Infragistics.Win.UltraWinTree
{
    #region UltraTree

	/// <summary>
	/// A windows forms control used to display hierarchical data.
	/// </summary>
	public partial class UltraTree 
		: 
		UltraControlBase, 
		Infragistics.Shared.IUltraLicensedComponent,
		ISelectionManager,
		System.ComponentModel.ISupportInitialize,
		IScrollableControl,
		ISilentTextBoxOwner,
		IImageListProvider,
		Infragistics.Win.UltraWinTree.Design.ITreeDesignInfo,
		// Added for the ColumnValueList conversion editor
		IValidatorClient,
		// Persistence support.
		// 
		System.Configuration.IPersistComponentSettings,

        // Touch Support
        IGestureConsumer
	{
		#region Misc

		/// <summary>
		/// Resets most properties back to default values. 
		/// <seealso cref="CoerceOverrides"/>
		/// <seealso cref="CoerceNodeLevelOverrides"/>
        /// Note: this doesn't reset the Columns collection.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void Reset( ) 
		{
			// The selection strategy filter is reset separately, and the metrics version is bumped
			// last so layout is recomputed after every reset.
			this.Reset( true );
			this.ResetSelectionStrategyFilter( );
			this.BumpMetricsVersion( );
		}

		/// <summary>
		/// Returns true if the property needs to be serialized. This is used by 
		/// the designer serialization code. Called by codegen.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerialize( )
		{			
			// This short-circuits, returning true on the first property that needs serializing.
			return
				this.ShouldSerializeActiveNode( ) ||
				this.ShouldSerializeBorderStyle() ||
				this.ShouldSerializeHideSelection() ||
				this.ShouldSerializeImageList() ||
				this.ShouldSerializeLeftImagesSize() ||
				this.ShouldSerializeRightImagesSize() ||
				this.ShouldSerializeIndent() ||
				this.ShouldSerializeNodeLevelOverrides() ||
				this.ShouldSerializeOverride() ||
				this.ShouldSerializePathSeparator() ||
				this.ShouldSerializeScrollable() ||
				this.ShouldSerializeSelectedNodes() ||
				this.ShouldSerializeSelectionStrategyFilter() ||
				this.ShouldSerializeShowLines() ||
				this.ShouldSerializeShowRootLines() ||
				this.ShouldSerializeAllowAutoDragScrolling() ||
				this.ShouldSerializeAllowKeyboardSearch() ||
				this.ShouldSerializeAutoDragExpandDelay() ||
				this.ShouldSerializeFullRowSelect() ||
				this.ShouldSerializeImagePadding() ||
				this.ShouldSerializeScrollBarLook() ||
				this.ShouldSerializeViewStyle() ||
				this.ShouldSerializeUpdateMode() ||
				this.ShouldSerializeScrollBounds() ||
				this.ShouldSerializeSelectionBehavior() ||
				this.ShouldSerializeIncludeCollapsedDescendantsOnRangeSelection() ||
				this.ShouldSerializeExpansionIndicatorImageExpanded() ||
				this.ShouldSerializeExpansionIndicatorPadding() ||
				this.ShouldSerializeSaveSettingsFormat() ||
				this.ShouldSerializeColumnSettings() ||
				this.ShouldSerializeSettingsKey() ||
				this.ShouldSerializeExpansionIndicatorImageExpandedHotTracked() ||
				this.ShouldSerializeDisplayStyle() ||
				this.ShouldSerializeExpansionIndicatorColor() ||
				this.ShouldSerializeAutoScrollHorizontal() ||
				this.ShouldSerializeDataMember() ||
				this.ShouldSerializeHideExpansionIndicators() ||
				this.ShouldSerializeDrawsFocusRect() ||
				this.ShouldSerializeExpansionIndicatorImageCollapsed() ||
				this.ShouldSerializeSynchronizeCurrencyManager() ||
				this.ShouldSerializeNodeConnectorStyle() ||
				this.ShouldSerializeAppearance() ||
				this.ShouldSerializeExpansionIndicatorImageCollapsedHotTracked() ||
				this.ShouldSerializeSaveSettings() ||
				this.ShouldSerializeExpansionIndicatorSize() ||
				this.ShouldSerializeImageTransparentColor() ||
				this.ShouldSerializeNodeConnectorColor();
		}
		#endregion // Misc


        #region ISupportInitialize Implementation

        void System.ComponentModel.ISupportInitialize.BeginInit()
        {
            this.initializing = true;
            // Column sets that exist when initialization begins are marked inherited.
            if (this.columnSettings != null && this.columnSettings.HasColumnSets)
            {
                // Mark the column sets as inherited.
                // 
                foreach (UltraTreeColumnSet columnSet in this.columnSettings.ColumnSets)
                    columnSet.Inherited = true;
            }

            this.OnBeginInit();

        }

        void System.ComponentModel.ISupportInitialize.EndInit()
        {
            // The designer host is hooked before initializing is cleared.
            this.HookDesignerHostLoaded();

            this.initializing = false;

            // Synching the back colors with children can be expensive so the back colors
            // are synched once after initialization.
            //
            this.SynchBackColor( );

            this.OnEndInit( );

			// The can-be-selected version is bumped last, after the back colors are synched and
			// OnEndInit has run.
			this.BumpCanBeSelectedVersion();		
        }


        internal bool Initializing { get { return this.initializing; } }
        #endregion // ISupportInitialize Implementation



		#region ExpansionIndicatorColor

		/// <summary>
		/// Backcolor of the expansion indicators.
		/// </summary>
		[LocalizedDescription("LD_UltraTree_P_ExpansionIndicatorColor")]
		[LocalizedCategory("LC_Appearance")]		
		public Color ExpansionIndicatorColor
		{
			get
			{
				return this.expansionIndicatorColor;
			}
			set
			{
				if ( value != this.expansionIndicatorColor )
				{
					this.expansionIndicatorColor = value;
					this.NotifyPropChange( PropertyIds.ExpansionIndicatorColor );
				}
			}
		}


		/// <summary>
		/// Returns true if the property needs to be serialized. This is used by the designer serialization code.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeExpansionIndicatorColor() 
		{
			return expansionIndicatorColor != defaultExpansionIndicatorColor;
		}

		/// <summary>
		/// Resets the property value back to the default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetExpansionIndicatorColor() 
		{
			this.ExpansionIndicatorColor = defaultExpansionIndicatorColor;
		}

		internal System.Drawing.Color ExpansionIndicatorColorResolved
		{
			get
			{
				Color defaultColor = this.ExpansionIndicatorColor;
				UltraTreeRole role = this.ComponentRole as UltraTreeRole;
				// An application-styling value takes precedence over the property. Otherwise the
				// property is returned as is, Empty included.
				object retValue = role.GetPropertyValue( UltraTreeApplicationStylingCustomProperty.ExpansionIndicatorColor, defaultColor );
				if( retValue is Color )
					return (Color)retValue;

				if( this.ExpansionIndicatorColor.IsEmpty == true )
				{
					return Color.Empty;
				}
				
				return this.ExpansionIndicatorColor;
			}
		}

		#endregion //ExpansionIndicatorColor

		#region NodeConnectorColor


		/// <summary>
		/// The primary color for the tree's node connector lines.
		/// </summary>
		[LocalizedDescription("LD_UltraTree_P_NodeConnectorColor")]
		[LocalizedCategory("LC_Appearance")]		
		public Color NodeConnectorColor
		{
			get	{ return this.nodeConnectorColor; }
			set
			{
				if ( this.nodeConnectorColor != value )
				{
					this.nodeConnectorColor = value;
					this.NotifyPropChange( PropertyIds.NodeConnectorColor );
				}
			}
		}

		/// <summary>
		/// Returns true if the property needs to be serialized. This is used by the designer serialization code.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeNodeConnectorColor() 
		{
			return ! this.nodeConnectorColor.IsEmpty;
		}

		/// <summary>
		/// Resets the property value back to the default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetNodeConnectorColor() 
		{
			this.NodeConnectorColor =  Color.Empty;
		}

		internal System.Drawing.Color NodeConnectorColorResolved
		{
			get
			{
				Color defaultColor = this.NodeConnectorColor;
				UltraTreeRole role = this.ComponentRole as UltraTreeRole;
				object retValue = role.GetPropertyValue( UltraTreeApplicationStylingCustomProperty.NodeConnectorColor, defaultColor );
				if( retValue is Color )
					return (Color)retValue;

				// Because ShouldSerialize treats Empty as unset, Empty resolves to the tree's
				// default connector color.
				if( this.NodeConnectorColor.IsEmpty == true )
				{
					return UltraTree.defaultNodeConnectorColor;
				}

				return this.NodeConnectorColor;
			}
		}
		#endregion //NodeConnectorColor

		#region NodeConnectorStyle

		/// <summary>
		/// The style by which the tree will draw the node connector lines.
		/// </summary>
		[LocalizedDescription("LD_UltraTree_P_NodeConnectorStyle")]
		[LocalizedCategory("LC_Appearance")]		
		public NodeConnectorStyle NodeConnectorStyle
		{
			get	{ return this.nodeConnectorStyle; }
			set
			{
				if ( this.nodeConnectorStyle != value )
				{
					// Validation runs only when the value changes. An undefined value throws
					// InvalidEnumArgumentException and leaves the style unchanged.
					if ( ! System.Enum.IsDefined( typeof(NodeConnectorStyle), value ) )
					{
						throw new System.ComponentModel.InvalidEnumArgumentException
                            (SR.GetString("LE_V3_Exception_45"),
							(int)value, typeof(NodeConnectorStyle) );
					}
					
					this.nodeConnectorStyle = value;
					this.NotifyPropChange( PropertyIds.NodeConnectorStyle );
				}
			}
		}

		/// <summary>
		/// Returns true if the NodeConnectorStyle needs to be serialized. This is used by the designer serialization code.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeNodeConnectorStyle() 
		{
			return NodeConnectorStyle.Default != this.nodeConnectorStyle;
		}

		/// <summary>
		/// Resets the NodeConnectorStyle property back to the default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetNodeConnectorStyle() 
		{
			this.NodeConnectorStyle = NodeConnectorStyle.Default;
		}

		internal NodeConnectorStyle NodeConnectorStyleResolved
		{
			get
			{ 
				// The Vista display style hides the node connectors by default.
				// 
				UltraTreeRole role = this.ComponentRole as UltraTreeRole;
				NodeConnectorStyle def;

				switch ( this.DisplayStyleResolved )
				{
					case UltraTreeDisplayStyle.WindowsVista:
						def = NodeConnectorStyle.None;
						break;
					default:
						def = UltraTree.defaultNodeConnectorStyle;
						break;
				}

				// An explicit style takes precedence over the display-style default, which is None
				// for WindowsVista. A styling value takes precedence over both. Anything that is
				// not a NodeConnectorStyle falls back to the default.
				object nodeConnStyle = NodeConnectorStyle.Default != this.NodeConnectorStyle ? this.NodeConnectorStyle : def;
				nodeConnStyle = role.GetPropertyValue( UltraTreeApplicationStylingCustomProperty.NodeConnectorStyle, nodeConnStyle );
				if ( nodeConnStyle is NodeConnectorStyle )
					return (NodeConnectorStyle)nodeConnStyle;

				return UltraTree.defaultNodeConnectorStyle;
			}
		}

		internal UIElementBorderStyle NodeConnectorBorderStyle
		{
			get
			{ 
				// This cast relies on NodeConnectorStyle values matching UIElementBorderStyle
				// values. Default maps to Dotted, and Inset and Raised map to their soft variants.
				UIElementBorderStyle ss = (UIElementBorderStyle)this.NodeConnectorStyleResolved;

				// Use the soft inset and raised styles and draw dotted lines by default.
				if ( UIElementBorderStyle.Inset == ss )
					ss = UIElementBorderStyle.InsetSoft;
				else if ( UIElementBorderStyle.Raised == ss )
					ss = UIElementBorderStyle.RaisedSoft;
				else if ( UIElementBorderStyle.Default == ss )
					ss = UIElementBorderStyle.Dotted;

				return ss;
			}
		}

		#endregion //NodeConnectorStyle

		#region NextNodeIndex

		// Used while applying the profiles to the nodes collection to traverse the
		// nodes in the reverse order.
		//
		internal int NextNodeIndex
		{
			get
			{
				return this.nextNodeIndex;
			}
			set
			{
				this.nextNodeIndex = value;
			}
		}

		internal void ResetNextNodeIndex( )
		{
			this.nextNodeIndex = 0;
		}       

		#endregion // NextNodeIndex

		#region OnLeave

		/// <summary>
		/// Raises the Leave event.<br />
		/// Exits cell edit mode, commits the cell value and ends editing the active node.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnLeave( System.EventArgs e )
		{
			// Recursion flag.
			// 
			if ( this.isInOnLeave )
				return;

			try
			{
				this.isInOnLeave = true;

				base.OnLeave( e );

				// Reset the mouseWheelBuffer to 0 since the control has lost focus.
				// mouseWheelBuffer is what we use to keep track of the accumulated mouse wheel deltas.
				//
				this.mouseWheelBuffer = 0;

				// The cell edit is ended before the commit so the committed value is the edited
				// one.
				if ( this.IsCellInEditMode )
					this.ActiveNode.EndCellEdit( false );

				this.OnCommitCellValue( CellValueCommittedEventType.LostFocus );

				this.InternalLostFocus( );
			}
			finally
			{
				// The flag is cleared in finally so an exception does not leave Leave permanently
				// disabled.
				this.isInOnLeave = false;
			}
		}
		#endregion // OnLeave

		#region RaiseMouseDown

		internal void RaiseMouseDown( System.Windows.Forms.MouseEventArgs e )
		{
			this.OnMouseDown( e );
		}

		#endregion // RaiseMouseDown

		#region OnMouseDown

		/// <summary>
		/// Raises the MouseDown event.<br />
		/// Ends cell or node edit mode when the mouse is pressed outside of the edited cell or node.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
            try
            {
			    if ( this.IsCellInEditMode )
			    {
				    // Exit cell edit mode if the mouse is pressed outside of any node cell,
				    // unless it is pressed on the scrollbar.
				    // 
				    UltraTreeNodeCellUIElement cellUIElement = null;
				    UIElement element = this.UIElement.ElementFromPoint( new System.Drawing.Point( e.X, e.Y ) );
				    // Clicks on the scrollbar leave cell edit mode alone. A click anywhere else
				    // outside a node cell ends it.
				    if ( null != element && null == element.GetAncestor( typeof( Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement ) ) )
				    {
					    while ( null != element )
					    {
						    cellUIElement = element as UltraTreeNodeCellUIElement;
						    if ( null != cellUIElement )
							    break;

						    element = element.Parent;
					    }
				    
					    if ( null == cellUIElement )
						    this.ActiveNode.EndCellEdit( false );
				    }
			    }

			    UIElement aUIElement = this.UIElement.ElementFromPoint( new Point( e.X, e.Y ) ); 
			    if ( null != aUIElement )
			    {
				    bool anyNodeNeedingPopupEditControlHidden = false;
				    NodeSelectableAreaUIElement nodeSelectableAreaUIElement = aUIElement.GetAncestor( typeof( NodeSelectableAreaUIElement ) ) as NodeSelectableAreaUIElement;
				    UltraTreeNode aNode = null;
				    if ( null != nodeSelectableAreaUIElement )
				    {
					    aNode = nodeSelectableAreaUIElement.Node;
				    }

				    if ( null != this.ActiveNode && this.ActiveNode.IsEditing )
				    {
					    if ( null == nodeSelectableAreaUIElement || aNode != this.ActiveNode )
					    {
						    UltraTreeNode oldNode = this.ActiveNode;
						    
						    // Utilize the editor to cancel the edit of a bound node.
						    if ( oldNode.IsBound( ) && oldNode.UseEditorResolved )
							    oldNode.EditorResolved.ExitEditMode( false, true );
						    else
							    this.EndEdit( oldNode, false );

						    if ( null != oldNode && oldNode.IsEditing )
						    {
							    // The node is still being edited, so cancel the next activation.
							    //
							    this.cancelNextActivation = true;
						    }

						    anyNodeNeedingPopupEditControlHidden = true;
					    }
				    }

				    if ( null != nodeSelectableAreaUIElement )
				    {
					    // Clicking the node already being edited after its edit was just closed
					    // skips the timer handling.
					    if ( aNode != this.ActiveNode || ! anyNodeNeedingPopupEditControlHidden )
					    {
						    if ( null != aUIElement.GetAncestor( typeof( NodeTextUIElement ) ) ||
							    null != aUIElement.GetAncestor( typeof( EmbeddableUIElementBase ) ) )
						    {
							    if ( null != this.selectedNodes && this.selectedNodes.Contains( aNode )
								    && ( 1 == e.Clicks )
								    && ! ( Keys.Control == ( Control.ModifierKeys & Keys.Control ) )
								    && ! ( Keys.Shift == ( Control.ModifierKeys & Keys.Shift ) ) )
							    {
								    aNode.OKToStartTimer = true;
								    // Returning here still runs the finally block, so
								    // base.OnMouseDown is raised and cancelNextActivation is
								    // cleared. A plain single click, without Ctrl or Shift, on the
								    // text or editor of an already-selected node arms the node's
								    // mouse timer instead of stopping it.
								    return;
							    }
							    else
							    {
								    aNode.StopMouseTimer( );
							    }
						    }
					    }
				    }
			    }
            }
            finally
            {
                // This is in finally so MouseDown is raised even if the code above throws or
                // returns early.
                base.OnMouseDown( e );

			    // Reset so that the cell editor gets activated and ends up in edit mode.
			    // 
			    this.cancelNextActivation = false;
            }
		}

		#endregion //OnMouseDown

		#region OnMouseMove

		/// <summary>
		/// Raises the MouseMove event.<br />
		/// Brings a node into view when the mouse is to the left of it and horizontal auto scrolling is enabled.
		/// </summary>
		/// <param name="e">A MouseEventArgs that contains the event data.</param>
		protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			// Extended Horizontal Scrolling
			//
			this.dragInProgress = false;

			if ( this.AutoScrollHorizontalResolved )
			{
				UIElement aUIElement = this.UIElement.ElementFromPoint
					( new System.Drawing.Point(e.X, e.Y) );

				// Auto-scroll applies only when the pointer is inside the node client area but not
				// over a node. A node is brought into view when the pointer is left of it and
				// within its vertical span, bottom edge included.
				if ( null != aUIElement && ! ( aUIElement is TreeNodeUIElement )
					&& null == aUIElement.GetAncestor( typeof( TreeNodeUIElement ) ) )
				{
					NodeClientAreaUIElement nodeClientAreaUIElem = aUIElement is NodeClientAreaUIElement
						? (NodeClientAreaUIElement)aUIElement
						: aUIElement.GetAncestor( typeof( NodeClientAreaUIElement ) ) as NodeClientAreaUIElement;

					if ( null != nodeClientAreaUIElem )
					{
						foreach ( UIElement childElem in nodeClientAreaUIElem.ChildElements)
						{
							TreeNodeUIElement nodeElem = childElem as TreeNodeUIElement;
					
							if ( null != nodeElem )
							{
								if ( e.X < nodeElem.Rect.X )
								{
									if ( e.Y >= nodeElem.Rect.Y )
									{
										if ( e.Y <= nodeElem.Rect.Bottom )
										{
											nodeElem.Node.BringIntoViewHelper(false, true, false, false);
										}
									}
								}
							}
						}
					}
				}
			}

			base.OnMouseMove (e);
		}
		#endregion //   OnMouseMove

		#region CollapseAll

		/// <summary>
		/// Recursively collapses all the nodes and any descendant nodes.
		/// </summary>
		public void CollapseAll()
		{
			this.ExpandCollapseAllHelper( false, ExpandAllType.Always );
		}


		/// <summary>
		/// Recursively expands all nodes and any decendant nodes.
		/// </summary>
		/// <param name="expand">Indicates the filter that determines how to expand the nodes. If Always then all nodes are expanded, if OnlyNodesWithChildren then only nodes that have children are expanded.</param>
		public void ExpandAll(ExpandAllType expand)
		{
			this.ExpandCollapseAllHelper( true, expand );
		}

		/// <summary>
		/// Recursively expands all the nodes and any descendant nodes. This has the same effect as calling <see cref="Infragistics.Win.UltraWinTree.UltraTree.ExpandAll(ExpandAllType)"/> with parameter value of ExpandAllType.OnlyNodesWithChildren.
		/// </summary>
		public void ExpandAll()
		{
			// Only expand nodes that have children.
			//
			this.ExpandAll( ExpandAllType.OnlyNodesWithChildren );
		}


		private void ExpandCollapseAllHelper( bool expand, ExpandAllType expandAllType )
		{
			TreeNodesCollection nodesCol = this.Nodes;

			// An empty tree returns without any refresh or notification.
			if (nodesCol.Count == 0)
				return;

			foreach ( UltraTreeNode node in nodesCol )
			{
				node.ExpandCollapseAllHelper( expand, expandAllType );
			}

			// Elements are dirtied and updated before the vertical position is read from the top
			// node's new visible index. The visible nodes are then marked dirty and the vertical
			// bar recalculated.
			this.UIElement.DirtyChildElements( true );
			this.Update( );

			if (this.TopNode != null)
				this.ScrollbarControl.VScrollPosition = this.TopNode.VisibleIndex;

			this.VisibleNodesManager.IsDirty = true;
			this.ScrollbarControl.RecalcVScroll( );

			// Raise this because there are multiple internal places 
			// where the expanded state is changed.
			this.NotifyPropChange(PropertyIds.IsExpanded);

			// This will notify we collapsed or expanded all the nodes.
			AccessibilityNotifyClientsInternal(System.Windows.Forms.AccessibleEvents.StateChange, 0);
		}

		#endregion // CollapseAll

		#region OnGotFocus

		/// <summary>
		/// Raises the GotFocus
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected override void OnGotFocus( System.EventArgs e )
		{
			// we need to invalidate because if hideselection, we don't draw the selection when we don't have focus
			// but when we do have focus we need to repaint selection accordingly.
			if ( this.hideSelection && this.selectedNodes != null && this.SelectedNodes.Count > 0 )
				this.Invalidate();

			if ( this.HideExpansionIndicatorsResolved == Infragistics.Win.UltraWinTree.HideExpansionIndicators.OnLostFocus || this.HideExpansionIndicatorsResolved == Infragistics.Win.UltraWinTree.HideExpansionIndicators.OnLostFocusAndNotMouseOver )
				this.RefreshExpansionIndicators( );

			if ( this.ContainsFocus )
			{
				if ( null != this.activeNode )
				{
					// The ActiveNode may not be visible but its VisibleIndex can still be OK.
					//
					int visibleIndex = this.activeNode.VisibleIndex;
					// A negative visible index means the active node is not in the visible list,
					// so no accessibility focus event is sent.
					if ( visibleIndex >= 0 )
						this.AccessibilityNotifyClientsInternal(  AccessibleEvents.Focus, visibleIndex ); 
				}
			}

			base.OnGotFocus( e );
		}
		#endregion //   OnGotFocus

		#region OnLostFocus

		/// <summary>
		/// Raises the LostFocus
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected override void OnLostFocus( System.EventArgs e )
		{
			base.OnLostFocus( e );

			// While a node edit is beginning, losing focus skips the invalidate and the expansion
			// indicator refresh.
			if (this.inBeginEdit == true)
				return;

			// This defaults to true, and exceptions are swallowed, so a failed check never ends
			// editing. Edits end only when focus has left for a window unrelated to the active
			// form.
			bool focusHasBeenSetToSomeWindowInOurApp = true;
			try
			{
				focusHasBeenSetToSomeWindowInOurApp = Utilities.IsActiveFormRelated( this, true );
			}
			catch 
			{
			}
			if ( ! focusHasBeenSetToSomeWindowInOurApp )
				this.InternalLostFocus();

			// We need to invalidate so that we can remove the selection from the display
			// even if HideSelection property is set to false.
			//
			this.Invalidate();

			if ( this.HideExpansionIndicatorsResolved == Infragistics.Win.UltraWinTree.HideExpansionIndicators.OnLostFocus || this.HideExpansionIndicatorsResolved == Infragistics.Win.UltraWinTree.HideExpansionIndicators.OnLostFocusAndNotMouseOver )
				this.RefreshExpansionIndicators( );
		}
		#endregion //   OnLostFocus

		#region InternalLostFocus

		internal void InternalLostFocus( )
		{
			// End editing the node that's in edit mode (NOT including the cell edit
			// mode which is handled in OnLeave). That's why we check if the node is
			// in edit mode first.
			//
			if ( ! this.InEndEdit )
			{
				UltraTreeNode activeNode = this.ActiveNode;
				if ( null != activeNode && activeNode.IsEditing )
					this.EndEdit( activeNode, false );
			}
			
			// we need to invalidate because if hideselection, we don't draw the selection when we don't have focus
			// but when we do have focus we need to repaint selection accordingly.
			if ( this.hideSelection && this.selectedNodes != null && this.SelectedNodes.Count > 0 )
				this.Invalidate();
		}

		#endregion // InternalLostFocus

		#region ImageSizeResolved

		internal System.Drawing.Size ImageSizeResolved
		{
			get
			{
				// Each resolved value uses the override only when that property is set on it.
				if ( this.HasOverride && this.overrideObj.ShouldSerializeImageSize() )
					return this.overrideObj.ImageSize;

				// Default to 16x16
				//
				return new System.Drawing.Size( 16, 16 );
			}
		}

		#endregion // ImageSizeResolved

		#region ReserveCheckBoxSpaceResolved

		internal bool ReserveCheckBoxSpaceResolved
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeReserveCheckBoxSpace() )
				    return this.overrideObj.ReserveCheckBoxSpace == DefaultableBoolean.True;

				// Default to false
				//
				return false;
			}
		}

		#endregion // ReserveCheckBoxSpaceResolved

		#region ReserveImageSpaceResolved

		internal bool ReserveImageSpaceResolved
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeReserveImageSpace() )
                    return this.overrideObj.ReserveImageSpace == DefaultableBoolean.True;

				return false;
			}
		}

		#endregion // ReserveImageSpaceResolved

		#region SortResolved

		internal SortType SortResolved
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeSort() )
					return this.overrideObj.Sort;

				return SortType.None;
			}
		}
		#endregion// SortResolved

		#region SortComparerResolved

		internal System.Collections.IComparer SortComparerResolved
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeSort() )
					return this.overrideObj.SortComparer;

				return null;
			}
		}

		#endregion // SortComparerResolved

		#region NodeStyleResolved

		internal NodeStyle NodeStyleResolved
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeNodeStyle() )
					return this.overrideObj.NodeStyle;

				// The default node style is NodeStyle.Standard
				//
				return NodeStyle.Standard;
			}
		}

		#endregion //NodeStyleResolved

		#region RightMostNodePosition

        internal int RightMostNodePosition
		{
			get
			{
				return this.VisibleNodesManager.ScrollSize.Width;
			}
		}

		#endregion // RightMostNodePosition

		#region IsVerticalScrollShown

		/// <summary>
		/// Allows clients to query if the vertical scroll bar is being rendered.
		/// </summary>
		internal bool IsVerticalScrollShown
		{
			get
			{
				// Printing never shows scrollbars.
				if ( this.IsPrint )
					return false;

				Scrollbar scroll = this.ScrollableResolved;

				switch ( scroll )
				{
					case Scrollbar.Show:
					case Scrollbar.ShowVertical:
					{
						return true;
					}
					case Scrollbar.Hide:
					{
						return false;
					}
					case Scrollbar.ShowIfNeeded:
					case Scrollbar.ShowVerticalIfNeeded:					
					{
						// With ShowIfNeeded, the bar appears only when some visible nodes are out
						// of view.
						if ( ! this.AllVisibleNodesAreInView )
						{
							return true;
						}
						break;
					}
				}
			
				return false;
			}
		}

		#endregion //IsVerticalScrollShown

		#region IsHorizontalScrollShown

		/// <summary>
		/// Allows clients to query if the horizontal scroll bar is being rendered.
		/// </summary>
		internal bool IsHorizontalScrollShown
		{
			get
			{
				if ( this.IsPrint )
					return false;

				// Only the standard view style scrolls horizontally when the columns are auto-fitted.
				// 
				if ( ! this.IsViewStyleStandard && this.ColumnSettings.SettingsResolved.AutoFitColumns )
					return false;

				Scrollbar scroll = this.ScrollableResolved;

				switch ( scroll )
				{
					case Scrollbar.Show:
					{
						return true;
					}
					// Both vertical-only settings rule out the horizontal bar.
					case Scrollbar.Hide:
					case Scrollbar.ShowVertical:
					case Scrollbar.ShowVerticalIfNeeded:
					{
						return false;
					}
					case Scrollbar.ShowIfNeeded:
					{
						int vscrollWidth = 0;
						if ( this.IsVerticalScrollShown )
							vscrollWidth = this.ScrollbarControl.VScrollRect.Width;

                        // The vertical bar's width counts against the available width. For
                        // example, a rightmost position of 500 plus a 17-pixel vertical bar
                        // against an inside width of 510 gives 517, which shows the bar. The
                        // vertical check does not consult the horizontal bar, so the two cannot
                        // recurse into each other.
                        if (this.RightMostNodePosition + vscrollWidth >= ((IScrollableControl)this).RectInsideBorders.Width)
						{
							return true;
						}

						break;
					}
				}
			
				return false;
			}
		}

		#endregion //IsHorizontalScrollShown

		#region ShowScrollBar

		internal void ShowScrollBar( ScrollBarType scrollBarType, bool show )
		{
			// The bars are shown or hidden only while the matching recalc flag is set. Any other
			// bar type throws.
			if ( ScrollBarType.vertical == scrollBarType )
			{
				if ( this.recalcVScrollbars )
					this.ScrollbarControl.ShowVerticalScroll( show );
			}
			else if ( ScrollBarType.horizontal == scrollBarType )
			{
				if ( this.recalcHScrollbars )
					this.ScrollbarControl.ShowHorizontalScroll( show );
			}
			else
				throw new System.ArgumentException( SR.GetString("LE_ArgumentException_27") );
		}

		#endregion // ShowScrollBar

		#region IsScrollShown

        bool IScrollableControl.IsScrollShown(ScrollBarType scrollBarType)
		{
			if ( ScrollBarType.vertical == scrollBarType )
				return this.IsVerticalScrollShown;
			else if ( ScrollBarType.horizontal == scrollBarType )
				return this.IsHorizontalScrollShown;	
			
			throw new System.ArgumentException( SR.GetString("LE_ArgumentException_27") );
		}

		#endregion //IsScrollShown

		#region DirtyControl

		void IScrollableControl.DirtyControl()
		{
			this.UIElement.DirtyChildElements( ! this.IsScrollingVertically );
		}

		#endregion // DirtyControl

		#region RectInsideBorders

		Rectangle IScrollableControl.RectInsideBorders
		{
			get
			{
                Rectangle rect = this.UIElement.RectInsideBorders;

                // The element rect is scaled by the zoom factor unless the control element rect is
                // already scaled down.
                if (!this.UIElement.ControlElementRectIsScaledDown)
                    rect = Infragistics.Win.Utilities.GetRectangleForZoomFactor(rect, this.ZoomFactor, true);

				// return the control default bounds
				//				
				if ( rect.Height <= 0 ||
					rect.Width <= 0 )
					return this.Bounds;

				return rect;
			}
		}

		#endregion // RectInsideBorders

		#region MaxSize

        int IScrollableControl.MaxSize(ScrollBarType scrollBarType)
		{
			if ( ScrollBarType.vertical == scrollBarType )
			{
				if ( null != this.VisibleNodesArray && this.VisibleNodesArray.Count > 0 )
				{
                    if (this.AllVisibleNodesAreInView)
                    {
                        return 0;
                    }
                    else
                    {
                        int maxSize;
                        // For example, a MaxTopNodeVisibleIndex of 40 with a large change of 9
                        // gives 48, the last visible index that a thumb positioned at 40 covers.
                        maxSize = this.VisibleNodesManager.MaxTopNodeVisibleIndex 
                            + ((IScrollableControl)this).LargeChange((ScrollBarType.vertical)) - 1;
                        // Since MaxTopNodeVisibleIndex cannot be less than 0, we need to make sure
                        // here that we don't return a 0 which means that vertical scrollbar should
                        // be disabled.
                        // 
                        return Math.Max( maxSize, 1 );

                    }
				}
				// With no visible nodes, or with everything in view, 0 is returned for the
				// vertical bar.
				return 0;
			}
			else if ( ScrollBarType.horizontal == scrollBarType )
			{
                // A horizontal scroll bar can exist even if there are no visible nodes.
				{
					// The width comes from ScrollSize even when there are no visible nodes.
					return this.VisibleNodesManager.ScrollSize.Width;
				}
			}

			throw new System.ArgumentException( SR.GetString("LE_ArgumentException_27") );
		}

		private bool CanScrollDown
		{
			get
			{
				UltraTreeNode topNode = this.TopNode;
				if ( null == topNode )
					return false;

				// This is false when there is no top node.
				return topNode.VisibleIndex < this.VisibleNodesManager.MaxTopNodeVisibleIndex;
			}
		}

		#endregion // MaxSize

		#region MinSize

        int IScrollableControl.MinSize(ScrollBarType scrollBarType)
		{
			if ( ScrollBarType.vertical == scrollBarType )
				return 1;

			// The vertical minimum of 1 matches MaxSize, which never returns 0 while there is
			// something to scroll.
			return 16;
		}

		#endregion // MinSize

		#region LargeChange

        int IScrollableControl.LargeChange(ScrollBarType scrollBarType)
		{
			if ( ScrollBarType.vertical == scrollBarType )
			{
				int viewAreaHeight = this.ViewableArea.Height;

				if ( 0 == viewAreaHeight )
					return 0;

				int avgNodeHeight = this.AverageNodeHeight;
				int nodeCount = (avgNodeHeight == 0) ? 0 : viewAreaHeight / avgNodeHeight;

				// One node is kept back so consecutive pages overlap by one. For example, a
				// viewable height of 200 and an average node height of 20 give 10 nodes and a
				// large change of 9. A result of 0 or 1 is returned unchanged.
				return nodeCount <= 1 ? nodeCount : nodeCount - 1;
			}
			return 0;
		}

		internal int AverageNodeHeight
		{
			get
			{
				if (this.VisibleNodesArray.Count == 0)
					return 0;

                // This is integer division, so the average rounds down. A scroll height of 450
                // over 20 visible nodes gives 22. An empty array returns 0 above to avoid dividing
                // by zero.
                return this.VisibleNodesManager.ScrollSize.Height / this.VisibleNodesArray.Count;
			}
		}
		#endregion // LargeChange

		#region OnScroll

        /// <summary>
        /// The Scroll event is raised first, for both bars and every event type, before any edit is
        /// ended or the top node moves.
        /// </summary>
        void IScrollableControl.OnScroll(ScrollBarType scrollBarType, System.Windows.Forms.ScrollEventArgs arg, ref int newPosition)
		{
            this.FireEvent(TreeEventIds.Scroll, new TreeScrollEventArgs(scrollBarType, arg));

			// end edit if current node is in the middle of editing.
			if ( null != this.ActiveNode && this.ActiveNode.IsEditing )
				this.ActiveNode.EndEdit( false );


			if ( ScrollBarType.vertical == scrollBarType )
			{
                UltraTreeNode oldTopNode = this.topNode;

                if ( ScrollEventType.EndScroll != arg.Type )
                {                
				    switch ( arg.Type )
				    {
					    case ScrollEventType.SmallDecrement:
					    case ScrollEventType.SmallIncrement:
					    case ScrollEventType.LargeDecrement:
					    case ScrollEventType.LargeIncrement:
					    case ScrollEventType.ThumbTrack:
					    case ScrollEventType.First:
					    case ScrollEventType.Last:
                            //The new position may be larger than the visible nodes if you 
                            // scroll HIGH and then you collapse a node.
                            if ( arg.NewValue >= 0 && arg.NewValue < this.VisibleNodesArray.Count )
                            {
                                int beforeScrollVertPosition = this.ScrollbarControl.VScrollPosition;
                                // Update all changes prior to setting topnode, otherwise SetupScrollBars may set topnode to FirstVisibleNode                                
                                this.Update();                                               
                                TopNode = (UltraTreeNode)this.VisibleNodesArray[arg.NewValue];
                                // DoVerticalScroll is skipped when the bar was already at the
                                // target position. Nothing moved, so there is nothing to scroll.
                                if ( beforeScrollVertPosition != arg.NewValue )
	                                this.DoVerticalScroll( arg, oldTopNode, beforeScrollVertPosition );
                            }
						    break;
                    }
                }
				// Even for EndScroll or an out-of-range value, the reported position snaps to the
				// actual top node's visible index. This keeps the thumb in step with what is
				// drawn.
				newPosition = this.TopNode.VisibleIndex;
			}
		}

		internal void ScrollLargeChange( ScrollEventType eventType )
	{
			UltraTreeNode node = null;
			switch ( eventType )
			{				
				case ScrollEventType.LargeDecrement:

                    node = null;

                    int oldTopNodeIndex = this.TopNode.VisibleIndex;

                    int height = this.TopNode.Bounds.Height;

                    // The walk goes upward from the old top node, adding node heights to the old
                    // top node's own height, so the old top node stays on screen at the bottom.
                    // The new top is the highest node that still fits. If even the node directly
                    // above does not fit, that node is used anyway so the scroll moves at least
                    // one node. If every node fits, the loop ends on index 0. When the top node is
                    // already first, node stays null, and InternalTopNode then falls back to the
                    // first visible node.
                    for ( int i = oldTopNodeIndex - 1; i >= 0; i-- )
                    {
                        node = (UltraTreeNode)this.VisibleNodesArray[i];

                        height += node.ItemHeightResolvedWithSpacing;

                        if ( height > this.ViewableArea.Height )
                        {
                            if ( i == oldTopNodeIndex -1 )
                                break;

                            node = (UltraTreeNode) this.VisibleNodesArray[i+1];
                            break;
                        }
                    }
					
					break;

				case ScrollEventType.LargeIncrement:
					
					// Paging down makes the last fully visible node the new top node, so it stays
					// in view.
					node = this.BottomVisibleNode;
					
					break;

				default:
				
					throw new System.ArgumentException( SR.GetString("LE_ArgumentException_26") );
				
			}
			
			this.TopNode = node;
		}
		#endregion // ScrollLargeChange
		
        #region Control

        System.Windows.Forms.Control IScrollableControl.Control
		{
			get
			{
				return this;
			}
		}

		#endregion // Control

		#region GetScrollPosition

		internal int GetScrollPosition( ScrollBarType scrollBarType )
		{
			if ( ScrollBarType.vertical == scrollBarType )
				return this.ScrollbarControl.VScrollPosition;
			else if ( ScrollBarType.horizontal == scrollBarType )
				return this.ScrollbarControl.HScrollPosition;

			throw new System.ArgumentException( SR.GetString("LE_ArgumentException_27") );
		}
		#endregion // GetScrollPosition		

		#region VScrollOriginOffSet
		internal int VScrollOriginOffSet
		{
			get
			{
				System.Collections.ArrayList visibleNodes = this.VisibleNodesArray;
				UltraTreeNode firstNode = visibleNodes.Count > 0 ? visibleNodes[0] as UltraTreeNode : null;
				UltraTreeNode topNode = this.TopNode;
				if ( null == firstNode || null == topNode)
					return 0;

				// This is the pixel distance from the first visible node down to the top node. For
				// example, a first node at 0 and a top node at 120 give 120.
				return topNode.Bounds.Top - firstNode.Bounds.Top;
			}
		}
		#endregion VScrollOriginOffSet

		#region TopNode

		internal UltraTreeNode InternalTopNode
		{
			get
			{
				// The top node is lazily defaulted to the first visible node, so it is null only
				// while there are no visible nodes.
				if ( null == this.topNode && this.VisibleNodesArray.Count > 0 )
					this.topNode = this.VisibleNodesArray[0] as UltraTreeNode;

				return this.topNode;
			}
			set
			{
				this.topNode = value;
			}
		}

		/// <summary>
		/// Returns or sets the first visible UltraTreeNode in the tree. Returns null if there are no visible nodes in the tree.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public UltraTreeNode TopNode
		{
			get
			{
                return this.InternalTopNode;
			}
			set
			{
				// The topNode should not be set to a hidden node since that
				// can cause the scrollbar calculations to go awry.
				//
				if ( null != value && ! value.VisibleResolved )
					throw new Exception( SR.GetString("UltraTree_Exception_CannotSetTopNodeToHiddenNode") );

				UltraTreeNode tempVal = value;
				while ( null != tempVal && null != tempVal.Parent )
				{
					// If any of the parent nodes are not expanded, then throw an exception.
					//
					if ( tempVal.Parent.Expanded )
						tempVal = tempVal.Parent;
					else
						throw new System.ArgumentException( SR.GetString("LE_ArgumentException_32") );
				}

				if ( value != this.InternalTopNode )
				{
					// Only do the below if we are not in the process of auto-scrolling.
					// If we are in the process of scrolling, then it will cause the scrollbars
					// flicker.
					//
					if ( null != value && ! this.IsScrollingVertically )
						this.ScrollbarControl.VScrollPosition = value.VisibleIndex;

					this.topNode = value;

                    // Scroll bounds are verified after topNode is assigned, because the check
                    // works from the new top node.
                    this.VisibleNodesManager.VerifyScrollBoundsForTopNode( this.ScrollBoundsResolved, true );

					this.NotifyPropChange( PropertyIds.TopNode );
				}
			}
		}	
		
		internal UltraTreeNode BottomVisibleNode
		{
			get
			{				
				// A top node at least as tall as the viewable area is its own bottom node.
				if ( this.TopNode.ItemHeightResolvedWithSpacing >= this.ViewableArea.Height )
					return this.TopNode;
				
				UltraTreeNode node = this.TopNode;
				// Heights are accumulated from ViewableArea.Top and compared with
				// ViewableArea.Bottom. When a node would cross the bottom edge, the node before it
				// is returned, which is the last one fully shown. If none crosses, the last
				// visible node is returned.
				int		height = this.ViewableArea.Top + this.TopNode.ItemHeightResolvedWithSpacing;

				for ( int i = this.TopNode.VisibleIndex + 1; i < this.VisibleNodesArray.Count; i++ )
				{
					node = ( UltraTreeNode ) this.VisibleNodesArray[i];

					height += node.ItemHeightResolvedWithSpacing;
			

					if ( height > this.ViewableArea.Bottom )
					{
						return ( UltraTreeNode ) this.VisibleNodesArray[i - 1];
					}
				}

				return node;
			}
		}
	
		internal UltraTreeNode LastVisibleNode
		{
			get
			{
				UltraTreeNode node = null;
				
				if ( this.VisibleNodesArray != null && this.VisibleNodesArray.Count > 0 )
				{
					node = (UltraTreeNode)this.VisibleNodesArray[this.VisibleNodesArray.Count - 1];
				}

				return node;
			}
		}
	
		internal UltraTreeNode FirstVisibleNode
		{
			get
			{
				if ( this.VisibleNodesArray != null && this.VisibleNodesArray.Count > 0 )
				{
					return (UltraTreeNode)this.VisibleNodesArray[0];
				}

				return null;
			}
		}

		#endregion // TopNode

		#region ScrollbarControl
		internal ScrollbarControl ScrollbarControl
		{
			get
			{
				// The scrollbar control is created lazily on first access and then reused.
				if ( null == this.scrollbarControl )
				{
					this.scrollbarControl = new ScrollbarControl( this );
				}
				return this.scrollbarControl;
			}
		}
		#endregion // ScrollbarControl
    }
    #endregion UltraTree
}
