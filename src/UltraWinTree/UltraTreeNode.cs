#region Using directives
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
#endregion // Using directives

namespace Infragistics.Win.UltraWinTree
{
	// This slice of UltraTreeNode holds the node's place in the hierarchy (Parent, ParentNodesCollection,
	// SetParent), its own Override, its expanded, visible, editing and hot tracking states, the walk over
	// the displayed nodes (Next/PrevVisibleNode), the node metrics (CalcItemSizeInternal, ItemHeightResolved,
	// Indentation, CalculateLabelSize) and the copy made by Clone (InitializeFrom).
	//
	public partial class UltraTreeNode
	{
		#region Constants

		/// <summary>
		/// Horizontal space (in pixels) on each side of the node's text.
		/// </summary>
		internal const int LABEL_PADDING_HORIZONTAL = 2;

		/// <summary>
		/// Vertical space (in pixels) above and below the node's text.
		/// </summary>
		internal const int LABEL_PADDING_VERTICAL = 1;

		/// <summary>
		/// Space (in pixels) after each image displayed by the node (left images, the node image and right images).
		/// </summary>
		internal const int IMAGE_PADDING = 2;

		/// <summary>
		/// Extra width (in pixels) given to the text while it is being edited, so the caret fits after the last character.
		/// </summary>
		internal const int EDIT_CARET_PADDING = 4;

		#endregion // Constants

		#region Hierarchy

		#region Parent

		/// <summary>
		/// Returns the parent node of this node, or null (Nothing in VB) for a root level node.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription( "LD_UltraTreeNode_P_Parent" )]
		[LocalizedCategory( "LC_Data" )]
		public UltraTreeNode Parent
		{
			get
			{
				return this.parent;
			}
		}

		#endregion // Parent

		#region ParentNodesCollection

		/// <summary>
		/// Returns the <see cref="TreeNodesCollection"/> this node belongs to: the <see cref="Nodes"/> collection of the
		/// <see cref="Parent"/> node, or the control's nodes collection for a root level node.
		/// </summary>
		/// <remarks>
		/// <p class="body">A root level node that is not associated with a control returns null (Nothing in VB).</p>
		/// </remarks>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription( "LD_UltraTreeNode_P_ParentNodesCollection" )]
		[LocalizedCategory( "LC_Data" )]
		public TreeNodesCollection ParentNodesCollection
		{
			get
			{
				if ( null != this.parent )
					return this.parent.Nodes;

				if ( null != this.owningControl )
					return this.owningControl.Nodes;

				return null;
			}
		}

		#endregion // ParentNodesCollection

		#region SetParent

		/// <summary>
		/// Sets the parent node of this node (null for a root level node). Called by the nodes collections
		/// when the node is added to or removed from them.
		/// </summary>
		internal void SetParent( UltraTreeNode parentNode )
		{
			if ( this.parent == parentNode )
				return;

			this.parent = parentNode;

			// The column sets are resolved from the parent nodes collection and the
			// indentation depends on whether the node is a root level node; both have
			// to be resolved again.
			//
			this.cachedDataColumnSet = null;
			this.cachedDisplayColumnSet = null;
			this.metricsVersion = 0;
		}

		#endregion // SetParent

		#region FullPath

		/// <summary>
		/// Returns the path from the root level node to this node: the texts of the nodes separated by the control's
		/// <see cref="UltraTree.PathSeparator"/> (a backslash when the node does not belong to a control).
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription( "LD_UltraTreeNode_P_FullPath" )]
		[LocalizedCategory( "LC_Data" )]
		public string FullPath
		{
			get
			{
				string separator = null != this.owningControl && null != this.owningControl.PathSeparator
					? this.owningControl.PathSeparator : "\\";

				StringBuilder path = new StringBuilder( this.Text );

				for ( UltraTreeNode ancestor = this.parent; null != ancestor; ancestor = ancestor.parent )
				{
					path.Insert( 0, separator );
					path.Insert( 0, ancestor.Text );
				}

				return path.ToString( );
			}
		}

		#endregion // FullPath

		#endregion // Hierarchy

		#region Override

		#region Override

