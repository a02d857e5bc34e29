using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.Notifications;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The UltraTreeNode type represents a node in an UltraWinTree control.
	/// </summary>
	public partial class UltraTreeNode : KeyedSubObjectBase, ISerializable, ICloneable, IComparable, ISelectableItem, IDeserializationCallback, INotificationBadgeProvider
	{
		#region Properties
		#region Public properties

		/// <summary>
		/// Returns a boolean indicating whether the node is at the root level of the tree.  (i.e. it has no parent)
		/// </summary>
		[ Browsable (false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), LocalizedDescription("LD_UltraTreeNode_P_IsRootLevelNode"), LocalizedCategory("LC_Data") ]
		public bool IsRootLevelNode
		{
			get
			{
				// A node with no parent counts as root level even when it has no owning control.
				if (this.parent == null)
					return true;
				return false;
			}
		}

		/// <summary>
		/// Returns a boolean value indicating if this <see cref="UltraTreeNode"/> should display an expansion indicator.
		/// </summary>
		[ Browsable (false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), LocalizedDescription("LD_UltraTreeNode_P_HasExpansionIndicator"), LocalizedCategory("LC_Data") ]
		public bool HasExpansionIndicator
		{
			get 
			{
				ShowExpansionIndicator ShowExpansionIndicatorResolved = this.ShowExpansionIndicatorResolved;
				// CheckOnExpand shows the indicator while the node is collapsed, before its
				// children are known. Once the node is expanded, or after an empty expand has set
				// the suppression flag, the answer falls back to whether visible children exist.
				if ( ShowExpansionIndicatorResolved == ShowExpansionIndicator.Never )
					return false;
				if ( ShowExpansionIndicatorResolved == ShowExpansionIndicator.Always ||
					( ShowExpansionIndicatorResolved == ShowExpansionIndicator.CheckOnExpand &&
					( false == this.expanded && false == this.forceSuppresionOfExpansionIndicator ) ) )
					return true;

				return ( this.HasVisibleNodes );
			}
		}


		/// <summary>
		/// Returns the resolved size of the images displayed by the <see cref="UltraTreeNode"/>.
		/// </summary>
		/// <value>
		/// <p class="body">If no space is reserved for an image and no image is available, <see cref="System.Drawing.Size.Empty"/> is returned.</p>
		/// <p class="body">Otherwise the image size set on the node's <see cref="Override"/>, the override of the node's collection, the override of the node's level or the control's override is used, in that order. If none of them specifies an image size, 16 x 16 is returned when image space is reserved, else the size of the resolved image.</p>
		/// </value>
		[ Browsable (false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), LocalizedDescription("LD_UltraTreeNode_P_ImageSizeResolved"), LocalizedCategory("LC_Data") ]
		public System.Drawing.Size ImageSizeResolved 
		{
			get
			{
				// GetImage is called for its side effect too: it stores the resolved image that
				// the image-size fallback at the end reads.
				if ( !this.ReserveImageSpaceResolved && !this.GetImage() )
					return Size.Empty;

				if ( ( this.HasOverride ) && ( this.overrideObj.ShouldSerializeImageSize() ) )
					return this.overrideObj.ImageSize;

				// The lookup order is node override, then the collection's override, then the
				// level override, then the control override. The first one that has ImageSize
				// explicitly set wins.
				Override nodesOverride = this.GetNodesOverride();

				if (nodesOverride != null && nodesOverride.ShouldSerializeImageSize() )
					return nodesOverride.ImageSize;
		
				// if the node's level has an override object then use that
				// image size
				if ( null != this.owningControl &&
					this.owningControl.HasNodeLevelOverride( this.level ) && 
					this.owningControl.NodeLevelOverrides[ this.level ].ShouldSerializeImageSize() )
					return this.owningControl.NodeLevelOverrides[ this.level ].ImageSize;
  
				if ( ( null != this.owningControl ) && ( this.owningControl.HasOverride ) &&
					 ( this.owningControl.Override.ShouldSerializeImageSize() ) )
					return this.owningControl.Override.ImageSize;

				// default to 16x16 if space is reserved for an image
				//
				if ( this.ReserveImageSpaceResolved )
					return new Size( 16, 16 );

				if (this.GetImage())
					return new Size( image.Width, image.Height ); 
				return Size.Empty;
			}
		}


		private bool GetImage()
		{
			AppearanceData appearance = new AppearanceData();

			AppearancePropFlags requestedProps = AppearancePropFlags.Image |
				AppearancePropFlags.ImageHAlign;

			this.ResolveAppearance( ref appearance, ref requestedProps );

			// A detached node never resolves an image, because a non-Image appearance value can
			// only be looked up through the owning control's ImageList.
			if (appearance.Image != null && this.owningControl != null)
			{
				// A value that is not an Image instance comes from the image list. The flag
				// records which source was used.
				if ( appearance.Image is Image )
					isImageFromImageList = false;
				else
					isImageFromImageList = true;

				this.image = appearance.GetImage( this.owningControl.ImageList );

				return this.image != null;
			}

			this.image = null;

			return false;
		}

		internal bool HasImage
		{
			get
			{
				return this.GetImage();
			}
		}

		/// <summary>
		/// Returns the resolved image to be displayed.
		/// </summary>
		/// <remarks>If there is no image available, null will be returned.</remarks>
		[ Browsable (false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		internal System.Drawing.Image Image
		{
			get 
			{
				// The cached image is reused as long as it is non-null. Only HasImage and
				// ImageSizeResolved force it to be resolved again.
				if (this.image == null)
				{
					this.GetImage();
				}

				return this.image;
			}
		}

		/// <summary>
		/// Returns the size of the image element of the node.
		/// </summary>
		[ Browsable (false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		internal System.Drawing.Size ImageSize
		{
			get
			{
				return new Size( this.imageWidth, this.imageHeight );
			}
		}

		/// <summary>
		/// Returns the intrinsic width (in pixels) of the text of this UltraTreeNode without including space for the expansion indicator, the selected node range or connecting lines.
		/// </summary>
		[ Browsable ( false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), LocalizedDescription("LD_UltraTreeNode_P_TextWidth"), LocalizedCategory("LC_Data") ]
		public int TextWidth
		{
			get
			{
				return this.textWidth;
			}
		}

		internal void SetLevel( int level )
		{
			this.level = level;
		}

		/// <summary>
		/// Returns the level of this node.
		/// </summary>
		[ Browsable (false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), LocalizedDescription("LD_UltraTreeNode_P_Level"), LocalizedCategory("LC_Data") ]
		public int Level
		{
			get
			{ return this.level; }
		}

		/// <summary>
		/// Returns the fully resolved node style after factoring any node <see cref="Override"/> objects.
		/// </summary>
		[ Browsable (false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), LocalizedDescription("LD_UltraTreeNode_P_NodeStyleResolved"), LocalizedCategory("LC_Data") ]
		public NodeStyle NodeStyleResolved
		{
			get
			{ 
				return this.GetNodeStyleResolved( true );
			}
		}

		#endregion // Public properties

		#region Internal properties

		// When resolving the hottracking node appearance, first resolve the node's Override,
		// then the override of the node's collection, then the node-level override and then
		// the tree's overall override. These overrides are only looked for when the
		// respective properties are initialized.
		// 
		internal void ResolveHotTrackingNodeAppearance( ref AppearanceData appData, 
			ref AppearancePropFlags requestedProps )
		{
			// MergeData fills only properties not yet resolved, so earlier overrides in this order
			// take precedence over later ones.
			Override nodesOverride = this.GetNodesOverride();

			if ( this.HasOverride && this.Override.HasHotTrackingNodeAppearance )
				this.Override.HotTrackingNodeAppearance.MergeData( ref appData, ref requestedProps );		
		
			if ( null != nodesOverride && nodesOverride.HasHotTrackingNodeAppearance )
				nodesOverride.HotTrackingNodeAppearance.MergeData( ref appData, ref requestedProps );

			// level is used as the index into NodeLevelOverrides, so it must be kept current
			// through SetLevel when a node moves between levels.
			if ( null != this.owningControl && this.owningControl.HasNodeLevelOverride( this.level )  &&
				this.owningControl.NodeLevelOverrides[ this.level ].HasHotTrackingNodeAppearance )
				this.owningControl.NodeLevelOverrides[ this.level ].HotTrackingNodeAppearance.MergeData( ref appData, ref requestedProps );

			if ( null != this.owningControl && this.owningControl.HasOverride && this.owningControl.Override.HasHotTrackingNodeAppearance )
				this.owningControl.Override.HotTrackingNodeAppearance.MergeData( ref appData, ref requestedProps );

			// Apply the display style specific defaults for the properties that have
			// not been resolved yet.
			// 
			UltraTreeDisplayStyle displayStyle = null != Control ? Control.DisplayStyleResolved : UltraTreeDisplayStyle.Standard;
			// Display style defaults only fill properties that are still requested and were not
			// set by any override. Each one clears its flag so later resolution does not overwrite
			// it. The Default style adds nothing, and a node without a control is treated as
			// Standard.
			switch ( displayStyle )
			{
				case UltraTreeDisplayStyle.Default :
					break;
                case UltraTreeDisplayStyle.WindowsVista:
                #region UltraTreeDisplayStyle.WindowsVista
                bool isNodeSelected = this.Selected;
					if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) &&
						! appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						appData.BackColor = isNodeSelected ? 
							WindowsVistaColorTable.Colors.TreeNodeHotTrackSelectedBackColorLight :
							WindowsVistaColorTable.Colors.TreeNodeHotTrackBackColorLight;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if ( 0 != ( requestedProps & AppearancePropFlags.BackColor2 ) &&
						! appData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
					{
						appData.BackColor2 = isNodeSelected ? 
							WindowsVistaColorTable.Colors.TreeNodeHotTrackSelectedBackColorDark :
							WindowsVistaColorTable.Colors.TreeNodeHotTrackBackColorDark;
						requestedProps &= ~AppearancePropFlags.BackColor2;
					}


					if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle ) &&
						! appData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
					{
						appData.BackGradientStyle = GradientStyle.Vertical;
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}


					if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor ) &&
						! appData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
					{
						appData.BorderColor = isNodeSelected ? 
							WindowsVistaColorTable.Colors.TreeNodeHotTrackSelectedBorderColorOuter :
							WindowsVistaColorTable.Colors.TreeNodeHotTrackBorderColorOuter;								
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}

					if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor2 ) &&
						! appData.HasPropertyBeenSet( AppearancePropFlags.BorderColor2 ) )
					{
						appData.BorderColor2 = isNodeSelected ? 
							WindowsVistaColorTable.Colors.TreeNodeHotTrackSelectedBorderColorInner :
							WindowsVistaColorTable.Colors.TreeNodeHotTrackBorderColorInner;
						requestedProps &= ~AppearancePropFlags.BorderColor2;
					}
            #endregion // UltraTreeDisplayStyle.WindowsVista
					break;

				case UltraTreeDisplayStyle.Standard :
					if ( 0 != ( requestedProps & AppearancePropFlags.FontData ) &&
						! appData.HasPropertyBeenSet( AppearancePropFlags.FontData ) )
					{
						appData.FontData.Underline = DefaultableBoolean.True;
						requestedProps &= ~AppearancePropFlags.FontData;
					}
					// The hot-track fore color is skipped for selected nodes so their selected
					// fore color is kept.
					if ( ! this.Selected && 0 != ( requestedProps & AppearancePropFlags.ForeColor ) &&
						! appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
					{
						appData.ForeColor = SystemColors.HotTrack;
						requestedProps &= ~AppearancePropFlags.ForeColor;
					}
					break;
			}
		}


		// When resolving the expanded node appearance, first resolve the node's Override,
		// then the override of the node's collection, then the node-level override and then
		// the tree's overall override. These overrides are only looked for when the
		// respective properties are initialized.
		// 
		internal void ResolveExpandedNodeAppearance( ref AppearanceData appData,
			ref AppearancePropFlags requestedProps )
		{
			// Unlike hot tracking, expanded appearance has no display style defaults. Only
			// explicitly set overrides contribute.
			Override nodesOverride = this.GetNodesOverride();

			if ( this.HasOverride && this.Override.HasExpandedNodeAppearance )
				this.Override.ExpandedNodeAppearance.MergeData( ref appData, ref requestedProps );	
		
			if ( null != nodesOverride && nodesOverride.HasExpandedNodeAppearance )
				nodesOverride.ExpandedNodeAppearance.MergeData( ref appData, ref requestedProps );

			if ( null != this.owningControl && this.owningControl.HasNodeLevelOverride( this.level )  &&
				this.owningControl.NodeLevelOverrides[ this.level ].HasExpandedNodeAppearance )
				this.owningControl.NodeLevelOverrides[ this.level ].ExpandedNodeAppearance.MergeData( ref appData, ref requestedProps );

			if ( null != this.owningControl && this.owningControl.HasOverride && 
				this.owningControl.Override.HasExpandedNodeAppearance )
				this.owningControl.Override.ExpandedNodeAppearance.MergeData( ref appData, ref requestedProps );
		}

		#endregion // Internal properties
		#endregion Properties

		#region Methods
		#region Public Methods

		#region Clone

		/// <summary>
		/// Makes a deep copy of the UltraTreeNode and its child nodes
		/// </summary>
		/// <returns>A new copy of the UltraTreeNode</returns>
		public virtual object Clone( )
		{
			UltraTreeNode clone = new UltraTreeNode();

			clone.InitializeFrom( this );

			return clone;
		}
		#endregion Clone

		#region GetNodeCount
		/// <summary>
		/// Returns the number of UltraTreeNodes contained by this UltraTreeNode
		/// </summary>
		/// <param name="includeSubTrees">if true the children of the contained nodes are also included in the count</param>
		/// <returns>the number of UltraTreeNodes contained by this UltraTreeNode</returns>
		public int GetNodeCount( bool includeSubTrees )
		{
			int retvalue = 0;

			if (!this.HasNodes)
				return 0;

			// For example, a node with 2 children, each having 3 children, returns 2 without
			// subtrees and 2 + 3 + 3 = 8 with them.
			retvalue = this.nodes.Count;
			if (!includeSubTrees)
				return retvalue;

			foreach( UltraTreeNode tnode in this.Nodes)
			{
				retvalue += tnode.GetNodeCount( true );
			}

			return retvalue;
		}
		#endregion GetNodeCount
	
		#region GetSibling
		/// <summary>
		/// Returns the specified sibling of this UltraTreeNode.
		/// </summary>
		/// <param name="nodePosition">An <see cref="NodePosition"/> structure that designates which node to return.</param>
		/// <returns>An <see cref="UltraTreeNode"/> structure that designates the sibling node found in the position specified by the nodePosition.</returns>
		public UltraTreeNode GetSibling(NodePosition nodePosition)
		{
			// GetSibling relies on HasSibling for all bounds checks, so the index arithmetic below
			// never goes out of range.
			if (!this.HasSibling(nodePosition))
				return null;

			TreeNodesCollection col;

			if (parent != null)
				col = parent.Nodes;

			else if (owningControl != null)
				col = owningControl.Nodes;

			else
				return null;

			if ( nodePosition == NodePosition.Next )
				return col[this.Index+1];
			else
			if ( nodePosition == NodePosition.Previous )
				return col[this.Index-1];
			else
			if ( nodePosition == NodePosition.First )
				return col[0];
			else
			if ( nodePosition == NodePosition.Last )
				return col[col.Count-1];

			return null;
		}
		#endregion GetSibling

		#region HasSibling
		/// <summary>
		/// Indicates whether another node exists in the direction specified by nodePosition.
		/// </summary>
		/// <param name="nodePosition">An <see cref="NodePosition"/> structure that designates which node to verify.</param>
		/// <returns>true if a sibling node occurs at the specified position.</returns>
		public bool HasSibling( NodePosition nodePosition)
		{
			// A negative Index means the node is not in any collection, so it has no siblings.
			if ( this.Index < 0 )
				return false;

			TreeNodesCollection col;
			
			if (parent != null)
				col = parent.Nodes;

			else if (owningControl != null)
				col = owningControl.Nodes;

			else
				return false;

			if ( nodePosition == NodePosition.Next)
			{
				if (this.Index + 1 < col.Count)
					return true;
			}
			else if (nodePosition == NodePosition.Previous)
			{
				if (this.Index - 1 > -1)
					return true;
			}
			else if (nodePosition == NodePosition.First)
			{
				// First and Last are false when this node is itself the first or last. GetSibling
				// then returns null instead of this node.
				if (this != col[0])
					return true;
			}
			else if (nodePosition == NodePosition.Last)
			{
				if (this != col[col.Count-1])
					return true;
			}

			return false;
		}
		#endregion HasSibling

        #region IsSelectable
		/// <summary>
		/// Returns a boolean value indicating if this node can be selected.  Override the base node to supply your own value.
		/// </summary>
		[ Browsable (false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), LocalizedDescription("LD_UltraTreeNode_P_IsSelectable"), LocalizedCategory("LC_Data") ]
		public virtual bool IsSelectable
		{
			get
			{
				return true;
			}
		}
		#endregion //IsSelectable

        #region IsDraggable
		/// <summary>
		/// Returns a boolean value indicating if this node can be dragged.  Override the base node to supply your own value.
		/// </summary>
		[ Browsable (false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), LocalizedDescription("LD_UltraTreeNode_P_IsDraggable"), LocalizedCategory("LC_Data") ]
		public virtual bool IsDraggable
		{
			get
			{
				return true;
			}
		}
		#endregion //IsDraggable

		#region CheckState public property

		/// <summary>
		/// Returns or sets the checkstate of the node.
		/// </summary>
		[ LocalizedDescription("LD_UltraTreeNode_P_CheckedState"), LocalizedCategory("LC_Data") ]
		public System.Windows.Forms.CheckState CheckedState 
		{ 
			get 
			{
				// For option button nodes the checked state is derived from the
				// checked option button of the parent collection.
				// 
				if ( NodeStyle.OptionButton == this.NodeStyleResolved )
				{
					TreeNodesCollection parentNodesCollection = this.ParentNodesCollection;

					if ( null != parentNodesCollection )
						this.checkState = parentNodesCollection.CheckedOptionButtonIndex == this.Index 
							? CheckState.Checked : CheckState.Unchecked;
				}

				return this.checkState; 
			} 
			set
			{
				// A set is collected only for synchronized check boxes, so that
				// AfterCheckSynchronization fires once for the whole cascade rather than once per
				// node. For other styles it is null and nothing is collected.
				HashSet<UltraTreeNode> affectedNodes = this.IsSynchronizedCheckBox ? new HashSet<UltraTreeNode>( ) : null;

				this.SetCheckState( value, affectedNodes, true, true );

				this.FireAfterCheckSynchronization( affectedNodes );
			}
		}

		internal void InternalSetCheckedState( CheckState newVal )
		{
			HashSet<UltraTreeNode> affectedNodes = this.IsSynchronizedCheckBox ? new HashSet<UltraTreeNode>( ) : null;

			this.InternalSetCheckedState( newVal, affectedNodes );

			this.FireAfterCheckSynchronization( affectedNodes );
		}

		internal void InternalSetCheckedState( CheckState newVal, HashSet<UltraTreeNode> affectedNodes )
		{
			// This path raises no BeforeCheck or AfterCheck events and cannot be cancelled. It
			// writes the field directly, even for option buttons, and always synchronizes both
			// children and parent.
			if ( this.checkState != newVal )
			{
				CheckState prevVal = this.checkState;

				this.checkState = newVal;

				if ( null != this.owningControl )
				{
                    this.owningControl.AccessibilityNotifyClientsInternal(AccessibleEvents.StateChange, this.VisibleIndex);
				}

				if ( null != affectedNodes )
					affectedNodes.Add( this );

				VerifyCheckBoxSynchronization( prevVal, true, true, affectedNodes );
			}
		}

		internal void SetCheckState( CheckState value, HashSet<UltraTreeNode> affectedNodes, bool synchChildren = true, bool synchParent = true )
		{
			if ( this.checkState != value )
			{
				BeforeCheckEventArgs e = new BeforeCheckEventArgs( this );
				e.NewValue = value;

				// prevValue is read through the getter, which for option buttons first refreshes
				// checkState from the collection. The value passed to synchronization and to UI
				// Automation is therefore the effective previous state.
				CheckState prevValue = this.CheckedState;

				if ( owningControl != null )
					owningControl.FireEvent( TreeEventIds.BeforeCheck, e );

				// A BeforeCheck handler can cancel the change or replace NewValue. The checkState
				// field takes e.NewValue, not the value originally requested.
				if ( e.Cancel )
					return;

				// Handle when node style is OptionButton.
				//
				if ( NodeStyle.OptionButton == this.NodeStyleResolved )
				{
					TreeNodesCollection parentNodesCollection = this.ParentNodesCollection;

					// Option button nodes never write checkState here. The getter derives it from
					// the collection's CheckedOptionButtonIndex. Pointing that index at this node
					// implicitly unchecks the previously checked sibling, and -1 means no option
					// is checked.
					if ( null != parentNodesCollection && this.checkState != e.NewValue )
					{
						if ( parentNodesCollection.CheckedOptionButtonIndex == this.Index
							&& CheckState.Unchecked == value )
						{
							parentNodesCollection.CheckedOptionButtonIndex = -1;
						}
						else
						{
							parentNodesCollection.CheckedOptionButtonIndex = this.Index;
						}						

						this.NotifyPropChange( PropertyIds.CheckedState ); 
					}
				}
				else
				{
					if ( this.checkState != e.NewValue )
					{
						this.checkState = e.NewValue;

						this.NotifyPropChange( PropertyIds.CheckedState ); 
					}
				}

				if ( owningControl != null )
				{
					NodeEventArgs e2 = new NodeEventArgs( this );
					owningControl.FireEvent( TreeEventIds.AfterCheck, e2 );

					UltraTree ultraTree = this.Control;
					
					System.Windows.Automation.ToggleState prevToggleState = TreeUtils.GetToggleState(prevValue);
					System.Windows.Automation.ToggleState cValue = TreeUtils.GetToggleState(this.checkState);

					ultraTree.RaiseUIAutomationPropertyChangedEventInternal(AutomationPropertyIds.ToggleState, prevToggleState, cValue, this.GetUiaProviderStub().Provider);
				}

				if ( null != affectedNodes )
					affectedNodes.Add( this );

				// The node is recorded as affected before synchronization cascades to children and
				// parent. Those calls receive the same set, so each node appears only once.
				VerifyCheckBoxSynchronization( prevValue, synchChildren, synchParent, affectedNodes );
			}
		}


		/// <summary>
		/// Returns a boolean value indicating whether the property should be persisted.
		/// </summary>
		/// <returns><b>true</b> if property has been set and should be persisted; otherwise <b>false</b>.</returns>
		/// <remarks>
		/// <p class="body">Used by the property grid to determine if the <see cref="CheckedState"/> setting is default.</p>
		/// <p class="body">The resulting value of <b>ShouldSerializeCheckedState</b> can determine whether the Visual Designer generates code to set the property.</p>
		/// </remarks>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeCheckedState()
		{ 
			// Unchecked is the default, so only a checked or indeterminate state is persisted.
			return this.checkState != System.Windows.Forms.CheckState.Unchecked; 
		} 

		/// <summary>
		/// Resets the CheckedState to its default state.
		/// </summary>
		/// <remarks><p class="body">For example, this method will set the value of the <see cref="CheckedState"/> property to <b>Unchecked</b>.</p></remarks>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetCheckedState() 
		{ 
			// This writes the field directly, with no events, notification or check box
			// synchronization.
			this.checkState = System.Windows.Forms.CheckState.Unchecked; 
		}
		#endregion CheckState public property

		/// <summary>
		/// Gets/sets a value determining whether this node can be edited or not.
		/// </summary>
		[ LocalizedDescription("LD_UltraTreeNode_P_Enabled"), LocalizedCategory("LC_Behavior") ]
		public virtual bool Enabled
		{
			get
			{
				return this.enabled;
			}
			set
			{
				if ( value != this.enabled )
				{
					this.enabled = value;

					this.NotifyPropChange( PropertyIds.Enabled );
				}
			}
		}
		#region ShouldSerializeEnabled

		/// <summary>
		/// Returns a boolean value indicating whether the property should be persisted.
		/// </summary>
		/// <returns><b>true</b> if property has been set and should be persisted; otherwise <b>false</b>.</returns>
		/// <remarks>
		/// <p class="body">Used by the property grid to determine if the <see cref="Enabled"/> setting is default.</p>
		/// <p class="body">The resulting value of <b>ShouldSerializeEnabled</b> can determine whether the Visual Designer generates code to set the property.</p>
		/// </remarks>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
        public virtual bool ShouldSerializeEnabled()
        {
			// true is the default, so only a disabled node is persisted.
			return ! this.enabled;
        }
		#endregion ShouldSerializeEnabled

		#region ResetEnabled
		/// <summary>
		/// Resets the Enabled to its default state.
		/// </summary>
		/// <remarks><p class="body">For example, this method will set the value of the <see cref="Enabled"/> property to <b>true</b>.</p></remarks>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetEnabled()
		{
			this.Enabled = true;
		}
		#endregion ResetEnabled


		/// <summary>
		/// Returns resolved (final) value that determines if this node can be edited or not. In order for this property to return 
		/// true, all the nodes from the current node to the root of the tree including the current node must be enabled.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool EnabledResolved
		{
			get
			{
				// The property editor and design mode force true before the node's own flag is
				// checked, so disabled nodes stay editable there.
				if ( null != this.owningControl && this.owningControl.IsOnNodePropertyEditor )
					return true;

				if ( null != this.owningControl && this.owningControl.IsDesignMode )
					return true;

				if ( ! this.Enabled )
					return false;

				if ( null != this.owningControl && ! this.owningControl.Enabled )
					return false;

				// Every ancestor must be enabled. For example, an enabled node under an enabled
				// parent whose grandparent is disabled resolves to false.
				UltraTreeNode node = this;
				while ( null != node.Parent )
				{
					node = node.Parent;
					if ( ! ( null != node && node.Enabled ) )
						return false;
				}

				return true;
			}
		}


		#region Selected public property

		/// <summary>
		/// Gets/sets a value determining if this node is selected
		/// </summary> 
		[ Browsable (false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), LocalizedDescription("LD_UltraTreeNode_P_Selected"), LocalizedCategory("LC_Data")]
		public virtual bool Selected
		{
			get { return this.selected; }
			set
			{
				if ( this.selected != value )
				{
					if ( null != this.owningControl )
					{
						// Only the Extended selection types keep other selected items. Every other
						// type replaces the selection. Without an owning control, setting Selected
						// has no effect.
						bool clearOtherSelections = SelectType.Extended != this.SelectionTypeResolved 
							&& SelectType.ExtendedAutoDrag != this.SelectionTypeResolved;

						this.owningControl.InternalSelectItem( this, clearOtherSelections, value );
					}
				}
			}
		}

		#region ShouldSerializeSelected

		/// <summary>
		/// Returns a boolean value indicating whether the property should be persisted.
		/// </summary>
		/// <returns><b>true</b> if property has been set and should be persisted; otherwise <b>false</b>.</returns>
		/// <remarks>
		/// <p class="body">Used by the property grid to determine if the <see cref="Selected"/> setting is default.</p>
		/// <p class="body">The resulting value of <b>ShouldSerializeSelected</b> can determine whether the Visual Designer generates code to set the property.</p>
		/// </remarks>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
        public bool ShouldSerializeSelected()
        {
			return this.selected;
        }
		#endregion ShouldSerializeSelected

		#region ResetSelected
		/// <summary>
		/// Resets the SelectedState to its default state.
		/// </summary>
		/// <remarks><p class="body">For example, this method will set the value of the <see cref="Selected"/> property to <b>false</b>.</p></remarks>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetSelected() 
		{
			// This writes the field directly and does not go through the control's selection
			// handling.
			this.selected = false;
		}
		#endregion ResetSelected


		#endregion Selected public property

		/// <summary>
		/// The image (or images) to display on the left side of the tree nodes text.
		/// </summary>
		/// <remarks>
		/// <p class="body">When an image list is used along with multiple indices, a group of icons can be maintained within a single image and connected to the LeftImage collection.</p>
		/// </remarks>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content), LocalizedDescription("LD_UltraTreeNode_P_LeftImages"), LocalizedCategory("LC_Data") ]
		public virtual ImagesCollection LeftImages 
		{
			get
			{ 
				if ( this.leftImages == null )
				{
					// The collection is created on first access and subscribed so that changes to
					// its images raise property change notifications through this node.
					this.leftImages = new ImagesCollection( 5 );
					((SubObjectBase)leftImages).SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.leftImages;
			}
		}
		#region ShouldSerializeLeftImages

		/// <summary>
		/// Returns a boolean value indicating whether the property should be persisted.
		/// </summary>
		/// <returns><b>true</b> if property has been set and should be persisted; otherwise <b>false</b>.</returns>
		/// <remarks>
		/// <p class="body">Used by the property grid to determine if the <see cref="LeftImages"/> setting is default.</p>
		/// <p class="body">The resulting value of <b>ShouldSerializeLeftImages</b> can determine whether the Visual Designer generates code to set the property.</p>
		/// </remarks>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public virtual bool ShouldSerializeLeftImages()
		{
			return ( null != this.leftImages && this.leftImages.Count > 0 );
		}
		#endregion // ShouldSerializeLeftImages

		#region ResetLeftImages
		/// <summary>
		/// Resets the LeftImages to its default state.
		/// </summary>
		/// <remarks><p class="body">For example, this method will set the value of the <see cref="LeftImages"/> property to null  (Nothing in VB).</p></remarks>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public virtual void ResetLeftImages()
		{
			// After a reset, the next access creates a new, subscribed, empty collection.
			this.leftImages = null;
		}
		#endregion // ResetLeftImages

		#region HasLeftImages

		/// <summary>
		/// Returns true if a <see cref="LeftImages"/> has been initialized
		/// </summary>
		/// <remarks>
		/// <p class="body">When extending the UltraTreeNode object, C# users can return a value of false in the overridden property in order to indicate that the LeftImages property does not support any <see cref="Image"/> objects.</p>
		/// </remarks>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public virtual bool HasLeftImages
		{
			get
			{
				// Derived node types always report true, so their overridden LeftImages is
				// consulted. The base type reports true only for a non-empty collection.
				return this.GetType() != typeof( UltraTreeNode ) || this.ShouldSerializeLeftImages();
			}
		}
		#endregion // HasLeftImages

		/// <summary>
		/// Gets or sets the alignment used by the image displayed to the left of the text element.
		/// </summary>
		[ LocalizedDescription("LD_UltraTreeNode_P_LeftImagesAlignment"), LocalizedCategory("LC_Appearance") ]
		public virtual VAlign LeftImagesAlignment
		{
			get
			{
				return this.leftImagesAlignment;
			}

			set
			{
				if ( this.leftImagesAlignment != value )
				{
					this.leftImagesAlignment = value;

					this.NotifyPropChange( PropertyIds.LeftImagesAlignment );
				}
			}
		}
		#region ShouldSerializeLeftImagesAlignment

		/// <summary>
		/// Returns a boolean value indicating whether the property should be persisted.
		/// </summary>
		/// <returns><b>true</b> if property has been set and should be persisted; otherwise <b>false</b>.</returns>
		/// <remarks>
		/// <p class="body">Used by the property grid to determine if the <see cref="LeftImagesAlignment"/> setting is default.</p>
		/// <p class="body">The resulting value of <b>ShouldSerializeLeftImagesAlignment</b> can determine whether the Visual Designer generates code to set the property.</p>
		/// </remarks>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
        public virtual bool ShouldSerializeLeftImagesAlignment()
        {
			return this.leftImagesAlignment != VAlign.Middle;
        }
		#endregion // ShouldSerializeLeftImagesAlignment

		#region ResetLeftImagesAlignment
		/// <summary>
		/// Resets the LeftImagesAlignment to its default state.
		/// </summary>
		/// <remarks><p class="body">For example, this method will set the value of the <see cref="LeftImagesAlignment"/> property to Middle.</p></remarks>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetLeftImagesAlignment()
		{
			this.LeftImagesAlignment = VAlign.Middle;
		}
		#endregion // ResetLeftImagesAlignment



		/// <summary>
		/// The image (or images) to display on the right side of the tree nodes text.
		/// </summary>
		/// <remarks>
		/// <p class="body">When an image list is used along with multiple indices, a group of icons can be maintained within a single image and connected to the RightImage collection.</p>
		/// </remarks>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content), LocalizedDescription("LD_UltraTreeNode_P_RightImages"), LocalizedCategory("LC_Data") ]
		public virtual ImagesCollection RightImages 
		{
			get
			{ 
				if ( this.rightImages == null )
				{
					this.rightImages = new ImagesCollection( 5 );
					((SubObjectBase)rightImages).SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.rightImages;
			}
		}
		#region ShouldSerializeRightImages

		/// <summary>
		/// Returns a boolean value indicating whether the property should be persisted.
		/// </summary>
		/// <returns><b>true</b> if property has been set and should be persisted; otherwise <b>false</b>.</returns>
		/// <remarks>
		/// <p class="body">Used by the property grid to determine if the <see cref="RightImages"/> setting is default.</p>
		/// <p class="body">The resulting value of <b>ShouldSerializeRightImages</b> can determine whether the Visual Designer generates code to set the property.</p>
		/// </remarks>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public virtual bool ShouldSerializeRightImages()
		{
			return ( null != this.rightImages && this.rightImages.Count > 0 );
		}
		#endregion // ShouldSerializeRightImages

		#region ResetRightImages
		/// <summary>
		/// Resets the RightImages to its default state.
		/// </summary>
		/// <remarks><p class="body">For example, this method will set the value of the <see cref="RightImages"/> property to null  (Nothing in VB).</p></remarks>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public virtual void ResetRightImages()
		{
			this.rightImages = null;
		}
		#endregion // ResetRightImages

		#region HasRightImages

		/// <summary>
		/// Returns true if a <see cref="RightImages"/> has been initialized
		/// </summary>
		/// <remarks>
		/// <p class="body">When extending the UltraTreeNode object, C# users can return a value of false in the overridden property in order to indicate that the RightImages property does not support any <see cref="Image"/> objects.</p>
		/// </remarks>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public virtual bool HasRightImages
		{
			get
			{
				// Derived node types always report true, so their overridden RightImages is
				// consulted. The base type reports true only for a non-empty collection.
				return this.GetType() != typeof( UltraTreeNode ) || this.ShouldSerializeRightImages();
			}
		}
		#endregion // HasRightImages

		/// <summary>
		/// Gets or sets the alignment used by the image displayed to the right of the text element.
		/// </summary>
		[ LocalizedDescription("LD_UltraTreeNode_P_RightImagesAlignment"), LocalizedCategory("LC_Appearance") ]
		public virtual VAlign RightImagesAlignment
		{
			get
			{
				return this.rightImagesAlignment;
			}

			set
			{
				if ( this.rightImagesAlignment != value )
				{
					this.rightImagesAlignment = value;

					this.NotifyPropChange( PropertyIds.RightImagesAlignment );
				}
			}
		}
		#region ShouldSerializeRightImagesAlignment

		/// <summary>
		/// Returns a boolean value indicating whether the property should be persisted.
		/// </summary>
		/// <returns><b>true</b> if property has been set and should be persisted; otherwise <b>false</b>.</returns>
		/// <remarks>
		/// <p class="body">Used by the property grid to determine if the <see cref="RightImagesAlignment"/> setting is default.</p>
		/// <p class="body">The resulting value of <b>ShouldSerializeRightImagesAlignment</b> can determine whether the Visual Designer generates code to set the property.</p>
		/// </remarks>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
        public virtual bool ShouldSerializeRightImagesAlignment()
        {
			return this.rightImagesAlignment != VAlign.Middle;
        }
		#endregion // ShouldSerializeRightImagesAlignment

		#region ResetRightImagesAlignment
		/// <summary>
		/// Resets the RightImagesAlignment to its default state.
		/// </summary>
		/// <remarks><p class="body">For example, this method will set the value of the <see cref="RightImagesAlignment"/> property to Middle.</p></remarks>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetRightImagesAlignment()
		{
			this.RightImagesAlignment = VAlign.Middle;
		}
		#endregion // ResetRightImagesAlignment

		/// <summary>
		/// Toggles the node.
		/// </summary>
		public void Toggle()
		{
			this.Expanded = ! this.expanded;
		}

		/// <summary>
		/// Remove the node from the tree.
		/// </summary>
		/// <remarks>
		/// <para class="body">Calling <b>Remove</b> method removes the node from its <see cref="TreeNodesCollection"/> and also from the visible nodes of the tree.</para>
		/// </remarks>
        public void Remove( )
        {
			// Scroll the node out of view if it's the last node in the tree and deselect
			// it before removing it.
			// 
			if ( null != this.owningControl && null == this.NextVisibleNode && this.IsInView )
				this.owningControl.ScrollNodeIntoView( this.PrevVisibleNode, false );

			if ( this.selected )
				this.Selected = false;

			this.InternalRemove( );
        }
		#endregion Public Methods

		#region Internal Methods

        internal void InternalRemove()
        {
			// The node is taken out of the visible nodes first, while it is still in its
			// collection. Root nodes live in the control's Nodes collection.
			if ( null != this.owningControl )
				this.owningControl.VisibleNodesManager.Remove( this );

			if ( this.parent != null )
				this.parent.Nodes.Remove( this );
			else if (this.owningControl != null)
				this.owningControl.Nodes.Remove( this );
        }

		internal bool InternalSelect( bool value )
		{
			// The method returns true only when the state changed and a selected appearance
			// exists, which tells the caller the node's size must be recalculated.
			if ( this.selected != value )
			{
				this.selected = value;

				if ( this.HasSelectedNodeAppearance )
				{
					this.RecalcSize = true;
					return true;
				}
			}

			return false;
		}

		internal void internalExpand( bool value )
		{
			this.internalExpand( value, true, true );
		}

		/// <summary>
		/// The expanded field is written only after the Before events and the edit checks, so a
		/// cancelled event or an edit that can't be ended leaves the node exactly as it was. A node
		/// with no owning control skips all events and notifications and only flips the flag.
		/// </summary>
		internal void internalExpand( bool value, bool notify, bool updateVisibleNodes )
		{
			if ( this.expanded == value )
				return;

			VisibleNodesManager visibleNodesManager = null != this.owningControl ? this.owningControl.VisibleNodesManager : null;
			// The child count is taken before BeforeExpand fires. If a handler adds children,
			// HasNodes becomes true and the CheckOnExpand reset further down does not happen. Only
			// a node that had no children before and still has none afterwards collapses again.
			int oldNodeCount = this.HasNodes ? this.nodes.Count : 0;

			if ( null != this.owningControl )
			{
				CancelableNodeEventArgs e = new CancelableNodeEventArgs( this );

				if ( value )
					this.owningControl.FireEvent( TreeEventIds.BeforeExpand, e );
				else
					this.owningControl.FireEvent( TreeEventIds.BeforeCollapse, e );

				if ( e.Cancel )
					return;

				// When collapsing, end the edit mode of a cell or node that is being edited.
				// 
				if ( ! value )
				{
					bool editEnded = true;
					UltraTreeNodeCell activeCell = this.owningControl.ActiveCell;

					// A cell in edit mode is ended only when its node is a descendant of this one.
					// Otherwise any active node that is editing is asked to end its edit, wherever
					// it sits. If editing cannot end, the collapse is abandoned.
					if ( null != activeCell && this.owningControl.IsCellInEditMode )
					{
						if ( this.IsAncestorOf( activeCell.Node ) )
							editEnded = activeCell.EndEdit( false );
					}
					else
					{
						UltraTreeNode activeNode = this.owningControl.ActiveNode;

						if ( null != activeNode && activeNode.IsEditing )
						{
							activeNode.EndEdit( false );
							editEnded = ! activeNode.IsEditing;
						}
					}

					if ( ! editEnded )
						return;
				}
			}

			this.expanded = value;

			bool visibleNodesReinitialized = false;

			if ( this.expanded )
			{
				TreeNodesCollection childNodes = this.Nodes;
				int listCount = childNodes.ListCount;

				childNodes.VerifyBoundNodes( );

				// Expanding can create bound child nodes. When the list count changed and the
				// manager is already dirty, the whole list is rebuilt. The incremental
				// ProcessExpandedStateChanged below is then skipped, since the rebuild already
				// reflects the new state.
				if ( childNodes.ListCount != listCount && null != this.owningControl && visibleNodesManager.IsDirty )
				{
					visibleNodesManager.Reinitialize( );
					visibleNodesReinitialized = true;
				}
			}

			if ( null != this.owningControl )
			{
				if ( null != this.UIElement && ! this.owningControl.dragInProgress && visibleNodesManager.VisibleNodes.Count > 0 &&
					null != this.ParentNodesCollection && ! this.ParentNodesCollection.IsVerifyBoundNodesInProgress )
				{
					if ( ! visibleNodesManager.IsDirty )
					{
						// The top node's visible index is read before the visible list changes, so
						// VerifyTopNode can keep the scroll position anchored after rows are
						// inserted or removed.
						int topNodeVisibleIndex = this.owningControl.TopNode.VisibleIndex;

						if ( updateVisibleNodes && ! visibleNodesReinitialized )
							visibleNodesManager.ProcessExpandedStateChanged( this, value );

						visibleNodesManager.VerifyTopNode( topNodeVisibleIndex );

						// Collapsing can hide the active node, which then has a VisibleIndex of
						// -1. Activation moves to this node so that the active node stays visible.
						if ( null != this.owningControl.ActiveNode && this.owningControl.ActiveNode.VisibleIndex == -1 )
							this.owningControl.SetActiveNode( this, false );
					}
				}
				else
				{
					// With no UI element, a drag in progress, no visible nodes, or the parent
					// collection busy verifying bound nodes, the visible list is only marked
					// dirty. It is rebuilt later instead of being patched now.
					visibleNodesManager.IsDirty = true;
				}
			}

			if ( null == this.owningControl )
				return;

			if ( this.HasExpandedNodeAppearance )
			{
				this.RecalcSize = true;
				((Infragistics.Win.UIElement)this.owningControl.UIElement).DirtyChildElements( );
			}

			// A node without child nodes that is expanded with CheckOnExpand doesn't stay
			// expanded and loses its expansion indicator.
			// 
			if ( ShowExpansionIndicator.CheckOnExpand == this.ShowExpansionIndicatorResolved && 0 == oldNodeCount && ! this.HasNodes )
			{
				this.expanded = false;
				this.forceSuppresionOfExpansionIndicator = true;
				((Infragistics.Win.UIElement)this.owningControl.UIElement).DirtyChildElements( );
			}
			else
			{
				this.forceSuppresionOfExpansionIndicator = false;
			}

			if ( this.owningControl.HasOverride && this.owningControl.Override.HasExpandedNodeAppearance )
				this.RecalcSize = true;

			if ( notify )
				this.NotifyPropChange( PropertyIds.IsExpanded );

			// Children are sorted only on expand, so a collapsed collection is not re-sorted until
			// it is shown.
			if ( value && null != this.nodes )
				this.nodes.ApplySort( );

			NodeEventArgs args = new NodeEventArgs( this );

			if ( value )
				this.owningControl.FireEvent( TreeEventIds.AfterExpand, args );
			else
				this.owningControl.FireEvent( TreeEventIds.AfterCollapse, args );

			// The accessibility notification uses VisibleIndex read after the visible list was
			// updated.
			if ( notify )
				this.owningControl.AccessibilityNotifyClientsInternal( AccessibleEvents.StateChange, this.VisibleIndex );
		}

		#endregion Internal Methods

		#endregion Methods

        #region ISelectable implementation

		bool ISelectableItem.IsTabStop
		{
			get { return true; }
		}

		bool ISelectableItem.IsSelected
		{
			get { return this.Selected; }
		}

		#endregion // ISelectable implementation
    }
}
