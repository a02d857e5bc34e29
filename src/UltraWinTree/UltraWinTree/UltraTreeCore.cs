namespace Infragistics.Win.UltraWinTree
{
    #region Using directives

    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.ComponentModel.Design.Serialization;
    using System.Configuration;
    using System.Drawing.Design;
    using System.Data;
    using System.Reflection;
    using System.Security.Permissions;
    using System.Windows.Forms;

    using Infragistics.Shared;
    using Infragistics.Shared.Serialization;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinTree;
    using Infragistics.Win.Layout;
    using Infragistics.Win.UIAutomation;
    using Infragistics.Win.Touch;
    using Infragistics.Win.UltraWinTree.Design;
    using System.Diagnostics.CodeAnalysis;

    #endregion // Using directives

	/// <summary>
	/// Provides a tree view display area with more options than the <see cref="TreeView"/> control from Windows Forms.
	/// </summary>
    public partial class UltraTree : Infragistics.Win.UltraControlBase, IUltraLicensedComponent, ISelectionManager,
							  ISupportInitialize, IScrollableControl, ISilentTextBoxOwner, IImageListProvider, ITreeDesignInfo, System.Configuration.IPersistComponentSettings, IValidatorClient, IGestureConsumer
    {
		#region SerializationHelper
		/// <summary>
		/// Helper method used for serialization of the UltraTree.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected internal virtual void SerializationHelper( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		{
			// A property is written only when its ShouldSerialize method returns true, so default
			// values are left out of the stream. The string names are the keys stored with each
			// value. The expansion indicator images go through SerializeObjectProperty instead.
			if ( this.ShouldSerializeAllowAutoDragScrolling() ) 
				Utils.SerializeProperty( info, "AllowAutoDragScrolling", this.allowAutoDragScrolling );
			if ( this.ShouldSerializeAllowKeyboardSearch() ) 
				Utils.SerializeProperty( info, "AllowKeyboardSearch", this.allowKeyboardSearch );
			if ( this.ShouldSerializeAppearance() ) 
				Utils.SerializeProperty( info, "Appearance", this.appearanceHolder );
			if ( this.ShouldSerializeAppearances() ) 
				Utils.SerializeProperty( info, "Appearances", this.appearances );
			if ( this.ShouldSerializeAutoDragExpandDelay() ) 
				Utils.SerializeProperty( info, "AutoDragExpandDelay", this.autoDragExpandDelay );
			if ( this.ShouldSerializeBorderStyle() ) 
				Utils.SerializeProperty( info, "BorderStyle", this.borderStyle );
			if ( this.ShouldSerializeExpansionIndicatorColor() ) 
				Utils.SerializeProperty( info, "ExpansionIndicatorColor", this.expansionIndicatorColor );
			if ( this.ShouldSerializeFullRowSelect() ) 
				Utils.SerializeProperty( info, "FullRowSelect", this.fullRowSelect );
			if ( this.ShouldSerializeHideSelection() ) 
				Utils.SerializeProperty( info, "HideSelection", this.hideSelection );
			if ( this.ShouldSerializeImagePadding() ) 
				Utils.SerializeProperty( info, "ImagePadding", this.imagePadding );
			if ( this.ShouldSerializeImageTransparentColor() ) 
				Utils.SerializeProperty( info, "ImageTransparentColor", this.imageTransparentColor );
			if ( this.ShouldSerializeIndent() ) 
				Utils.SerializeProperty( info, "Indent", this.indent );
			if ( this.ShouldSerializeLeftImagesSize() ) 
				Utils.SerializeProperty( info, "LeftImagesSize", this.leftImagesSize );
			if ( this.ShouldSerializeNodeConnectorColor() ) 
				Utils.SerializeProperty( info, "NodeConnectorColor", this.nodeConnectorColor );
			if ( this.ShouldSerializeNodeConnectorStyle() ) 
				Utils.SerializeProperty( info, "NodeConnectorStyle", this.nodeConnectorStyle );
			if ( this.ShouldSerializeNodeLevelOverrides() ) 
				Utils.SerializeProperty( info, "NodeLevelOverrides", this.nodeLevelOverrides );
			if ( this.ShouldSerializeNodes() ) 
				Utils.SerializeProperty( info, "Nodes", this.nodes ); 
			if ( this.ShouldSerializeOverride() ) 
				Utils.SerializeProperty( info, "Override", this.overrideObj ); 
			if ( this.ShouldSerializePathSeparator() ) 
				Utils.SerializeProperty( info, "PathSeparator", this.pathSeparator );
			if ( this.ShouldSerializeRightImagesSize() ) 
				Utils.SerializeProperty( info, "RightImagesSize", this.rightImagesSize );
			if ( this.ShouldSerializeScrollable() ) 
				Utils.SerializeProperty( info, "Scrollable", this.scrollable );
			if ( this.ShouldSerializeScrollBarLook() ) 
				Utils.SerializeProperty( info, "ScrollBarLook", this.scrollbarLook );
			if ( this.ShouldSerializeShowLines() ) 
				Utils.SerializeProperty( info, "ShowLines", this.showLines );
			if ( this.ShouldSerializeShowRootLines() ) 
				Utils.SerializeProperty( info, "ShowRootLines", this.showRootLines);
			if ( this.ShouldSerializeColumnSettings() ) 
				Utils.SerializeProperty( info, "ColumnSettings", this.columnSettings );
			if ( this.ShouldSerializeSynchronizeCurrencyManager() ) 
				Utils.SerializeProperty( info, "SynchronizeCurrencyManager", this.synchronizeCurrencyManager );
			if ( this.ShouldSerializeViewStyle() ) 
				Utils.SerializeProperty( info, "ViewStyle", this.viewStyle );
			if ( this.ShouldSerializeUpdateMode() ) 
				Utils.SerializeProperty( info, "UpdateMode", this.updateMode );
			if (this.ShouldSerializeScrollBounds())
				Utils.SerializeProperty(info, "ScrollBounds", this.scrollBounds);
			if ( this.ShouldSerializeSelectionBehavior() ) 
				Utils.SerializeProperty( info, "SelectionBehavior", this.selectionBehavior );
			if ( this.ShouldSerializeIncludeCollapsedDescendantsOnRangeSelection() ) 
				Utils.SerializeProperty( info, "IncludeCollapsedDescendantsOnRangeSelection", this.includeCollapsedDescendantsOnRangeSelection );
			if ( this.ShouldSerializeAutoScrollHorizontal() ) 
				Utils.SerializeProperty( info, "AutoScrollHorizontal", this.autoScrollHorizontal );
			if ( this.ShouldSerializeDisplayStyle() ) 
				Utils.SerializeProperty( info, "DisplayStyle", this.displayStyle );
			if ( this.ShouldSerializeDrawsFocusRect() ) 
				Utils.SerializeProperty( info, "DrawsFocusRect", this.drawsFocusRect );
			if ( this.ShouldSerializeExpansionIndicatorImageCollapsed() )
				Utils.SerializeObjectProperty( info, "ExpansionIndicatorImageCollapsed", this.expansionIndicatorImageCollapsed );
			if ( this.ShouldSerializeExpansionIndicatorImageCollapsedHotTracked() )
				Utils.SerializeObjectProperty( info, "ExpansionIndicatorImageCollapsedHotTracked", this.expansionIndicatorImageCollapsedHotTracked );
			if ( this.ShouldSerializeExpansionIndicatorImageExpanded() )
				Utils.SerializeObjectProperty( info, "ExpansionIndicatorImageExpanded", this.expansionIndicatorImageExpanded );
			if ( this.ShouldSerializeExpansionIndicatorImageExpandedHotTracked() )
				Utils.SerializeObjectProperty( info, "ExpansionIndicatorImageExpandedHotTracked", this.expansionIndicatorImageExpandedHotTracked );
			if ( this.ShouldSerializeExpansionIndicatorPadding() ) 
				Utils.SerializeProperty( info, "ExpansionIndicatorPadding", this.expansionIndicatorPadding );
			if ( this.ShouldSerializeExpansionIndicatorSize() )
				Utils.SerializeProperty( info, "ExpansionIndicatorSize", this.expansionIndicatorSize );
			if ( this.ShouldSerializeHideExpansionIndicators() ) 
				Utils.SerializeProperty( info, "HideExpansionIndicators", this.hideExpansionIndicators);
		}
		#endregion // SerializationHelper

		#region MouseDownTimer

		/// <summary>
		/// Created on first access. Dispose only touches the timer if it was created.
		/// </summary>
		internal Timer MouseDownTimer
		{
			get
			{
				if ( null == this.mouseDownTimer )
					this.mouseDownTimer = Infragistics.Win.Utilities.CreateTimer();

				return this.mouseDownTimer;
			}
		}
		#endregion // MouseDownTimer 
      
		#region Dispose
		
		/// <summary>
		/// Overridden.
		/// </summary>
		/// <param name="disposing"></param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		protected override void Dispose( bool disposing ) 
		{
			if ( disposing )
			{
				// Save component settings before disposing.
				//
				if ( this.saveSettings )
					this.SaveComponentSettings( );

				if ( null != this.mouseDownTimer )
				{
					// Each timer is disabled before it is disposed, so no pending tick runs during
					// teardown.
					this.mouseDownTimer.Enabled = false;
					this.mouseDownTimer.Dispose( );
					this.mouseDownTimer = null;
				}

				if ( null != this.keyboardTimer )
				{
					this.keyboardTimer.Enabled = false;
					this.keyboardTimer.Dispose( );
					this.keyboardTimer = null;
				}

				if ( null != this.dragHoverTimer )
				{
					this.dragHoverTimer.Enabled = false;
					this.dragHoverTimer.Dispose( );
					this.dragHoverTimer = null;
				}

				if ( null != this.labelEditNode )
				{
					this.labelEditNode.Dispose( );
					this.labelEditNode = null;
				}

				if ( null != this.columnSettings )
				{
					// The handler is removed before disposal so the column settings drop their
					// reference to this control.
					this.columnSettings.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					this.columnSettings.Dispose( );
					this.columnSettings = null;
				}

				if ( null != this.defaultCellEditor )
				{
					this.defaultCellEditor.Dispose( );
					this.defaultCellEditor = null;
				}

				// The node collection is not disposed, only detached from the control.
				if ( null != this.nodes )
					this.nodes.InternalSetOwningControl( null, null );
                    
				if ( null != this.spanResizeCursorHorz )
				{
					this.spanResizeCursorHorz.Dispose( );
					this.spanResizeCursorHorz = null;
				}
                
				if ( null != this.spanResizeCursorVert )
				{
					this.spanResizeCursorVert.Dispose( );
					this.spanResizeCursorVert = null;
				}

				// Dispose off the ToolTip which was being used to show NodeToolTip.
				//
				if ( null != this.toolTip )
				{
					this.toolTip.Dispose( );
					this.toolTip = null;
				}

				// Dispose off the cached bitmaps.
				//
				this.ClearBitmapCache( );

				// Each animation timer is stopped through its helper before it is disposed.
				this.StopExpansionIndicatorAlphaAnimationTimer( );
				if ( null != this.expansionIndicatorAnimationTimer )
				{
					this.expansionIndicatorAnimationTimer.Dispose( );
					this.expansionIndicatorAnimationTimer = null;
				}

				this.StopHorizontalScrollAnimationTimer( );
				if ( null != this.horizontalScrollAnimationTimer )
				{
					this.horizontalScrollAnimationTimer.Dispose( );
					this.horizontalScrollAnimationTimer = null;
				}

				// Dispose off the scroll bar
				//
				if ( null != this.scrollbarControl )
				{
					this.scrollbarControl.Dispose( );
					this.scrollbarControl = null;
				}

				if ( null != this.scrollbarLook )
				{
					this.scrollbarLook.Dispose( );
					this.scrollbarLook = null;
				}

				if ( null != this.pendingBringIntoViewInfo )
					this.pendingBringIntoViewInfo = null;

                // The hot-tracked element is held in a static field. It is cleared here so it does
                // not keep elements of a disposed tree reachable.
                UltraTreeNodeCellUIElement.hotTrackingElement = null;

				if ( null != this.pivotItem )
				{
					this.pivotItem.Dispose( );
					this.pivotItem = null;
				}

				// remove our event handler off the last hover node, so
                // we don't leak memory if we get disposed before the
                // node is removed
				//
                if ( null != this.lastHoverNode )
                {
                    this.lastHoverNode.Dispose();
                    this.lastHoverNode = null;
                }

				// remove our event handler off the element, so
                // we don't leak memory if we get disposed before the
                // element is removed
				//
                if ( null != this.element )
                {
                    this.element.Dispose();
                    this.element = null;
                }

				// remove our event handler off the last tooltip node element entered, so
                // we don't leak memory if we get disposed before the
                // node is removed
				//
                if ( null != this.lastTooltipNodeElementEntered )
                {
                    this.lastTooltipNodeElementEntered.Dispose();
                    this.lastTooltipNodeElementEntered = null;
                }
			}


			// base.Dispose runs whether disposing is true or false.
			base.Dispose( disposing );
		}
		#endregion // Dispose

		#region MetricsVersion
		// Use this value to check against to see if reset is needed
		//
		internal int MetricsVersion
		{
			get
			{
				return this.metricsVersion;
			}
		}
		#endregion // MetricsVersion

		#region BumpMetricsVersion
		internal void BumpMetricsVersion( )
		{
			// This overload leaves the visible nodes manager as it is.
			this.BumpMetricsVersion( false );
		}
		#endregion // BumpMetricsVersion

		#region BumpMetricsVersion( bool dirtyVisibleNodesManager )

		internal void BumpMetricsVersion( bool dirtyVisibleNodesManager )
		{
			// Wrap to zero instead of incrementing past int.MaxValue, because ++ there would
			// either throw in a checked context or go negative. Cached values are only compared
			// with MetricsVersion for equality, so any change counts as a new version: MaxValue
			// becomes 0, and 5 becomes 6.
			if ( this.metricsVersion == int.MaxValue )
				this.metricsVersion = 0;
			else
				this.metricsVersion++;

			// Wipe the cached border style values of the column settings.
			//
			UltraTreeColumnSettings cs = this.ColumnSettings;
			if ( null != cs )
				cs.DirtyBorderStyleVersionNumber( );			

			// Dirty the visible nodes manager when asked to.
			//
			if ( dirtyVisibleNodesManager )
				this.VisibleNodesManager.IsDirty = true;
		}
		#endregion // BumpMetricsVersion( bool dirtyVisibleNodesManager )

		#region LabelEditNode property
		internal LabelEditNodeBase LabelEditNode
		{
			get
			{
				if ( null == this.labelEditNode )
				{
					// The node type is chosen once, by HasUnmanagedCodeRights at first access, and
					// cached for the life of the control.
					if ( HasUnmanagedCodeRights )
						this.labelEditNode = new LabelEditNode( this );
					else
						this.labelEditNode = new LabelEditNodeBase( this );
				}			

				return this.labelEditNode;
			}
		}
		#endregion // LabelEditNode property

		#region OkToStartTimerNode
		internal UltraTreeNode OkToStartTimerNode
		{
			get
			{
				// Held weakly so this bookkeeping never keeps a node alive. The getter returns
				// null once the node has been collected or the value has been set to null.
				if ( null != this.okToStartTimerNode && this.okToStartTimerNode.IsAlive )
					return this.okToStartTimerNode.Target as UltraTreeNode;

				return null;
			}
			set
			{
				if ( null == value )
				{
					this.okToStartTimerNode = null;
				}
				else
				{
					// Allocate a new WeakReference only when the target changes, so repeatedly
					// setting the same node costs nothing.
					if ( null == this.okToStartTimerNode || this.okToStartTimerNode.Target != value )
						this.okToStartTimerNode = new WeakReference( value );
				}
			}
		}

		#endregion // OkToStartTimerNode
		
		#region OnBeginInit
		/// <summary>
		/// Called when the control is beginning initialization (i.e. set with the designer).
		/// </summary>
		/// <seealso cref="OnEndInit"/>
		protected virtual void OnBeginInit( )
		{
		}
		#endregion // OnBeginInit

		#region OnEndInit
		/// <summary>
		/// Called after initialization (i.e. set with the designer) is completed for the control.
		/// </summary>
		/// <seealso cref="OnBeginInit"/>
		protected virtual void OnEndInit( )
		{
		}
		#endregion // OnEndInit

		#region DefaultEditor

		internal EmbeddableEditorBase DefaultEditor
		{
			get
			{ 
				// The editor is recreated if it has been disposed, so callers never receive a
				// disposed editor.
				if ( null == this.defaultEditor || this.defaultEditor.Disposed )
					this.defaultEditor = new EditorWithText( this.EditorOwner );

				return this.defaultEditor;
			}
		}
		#endregion // DefaultEditor

		#region EditorResolved
		/// <summary>
		/// Returns the Editor used for value editing and display in the control.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public EmbeddableEditorBase EditorResolved
		{
			get
			{
				EmbeddableEditorBase editor = null;

				// If the override has an editor then use that.
				//
				if ( this.HasOverride )
				{
					editor = this.overrideObj.EditorResolved;

					if ( null != editor )
						return editor;
				}

				if ( null == this.UIElement.GetInkProvider( ) )
					return this.DefaultEditor;

				return this.DefaultEditor;
			}
		}
		#endregion EditorResolved

		#region EditorOwner

		internal UltraTree.UltraTreeEditorOwner EditorOwner
		{
			get
			{
				if ( null == this.editorOwner )
					this.editorOwner = new UltraTree.UltraTreeEditorOwner( this );

				return this.editorOwner;
			}
		}

		#endregion // EditorOwner

		#region IsDesignMode

		/// <summary>
		/// Indicates whether the control is in design mode.
		/// </summary>
		internal bool IsDesignMode
		{
			get
			{ 
				return this.DesignMode;
			}
		}
		#endregion // IsDesignMode

		#region HookIntoEditorEvents

		internal void HookIntoEditorEvents( EmbeddableEditorBase editor )
		{
			if ( null == editor )
				return;

			// Any handler added here must also be removed in UnHookFromEditorEvents.
			editor.BeforeEnterEditMode += new System.ComponentModel.CancelEventHandler	( this.OnEditor_BeforeEnterEditMode );
			editor.BeforeExitEditMode  += new BeforeExitEditModeEventHandler	( this.OnEditor_BeforeExitEditMode );
			editor.AfterExitEditMode   += new System.EventHandler						( this.OnEditor_AfterExitEditMode );

			editor.KeyDown  += new System.Windows.Forms.KeyEventHandler		( this.OnEditor_KeyDown );
			editor.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.OnEditor_KeyPress );
			editor.KeyUp	+= new System.Windows.Forms.KeyEventHandler		( this.OnEditor_KeyUp );

			editor.ValueChanged += new System.EventHandler( this.OnEditor_ValueChanged );
		}
		#endregion // HookIntoEditorEvents

		#region UnHookFromEditorEvents

		internal void UnHookFromEditorEvents( EmbeddableEditorBase editor )
		{
			if ( null == editor )
				return;

			// Removing with a new delegate works because delegates compare equal by target and
			// method. This list must stay the exact mirror of HookIntoEditorEvents.
			editor.BeforeEnterEditMode -= new System.ComponentModel.CancelEventHandler	( this.OnEditor_BeforeEnterEditMode );
			editor.BeforeExitEditMode  -= new BeforeExitEditModeEventHandler	( this.OnEditor_BeforeExitEditMode );
			editor.AfterExitEditMode   -= new System.EventHandler						( this.OnEditor_AfterExitEditMode );

			editor.KeyDown  -= new System.Windows.Forms.KeyEventHandler		( this.OnEditor_KeyDown );
			editor.KeyPress -= new System.Windows.Forms.KeyPressEventHandler( this.OnEditor_KeyPress );
			editor.KeyUp	-= new System.Windows.Forms.KeyEventHandler		( this.OnEditor_KeyUp );

			editor.ValueChanged -= new System.EventHandler( this.OnEditor_ValueChanged );
		}
		#endregion // UnHookFromEditorEvents

		#region OnEditor_KeyDown

		internal void OnEditor_KeyDown( object sender, System.Windows.Forms.KeyEventArgs e )
		{
			// Editor keys are tagged as Node messages so they go through the same key processing
			// as keys on the node itself. KeyPress and KeyUp follow the same pattern.
			this.ProcessKeyMessage( Infragistics.Win.UltraWinTree.KeyMessageType.Node | KeyMessageType.KeyDown, e );
		}
		#endregion // OnEditor_KeyDown

		#region OnEditor_KeyPress

		internal void OnEditor_KeyPress( object sender, System.Windows.Forms.KeyPressEventArgs e )
		{
			this.ProcessKeyMessage( Infragistics.Win.UltraWinTree.KeyMessageType.Node | KeyMessageType.KeyPress, e );
		}
		#endregion // OnEditor_KeyPress

		#region OnEditor_KeyUp

		internal void OnEditor_KeyUp( object sender, System.Windows.Forms.KeyEventArgs e )
		{
			this.ProcessKeyMessage( Infragistics.Win.UltraWinTree.KeyMessageType.Node | KeyMessageType.KeyUp, e );
		}
		#endregion // OnEditor_KeyUp

		#region OnEditor_ValueChanged

		private void OnEditor_ValueChanged( object sender, System.EventArgs e )
		{
			// The size is recalculated on every value change so the node's layout follows the text
			// while editing. The parent's child elements are only dirtied here, not verified.
			if ( null != this.ActiveNode )
			{
				// re-calc the node size
				//
				this.ActiveNode.RecalcSize = true;

				UIElement nodeElem = this.ActiveNode.UIElement;

				if ( null != nodeElem )
                    nodeElem.Parent.DirtyChildElements( true );
			}
		}
		#endregion // OnEditor_ValueChanged

		#region OnEditor_BeforeEnterEditMode

		internal void OnEditor_BeforeEnterEditMode( object sender, CancelEventArgs e )
		{
			// No-op.
		}
		#endregion // OnEditor_BeforeEnterEditMode

		#region OnEditor_BeforeExitEditMode

		internal void OnEditor_BeforeExitEditMode( object sender, BeforeExitEditModeEventArgs e )
		{
			if ( ! this.inEndEdit )
			{
				// EndEdit is started here only when the tree is not already inside one.
				// ApplyChanges is inverted into EndEdit's cancel argument, and its result becomes
				// e.Cancel.
				if ( null != this.ActiveNode && this.ActiveNode.IsEditing )
				{
					// end the edit, honoring the Cancel property
					//
					e.Cancel = this.EndEdit( this.ActiveNode, ! e.ApplyChanges, false );
				}
			}

			// Layout is refreshed only when the exit was not cancelled. Unlike the other editor
			// handlers, this one verifies the child elements as well as dirtying them.
			if ( null != this.ActiveNode && !e.Cancel )
			{
				// re-calc the node size
				//
				this.ActiveNode.RecalcSize = true;

				UIElement nodeElem = this.ActiveNode.UIElement;

				if ( null != nodeElem )
				{
					nodeElem.Parent.DirtyChildElements( true );
					nodeElem.Parent.VerifyChildElements( true );
				}
			}
		}
		#endregion // OnEditor_BeforeExitEditMode
	
		#region OnEditor_AfterExitEditMode

		internal void  OnEditor_AfterExitEditMode( object sender, System.EventArgs e )
		{
			// Handlers added by HookIntoEditorEvents are removed when each edit session ends.
			// Without this, the next edit would add a second set and every editor key and value
			// event would be processed twice.
			EmbeddableEditorBase editor = sender as EmbeddableEditorBase;
			if ( null != editor )
				this.UnHookFromEditorEvents( editor );

			if ( null != this.ActiveNode )
			{
				// re-calc the node size
				//
				this.ActiveNode.RecalcSize = true;

				UIElement nodeElem = this.ActiveNode.UIElement;

				if (null != nodeElem)
                    nodeElem.Parent.DirtyChildElements( true );

				// AfterLabelEdit fires only when there is an active node, and only after its
				// layout has been dirtied.
				this.FireEvent( TreeEventIds.AfterLabelEdit, new NodeEventArgs(this.ActiveNode) );

				// Notify the accessibility clients that focus has shifted from edit box back to
				// the pseudo node.
				//
				this.AccessibilityNotifyClientsInternal( AccessibleEvents.Reorder, -1 );
			}
		}
		#endregion // OnEditor_AfterExitEditMode

		#region HookupDeserializedObjects

		/// <summary>
		/// Private method
		/// </summary>
		private void HookupDeserializedObjects( )
		{
			// hook the appearance holder up to the appearances collection
			//
			if ( null != this.appearanceHolder )
			{
				// The holder is pointed at the Appearances collection. InitializeFrom assigns that
				// collection before this method runs in LoadHelper.
				this.appearanceHolder.Collection = this.Appearances;
			}

			if ( null != this.nodeLevelOverrides )
			{
				// Pass the tree object reference to the level overrides
				//
				this.nodeLevelOverrides.InitControl( this );
			}

			if ( null != this.scrollbarLook )
			{
				this.scrollbarLook.InitializeAppearances( this.Appearances );

				// Pass the tree's scroll bar look object to the scroll bar.
				//
				this.ScrollbarControl.VerticalScroll.ScrollBarLook   = this.scrollbarLook;
				this.ScrollbarControl.HorizontalScroll.ScrollBarLook = this.scrollbarLook;
			}

			if ( null != this.overrideObj )
			{
				// Pass the tree object reference to the tree's base Override object
				//
				this.overrideObj.InitControl( this );
			}

			// Code for initializing nodes.
			//
			if ( null != this.nodes )
			{
				// pass the  tree object to the nodes object
				//
				this.nodes.InitControl( this );

				// iterate over all the top level nodes, adding them to the hashtable of nodes if they are 
				// keyed
				//
				NodeEnumerator allnodes = this.nodes.GetEnumerator();
				
				try
				{
					while ( allnodes.MoveNext() )
					{
						UltraTreeNode node = allnodes.Current;
					
						this.AddNodeKey( node, true );
					}
				}
				finally
				{
					// Finally disposes the enumerator, when it is disposable, even if AddNodeKey
					// throws part way through.
					if ( allnodes is IDisposable ) ( (IDisposable)allnodes ).Dispose( );
				}
			}
		}
		#endregion // HookupDeserializedObjects
            
		#region InitializeFrom
		
		private void InitializeFrom( UltraTreeStreamer streamer )
		{
			this.allowAutoDragScrolling = streamer.allowAutoDragScrolling;
			this.allowKeyboardSearch = streamer.allowKeyboardSearch;

			// Every sub-object is swapped the same way. Unhook the old object's
			// SubObjectPropChanged, assign the streamer's object, then hook the new one. Skipping
			// the unhook lets the old object keep notifying the tree. A null field in the streamer
			// leaves the tree field null with no handler attached.
			if ( null != appearances )
				this.appearances.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
			this.appearances = streamer.appearances;
			if ( null != streamer.appearances )
			{
				this.appearances.Initialize(this);
				this.appearances.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
			}

			if ( null != this.appearanceHolder )
				this.appearanceHolder.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
			// SynchBackColor is called after this assignment because it reads the newly loaded
			// appearance.
			this.appearanceHolder = streamer.appearanceHolder;
			if ( null != streamer.appearanceHolder )
				this.appearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

			// set back color to match if the appearance object has a setting
			//
			SynchBackColor();

			this.autoDragExpandDelay = streamer.autoDragExpandDelay;
			this.borderStyle = streamer.borderStyle;
			this.expansionIndicatorColor = streamer.expansionIndicatorColor;
			this.fullRowSelect = streamer.fullRowSelect;
			this.hideSelection = streamer.hideSelection;
			this.imagePadding = streamer.imagePadding;
			this.imageTransparentColor = streamer.imageTransparentColor;
			this.indent = streamer.indent;
			this.leftImagesSize = streamer.leftImagesSize;
			this.nodeConnectorColor = streamer.nodeConnectorColor;
			this.nodeConnectorStyle = streamer.nodeConnectorStyle;
            
			if ( null != this.nodeLevelOverrides )
				this.nodeLevelOverrides.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
			this.nodeLevelOverrides = streamer.nodeLevelOverrides;
			if ( null != streamer.nodeLevelOverrides )
				this.nodeLevelOverrides.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

			// Keep a reference to the data source
			// 
			if ( null != this.nodes )
				this.nodes.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
			// Read DataSource and DataMember from the current collection before it is replaced on
			// the next line. InitDataBindingMembers then applies them to the deserialized
			// collection, so the binding survives a load. Reading them after the assignment would
			// return the new collection's values instead.
			object ds = null != this.nodes ? this.nodes.DataSource : null;
			string dm = null != this.nodes ? this.nodes.DataMember : null;
			this.nodes = streamer.nodes;
			if ( null != streamer.nodes )
				this.nodes.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

			// Call the InitDataBindingMembers which initializes the inner state of the 
			// node collection relevant to data bindings.
			//
			this.Nodes.InitDataBindingMembers( ds, dm );

			if ( null != this.overrideObj )
				this.overrideObj.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
			this.overrideObj = streamer.overrideObj;
			if ( null != streamer.overrideObj )
				this.overrideObj.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

			this.pathSeparator = streamer.pathSeparator;
			this.rightImagesSize = streamer.rightImagesSize;
			this.scrollable = streamer.scrollable;

			if ( null != this.scrollbarLook )
				this.scrollbarLook.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
			this.scrollbarLook = streamer.scrollbarLook;
			if ( null != streamer.scrollbarLook )
				this.scrollbarLook.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

			this.showLines = streamer.showLines;
			this.showRootLines = streamer.showRootLines;

			if ( null != this.columnSettings )
				this.columnSettings.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
			this.columnSettings = streamer.columnSettings;
			// Column settings also get InitControl here. The other sub-objects get theirs later,
			// in HookupDeserializedObjects.
			if ( null != this.columnSettings )
			{
				this.columnSettings.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				this.columnSettings.InitControl( this );
			}

			this.synchronizeCurrencyManager = streamer.synchronizeCurrencyManager;

			this.viewStyle = streamer.viewStyle;
			this.updateMode = streamer.updateMode;

			this.scrollBounds = streamer.scrollBounds;

			this.displayStyle = streamer.displayStyle;

			this.drawsFocusRect = streamer.drawsFocusRect;
			this.expansionIndicatorImageCollapsed = streamer.expansionIndicatorImageCollapsed;
			this.expansionIndicatorImageExpanded = streamer.expansionIndicatorImageExpanded;
			this.expansionIndicatorImageCollapsedHotTracked = streamer.expansionIndicatorImageCollapsedHotTracked;
			this.expansionIndicatorImageExpandedHotTracked = streamer.expansionIndicatorImageExpandedHotTracked;
			this.expansionIndicatorSize = streamer.expansionIndicatorSize;
			this.expansionIndicatorPadding = streamer.expansionIndicatorPadding;
			this.hideExpansionIndicators = streamer.hideExpansionIndicators;

			this.updateMode = streamer.updateMode;

			this.autoScrollHorizontal = streamer.autoScrollHorizontal;

			// The selectable versions are bumped after the selection settings are assigned, and
			// cached property values are cleared last. That way nothing computed during the load
			// outlives it.
			this.selectionBehavior = streamer.selectionBehavior;
			this.includeCollapsedDescendantsOnRangeSelection = streamer.includeCollapsedDescendantsOnRangeSelection;

			// Bump the selectable versions of all the nodes.
			//
			this.BumpCanBeSelectedVersion( );

			// Clear all the cached property values.
			//
			this.ComponentRole.ClearCachedPropertyValues();
		}
		#endregion // InitializeFrom

		#region IsDeserializing

		/// <summary>
		/// Indicates if the control is in deserialization state.
		/// </summary>
		internal bool IsDeserializing
		{
			get
			{
				return this.isDeserializing;
			}
		}
		#endregion // IsDeserializing

		#region LoadFromBinaryHelper
		/// <summary>
		/// Loads the configuration of the tree from a stream.
		/// </summary>
		/// <param name="stream">System.IO.Stream object.</param>
		/// <remarks>
		/// <p class="body">
		/// Use this method to deserialize a binary stream, created with <see cref="SaveAsBinary(System.IO.Stream)"/>, into an UltraTree.
		/// </p>
		/// </remarks>
		/// <seealso cref="LoadFromBinary(string)"/>
		/// <seealso cref="SaveAsBinary(System.IO.Stream)"/>		
		public void LoadFromBinary(
			System.IO.Stream stream )
		{
			this.LoadFromBinaryHelper( stream );
		}
		#endregion // LoadFromBinaryHelper

		#region LoadFromBinary
		/// <summary>
		/// Loads and deserializes itself from a binary file.
		/// </summary>
		/// <param name="filename">File you would like to load from.</param>
		/// <remarks>
		/// <p class="body">Use this method to deserialize a binary file, created with <see cref="SaveAsBinary(String)"/>, into an UltraTree.</p>
		/// </remarks>
		/// <seealso cref="LoadFromBinary(System.IO.Stream)"/>
		/// <seealso cref="SaveAsBinary(String)"/>		
		public void LoadFromBinary(
			string filename )
		{
			// Open the file with read access
			//
			System.IO.FileStream infile = new System.IO.FileStream(
				filename, System.IO.FileMode.Open, System.IO.FileAccess.Read );

			// Call the helper function LoadFromBinaryHelper
			//
			try
			{  
				this.LoadFromBinaryHelper( infile );

			}finally{
				// The stream is closed even when loading throws. A missing file throws from the
				// FileStream constructor, before the try.
				infile.Close();

			}
		}
		#endregion // LoadFromBinary

		#region LoadFromBinaryHelper
		/// <summary>
		/// Loads the configuration of the tree from a binary stream.
		/// </summary>
		/// <param name="stream">System.IO.Stream object.</param>
		/// <seealso cref="LoadFromBinary(string)"/>
		/// <seealso cref="SaveAsBinary(System.IO.Stream)"/>		
		private void LoadFromBinaryHelper(
			System.IO.Stream stream )
		{
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter;
			formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

			// Use the default backward compatible style for assembly deserialization.
			//
			formatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;

			this.LoadHelper( stream, formatter );
		}
		#endregion // LoadFromBinaryHelper

		#region LoadHelper
		/// <summary>
		/// Private helper method to deserialize the control.
		/// </summary>
		/// <param name="stream">The stream to deserialize the control from.</param>
		/// <param name="formatter">The formatter used to deserialize the control.</param>
		/// <seealso cref="SaveHelper"/>
		/// <seealso cref="LoadFromBinary(System.IO.Stream)"/>		
		private void LoadHelper(
			System.IO.Stream stream,
			System.Runtime.Serialization.IFormatter formatter )
		{
			UltraTreeStreamer streamer = null;

			// End any edit in progress before loading.
			//
			if ( null != this.ActiveNode && this.ActiveNode.IsEditing )
				this.EndEdit( this.ActiveNode, false );

			try
			{
				// The flag is set inside the try so the finally clears it on every path. That
				// includes a failed Deserialize, which is rethrown as an ApplicationException with
				// the original exception as its inner exception.
				this.isDeserializing = true;

				// Set the formatter to use the Infragistics specific binder that returns the proper objects
				//
				formatter.Binder = new Serialization.Binder();

				// Wrap this call to generate a more meaningful exception.
				try
				{
					// Deserialize the control.
					//
					streamer = formatter.Deserialize( stream ) as UltraTreeStreamer;
				}
				catch( Exception e )
				{
					throw new ApplicationException( SR.GetString("LE_V2_Exception_42" ), e );
				}

				// Null out the selectedNodes since we just deserialized and
				// want to reset the states.
				//
				this.selectedNodes = null;

				// Set the accompanying private variable rather than using the property.
				// Setting this property fires an event since the top node changed.
				//
				this.topNode = null;

				// ActiveNode is cleared through its property, unlike topNode above. If the stream
				// held something other than an UltraTreeStreamer, streamer is null: selection, top
				// node and active node are still cleared, and the hookup below runs against the
				// objects already in place.
				this.ActiveNode = null;

				// Make sure we deserialized the streamer object properly, and if so
				// initialize ourselves from the streamer.
				//
				if ( null != streamer )
				{
					// The order here matters. Clearing the key table first lets
					// HookupDeserializedObjects re-register the keys of the loaded nodes through
					// AddNodeKey without meeting keys left by the old nodes. Reset is called with
					// false, false, so the image list and data source are kept. InitializeFrom can
					// then carry the data source over.
					if ( null != this.treeNodeKeys )
						this.treeNodeKeys.Clear();

					// Reset the editors before resetting the imagelists.
					//
					this.Reset( false, false );

					this.InitializeFrom( streamer );
				}

 				// Hookup other objects needed in the tree.
				//
 				this.HookupDeserializedObjects();

				// Dirty the visible nodes manager.
				//
				this.VisibleNodesManager.IsDirty = true;

				// force a repaint
				//
                this.ControlUIElement.DirtyChildElements( true );

				// When data is loaded in design mode, notify the design environment.
				//
				if(this.DesignMode)
					this.NotifyDesignEnvironmentOfChange();
			}
			finally
			{
				// IsDeserializing is false again once this method returns or throws.
				this.isDeserializing = false;
			}
		}
		#endregion // LoadHelper

		#region Reset Method

		internal void Reset( bool resetImagelist )
		{
			// This one-argument overload also resets DataSource and DataMember. LoadHelper uses
			// the two-argument form with false to keep the binding.
			this.Reset( resetImagelist, true );
		}

		internal void Reset( bool resetImagelist, bool resetDataSource )
		{
			this.ResetActiveNode( );

			// Reset the border style.
			//
			this.ResetBorderStyle( );

			// Must reset HideSelection before resetting image list.
			//
            this.ResetHideSelection();

			// When false, the current image list is kept.
			if ( resetImagelist )
			{
                this.ResetImageList();
			}
			
			this.ResetLeftImagesSize();
            this.ResetRightImagesSize();
            this.ResetIndent();

			// Reset the next node index.
			//
			this.ResetNextNodeIndex( );

			this.ResetNodeLevelOverrides();
			this.ResetOverride();
			this.ResetPathSeparator();
			this.ResetScrollable();

			this.ResetSelectionStrategyFilter( );

			this.ResetShowLines();
			this.ResetShowRootLines();
			this.ResetScrollBarLook();
			this.ResetAllowKeyboardSearch();
			this.ResetAllowAutoDragScrolling();
			this.ResetAutoDragExpandDelay();
			this.ResetAppearance();
			this.ResetAppearances();
			this.ResetColumnSettings();

            // The data source and data member are only reset when requested.
			//
			if ( resetDataSource )
			{
				this.ResetDataSource();
				this.ResetDataMember();
			}

			this.ResetSynchronizeCurrencyManager();
			this.ResetViewStyle();
			this.ResetUpdateMode();

			this.ResetScrollBounds();

			this.ResetSelectionBehavior( );
			this.ResetIncludeCollapsedDescendantsOnRangeSelection( );

			this.ResetAutoScrollHorizontal( );

			// ResetDisplayStyle must come after ResetIndent since the display style
			// may change the indent if it's User.
			this.ResetDisplayStyle();

			this.ResetDrawsFocusRect( );

			// Reset the expansion indicator images to their defaults.
			//
			this.ResetExpansionIndicatorImageCollapsed();
			this.ResetExpansionIndicatorImageExpanded();
			this.ResetExpansionIndicatorImageCollapsedHotTracked();
			this.ResetExpansionIndicatorImageExpandedHotTracked();
			this.ResetExpansionIndicatorPadding();
			this.ResetExpansionIndicatorSize();
			this.ResetHideExpansionIndicators();
			this.ResetExpansionIndicatorColor();

			this.ResetImageTransparentColor( );

			this.ResetNodeConnectorColor();
			this.ResetNodeConnectorStyle();

			this.ResetFullRowSelect();

			this.ResetImagePadding();

			// The component settings properties are reset last.
			this.ResetSaveSettingsFormat( );
			this.ResetSaveSettings( );
			this.ResetSettingsKey( );
		}
		#endregion // Reset Method

		#region SaveAsBinaryHelper

		/// <summary>
		/// Saves the configuration of the tree as a binary stream.
		/// </summary>
		/// <param name="stream">System.IO.Stream object.</param>
		/// <remarks>
		/// <p class="body">Use this method to save the current configuration of the <see cref="UltraTree"/> control to a binary stream. At runtime, you can reload the control via <see cref="LoadFromBinary(System.IO.Stream)"/>.</p>
		/// </remarks>
		/// <seealso cref="SaveAsBinary(String)"/>
		/// <seealso cref="LoadFromBinary(System.IO.Stream)"/>		
		public void SaveAsBinary( 
			System.IO.Stream stream )
		{
			this.SaveAsBinaryHelper( stream );
		}
		#endregion // SaveAsBinaryHelper

		#region SaveAsBinary

		/// <summary>
		/// Saves the configuration of the tree as a binary file.
		/// </summary>
		/// <param name="filename">Name of the file to save to.</param>
		/// <remarks>
		/// <p class="body">Use this method to save the current configuration of the <see cref="UltraTree"/> control to a file. At runtime, you can reload the control via <see cref="LoadFromBinary(String)"/>.</p>
		/// </remarks>
		/// <seealso cref="SaveAsBinary(System.IO.Stream)"/>
		/// <seealso cref="LoadFromBinary(String)"/>		
		public void SaveAsBinary( 
			string filename )
		{
			// Open a file for writing
			//
			System.IO.FileStream outfile = new System.IO.FileStream( filename, System.IO.FileMode.Create, System.IO.FileAccess.Write );

			// Call the helper function			
			//
			try
			{  
				// FileMode.Create overwrites any existing file with the same name.
				this.SaveAsBinaryHelper( outfile );
			}
			finally
			{
				// Close the stream.
				//
				outfile.Close();
			}
		}
		#endregion // SaveAsBinary

		#region SaveAsBinaryHelper

		/// <summary>
		/// Saves the configuration of the tree as a binary stream.
		/// </summary>
		/// <param name="stream">System.IO.Stream object.</param>
		/// <seealso cref="SaveAsBinary(String)"/>
		/// <seealso cref="LoadFromBinary(System.IO.Stream)"/>		
		private void SaveAsBinaryHelper( 
			System.IO.Stream stream )
		{
			// Create a streamer object
			//
			UltraTreeStreamer streamer = new UltraTreeStreamer( this );
			// The streamer rides along as StreamingContext.Context, so objects being serialized
			// can reach it. Persistence marks the context as a save to storage.
			System.Runtime.Serialization.StreamingContext context = new System.Runtime.Serialization.StreamingContext( System.Runtime.Serialization.StreamingContextStates.Persistence, streamer);
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter;
			formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter( null, context );

			// Use the default backward compatible style for assembly serialization.
			//
			formatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;

			this.SaveHelper( stream, streamer, formatter );
		}
		#endregion // SaveAsBinaryHelper
	}
}