		/// <summary>
		/// Returns the <see cref="Infragistics.Win.UltraWinTree.Override"/> of this node. Its settings take precedence
		/// over those of the override of the node's collection, of the node's level and of the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">The override is created when this property is first accessed; use <see cref="HasOverride"/>
		/// to find out whether the node has one without creating it.</p>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedDescription( "LD_UltraTreeNode_P_Override" )]
		[LocalizedCategory( "LC_Appearance" )]
		public Override Override
		{
			get
			{
				if ( null == this.overrideObj )
				{
					this.overrideObj = new Override( this.owningControl );
					this.overrideObj.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.overrideObj;
			}
		}

		#endregion // Override

		#region HasOverride

		/// <summary>
		/// Returns true if an <see cref="Override"/> object has been created for this node.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription( "LD_UltraTreeNode_P_HasOverride" )]
		[LocalizedCategory( "LC_Data" )]
		public bool HasOverride
		{
			get
			{
				return null != this.overrideObj;
			}
		}

		#endregion // HasOverride

		#region ShouldSerializeOverride

		/// <summary>
		/// Returns a boolean value indicating whether the property should be persisted.
		/// </summary>
		/// <returns><b>true</b> if the node has an <see cref="Override"/> with settings to persist; otherwise <b>false</b>.</returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeOverride( )
		{
			return this.HasOverride && this.overrideObj.ShouldSerialize( );
		}

		#endregion // ShouldSerializeOverride

		#region ResetOverride

		/// <summary>
		/// Resets the settings of the node's <see cref="Override"/> to their defaults.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetOverride( )
		{
			if ( this.HasOverride )
				this.overrideObj.Reset( );
		}

		#endregion // ResetOverride

		#endregion // Override

		#region States

		#region Expanded

		/// <summary>
		/// Returns or sets whether the node is expanded, i.e. whether its child nodes are displayed.
		/// </summary>
		/// <remarks>
		/// <p class="body">Setting the property fires the BeforeExpand/BeforeCollapse events, which can cancel the change,
		/// and the AfterExpand/AfterCollapse events. Collapsing a node ends the editing of a descendant node or cell.</p>
		/// </remarks>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription( "LD_UltraTreeNode_P_Expanded" )]
		[LocalizedCategory( "LC_Behavior" )]
		public bool Expanded
		{
			get
			{
				return this.expanded;
			}
			set
			{
				if ( value != this.expanded )
					this.internalExpand( value );
			}
		}

		#endregion // Expanded

		#region Visible

		/// <summary>
		/// Returns or sets whether the node is displayed. A hidden node is not displayed and neither are its descendants.
		/// </summary>
		[LocalizedDescription( "LD_UltraTreeNode_P_Visible" )]
		[LocalizedCategory( "LC_Behavior" )]
		public bool Visible
		{
			get
			{
				return this.visible;
			}
			set
			{
				if ( value == this.visible )
					return;

				this.visible = value;

				UltraTree tree = this.owningControl;

				if ( null != tree )
				{
					// The node (and its descendants) enters or leaves the list of displayed
					// nodes; the parent may gain or lose its expansion indicator.
					//
					tree.VisibleNodesManager.IsDirty = true;

					if ( null != tree.UIElement )
						( (Infragistics.Win.UIElement)tree.UIElement ).DirtyChildElements( true );
				}

				this.NotifyPropChange( PropertyIds.Visible );
			}
		}

		/// <summary>
		/// Returns a boolean value indicating whether the property should be persisted.
		/// </summary>
		/// <returns><b>true</b> if the node is hidden; otherwise <b>false</b>.</returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeVisible( )
		{
			return ! this.visible;
		}

		/// <summary>
		/// Resets the <see cref="Visible"/> property to its default (true).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetVisible( )
		{
			this.Visible = true;
		}

		#endregion // Visible

		#region IsEditing

		/// <summary>
		/// Returns true while the text of the node is being edited.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription( "LD_UltraTreeNode_P_IsEditing" )]
		[LocalizedCategory( "LC_Data" )]
		public bool IsEditing
		{
			get
			{
				return this.editing;
			}
		}

		#endregion // IsEditing

		#region IsHotTracking

		/// <summary>
		/// Returns true if the node is the control's hot tracking node, i.e. the mouse is over the node.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription( "LD_UltraTreeNode_P_IsHotTracking" )]
		[LocalizedCategory( "LC_Data" )]
		public bool IsHotTracking
		{
			get
			{
				return null != this.owningControl && this == this.owningControl.HotTrackingNode;
			}
		}

		#endregion // IsHotTracking

		#region IsInView

		/// <summary>
		/// Returns true if the node is displayed within the viewable area of the control, at least in part.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription( "LD_UltraTreeNode_P_IsInView" )]
		[LocalizedCategory( "LC_Data" )]
		public bool IsInView
		{
			get
			{
				UltraTree tree = this.owningControl;

				if ( null == tree || ! this.VisibleResolved )
					return false;

				UltraTreeNode topNode = tree.TopNode;

				if ( null == topNode )
					return false;

				int visibleIndex = this.VisibleIndex;
				int topIndex = topNode.VisibleIndex;

				if ( visibleIndex < 0 || topIndex < 0 || visibleIndex < topIndex )
					return false;

				// Add up the heights of the nodes displayed above this one, starting with the top node.
				//
				int viewableHeight = tree.ViewableArea.Height;
				ArrayList visibleNodes = tree.VisibleNodesArray;
				int heightAbove = 0;

				for ( int i = topIndex; i < visibleIndex && i < visibleNodes.Count; i++ )
				{
					heightAbove += ( (UltraTreeNode)visibleNodes[ i ] ).ItemHeightResolvedWithSpacing;

					if ( heightAbove >= viewableHeight )
						return false;
				}

				return true;
			}
		}

		#endregion // IsInView

		#endregion // States

		#region Visible Node Navigation

		#region NextVisibleNode

		/// <summary>
		/// Returns the node displayed after this node: the first visible child of an expanded node, else the next
		/// visible sibling of the node or of its nearest ancestor that has one. Returns null for the last displayed node.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription( "LD_UltraTreeNode_P_NextVisibleNode" )]
		[LocalizedCategory( "LC_Data" )]
		public UltraTreeNode NextVisibleNode
		{
			get
			{
				return this.GetNextVisibleNode( true );
			}
		}

		#endregion // NextVisibleNode

		#region PrevVisibleNode

		/// <summary>
		/// Returns the node displayed before this node: the last displayed descendant of the previous visible sibling
		/// (or that sibling itself), else the parent node. Returns null for the first displayed node.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription( "LD_UltraTreeNode_P_PrevVisibleNode" )]
		[LocalizedCategory( "LC_Data" )]
		public UltraTreeNode PrevVisibleNode
		{
			get
			{
				return this.GetPrevVisibleNode( true );
			}
		}

		#endregion // PrevVisibleNode

		#region GetNextVisibleNode

		/// <summary>
		/// Returns the node displayed after this node, walking the visible nodes of the expanded part of the hierarchy.
		/// </summary>
		/// <param name="includeDisabledNodes">False to skip the nodes that are not enabled (e.g. when navigating with the keyboard).</param>
		internal UltraTreeNode GetNextVisibleNode( bool includeDisabledNodes )
		{
			UltraTreeNode node = this.GetNextDisplayedNode( );

			while ( null != node && ! includeDisabledNodes && ! node.EnabledResolved )
				node = node.GetNextDisplayedNode( );

			return node;
		}

		private UltraTreeNode GetNextDisplayedNode( )
		{
			TreeNodesCollection parentNodes = this.ParentNodesCollection;
			bool isDetached = false;

			if ( null != parentNodes )
				this.GetPositionInCollection( parentNodes, out isDetached );

			// The children of an expanded visible node are displayed right after it. A node
			// that was taken out of its collection displays no children any more.
			//
			if ( ! isDetached && this.expanded && this.VisibleResolved && this.HasNodes )
			{
				UltraTreeNode child = UltraTreeNode.GetFirstVisibleNode( this.nodes, 0 );

				if ( null != child )
					return child;
			}

			// Otherwise the next visible sibling of the node or of its nearest ancestor that has one.
			//
			for ( UltraTreeNode node = this; null != node; node = node.parent )
			{
				UltraTreeNode sibling = node.GetVisibleSibling( true );

				if ( null != sibling )
					return sibling;
			}

			return null;
		}

		#endregion // GetNextVisibleNode

		#region GetPrevVisibleNode

		/// <summary>
		/// Returns the node displayed before this node, walking the visible nodes of the expanded part of the hierarchy.
		/// </summary>
		/// <param name="includeDisabledNodes">False to skip the nodes that are not enabled (e.g. when navigating with the keyboard).</param>
		internal UltraTreeNode GetPrevVisibleNode( bool includeDisabledNodes )
		{
			UltraTreeNode node = this.GetPrevDisplayedNode( );

			while ( null != node && ! includeDisabledNodes && ! node.EnabledResolved )
				node = node.GetPrevDisplayedNode( );

			return node;
		}

		private UltraTreeNode GetPrevDisplayedNode( )
		{
			for ( UltraTreeNode node = this; null != node; node = node.parent )
			{
				// The previous visible sibling is displayed before the node, followed by its
				// displayed descendants.
				//
				UltraTreeNode sibling = node.GetVisibleSibling( false );

				if ( null != sibling )
					return sibling.GetLastDisplayedDescendantOrSelf( );

				// The first child is displayed right after its parent.
				//
				if ( null != node.parent && node.parent.VisibleResolved )
					return node.parent;
			}

			return null;
		}

		#endregion // GetPrevVisibleNode

		#region Navigation Helpers

		// Returns the position of the node in the specified collection. A node that has just
		// been taken out of the collection (e.g. the top node while it is being removed) still
		// has its former index cached: that position, now held by its next sibling, is returned
		// and isDetached is set.
		//
		private int GetPositionInCollection( TreeNodesCollection parentNodes, out bool isDetached )
		{
			isDetached = false;

			int count = parentNodes.Count;

			if ( this.index >= 0 && this.index < count && this == parentNodes.GetNodeWithoutVerification( this.index ) )
				return this.index;

			int position = parentNodes.IndexOf( this );

			if ( position >= 0 )
			{
				this.index = position;
				return position;
			}

			isDetached = true;

			return Math.Max( 0, Math.Min( this.index, count ) );
		}

		// Returns the nearest visible sibling after (next is true) or before the node.
		//
		private UltraTreeNode GetVisibleSibling( bool next )
		{
			TreeNodesCollection parentNodes = this.ParentNodesCollection;

			if ( null == parentNodes )
				return null;

			bool isDetached;
			int position = this.GetPositionInCollection( parentNodes, out isDetached );

			if ( next )
				return UltraTreeNode.GetFirstVisibleNode( parentNodes, isDetached ? position : position + 1 );

			for ( int i = Math.Min( position - 1, parentNodes.Count - 1 ); i >= 0; i-- )
			{
				UltraTreeNode sibling = parentNodes[ i ];

				if ( sibling.VisibleResolved )
					return sibling;
			}

			return null;
		}

		private static UltraTreeNode GetFirstVisibleNode( TreeNodesCollection nodes, int startIndex )
		{
			for ( int i = Math.Max( 0, startIndex ), count = nodes.Count; i < count; i++ )
			{
				UltraTreeNode node = nodes[ i ];

				if ( node.VisibleResolved )
					return node;
			}

			return null;
		}

		// Returns the last node displayed within the sub tree of this node (the node itself
		// when it is collapsed or has no visible child).
		//
		private UltraTreeNode GetLastDisplayedDescendantOrSelf( )
		{
			UltraTreeNode node = this;

			while ( node.expanded && node.HasNodes )
			{
				UltraTreeNode lastVisibleChild = null;
				TreeNodesCollection childNodes = node.nodes;

				for ( int i = childNodes.Count - 1; i >= 0; i-- )
				{
					UltraTreeNode child = childNodes[ i ];

					if ( child.VisibleResolved )
					{
						lastVisibleChild = child;
						break;
					}
				}

				if ( null == lastVisibleChild )
					break;

				node = lastVisibleChild;
			}

			return node;
		}

		#endregion // Navigation Helpers

		#endregion // Visible Node Navigation

		#region Appearance

		#region ResolveAppearance

		/// <summary>
		/// Resolves the appearance of the node in its current state (hot tracked, active, selected, expanded).
		/// </summary>
		/// <param name="appData">The AppearanceData structure receiving the resolved values.</param>
		/// <param name="requestedProps">The appearance properties that are requested.</param>
		internal void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			this.ResolveAppearance( ref appData, ref requestedProps,
				this.IsHotTracking && this.HotTrackingResolved,
				this.IsActive,
				this.ShouldDrawSelected,
				this.expanded );
		}

