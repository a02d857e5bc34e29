using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// A UI component for displaying information in a tree structure.
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// The <b>UltraTree</b> component allows the user to display and manage hierarchical data. It can display data hierarchically, with specifiable node connectors. The node text can be edited, if specified. The tree may also be configured to automatically detect mouse-down events on node expansion areas, so that no coding is necessary to expand and collapse nodes when clicked on by the user.
	/// </p>
	/// </remarks>
	public partial class UltraTree :
		UltraControlBase,
		Infragistics.Shared.IUltraLicensedComponent,
		ISelectionManager, 
		System.ComponentModel.ISupportInitialize, 
		IScrollableControl,
		ISilentTextBoxOwner,
		IImageListProvider,
		Design.ITreeDesignInfo,
        System.Configuration.IPersistComponentSettings,
		IValidatorClient,
		Infragistics.Win.Touch.IGestureConsumer
	{
		#region Base Overrides

		#region DefaultSize
		/// <summary>
		/// Returns the default size of the UltraTree.
		/// </summary>
		[ Browsable( false ), EditorBrowsable( EditorBrowsableState.Never ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		protected override System.Drawing.Size DefaultSize
		{
			get
			{
				return new System.Drawing.Size( 121, 97 );
			}
		}
		#endregion DefaultSize

		#endregion Base Overrides

		#region Tree Settings


		#region Appearance

		/// <summary>
		/// Gets/sets the Appearance object that provides the formatting attributes for the UltraTree.
		/// </summary>
		/// <remarks>
		/// <P CLASS="body">The <B>Appearance</B> property is used to set the default appearance of the <B>UltraTree</B>. The object provides the background color (BackColor), border style (BorderStyle), image (Image), image alignment (ImageHAlign and ImageVAlign), and back color alpha setting (BackColorAlpha) to the <B>UltraTree</B>.</P>
		/// </remarks>
		[ LocalizedDescription("LD_UltraTree_P_Appearance"), 
		LocalizedCategory("LC_Appearance"),
		// We need to set the DesignerSerializationVisibility to Visible in order to have the appearance
		// applied to the UltraTree in the designer.
		//
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase Appearance
		{
			// Collection is reassigned on every get, so the holder always refers to the current
			// Appearances collection.
			get
			{
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				this.appearanceHolder.Collection = this.Appearances;

				return this.appearanceHolder.Appearance;
			}
			set
			{
				// The setter skips all work when the holder already holds this same appearance. A
				// null or empty holder always takes the new value.
				if (this.appearanceHolder == null ||
					!this.appearanceHolder.HasAppearance ||
					value != this.appearanceHolder.Appearance)					
				{
					if ( null == this.appearanceHolder )
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}
				
					this.appearanceHolder.Collection = this.Appearances;

					this.appearanceHolder.Appearance = value;

					// Synch back color
					//
					this.SynchBackColor();

					NotifyPropChange( PropertyIds.Appearance );
				}
			}
		}

		/// <summary>
		/// Returns true if an Appearance object has been created and assigned.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasAppearance
		{
			get
			{
				return null != this.appearanceHolder && this.appearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Indicates whether the Appearance property is/should be persisted.
		/// </summary>
		/// <returns>True if the Appearance property is/should be persisted, false otherwise.</returns>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public bool ShouldSerializeAppearance()
		{
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}
		/// <summary>
		/// Resets the Appearance property to its default state.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetAppearance()
		{
			if ( this.HasAppearance)
			{				
				this.appearanceHolder.Reset();

				// Synch back color
				//
				this.SynchBackColor();

				NotifyPropChange( PropertyIds.Appearance );
			}
		}

		/// <summary>
		/// Narrows the caller's requestedProps in place to the border flags, because the flags are
		/// passed by ref; only those are then resolved from the client area role and the
		/// Appearance.
		/// </summary>
		internal void ResolveBorderProperties( ref AppearanceData appData,
											 ref AppearancePropFlags requestedProps )
		{
			// Only resolve border properties
			requestedProps &= ApplicationStylingUtilities.BorderPropFlags;

			this.ResolveClientAreaAppearance( ref appData, ref requestedProps );
		}

		#region ResolveClientAreaAppearance

		// Resolves the appearance of the control area role.
		// 
		internal void ResolveClientAreaAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			this.ResolveClientAreaAppearance( ref appData, ref requestedProps, true );
		}

		/// <summary>
		/// The role supplies the resolution order. With no UltraTreeRole, the default order is used
		/// and uiRole is null. When includeDefaults is false, any requested property that is still
		/// unset stays unset, so the caller can tell it was not specified.
		/// </summary>
		internal void ResolveClientAreaAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps, bool includeDefaults )
		{
			#region Apply ClientArea Role

			UltraTreeRole componentRole = this.ComponentRole as UltraTreeRole;
			ResolutionOrderInfo resInfo = null != componentRole ? componentRole.GetResolutionOrderInfo( ) : new ResolutionOrderInfo( ResolutionOrder.Default );

			Infragistics.Win.AppStyling.UIRole uiRole = null != componentRole ? componentRole.GetRole( 
				UltraTreeRoleInfo.ToInteger( UltraTreeApplicationStylingRole.TreeControlArea ) ) : null;
			RoleState roleState = RoleState.Normal;

			// The role style may be applied before the control's own Appearance, after it, or
			// both, as the resolution order says. All three steps share appData and requestedProps
			// by ref.
			if ( resInfo.UseStyleBefore )
				ApplicationStylingUtilities.ResolveAppearance( uiRole, roleState, ref appData, ref requestedProps );

			if (resInfo.UseControlInfo && this.HasAppearance)
				this.appearanceHolder.Appearance.MergeData( ref appData, ref requestedProps );

			if ( resInfo.UseStyleAfter )
				ApplicationStylingUtilities.ResolveAppearance( uiRole, roleState, ref appData, ref requestedProps );

			// If requested yet not itself set on the UltraTree, default it to what it was previously
			// defaulting to when empty AppearanceData structure was being merged.
			//
			if ( !includeDefaults )
				return;

			AppearancePropFlags flag = AppearancePropFlags.None;

			flag = AppearancePropFlags.BackColor;
			if ( ( flag & requestedProps ) == flag && !appData.HasPropertyBeenSet( flag ) )
			{
				appData.BackColor = System.Drawing.SystemColors.Window;
				requestedProps = requestedProps & ~flag;
			}

			flag = AppearancePropFlags.ForeColor;
			if ( ( flag & requestedProps ) == flag && !appData.HasPropertyBeenSet( flag ) )
			{
				appData.ForeColor = System.Drawing.SystemColors.WindowText;
				requestedProps = requestedProps & ~flag;
			}

			flag = AppearancePropFlags.BorderColor;
			if ( ( flag & requestedProps ) == flag && !appData.HasPropertyBeenSet( flag ) )
			{
				appData.BorderColor = UltraTree.defaultBorderColor;
				requestedProps = requestedProps & ~flag;
			}

			flag = AppearancePropFlags.BorderColor3DBase;
			if ( ( flag & requestedProps ) == flag && !appData.HasPropertyBeenSet( flag ) )
			{
				appData.BorderColor3DBase = System.Drawing.SystemColors.Control;
				requestedProps = requestedProps & ~flag;
			}

			flag = AppearancePropFlags.TextHAlign;
			if ( ( flag & requestedProps ) == flag && !appData.HasPropertyBeenSet( flag ) )
			{
				appData.TextHAlign = HAlign.Left;
				requestedProps = requestedProps & ~flag;
			}

			flag = AppearancePropFlags.TextVAlign;
			if ( ( flag & requestedProps ) == flag && !appData.HasPropertyBeenSet( flag ) )
			{
				appData.TextVAlign = VAlign.Middle;
				requestedProps = requestedProps & ~flag;
			}

			flag = AppearancePropFlags.ImageHAlign;
			if ( ( flag & requestedProps ) == flag && !appData.HasPropertyBeenSet( flag ) )
			{
				appData.ImageHAlign = HAlign.Left;
				requestedProps = requestedProps & ~flag;
			}

			flag = AppearancePropFlags.ImageVAlign;
			if ( ( flag & requestedProps ) == flag && !appData.HasPropertyBeenSet( flag ) )
			{
				appData.ImageVAlign = VAlign.Middle;
				requestedProps = requestedProps & ~flag;
			}

			#endregion // Apply ClientArea Role
		}

		#endregion // ResolveClientAreaAppearance
		
		/// <summary>
		/// Indicates whether the Appearances property is/should be persisted.
		/// </summary>
		/// <returns>True if the Appearances property is/should be persisted, false otherwise.</returns>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeAppearances()
		{
			if ( null != this.appearances && this.Appearances.Count > 0 )
				return true;

			return false;
		}
		/// <summary>
		/// Resets the Appearances property to its default state.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetAppearances()
		{
			if ( null != this.appearances )
			{
				this.Appearances.Clear();
			}
		}

		#region Override Appearannces

		/// <summary>
		/// Returns a collection of Appearance objects.
		/// </summary>
		[ LocalizedDescription("LD_UltraTree_P_Appearances"), 
		LocalizedCategory("LC_Appearance"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearancesCollection Appearances
		{
			get
			{
				if ( null == this.appearances )
				{
					this.appearances = new AppearancesCollection( this );
						
					this.appearances.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				return this.appearances;
			}
		}

		#endregion Override Appearannces

		#endregion Appearance



		#region Nodes

		/// <summary>
		/// Provides access to the UltraTreeNode collection.
		/// </summary>
		[LocalizedDescription("LD_UltraTree_P_Nodes"),
		LocalizedCategory("LC_Appearance"),
		Editor(typeof(Infragistics.Win.UltraWinTree.TreeNodeEditor), typeof(System.Drawing.Design.UITypeEditor)), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TreeNodesCollection Nodes
		{
			// Created lazily with no parent node, which makes this the root collection. Its
			// property changes are routed to SubObjectPropChangeHandler.
			get
			{
				if ( null == this.nodes )
				{					
					this.nodes = new TreeNodesCollection( this, null );
					this.nodes.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				return this.nodes;
			}
			set
			{
				if ( this.nodes != value )
				{
					TreeNodesCollection	treeNodes	= null;
					
					// A collection that belongs to another tree gets cloned
					//
					if ( null != value && null != value.Control && value.Control != this )
						treeNodes = Infragistics.Shared.DisposableObject.CloneSerializableObject( value, new Infragistics.Win.UltraWinTree.Serialization.Binder() ) as TreeNodesCollection;
					else
						treeNodes = value;

					// The handler is removed from the old collection before it is replaced.
					// Otherwise it would keep raising change notifications on this control.
					if ( null != this.nodes )
						this.nodes.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

					this.nodes = treeNodes;

					if ( null != this.nodes )
					{
						this.nodes.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
						// InitControl ties the new (possibly cloned) collection to this tree. A
						// null value leaves the tree with no collection until the getter creates a
						// fresh one.
						this.nodes.InitControl(this);
					}
										
					this.NotifyPropChange( PropertyIds.Nodes );
				}
			}
		}

		/// <summary>
		/// Returns a flag indicating whether the UltraTreeNode collection is/should be persisted.
		/// </summary>
		/// <returns>True if the UltraTreeNode collection is/should be persisted. Otherwise false.</returns>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public bool ShouldSerializeNodes()
		{
			return null != this.nodes && this.nodes.ShouldSerialize();
		}
		/// <summary>
		/// Resets the UltraTreeNode collection to the empty state.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetNodes()
		{
			if ( null != this.nodes )
			{
				this.Nodes.Clear();
				if (element != null)
					element.DirtyChildElements();
				this.NotifyPropChange( PropertyIds.Nodes );
			}
		}

        /// <summary>
        /// Returns the index before incrementing it. The first call yields the current
        /// nextNodeIndex, and the next call yields that value plus one.
        /// </summary>
        internal int GetNextNodeIndexAndIncrement()
        {
            int retVal = this.nextNodeIndex;
            nextNodeIndex++;
            return retVal;
        }
		#endregion Nodes

		#region ActiveNode

		/// <summary>
		/// Gets or sets the node with the input focus.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraTreeNode ActiveNode
		{
			get
			{
				// With no node activated and at least one root node, the first root node is
				// reported but not stored. A remembered node that now belongs to another control
				// is dropped and null is returned.
				if ( null == this.activeNode && this.Nodes.Count > 0)
					return this.nodes[0];

				if ( null != this.activeNode && this.activeNode.Control != this )
					this.activeNode = null;

				return this.activeNode;
			}
			set
			{
				// SetActiveNode returns true when the change was refused partway through. The
				// property change is raised only on a false result.
				if ( !this.SetActiveNode(value) )
				{
					NotifyPropChange( PropertyIds.ActiveNode );
				}
			}
		}

		internal bool SetActiveNode( UltraTreeNode node )
		{
			return this.SetActiveNode(node,true);
		}

		internal bool SetActiveNode( UltraTreeNode node, bool bringIntoView )
		{
			return this.SetActiveNode(node, bringIntoView, true);
		}

		internal bool SetActiveNode( UltraTreeNode node, bool bringIntoView, bool adjustHorizontalPosition )
		{
			return this.SetActiveNode( node, bringIntoView, adjustHorizontalPosition, NodeActivationReason.Undefined );
		}

		/// <summary>
		/// Returns true when activation is blocked: cell edit mode cannot be left, BeforeActivate
		/// is cancelled, the cell commit fails, or the target node was disposed during the commit.
		/// It returns false when the node is unchanged, disabled or newly activated. A node from
		/// another control throws ArgumentException. Null is allowed and clears the active node.
		/// </summary>
		internal bool SetActiveNode( UltraTreeNode node, bool bringIntoView, bool adjustHorizontalPosition, NodeActivationReason reason )
		{
			if ( null != node && node.Control != this )
				throw new System.ArgumentException( Infragistics.Shared.SR.GetString("LER_Exception_InvalidActiveNode") );

			if ( null != node && !node.EnabledResolved )
				return false;

			if ( this.activeNode == node )
				return false;

			// When activation comes from setting the active cell, pending cell changes are not
			// committed here. The cell-change path handles them.
			if ( NodeActivationReason.ActiveCell != reason )
			{
				UltraTreeNodeCell oldCell = this.ActiveCell;

				if ( null != oldCell && oldCell.Node.HasCellChanges )
					this.OnCommitCellValue( CellValueCommittedEventType.CellDeactivated );
			}

			if ( this.IsCellInEditMode && ! this.SetActiveCellHelper( null, null ) )
				return true;

			// fire BeforeActivate
			CancelableNodeEventArgs e = new CancelableNodeEventArgs( node );
			this.FireEvent( TreeEventIds.BeforeActivate, e );

			if ( e.Cancel )
				return true;

			// Exit edit mode (if applicable)
			//
			if ( null != this.activeNode && this.activeNode.IsEditing )
				this.activeNode.EndEdit(false);

			// This reads the property, not the field. With no active node set, oldActiveNode can
			// therefore be the first root node rather than null.
			UltraTreeNode	oldActiveNode	=	this.ActiveNode;

			// Commit cell changes in the old node if any
			//
			bool commited = this.OnCommitCellValue( CellValueCommittedEventType.NodeDeactivated );		// Could cancel any cell changes

			if ( !commited )
				return true;

			// Check if this node was disposed in the OnCommitCellValue method, whose call may fire the CellValuePush event.
			if ( node != null && node.Disposed )
				return true;

			this.activeNode = node;

			if ( null != this.activeNode )
			{
				this.activeNode.ResetPendingCellValues();
				this.activeNode.ResetChangedBoundCellsHash();

				if ( null != this.activeNode )
				{
					// Only adjust the horizontal position when the node's columns
					// are not shown
					bool doAdjustHorizProp = !this.activeNode.ShowColumnsResolved;
					doAdjustHorizProp &= adjustHorizontalPosition;

					if ( bringIntoView )
						this.activeNode.BringIntoViewHelper(false,doAdjustHorizProp);
				}
			}

			// If the active node does not contain active row we should clear out the active cell
			//
			if ( null != this.activeCellColumn )
			{
				// Moving to a different node keeps the active column but clears the active cell.
				if ( this.activeNode != oldActiveNode )
					this.SetActiveCellHelper( this.activeNode, null );
			}

			// Nodes with an active-node appearance change size or colour on activation. Both the
			// old and the new node are marked for recalculation before the child elements are
			// rebuilt.
			bool oldNeedsColorRecalc	=	( null != oldActiveNode ) && oldActiveNode.HasActiveNodeAppearance;
			bool newNeedsColorRecalc	=	( null != this.activeNode ) && this.activeNode.HasActiveNodeAppearance;

			// If the active node has an alternate appearance associated with it or
			// if the old active node had an active node appearance associated with it,
			// force a DirtyChildElements
			//
			if ( newNeedsColorRecalc || oldNeedsColorRecalc )
			{
				if ( newNeedsColorRecalc )
				{
					this.activeNode.RecalcSize = true;
				}
				if ( oldNeedsColorRecalc )
				{
					oldActiveNode.RecalcSize = true;
				}

				element.DirtyChildElements(true);
			}

			// Accessibility focus is reported only when the control has focus and the node is
			// displayed; a negative VisibleIndex means it is not.
			if ( this.ContainsFocus && null != this.activeNode )
			{
				int visibleIndex = this.activeNode.VisibleIndex;
				if (visibleIndex >= 0)
				{
					// fire OnAccNotifyFocus
					//
					this.AccessibilityNotifyClientsInternal( AccessibleEvents.Focus, visibleIndex );
				}
			}

			// set the binding managers position to the new node
			//
			if (null != this.activeNode && null == this.activeNode.ParentNodesCollection)
				return false;

			if ( this.activeNode != null )
				this.activeNode.ParentNodesCollection.SetBindingManagerPosition(this.activeNode);



			// The old and new node elements are rebuilt immediately so their active-state drawing
			// changes right away.
			if ( null != oldActiveNode )
			{
				UIElement uie = oldActiveNode.UIElement;

				if ( null != uie )
				{
					uie.DirtyChildElements(true);
					uie.VerifyChildElements();
				}
			}

			if ( null != this.activeNode )
			{
				UIElement uie = this.activeNode.UIElement;

				if ( null != uie )
				{
					uie.DirtyChildElements(true);
					uie.VerifyChildElements();
				}
			}

			// fire AfterActivate
			NodeEventArgs e1 = new NodeEventArgs( node );
			this.FireEvent( TreeEventIds.AfterActivate, e1 );

			return false;
		}


		#endregion ActiveNode

        #region ScrollNodeIntoView

        /// <summary>
        /// After the node is scrolled into view, the vertical scrollbar is synced to the top node's
        /// visible index. With no top node it is set to 0.
        /// </summary>
        internal void ScrollNodeIntoView (UltraTreeNode node, bool includeHorizontal)
        {
            if (node == null)
                return;
			node.BringIntoViewHelper(false,includeHorizontal);
			this.ScrollbarControl.VScrollPosition = (TopNode != null) ? TopNode.VisibleIndex : 0;
        }
        #endregion //ScrollNodeIntoView

		#region HotTrackNode

		/// <summary>
		/// Gets/sets the node that is the subject of hot tracking.
		/// </summary>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraTreeNode HotTrackingNode
		{
			get
			{
				return this.hotTrackingNode;
			}
			set
			{
				this.SetHotTrackingNode(value);
			}
		}

		#endregion HotTrackNode

		#region SetHotTrackingNode

		/// <summary>
		/// Always returns false. A node from another control throws ArgumentException. The control
		/// is invalidated whenever the node changes, even when neither node needs a re-layout.
		/// </summary>
		internal bool SetHotTrackingNode( UltraTreeNode node )
		{
			if ( null != node && node.Control != this )
				throw new System.ArgumentException( Infragistics.Shared.SR.GetString("LER_Exception_InvalidHotTrackingNode") );

			if ( this.hotTrackingNode == node )
				return false;

			UltraTreeNode	oldHotTrackingNode	=	this.hotTrackingNode;

			this.hotTrackingNode = node;

			bool oldNeedsColorRecalc	=	( null != oldHotTrackingNode ) && oldHotTrackingNode.HasHotTrackingNodeAppearance;
			bool newNeedsColorRecalc	=	( null != this.hotTrackingNode ) && this.hotTrackingNode.HasHotTrackingNodeAppearance;

			// If the old hot tracked node doesn't have an alternate appearance but its
			// ShowEditorButtons property is set to HotTracked and it has an editor associated
			// with it see if this control has the editor buttons visible
			//
			if ( !oldNeedsColorRecalc && null != oldHotTrackingNode && null != oldHotTrackingNode.EditorResolved )
			{
				ShowEditorButtons sebLoc = oldHotTrackingNode.ShowEditorButtonsResolved;
				if ( sebLoc == ShowEditorButtons.HotTracked || sebLoc == ShowEditorButtons.ActiveAndHotTracked )
					oldNeedsColorRecalc = true;						
			}
					
			// If the new hot tracked node doesn't have an alternate appearance but its
			// ShowEditorButtons property is set to HotTracked and it has an editor associated
			// with it see if this control has the editor buttons visible
			//
			if ( !newNeedsColorRecalc && null != this.hotTrackingNode && null != this.hotTrackingNode.EditorResolved )
			{
				ShowEditorButtons sebLoc = this.hotTrackingNode.ShowEditorButtonsResolved;
				if ( sebLoc == ShowEditorButtons.HotTracked || sebLoc == ShowEditorButtons.ActiveAndHotTracked )
					newNeedsColorRecalc = true;						
			}
					
			// If the hot tracked node has an alternate appearance associated with it or
			// if the old hot tracked node had an hot tracking appearance associated with it,
			// force a DirtyChildElements
			//
			if ( newNeedsColorRecalc | oldNeedsColorRecalc )
			{
				// Offload the invalidation to the corresponding nodes 
				if ( newNeedsColorRecalc	)
				{
					this.hotTrackingNode.RecalcSize = true;
				}
				if ( oldNeedsColorRecalc )
				{
					oldHotTrackingNode.RecalcSize = true;
				}

				element.DirtyChildElements(true);

			}

			base.Invalidate ( );

			return false;
		}

		#endregion SetHotTrackingNode

		#region HideSelection

		/// <summary>
		/// Indicates whether the HideSelection property is/should be persisted.
		/// </summary>
		/// <returns>True if the HideSelection property is/should be persisted, false otherwise.</returns>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public bool ShouldSerializeHideSelection()
		{
			// The default is true, so the value is persisted only when it is false.
			return !this.hideSelection;
		}

		/// <summary>
		/// Resets the HideSelection property to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetHideSelection()
		{
			this.HideSelection = true;
		}

		#endregion

 
		#region ImageList
		/// <summary>
		/// Indicates whether the ImageList property is/should be persisted.
		/// </summary>
		/// <returns>True if the ImageList property is/should be persisted, false otherwise.</returns>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public bool ShouldSerializeImageList()
		{
			return null != this.imageList;
		}
		/// <summary>
		/// Resets the ImageList property to its default state.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetImageList()
		{
			this.ImageList = null;
		}
		#endregion

        
		#region CloneFrom
		/// <summary>
		/// Clones the position/settings from the passed in UltraTree
		/// </summary>
		/// <param name="ultraTree">UltraTree whose position will be cloned</param>
		/// <exception cref="ArgumentException"> is thrown if the ultraTree is null</exception>
		/// <remarks>
		/// <p class="note">This method sets the tree nodes with the passed in nodes and all tree settings.</p>
		/// </remarks>
		/// <seealso cref="UltraTree.Nodes"/>
		internal void CloneFrom( UltraTree ultraTree ) 
		{
			// Nodes are cleared rather than cloned when the source tree is empty.
			if ( ultraTree == null )
				throw new ArgumentException( Infragistics.Shared.SR.GetString("LE_V3_Exception_44") );

			if (ultraTree.Nodes.Count == 0)
				this.Nodes.Clear();
			else
				this.Nodes.CloneFrom(ultraTree.Nodes);

			this.AllowDrop				= ultraTree.AllowDrop;
			this.AlphaBlendMode			= ultraTree.AlphaBlendMode;
			this.Appearance				= ultraTree.Appearance;
			this.BackgroundImage		= ultraTree.BackgroundImage;
			this.BindingContext			= ultraTree.BindingContext;
			this.Font					= ultraTree.Font;
			this.Indent					= ultraTree.Indent;
			// Copying nextNodeIndex lets new nodes continue numbering after the cloned ones.
			this.nextNodeIndex			= ultraTree.nextNodeIndex;
			this.NodeConnectorStyle		= ultraTree.nodeConnectorStyle;
			this.NodeConnectorColor		= ultraTree.nodeConnectorColor;
			this.ExpansionIndicatorColor= ultraTree.expansionIndicatorColor;
			this.PathSeparator			= ultraTree.PathSeparator;
		}
		#endregion CloneFrom

		#region Override
		/// <summary>
		/// Returns or sets an object that controls the overriding of inheritable properties.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraTree_P_Override"), 
		LocalizedCategory("LC_Appearance")]
		public Override Override
		{
			get
			{
				if ( null == this.overrideObj )
				{
					this.overrideObj = new Override( this );

					this.overrideObj.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				return this.overrideObj;
			}

			set
			{
				if ( value != this.overrideObj )
				{
					if ( null != this.overrideObj )
						this.overrideObj.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

					this.overrideObj = value;

					if ( null != this.overrideObj )
					{
						this.overrideObj.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
						this.overrideObj.InitControl( this );
					}

					this.NotifyPropChange( PropertyIds.Override );
				}
			}
		}

		/// <summary>
		/// [read only]Returns true if the Override property has been set. (Read-only)
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]    
		public bool HasOverride 
		{
			get 
			{
				return null != this.overrideObj;
			}
		}
		

		/// <summary>
		/// Indicates whether the OverrideObj property is/should be persisted.
		/// </summary>
		/// <returns>True if the OverrideObj property is/should be persisted, false otherwise.</returns>
		protected bool ShouldSerializeOverride()
		{
			return this.HasOverride && this.Override.ShouldSerialize();
		}
		/// <summary>
		/// Resets the OverrideObj property to its default state.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetOverride()
		{
			if ( this.HasOverride)
			{				
				this.Override.Reset();

				this.NotifyPropChange( PropertyIds.Override );
			}
		}
		#endregion Override

		#region Other Sub Objects

		#region ItemHeightResolved

		/// <summary>
		/// Returns a resolved ItemHeight based on the overridden ItemHeight if specified.
		/// Otherwise returns -1.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]    
		internal int ItemHeightResolved 
		{
			get 
			{
				if ( this.HasOverride && this.Override.ShouldSerializeItemHeight() )
					return this.Override.ItemHeight;

				// -1 means no ItemHeight override is set.
				return -1;
			}
		}

		#endregion ItemHeightResolved

		#region BorderStyleNodeResolved

		/// <summary>
		/// Returns the BorderStyleNode style.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]    
		public UIElementBorderStyle BorderStyleNodeResolved 
		{
			get 
			{
				return this.GetResolvedBorderStyleNode( true, null );
			}
		}

		/// <summary>
		/// With useUltimateDefault false, an unset override returns Default unresolved. Otherwise,
		/// nodes showing columns get None. The Vista display style with the Standard view style
		/// gets Rounded1, and everything else gets None.
		/// </summary>
		internal UIElementBorderStyle GetResolvedBorderStyleNode( bool useUltimateDefault, bool? showColumns )
		{
			// If the use specified border style node then return it.
			Override ovrride = this.HasOverride ? this.Override : null;
			UIElementBorderStyle borderStyle = ( null != ovrride && ovrride.ShouldSerializeBorderStyleNode( ) ) ? ovrride.BorderStyleNode : UIElementBorderStyle.Default;

			if ( UIElementBorderStyle.Default != borderStyle || !useUltimateDefault )
				return borderStyle;

			borderStyle = ( showColumns.HasValue && showColumns.Value ) ? UIElementBorderStyle.None : 
				( this.DisplayStyleResolved == UltraTreeDisplayStyle.WindowsVista && this.ViewStyleResolved == Infragistics.Win.UltraWinTree.ViewStyle.Standard )
					? UIElementBorderStyle.Rounded1 : UIElementBorderStyle.None;

			return borderStyle;
		}

		#endregion BorderStyleNodeResolved

		#endregion  Other Sub Objects

		#endregion Tree Settings



		#region ISelectionManager members

		internal ISelectionManager GetSelectionManagerInternal()
		{
			return this.GetSelectionManager();
		}

		/// <summary>
		/// Returning true refuses activation. This happens for a node of another control, and once
		/// when cancelNextActivation is set; the flag is reset so only one activation is refused.
		/// Items that are not nodes return false.
		/// </summary>
		bool ISelectionManager.ActivateItem(Infragistics.Shared.ISelectableItem item)
		{
			UltraTreeNode node = item as UltraTreeNode;
			if (node != null)
			{
				// the node has to be in our control's hierarchy
				if ( node.Control != this )
					return true;

				if ( this.cancelNextActivation )
				{
					this.cancelNextActivation = false;
					return true;
				}

				// Set the pivot item only if it's null. For example if we
				// are simply selecting a different node after shift+mouseDown, then pivotItem
				// should not change.
				//
				if ( null == this.pivotItem && null != this.ActiveNode )
				{
					ISelectionManager iSelMgr = this;
					iSelMgr.SetPivotItem( this.ActiveNode, false );
				}

				return this.SetActiveNode(node, true, this.AutoScrollHorizontalResolved);
			}
			return false;
		}

		void ISelectionManager.ClearInitialSelection()
		{
			this.initialSelection = null;
		}

		void ISelectionManager.DoDragScrollVertical( int timerInterval )
		{
            Point mouseLoc = new Point(0, 0);
			if (ContinueScrolling(out mouseLoc))
			{
				this.DoDragScroll(mouseLoc, timerInterval);
			}
		}

        /// <summary>
        /// Scrolling stops once every visible node fits in view or the left button is released.
        /// mouseLoc is (0,0) when false is returned.
        /// </summary>
        private bool ContinueScrolling( out Point mouseLoc )
        {
            mouseLoc = new Point(0, 0);

            if (this.AllVisibleNodesAreInView)
                return false;

            if ((MouseButtons.Left & Control.MouseButtons) != MouseButtons.Left)
                return false;

            mouseLoc = this.PointToClient(Cursor.Position);
            return true;
        }

		/// <summary>
		/// Only a mouse above or below the zoomed viewable area scrolls. Inside it, nothing
		/// happens. The new top index moves by one and is clamped to the range 0 to
		/// VisibleNodesArray.Count - 1.
		/// </summary>
		internal void DoDragScroll( Point MouseLoc, int nTimerInterval )
		{
			ScrollEventType nScrollMode;
			Rectangle viewableArea = Utilities.GetRectangleForZoomFactor( this.ViewableArea, this.ZoomFactor, false );
			if (MouseLoc.Y < viewableArea.Top)
			{
				nScrollMode = ScrollEventType.SmallDecrement;
			}
			else
			{
				if (MouseLoc.Y > viewableArea.Bottom)
				{
					nScrollMode = ScrollEventType.SmallIncrement;
				}
				else
				{
					return;
				}
			}

			int		nNewValue		= 0;
			
			if (nScrollMode == ScrollEventType.SmallIncrement)
			{
				nNewValue = this.TopNode.VisibleIndex + 1;

				// bounds checking
				//
				if (nNewValue > this.VisibleNodesArray.Count - 1)
					nNewValue = this.VisibleNodesArray.Count - 1;
			}
			else if (nScrollMode == ScrollEventType.SmallDecrement)
			{
				nNewValue = this.TopNode.VisibleIndex - 1;

				// bounds checking
				//
				if (nNewValue < 0)
					nNewValue = 0;
			}
			
			// Sent with a null sender, as if the scrollbar itself had scrolled.
			ScrollEventArgs se = new ScrollEventArgs( nScrollMode, nNewValue );
			this.ScrollbarControl.OnVerticalScroll( null, se );
		}        

		void ISelectionManager.EnterSnakingMode(Infragistics.Shared.ISelectableItem item)
		{
		}

		bool ISelectionManager.DoesDragNeedScrollHorizontal( Point MouseLoc, ref int nTimerInterval )
		{
			// Horizontal drag scrolling applies only while a column header is selected, and only
			// when the content is wider than the viewable area.
			if ( null != this.selectedColumn )
			{
				Rectangle viewableArea = this.ViewableArea;
				Rectangle viewRect = Utilities.GetRectangleForZoomFactor( viewableArea, this.ZoomFactor, false );
				if ( MouseLoc.X < viewRect.Left || MouseLoc.X > viewRect.Right )
				{
					if ( this.VisibleNodesManager.ScrollSize.Width > viewableArea.Width )
					{
						int mouseDist = MouseLoc.X < viewableArea.Left ? viewableArea.Left - MouseLoc.X : MouseLoc.X - viewableArea.Right;
						nTimerInterval = GetDragScrollTimerIntervalHorz( mouseDist );
						return true;
					}
				}
			}

			return false;
		}


		void ISelectionManager.DoDragScrollHorizontal( int timerInterval )
		{
			Point mouseLoc = this.PointToClient( Control.MousePosition );
			Rectangle viewRect = Utilities.GetRectangleForZoomFactor( this.ViewableArea, this.ZoomFactor, false );
			// Left of the view scrolls left. Any other position scrolls right by the fixed small
			// change.
			int sign = mouseLoc.X < viewRect.Left ? -1 : 1;

			this.ScrollbarControl.HScrollPosition += sign * HORIZONTAL_SCROLL_SMALL_CHANGE;
		}


		bool ISelectionManager.DoesDragNeedScrollVertical( Point MouseLoc, ref int nTimerInterval )
		{
			// The view edges are inclusive: a mouse exactly on the top or bottom edge does not
			// scroll. No scrolling is requested when the top node is already the first or last
			// visible node in that direction.
			if ( this.Nodes.Count == 0 )
				return false;
						
			Rectangle viewRect = Utilities.GetRectangleForZoomFactor( this.ViewableArea, this.ZoomFactor, false );
			int nTop	= viewRect.Top;
			int nBottom = viewRect.Bottom;

			if ( MouseLoc.Y >= nTop && MouseLoc.Y <= nBottom )
				return false;

			if ( MouseLoc.Y > nBottom && this.TopNode.VisibleIndex == this.VisibleNodesArray.Count - 1)
				return false;

			if ( MouseLoc.Y < nTop && this.TopNode.VisibleIndex == 0 )
				return false;

			int		nDistanceFromOrigin = 0;
			if ( MouseLoc.Y < nTop )
			{
				nDistanceFromOrigin = nTop - MouseLoc.Y;
			}
			else if ( MouseLoc.Y > nBottom )
			{
				nDistanceFromOrigin = MouseLoc.Y - nBottom;
			}

			nTimerInterval = this.GetVerticalDragScrollTimerInterval( nDistanceFromOrigin );
			return true;	
		}


		/// <summary>
		/// The interval falls exponentially from max at the view edge to about min at 40% of the
		/// view height, then keeps falling, with a floor of 1. For example, with a 250 pixel view
		/// (areaHeight 100) and a distance of 50, the exponent is half of log(max/min), so the
		/// interval is about max / sqrt(max/min).
		/// </summary>
		private int GetVerticalDragScrollTimerInterval( int distanceFromOrigin )
		{
			int max			= KEYBOARD_SEARCH_INTERVAL;  // This is the max action interval
			int min			= 5;  // This is the min action interval (approaches super fast typing)

			int areaHeight	= Utilities.GetRectangleForZoomFactor( this.ViewableArea, this.ZoomFactor, false ).Height;

			// Max scrolling is applied once the distance from origin
			// reaches 40% of the view height.
			//
			areaHeight = (int)( areaHeight * 0.4f );

			// as the area from the origin increases the speed is further increased
			double distanceDifference		= max/min;
			double logDistanceDifference	= System.Math.Log( distanceDifference );
			
			// A very short view makes areaHeight 0. The double division then gives infinity, the
			// interval truncates to 0, and the floor below raises it to 1.
			double expon		= ( (double)distanceFromOrigin/ areaHeight ); 
			expon				= System.Math.Abs( expon * logDistanceDifference );
			int interval		= (int)( max / System.Math.Pow(  System.Math.E, expon ) );
			
			// make sure the time interval is never precisely zero
			if (interval < 1)
				interval = 1;

			return interval;
		}


		void ISelectionManager.OnMouseUp( ref Infragistics.Win.MouseMessageInfo msginfo )
		{
			// Find the column whose header is under the mouse, if any.
			//
			UIElement msgUIElemInfoElement =  this.UIElement.ElementFromPoint(new Point(msginfo.X, msginfo.Y));
			UltraTreeNodeColumn columnHit = null;
			if (null != msgUIElemInfoElement)
			{
				UltraTreeNodeColumnHeaderUIElement columnHeaderElem = msgUIElemInfoElement.GetAncestor( typeof(UltraTreeNodeColumnHeaderUIElement) ) as UltraTreeNodeColumnHeaderUIElement;
				if (null != columnHeaderElem)
					columnHit = columnHeaderElem.Column;
			}

			// Sort the selected column when the left button goes up over its header.
			//
			if ( null != this.selectedColumn && msginfo.Buttons == MouseButtons.Left && columnHit != null && columnHit.Equals( selectedColumn ) )
			{
				if ( this.selectedColumn.SettingsResolved.AllowSorting )
				{
					Keys multiSortModifierKey = ColumnSettings.MultiSortModifierKey;
					// Multi-column sorting needs the configured modifier key held. When no key is
					// configured, singleSort is false.
					bool singleSort = ( Keys.None != multiSortModifierKey )
						&& ( multiSortModifierKey != ( Control.ModifierKeys & multiSortModifierKey ) );
				
					SortType oldSortDirection = this.selectedColumn.SettingsResolved.SortType;

					SortType newSortDirection;
					// Any state other than Ascending, including unsorted, sorts ascending next.
					if ( oldSortDirection == SortType.Ascending )
						newSortDirection = SortType.Descending;
					else 
						newSortDirection = SortType.Ascending;

					this.selectedColumn.ColumnSet.Sort( this.selectedColumn, newSortDirection, this, singleSort );
				}

				this.selectedColumn = null;
				return;
			} 

			this.dragInProgress = false;

			UltraTreeNode node = this.GetNodeFromPoint(msginfo.X, msginfo.Y);
		
			// restart the timer for the hit node
			//
			if ( null != node )
				node.StartMouseTimer();
		}

		// This function overrides generic GetControl and returns reference to
		// this control.
		//
		System.Windows.Forms.Control ISelectionManager.GetControl()
		{
			return this;
		}

		/// <summary>
		/// Returns the pivot item.
		/// </summary>
		/// <param name="item">The selectable item whose selection strategy encapsulates the caller ISelectionManager.</param>
		/// <returns>The pivot item.</returns>
		Infragistics.Shared.ISelectableItem ISelectionManager.GetPivotItem(Infragistics.Shared.ISelectableItem item)
		{
			return this.pivotItem;
		}

		// Given the selectable item, this function returns a new strategy which
		// should at the most simple case be SelectionStrategySingle, but for
		// special items other types of strategies may be returned.
		//
		ISelectionStrategy ISelectionManager.GetSelectionStrategy( Infragistics.Shared.ISelectableItem item )
		{
			ISelectionStrategy selStrategy = null;

			// Call the DesignMode property to see if the control is in the Design Mode.
			if(this.DesignMode)
			{
				return new SelectionStrategySingle(this.GetSelectionManager());
			}

			// Get the SelectionStrategyFilter associated with this
			// control using GetSelectionStrategyFilter.
			// Then, call GetSeletionStrategy passing in the correct
			// selectable item.
			//
			if ( null != this.SelectionStrategyFilter )
				selStrategy = this.SelectionStrategyFilter.GetSelectionStrategy( item );

			if ( null != selStrategy )
				return selStrategy;

			// If the item is a tree column then use the single selection strategy.
			//
			UltraTreeNodeColumn column = item as UltraTreeNodeColumn;
			if ( null != column )
				return this.GetSelectionStrategy( SelectType.Single );

			UltraTreeNode	node	=	item as UltraTreeNode;

			if ( null == node )
				return selStrategy;

			SelectType selType = node.SelectionTypeResolved;

			return this.GetSelectionStrategy( selType );
		}

		#endregion // ISelectionManager members
	}
}