		#endregion // ResolveAppearance

		#endregion // Appearance

		#region Metrics

		#region ReserveImageSpaceResolved

		/// <summary>
		/// Returns whether space is reserved for the node's image even if the node has none. The setting is resolved
		/// from the node's <see cref="Override"/>, the override of the node's collection, the override of the node's
		/// level and the control's override, in that order; it defaults to false.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription( "LD_UltraTreeNode_P_ReserveImageSpaceResolved" )]
		[LocalizedCategory( "LC_Appearance" )]
		public bool ReserveImageSpaceResolved
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeReserveImageSpace( ) )
					return DefaultableBoolean.True == this.overrideObj.ReserveImageSpace;

				Override nodesOverride = this.GetNodesOverride( );

				if ( null != nodesOverride && nodesOverride.ShouldSerializeReserveImageSpace( ) )
					return DefaultableBoolean.True == nodesOverride.ReserveImageSpace;

				if ( null != this.owningControl )
				{
					if ( this.owningControl.HasNodeLevelOverride( this.level ) &&
						this.owningControl.NodeLevelOverrides[ this.level ].ShouldSerializeReserveImageSpace( ) )
						return DefaultableBoolean.True == this.owningControl.NodeLevelOverrides[ this.level ].ReserveImageSpace;

					return this.owningControl.ReserveImageSpaceResolved;
				}

				return false;
			}
		}

		#endregion // ReserveImageSpaceResolved

		#region ReserveCheckBoxSpaceResolved

		/// <summary>
		/// Returns whether space is reserved for a check box even if the node does not display one. The setting is
		/// resolved from the node's <see cref="Override"/>, the override of the node's collection, the override of
		/// the node's level and the control's override, in that order; it defaults to false.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription( "LD_UltraTreeNode_P_ReserveCheckBoxSpaceResolved" )]
		[LocalizedCategory( "LC_Appearance" )]
		public bool ReserveCheckBoxSpaceResolved
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeReserveCheckBoxSpace( ) )
					return DefaultableBoolean.True == this.overrideObj.ReserveCheckBoxSpace;

				Override nodesOverride = this.GetNodesOverride( );

				if ( null != nodesOverride && nodesOverride.ShouldSerializeReserveCheckBoxSpace( ) )
					return DefaultableBoolean.True == nodesOverride.ReserveCheckBoxSpace;

				if ( null != this.owningControl )
				{
					if ( this.owningControl.HasNodeLevelOverride( this.level ) &&
						this.owningControl.NodeLevelOverrides[ this.level ].ShouldSerializeReserveCheckBoxSpace( ) )
						return DefaultableBoolean.True == this.owningControl.NodeLevelOverrides[ this.level ].ReserveCheckBoxSpace;

					return this.owningControl.ReserveCheckBoxSpaceResolved;
				}

				return false;
			}
		}

		#endregion // ReserveCheckBoxSpaceResolved

		#region ItemHeightResolved

		/// <summary>
		/// Returns the height of the node in pixels, without the node spacing.
		/// </summary>
		/// <remarks>
		/// <p class="body">The ItemHeight set on the node's <see cref="Override"/>, the override of the node's collection,
		/// the override of the node's level or the control's override is used, in that order. If none of them sets it,
		/// the height needed by the node's text, images and check box is returned. A node that displays columns always
		/// uses the height of its column set's layout.</p>
		/// </remarks>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription( "LD_UltraTreeNode_P_ItemHeightResolved" )]
		[LocalizedCategory( "LC_Appearance" )]
		public int ItemHeightResolved
		{
			get
			{
				return this.Size.Height;
			}
		}

		// The ItemHeight set on one of the overrides, or -1.
		//
		private int ItemHeightFromOverrides
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeItemHeight( ) )
					return this.overrideObj.ItemHeight;

				Override nodesOverride = this.GetNodesOverride( );

				if ( null != nodesOverride && nodesOverride.ShouldSerializeItemHeight( ) )
					return nodesOverride.ItemHeight;

				if ( null != this.owningControl )
				{
					if ( this.owningControl.HasNodeLevelOverride( this.level ) &&
						this.owningControl.NodeLevelOverrides[ this.level ].ShouldSerializeItemHeight( ) )
						return this.owningControl.NodeLevelOverrides[ this.level ].ItemHeight;

					return this.owningControl.ItemHeightResolved;
				}

				return -1;
			}
		}

		#endregion // ItemHeightResolved

		#region Indentation

		/// <summary>
		/// Returns the horizontal offset, within the node's element, of the area displaying the node's label or cells:
		/// the indent holding the expansion indicator (none for a root level node when the root level is not indented,
		/// and in the OutlookExpress view style) plus the space of the check box or option button.
		/// </summary>
		internal int Indentation
		{
			get
			{
				UltraTree tree = this.owningControl;
				int indentation = 0;

				if ( null != tree && ! tree.IsViewStyleOutlookExpress &&
					( ! this.IsRootLevelNode || tree.ShouldIndentRootLevel ) )
					indentation = tree.IndentResolved;

				if ( this.IsStyleCheckBox || this.IsStyleOptionButton || this.ReserveCheckBoxSpaceResolved )
					indentation += this.GlyphSize.Width + CHECKBOX_PADDING + this.GlyphPaddingResolved;

				return indentation;
			}
		}

		// The size of the check box or option button glyph displayed by the node.
		//
		private Size GlyphSize
		{
			get
			{
				UltraTree tree = this.owningControl;
				GlyphType glyphType = this.IsStyleOptionButton ? GlyphType.OptionButton : GlyphType.CheckBox;

				Size glyphSize = UIElementDrawParams.GetGlyphSize( glyphType, null != tree ? tree.UIElement : null );

				if ( null != tree )
					glyphSize = tree.AdjustForTouchMode( glyphSize );

				return glyphSize;
			}
		}

		#endregion // Indentation

		#region CalcItemSizeInternal

		/// <summary>
		/// Calculates the size of the node's element: its <see cref="Indentation"/> followed by the label area (left
		/// images, image, text and right images) or, for a node that displays columns, the preferred size of its
		/// column set's layout. The result is cached until the control's metrics version changes or the node is
		/// marked for recalculation.
		/// </summary>
		/// <param name="height">Receives the height of the node (see <see cref="ItemHeightResolved"/>).</param>
		/// <param name="width">Receives the width of the node's element.</param>
		internal void CalcItemSizeInternal( out int height, out int width )
		{
			UltraTree tree = this.owningControl;

			int indentation = this.Indentation;

			UltraTreeColumnSet columnSet = this.ShowColumnsResolved ? this.DisplayColumnSetResolved : null;

			Size contentSize;

			if ( null != columnSet )
			{
				contentSize = columnSet.LayoutManager.PreferredNodeSize;
				this.imageWidth = 0;
				this.imageHeight = 0;
				this.textWidth = 0;
				this.textOffset = indentation;
			}
			else
			{
				contentSize = this.CalcLabelAreaSize( indentation );

				int itemHeight = this.ItemHeightFromOverrides;

				if ( itemHeight >= 0 )
					contentSize.Height = itemHeight;
			}

			// The check box is centered vertically within the node.
			//
			if ( this.IsStyleCheckBox || this.IsStyleOptionButton )
				contentSize.Height = Math.Max( contentSize.Height, this.GlyphSize.Height + 2 );

			width = indentation + contentSize.Width;
			height = contentSize.Height;

			this.size = new Size( width, height );
			this.metricsVersion = null != tree ? tree.MetricsVersion : 0;
		}

		// Measures the label area of the node (left images, image, text, right images) and
		// caches the image and text metrics.
		//
		private Size CalcLabelAreaSize( int indentation )
		{
			UltraTree tree = this.owningControl;

			int width = 0;
			int height = 0;

			// Left images.
			//
			if ( this.ShouldSerializeLeftImages( ) )
			{
				Size leftImagesSize = null != tree ? tree.LeftImagesSize : new Size( UltraTree.DEFAULT_IMAGES_SIZE, UltraTree.DEFAULT_IMAGES_SIZE );
				width += this.leftImages.Count * ( leftImagesSize.Width + IMAGE_PADDING );
				height = Math.Max( height, leftImagesSize.Height );
			}

			// The node's image.
			//
			Size imageSize = this.ImageSizeResolved;
			this.imageWidth = imageSize.Width;
			this.imageHeight = imageSize.Height;

			if ( imageSize.Width > 0 )
			{
				width += imageSize.Width + IMAGE_PADDING;
				height = Math.Max( height, imageSize.Height );
			}

			// The text, surrounded by the padding and the node's border.
			//
			Size textSize = this.MeasureText( );
			int borderWidth = UIElementBorderStyle.None == this.BorderStyleNodeResolved ? 0 : 1;

			this.textOffset = indentation + width;

			width += textSize.Width + 2 * ( LABEL_PADDING_HORIZONTAL + borderWidth );
			height = Math.Max( height, textSize.Height + 2 * ( LABEL_PADDING_VERTICAL + borderWidth ) );

			// Right images.
			//
			if ( this.ShouldSerializeRightImages( ) )
			{
				Size rightImagesSize = null != tree ? tree.RightImagesSize : new Size( UltraTree.DEFAULT_IMAGES_SIZE, UltraTree.DEFAULT_IMAGES_SIZE );
				width += this.rightImages.Count * ( rightImagesSize.Width + IMAGE_PADDING );
				height = Math.Max( height, rightImagesSize.Height );
			}

			return new Size( width, height );
		}

		// Measures the text the node displays with its resolved font, honouring the multiline and
		// maximum label size settings, and caches the text metrics.
		//
		private Size MeasureText( )
		{
			UltraTree tree = this.owningControl;

			// The multiline setting determines the text to render (all lines or the first one).
			//
			this.multilineCached = this.MultilineResolved;
			this.singleLineText = null;
			this.unconstrainedTextSize = Size.Empty;

			string text = this.TextToRender;

			AppearanceData appearance = new AppearanceData( );
			AppearancePropFlags requestedProps = AppearancePropFlags.FontData;

			if ( this.editing )
				this.ResolveLabelEditAppearance( ref appearance, ref requestedProps );
			else
				this.ResolveAppearance( ref appearance, ref requestedProps );

			Font baseFont = null != tree ? tree.Font : System.Windows.Forms.Control.DefaultFont;
			Font createdFont = appearance.HasFontData ? appearance.CreateFont( baseFont ) : null;

			Graphics graphics = TreeUtils.GetCachedGraphics( tree );

			try
			{
				Size textSize = this.CalculateLabelSize( graphics, null != createdFont ? createdFont : baseFont,
					text, this.multilineCached, this.editing, 0, 0, true );

				this.textWidth = textSize.Width;
				this.constrainedTextSize = textSize;

				return textSize;
			}
			finally
			{
				TreeUtils.ReleaseCachedGraphics( tree, graphics );

				if ( null != createdFont )
					createdFont.Dispose( );
			}
		}

		#endregion // CalcItemSizeInternal

		#region CalculateLabelSize

		/// <summary>
		/// Measures the specified text as the node's label.
		/// </summary>
		/// <param name="graphics">The graphics to measure with (may be null).</param>
		/// <param name="font">The font of the text.</param>
		/// <param name="text">The text to measure.</param>
		/// <param name="multiline">True to measure all the lines of the text (wrapped at the constraining width if
		/// there is one); false to measure its first line only.</param>
		/// <param name="forEditing">True if the size is for the label edit box: room is added for the caret and for the
		/// empty line following a trailing line break.</param>
		/// <param name="maxWidth">The largest width the label may have, or 0 for no limit.</param>
		/// <param name="maxHeight">The largest height the label may have, or 0 for no limit.</param>
		/// <param name="applyMaxLabelSize">True to also limit the size to the node's <see cref="MaxLabelWidthResolved"/>
		/// and <see cref="MaxLabelHeightResolved"/>.</param>
		/// <returns>The size of the label in pixels.</returns>
		internal Size CalculateLabelSize( Graphics graphics, Font font, string text, bool multiline, bool forEditing,
			int maxWidth, int maxHeight, bool applyMaxLabelSize )
		{
			if ( null == font )
				font = null != this.owningControl ? this.owningControl.Font : System.Windows.Forms.Control.DefaultFont;

			if ( null == text )
				text = string.Empty;

			int constrainingWidth = Math.Max( 0, maxWidth );
			int constrainingHeight = Math.Max( 0, maxHeight );

			if ( applyMaxLabelSize )
			{
				int maxLabelWidth = this.MaxLabelWidthResolved;
				int maxLabelHeight = this.MaxLabelHeightResolved;

				if ( maxLabelWidth > 0 && ( 0 == constrainingWidth || maxLabelWidth < constrainingWidth ) )
					constrainingWidth = maxLabelWidth;

				if ( maxLabelHeight > 0 && ( 0 == constrainingHeight || maxLabelHeight < constrainingHeight ) )
					constrainingHeight = maxLabelHeight;
			}

			// A single line label shows the text up to its first line break.
			//
			if ( ! multiline )
			{
				int eolIndex = text.IndexOfAny( new char[] { '\r', '\n' } );

				if ( eolIndex >= 0 )
					text = text.Substring( 0, eolIndex );
			}

			Size labelSize;

			if ( 0 == text.Length )
			{
				labelSize = new Size( 0, font.Height );
			}
			else
			{
				GdiDrawStringFlags flags = DrawUtility.GetGdiDrawStringFlags( this.owningControl );

				SizeF measured = multiline && constrainingWidth > 0
					? DrawUtility.MeasureString( graphics, text, font, constrainingWidth, flags )
					: DrawUtility.MeasureString( graphics, text, font, flags );

				labelSize = new Size( (int)Math.Ceiling( measured.Width ), Math.Max( font.Height, (int)Math.Ceiling( measured.Height ) ) );
			}

			if ( forEditing )
			{
				labelSize.Width += EDIT_CARET_PADDING;

				if ( multiline && text.EndsWith( "\n" ) )
					labelSize.Height += font.Height;
			}

			if ( constrainingWidth > 0 && labelSize.Width > constrainingWidth )
				labelSize.Width = constrainingWidth;

			if ( constrainingHeight > 0 && labelSize.Height > constrainingHeight )
				labelSize.Height = constrainingHeight;

			return labelSize;
		}

		#endregion // CalculateLabelSize

		#endregion // Metrics

		#region InitializeFrom

		/// <summary>
		/// Copies the settings of the specified node into this node, together with copies of its child nodes. Called
		/// by <see cref="Clone"/> on the new node; the copy belongs to no control and is not selected.
		/// </summary>
		/// <param name="source">The node to copy.</param>
		protected virtual void InitializeFrom( UltraTreeNode source )
		{
			if ( null == source || source == this )
				return;

			if ( ! string.IsNullOrEmpty( source.Key ) )
				this.Key = source.Key;

			this.text = source.text;
			this.singleLineText = null;
			this.checkState = source.checkState;
			this.enabled = source.enabled;
			this.visible = source.visible;
			this.expanded = source.expanded;
			this.forceSuppresionOfExpansionIndicator = source.forceSuppresionOfExpansionIndicator;
			this.leftImagesAlignment = source.leftImagesAlignment;
			this.rightImagesAlignment = source.rightImagesAlignment;
			this.dataKey = source.dataKey;
			this.allowCellEdit = source.allowCellEdit;
			this.notificationBadgeText = source.notificationBadgeText;
			this.Tag = source.Tag;

			if ( source.ShouldSerializeLeftImages( ) )
				this.LeftImages.CloneFrom( source.leftImages );

			if ( source.ShouldSerializeRightImages( ) )
				this.RightImages.CloneFrom( source.rightImages );

			if ( source.HasOverride )
				this.Override.CloneFrom( source.overrideObj );

			// The copy has no columns yet: keep the cell values by column key; they are matched
			// with the columns of the copy once it is associated with a column set.
			//
			this.clonedCellValues = UltraTreeNode.GetCellValuesByColumnKey( source );
			this.cellValues = null;

			// Copy the child nodes (each one through its own Clone).
			//
			if ( source.HasNodesCollectionBeenCreated && source.nodes.Count > 0 )
			{
				TreeNodesCollection childNodes = this.Nodes;

				childNodes.CloneFrom( source.nodes );

				for ( int i = 0; i < childNodes.Count; i++ )
					childNodes.GetNodeWithoutVerification( i ).SetParent( this );
			}

			this.metricsVersion = 0;
		}

		private static Dictionary<string, object> GetCellValuesByColumnKey( UltraTreeNode source )
		{
			if ( null != source.cellValues )
			{
				Dictionary<string, object> values = new Dictionary<string, object>( );

				foreach ( DictionaryEntry entry in source.cellValues )
				{
					UltraTreeNodeColumn column = entry.Key as UltraTreeNodeColumn;

					if ( null == column || null == entry.Value || string.IsNullOrEmpty( column.Key ) )
						continue;

					values[ column.Key ] = entry.Value;
				}

				return values.Count > 0 ? values : null;
			}

			// The source is itself a copy whose values have not been matched with columns yet.
			//
			if ( null != source.clonedCellValues )
				return new Dictionary<string, object>( source.clonedCellValues );

			return null;
		}

		#endregion // InitializeFrom
	}
}
