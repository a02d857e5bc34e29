using System.ComponentModel;
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.Serialization;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTree
{
    #region Class UltraTreeNode
    /// <summary>
    /// Encapsulates a node in an UltraTree control.
    /// </summary>
    public partial class UltraTreeNode : KeyedSubObjectBase, ISerializable, ICloneable, IComparable, ISelectableItem, IDeserializationCallback, Infragistics.Win.Notifications.INotificationBadgeProvider
    {
        #region Properties

        #region Events and Node Properties

        #region AllowPasteResolved

        /// <summary>
        /// Returns whether the item can be pasted to the clipboard (takes into account values defined in overridable properties).
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedDescription("LD_UltraTreeNodeTypeConverter_P_AllowPasteResolved")]
        [LocalizedCategory("LC_Behavior")]
        public bool AllowPasteResolved
        {
            get
            {
                // We should not allow cut/paste for unbound nodes which have a parent with bound descendants. Changing the parent to bound will throw.
                if (this.IsBoundOrHasBoundDescendant)
                    return false;

                // Resolution order: a set value on the node's override, then the override from
                // GetNodesOverride, then the node level override, then the tree's own resolved
                // value. Only True allows pasting; with no tree and nothing set, paste is refused.
                UltraTree tree = this.owningControl;

                if ( this.HasOverride && this.overrideObj.ShouldSerializeAllowPaste( ) )
                {
                    return ( this.overrideObj.AllowPaste == DefaultableBoolean.True );
                }
                else
                {
                    Override nodesOverride = this.GetNodesOverride();

                    if ( nodesOverride != null &&  nodesOverride.ShouldSerializeAllowPaste( ) )
                    {
                        return ( nodesOverride.AllowPaste == DefaultableBoolean.True );
                    }
                    else if( tree != null && tree.HasNodeLevelOverride( this.level ) && 
                        tree.NodeLevelOverrides[this.level].ShouldSerializeAllowPaste() )
                    {
                        return ( tree.NodeLevelOverrides[this.level].AllowPaste == DefaultableBoolean.True );
                    }
                    else if( tree != null )
                        return tree.AllowPasteResolved;
                }

                return false;
            }
        }

        #endregion // AllowPasteResolved

        #region EditorContext

        // Editors Support
        /// <summary>
        /// represents the context of the active editor (if any). Row can be casted as an UltraTreeNodeEditorContext object.
        /// </summary>
        internal object EditorContext
        {
            get
            {
                return this.editorContext;
            }
            set
            {
                this.editorContext = value;
            }
        }

        #endregion // EditorContext

        #region HasNodes

        /// <summary>
        ///  Returns true if this node has any child nodes. 
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasNodes
        {
            get
            {
				return ( null != this.nodes && this.nodes.Count > 0);
            }
        }

        #endregion // HasNodes
        
        #region HasVisibleNodes

        /// <summary>
        /// Returns true if this node has any visible child nodes. 
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasVisibleNodes
        {
            get
            {
                // If the descriptor has chaptered columns, then verify the bound nodes
                // so the chapters get applied properly.
                //
                if ( null != this.propertyDescriptorInfo && this.propertyDescriptorInfo.HasChapteredColumns )
                    this.Nodes.VerifyBoundNodes( );

                // The count is read after the verification above, so it reflects the verified
                // bound nodes.
                if ( !this.HasNodes )
                {
                    return false;
                }

                foreach ( UltraTreeNode node in this.nodes )
                {
                    if ( node.VisibleResolved )
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        #endregion // HasVisibleNodes

        #region HasVisibleChild

        internal bool HasVisibleChild
        {
            get
            {
                if ( !this.HasNodes )
                    return false;

                bool retVal = false;
                TreeNodesCollection nodes = this.Nodes;

                // Unlike HasVisibleNodes, this reads children without verification and checks
                // Visible rather than VisibleResolved. The property-editor override is therefore
                // not taken into account.
                for ( int i = 0, count = nodes.Count; i < count; i++ )
                {
                    if ( nodes.GetNodeWithoutVerification( i ).Visible )
                    {
                        retVal = true;
                        break;
                    }
                }

                return retVal;
            }
        }

        #endregion // HasVisibleChild

        #region HasCreatedNodesCollection

        // Checks whether the child nodes collection is created yet or not. It doesn't
        // create the collection all it does is just check if the nodes collection
        // is already created.
        //
        internal bool HasNodesCollectionBeenCreated
        {
            get
            {
                return null != this.nodes;
            }
        }

        #endregion // HasCreatedNodesCollection

        #region ItemHeightResolvedWithSpacing

        internal int ItemHeightResolvedWithSpacing
        {
            get
            {
                // For example, an item height of 17 with spacing after of 2 and before of 0 gives
                // 19, which is rounded up to 20. Only odd totals change.
                int currentHeight = this.ItemHeightResolved + this.NodeSpacingAfterResolvedRaw + this.NodeSpacingBeforeResolved;
                // Make the item height even.
                if ( currentHeight % 2 > 0 )
                    currentHeight++;

                return currentHeight;
            }
        }

        #endregion // ItemHeightResolvedWithSpacing

        #region NodeSpacingAfterResolvedRaw

        /// <summary>
        /// Resolved in this order: the node override, the override from GetNodesOverride, the node
        /// level override, then the tree override. Only values that ShouldSerialize reports as set
        /// count. With none set, Grid and FreeForm views add 2 pixels after the last node before a
        /// new island, after the last viewable sibling, and where a node showing columns is
        /// followed by one that doesn't. Otherwise the spacing is 0.
        /// </summary>
        internal int NodeSpacingAfterResolvedRaw
        {
            get
            {
                if ( this.HasOverride && this.overrideObj.ShouldSerializeNodeSpacingAfter() )
                    return this.overrideObj.NodeSpacingAfter;

                Override nodesOverride = this.GetNodesOverride();

                if ( null != nodesOverride && nodesOverride.ShouldSerializeNodeSpacingAfter() )
                    return nodesOverride.NodeSpacingAfter;

                if ( null != this.owningControl )
                {
                    if ( this.owningControl.HasNodeLevelOverride( this.level ) && 
                        this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeNodeSpacingAfter() )
                        return this.owningControl.NodeLevelOverrides[this.level].NodeSpacingAfter;

                    if ( this.owningControl.HasOverride && this.owningControl.Override.ShouldSerializeNodeSpacingAfter() )
                        return this.owningControl.Override.NodeSpacingAfter;
                }

                // Without a tree, Standard is assumed, so the Grid and FreeForm defaults below
                // don't apply.
                ViewStyle viewStyle = null != this.owningControl ? 
                    this.owningControl.ViewStyleResolved : ViewStyle.Standard;

                if ( ( ViewStyle.Grid == viewStyle || ViewStyle.FreeForm == viewStyle )
                    && ( this.IsLastVisibleNodeBeforeNewIsland || this.IsLastViewableSibling ) )
                    return 2;
                
                if ( ( ViewStyle.Grid == viewStyle || ViewStyle.FreeForm == viewStyle ) )
                {
                    UltraTreeNode nextVisibleNode = this.GetNextVisibleNode( true );

                    if ( null != nextVisibleNode && !nextVisibleNode.ShowColumnsResolved && this.ShowColumnsResolved )
                        return 2;
                }

                return 0;
            }
        }

        #endregion // NodeSpacingAfterResolvedRaw

        #region VisibleResolved

        internal bool VisibleResolved
        {
            get
            {
                // Cache the owning control for performance
                UltraTree owningControl = this.owningControl;

                // If node property editor is being displayed then make the node visible.
                if ( null != owningControl && owningControl.IsOnNodePropertyEditor )
                    return true;

                return this.visible;
            }
        }

        #endregion // VisibleResolved

        #endregion Events and Node Properties

        #region ISelectableItem Implementation

        #region BringIntoView

        #region BringIntoViewHelper

        internal void BringIntoViewHelper( bool includeChildNodes )
        {
            this.BringIntoViewHelper( includeChildNodes, true );
        }

        internal void BringIntoViewHelper( bool includeChildNodes, bool includeHorizontal )
        {
            this.BringIntoViewHelper( includeChildNodes, includeHorizontal, true, false );
        }

        internal void BringIntoViewHelper( bool includeChildNodes, bool includeHorizontal, bool includeVertical, bool leftOnly )
        {
            this.BringIntoViewHelper( includeChildNodes, includeHorizontal, includeVertical, leftOnly, false );
        }

        /// <summary>
        /// Scrolls so this node, and optionally its visible descendants, can be seen. Returns early
        /// without a tree, when this node or an ancestor isn't visible, or when there is no top
        /// node. Non-standard view styles only move the top node vertically and ignore the
        /// horizontal and vertical flags.
        /// </summary>
        internal void BringIntoViewHelper( bool includeChildNodes, bool includeHorizontal, bool includeVertical, bool leftOnly, bool isVerifying )
        {
            if ( null == this.owningControl || !this.VisibleResolved )
                return;

            // We should not allow bringing a node into view while tree's painting is being performed or
            // while batch updates are going one because that can lead to elements getting created
            // in funky states which can cause unexpected results when other attributes or destroying
            // the tree's ui elements.
            //
            if ( !isVerifying )
            {
                // While the tree is updating or hasn't painted yet, the request is stored on the
                // tree and nothing scrolls now. With isVerifying set, this deferral is skipped.
                if ( this.owningControl.IsUpdating || !this.owningControl.HasPainted )
                {
                    this.owningControl.SetPendingBringIntoViewInfo( this, includeChildNodes, includeHorizontal, includeVertical, leftOnly );
                    return;
                }
            }

            if ( null == this.owningControl.TopNode )
                return;

            // If only vertical scrolling is needed and the node's element is already fully
            // within the node client area, there is nothing to do.
            //
            if ( !includeHorizontal )
            {
                UIElement nodeElement = this.UIElement;
                if ( null != nodeElement )
                {
                    NodeClientAreaUIElement clientAreaElement = nodeElement.GetAncestor( typeof( NodeClientAreaUIElement ) ) as NodeClientAreaUIElement;
                    if ( null != clientAreaElement )
                    {
                        Rectangle clientAreaRect = clientAreaElement.Rect;
                        Rectangle nodeElementRect = nodeElement.Rect;
                        if ( nodeElementRect.Y >= clientAreaRect.Y && nodeElementRect.Bottom < clientAreaRect.Bottom )
                            return;
                    }
                }
            }

            // Make sure all the ancestor nodes are expanded.
            //
            UltraTreeNode ancestor;
            // expand any ancestors
            for ( ancestor = this.parent; null != ancestor; ancestor = ancestor.Parent )
            {
                if ( !ancestor.VisibleResolved )
                    return;

                ancestor.Expanded = true;
            }

            if ( includeChildNodes )
                this.Expanded = true;

            ViewStyle viewStyle = this.owningControl.ViewStyleResolved;

            Rectangle viewableArea = this.owningControl.ViewableArea;

            // Ok. For viewstyle other than standard use a different logic. All the non-standard
            // viewstyles don't support scrolling yet.
            if ( viewStyle == ViewStyle.Standard )
            {
                // Verify the ui elements to make sure we've the up to date rects for the node and all
                // the nodes within the tree.
                //
                ((UIElement)this.owningControl.UIElement).VerifyChildElements( true );

                // Calculate the total height of all the visible elements starting
                // from this node until its last descendant.
                //
                UltraTreeNode lastVisibleDescendant = null;
                if ( includeChildNodes && this.HasNodes )
                    lastVisibleDescendant = this.nodes.LastVisibleNode;

                int desiredRightExtent = 0;
                // This is the spaced height of this node plus, when children are to be shown, the
                // heights of all visible expanded descendants. desiredRightExtent is filled in as
                // a side effect for the horizontal scroll.
                int totalHeight = this.ItemHeightResolvedWithSpacing + ( null != lastVisibleDescendant ? this.CalcAllDescendantsHeight( ref desiredRightExtent ) : 0 );
                
                UltraTreeNode nodeToScrollTo = null;
                Rectangle nodeVisibleRect = this.Bounds;
				Rectangle nodeAreaUnscrolled = nodeVisibleRect;
                // The amount of height that is cut off due to the node being too tall to
                // fit in the viewable area or it being behind.
                int heightOffscreen = 0;

                if ( includeVertical )
                {
                    VisibleNodesManager vnmgr = this.owningControl.VisibleNodesManager;
					int scrollableHeight = vnmgr.ScrollSize.Height;

					// When everything scrollable fits inside the viewable area, the view goes back
					// to the first visible node rather than to this node.
					if ( scrollableHeight <= viewableArea.Height )
                    {
                        UltraTreeNode topNode = vnmgr.VisibleNodes.Count == 0 
                            // Top visible node is not the scrollable node. 
                            ? null : vnmgr.VisibleNodes[0] as UltraTreeNode;

                        nodeToScrollTo = topNode;
                    }
					else if ( totalHeight >= viewableArea.Height )
					{
						nodeToScrollTo = this;
					}
					else
					{
						// Only the bottom can be cut off here, because totalHeight is below the
						// viewable height. With the node's top at 300, a totalHeight of 150 and a
						// viewable bottom of 400, heightOffscreen is 50.
						if ( nodeVisibleRect.Top + totalHeight > viewableArea.Bottom )
						{
							heightOffscreen = nodeVisibleRect.Top + totalHeight - viewableArea.Bottom;
						}
						else if ( nodeVisibleRect.Top < viewableArea.Top )
						{
							nodeToScrollTo = this;
						}

						// Walk down from the current top node to the first node whose top, plus
						// its spacing before, is at least heightOffscreen pixels below the
						// viewable top. Making that node the top node scrolls the missing pixels
						// into view. The walk stops at this node or at the first node that runs
						// past the viewable bottom. If nothing qualifies, it falls back to
						// scrolling to this node.
						if ( heightOffscreen > 0 )
						{
							// This is the node which we would scroll to (instead of 'this'
							// node) if it makes the entire width/height of this node visible.
							//
							for ( int i = this.owningControl.TopNode.VisibleIndex; i < this.owningControl.VisibleNodesArray.Count; i++ )
							{
								UltraTreeNode currentNode = this.owningControl.VisibleNodesArray[i] as UltraTreeNode;

								nodeVisibleRect = currentNode.Bounds;
								if ( nodeVisibleRect.Top + currentNode.NodeSpacingBeforeResolved - viewableArea.Top >= heightOffscreen )
								{
									nodeToScrollTo = currentNode;
									break;
								}

								// If we've reached the current node then break. No use iterating further.
								// Also do the same if this node is not visible.
								//
								if ( currentNode == this || nodeVisibleRect.Bottom > viewableArea.Bottom )
									break;
							}

							if ( null == nodeToScrollTo )
								nodeToScrollTo = this;
						}
					}

                    if ( null != nodeToScrollTo )
                        this.owningControl.TopNode = nodeToScrollTo;
                }
                
                if ( includeHorizontal )
                {
                    int horizScrollPosition = this.CalcTargetHorizontalScrollPosition( leftOnly, ref viewableArea, lastVisibleDescendant, desiredRightExtent, ref nodeAreaUnscrolled );

                    // Scroll horizontally through the animation timer when auto scrolling is enabled
                    // so the user gets the same experience as the standard view.
                    // 
                    if ( this.Control.AutoScrollHorizontalResolved )
                        this.Control.StartHorizontalScrollAnimationTimer( horizScrollPosition );
                    else
                        this.owningControl.ScrollbarControl.HScrollPosition = horizScrollPosition;
                }
            }
            else
            {
                // get the node's index and the index of the top node
                //
                int nodeIndex = this.VisibleIndex;
                UltraTreeNode topNode = this.owningControl.TopNode;
                int topIndex = topNode.VisibleIndex;

                System.Collections.ArrayList visibleNodesArray = this.owningControl.VisibleNodesArray;

                // if the node's index is above the first visible node, set the top
                // node to the specified node
                //
                if ( nodeIndex < topIndex )
                {
                    this.owningControl.TopNode = this;
                }
                else if ( nodeIndex > topIndex )
                {
                    // determine if the node is below the visible area of the control, and
                    // if so by how many pixels
                    //
                    int pixelsJumped = 0;
                    
                    // Heights are kept per node so the loop below can subtract them from the
                    // front. The array covers topIndex through nodeIndex inclusive.
                    int[] nodeHeightArray = new int[nodeIndex - topIndex + 1];
                    for ( int i = topIndex; i <= nodeIndex; i++ )
                    {
                        UltraTreeNode node = visibleNodesArray[i] as UltraTreeNode;

                        int nodeHeight = node.ItemHeightResolvedWithSpacing;

                        // Account for the column header height as well.
                        // Use variables to avoid dirtying the cached values which DisplaysHeaderArea
                        // ends up doing due to the top node not actually getting set.
                        //
                        int nodeHeaderHeight = node.DisplaysHeaderAreaHelper( topIndex ) 
                            ? node.DisplayColumnSetResolved.LayoutManager.HeaderAreaSize.Height : 0;

                        nodeHeightArray[ i - topIndex ] = nodeHeight + nodeHeaderHeight;

                        pixelsJumped += nodeHeight + nodeHeaderHeight;
                    }

                    // Account for the controls' viewable area because all the nodes could
                    // fit fully.
                    //
                    if ( pixelsJumped > viewableArea.Height )
                    {
                        // Drop the heights of leading nodes one at a time until the run from the
                        // new top node down to this node fits. With a viewable height of 100 and
                        // heights 40, 40, 40 from the top node to this node, the sum of 120 falls
                        // to 80 after the first subtraction, so the next node becomes the top
                        // node.
                        for ( int i = topIndex + 1; i <= nodeIndex; i++ )
                        {
                            pixelsJumped -= nodeHeightArray[ i - topIndex - 1 ];

                            if ( pixelsJumped <= viewableArea.Height )
                            {
                                this.owningControl.TopNode = (UltraTreeNode)visibleNodesArray[i];
                                break;
                            }
                        }
                    }
                }
            }

            ((UIElement)this.owningControl.UIElement).DirtyChildElements( true );

            // Verify the child elements again so that the elements reflect the new
            // scroll position.
            // 
            if ( null != this.owningControl.UIElement )
                ((UIElement)this.owningControl.UIElement).VerifyChildElements( );
        }

        /// <summary>
        /// Sums the spaced heights of visible descendants and recurses only into expanded nodes;
        /// this node's own height is not included. rightExtent ends as the Bounds.Right of the last
        /// collapsed or childless node visited, not the widest one. An expanded node with no
        /// children reports its own right edge.
        /// </summary>
        private int CalcAllDescendantsHeight( ref int rightExtent )
        {
            int retVal = 0;
			
            if ( this.HasNodes )
            {
                foreach ( UltraTreeNode node in this.nodes )
                {
                    if ( node.VisibleResolved )
                    {
                        retVal += node.ItemHeightResolvedWithSpacing;

                        if ( node.expanded )
                            retVal += node.CalcAllDescendantsHeight( ref rightExtent );
                        else
                            rightExtent = node.Bounds.Right;
                    }
                }
            }
            else
            {
                rightExtent = this.Bounds.Right;
            }

            return retVal;
        }

        // Added to meet UE requirements to force redrawing the 
        // items portion of the node.
        //
        /// <summary>
        /// Forces the appearance properties to reset and recalaculates/optionally redraws the node controls.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
        public void RefreshMetrics()
		{
            // also reset the metrics version to make sure the next
            // time the metrics are accessed they are always recalculated
            //
			this.metricsVersion = 0;

			// This also requires that the child elements be invalidated.
			// 
            if ( null != this.owningControl && null != this.owningControl.UIElement )
                ((UIElement)this.owningControl.UIElement).DirtyChildElements(true);
		}

        #endregion // BringIntoViewHelper

        #endregion // BringIntoView

        #endregion // ISelectableItem Implementation

        #region ResetControl/ResetParent

        internal void ResetControl( )
        {
            // Loaded children are reset recursively, reading them without verification.
            if ( this.HasNodesWithoutVerification )
            {
                for ( int i = 0; i < this.nodes.ListCount; i++ )
                {
                    UltraTreeNode node = this.nodes.GetNodeWithoutVerification( i );
                    node.ResetControl();
                }
            }
            else
            {
                // If nodes has not been lazily loaded and the SortedNodes property
                // was accessed, then the SortedNodes was returning the non-existent
                // nodes as well. This was cause for problems as the non-existent nodes
                // were ResetControl'ed.
                // 
                if ( this.HasNodesCollectionBeenCreated )
                    this.nodes.ResetControl( );
            }

            // reset owning tree reference
            //
            if ( this.Control != null )
            {
                // The tree's pivot and hover references to this node are cleared before
                // owningControl is dropped below.
                if ( this.Control.pivotItem == this )
                    this.Control.pivotItem = null;

                if ( this.Control.lastHoverNode == this )
                    this.Control.lastHoverNode = null;
            }

            this.owningControl = null;
        }

        internal void ResetParent( )
        {
            this.SetParent( null );
        }

        #endregion // ResetControl/ResetParent

		#region Accessibility

		#region AccessibilityObject

		/// <summary>
		/// Returns the accessible object for this node.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AccessibleObject AccessibilityObject
		{
			get
			{
				// Created on first access once a tree is present. Without a tree, null is returned
				// and creation is retried on the next access.
				if ( this.accessibilityObject == null )
				{
					UltraTree tree = this.Control;

					if ( tree != null )
						this.accessibilityObject = tree.CreateNodeAccessibilityInstance( this );
				}

				return this.accessibilityObject;
			}
		}

        #endregion //AccessibilityObject	
    
		#region EditorAccessibilityObject

		internal AccessibleObject EditorAccessibilityObject
		{
			get
			{
                // Created only when an editor is resolved and in use. Once created, the object is
                // kept for all later accesses.
                if ( this.UseEditorResolved &&null != this.EditorResolved && null == this.editorAccessibilityObject   )
                    this.editorAccessibilityObject = this.EditorResolved.CreateAccessibilityInstance( this.AccessibilityObject, 
                        this.Control.EditorOwner, this );
                
                return this.editorAccessibilityObject;
			}
		}

        #endregion //EditorAccessibilityObject	
    
        #endregion // Accessibility

		#region DataColumns

        // Column sets have been restructured so that now the columns are not stored in the
        // ColumnSet.Columns anymore. Instead now all parent columnsets define all the columns
        // not just the ones at their own level.
        // 
		internal TreeColumnsCollection DataColumns
		{
			get
			{
                UltraTreeColumnSet nodeDataColumnSet = this.DataColumnSetResolved;

                return null != nodeDataColumnSet
                    ? nodeDataColumnSet.Columns
                    : null; 
			}
		}

        #endregion // DataColumns	    

        #region GetColumnSet/UseNodesCollectionColumnSet/NodesCollectionColumnSet

        /// <summary>
        /// Results are cached per relationship and reused while the tree's ColumnSetVersion is
        /// unchanged; with no tree the version is 0. A cached null is never reused and is
        /// recomputed every time.
        /// </summary>
        private UltraTreeColumnSet GetColumnSet(NodeColumnRelationship relationship)
        {
            UltraTree tree = this.Control;
            UltraTreeColumnSet columnSetResolved = null;

			// Cache the column sets after looking them up.
			//
			int columnSetVersion = null != this.owningControl ? this.owningControl.ColumnSetVersion : 0;

			switch ( relationship )
			{
				case NodeColumnRelationship.Display:
					if ( null != this.cachedDisplayColumnSet && this.displayColumnSetVersion == columnSetVersion )
						return this.cachedDisplayColumnSet;
					break;
				case NodeColumnRelationship.Data:
					if ( null != this.cachedDataColumnSet && this.dataColumnSetVersion == columnSetVersion )
						return this.cachedDataColumnSet;
					break;
			}

            switch ( relationship )
            {
                case NodeColumnRelationship.Display:
                {
                    if ( null != tree && tree.IsViewStyleOutlookExpress )
                    {
                        // OutlookExpress uses the one shared column set for every node and ignores
                        // overrides.
                        columnSetResolved = tree.ColumnSettings.OutlookExpressDisplayColumnSet;
                    }
                    else
                    {
                        // In this case the relationship is always Display, so the node's own
                        // override column set is consulted only in FreeForm view.
                        bool getColumnSetFromNodesCollection = false;

                        bool hasOverride = this.HasOverride;
                        if ( null != tree && 
                            ( relationship == NodeColumnRelationship.Data || tree.ViewStyle == ViewStyle.FreeForm ) )
                            getColumnSetFromNodesCollection = hasOverride;


                        Override curOverride = getColumnSetFromNodesCollection ? this.Override : null;
                        // An override column set counts only if it has at least one column.
                        // Otherwise the parent collection's resolved set is used. With no parent
                        // collection, the result stays null.
                        if ( null != curOverride && 
                            curOverride.HasColumnSet && curOverride.ColumnSet.HasColumns && curOverride.ColumnSet.Columns.Count > 0 )
                        {
                            columnSetResolved = curOverride.ColumnSet;
                        }
                        else
                        {
                            // We can always get to the column set from the nodes collection.
                            //
                            if (  null != this.ParentNodesCollection )
                                columnSetResolved = this.ParentNodesCollection.ColumnSetResolved;
                        }
                    }
                    this.cachedDisplayColumnSet = columnSetResolved;
                    this.displayColumnSetVersion = columnSetVersion;
                    break;
                }
                case NodeColumnRelationship.Data:
                {
                    bool getColumnSetFromNodesCollection = this.HasOverride;

                    Override curOverride = getColumnSetFromNodesCollection ? this.Override : null;
                    if ( null != curOverride && 
                        curOverride.HasColumnSet && curOverride.ColumnSet.HasColumns && curOverride.ColumnSet.Columns.Count > 0 )
                    {
                        columnSetResolved = curOverride.ColumnSet;
                    }
                    else
                    {
                        // We can always get to the column set from the nodes collection.
                        //
                        if (  null != this.ParentNodesCollection )
                            columnSetResolved = this.ParentNodesCollection.ColumnSetResolved;
                    }
                    this.cachedDataColumnSet = columnSetResolved;
                    this.dataColumnSetVersion = columnSetVersion;
                    break;
                }
            }

            return columnSetResolved;
        }

        #endregion // GetColumnSet/UseNodesCollectionColumnSet/NodesCollectionColumnSet

        #region ShowColumnsResolved

        /// <summary>
        /// Returns a value indicating whether to show columns for this node or not (takes into account inheritance from higher levels).
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowColumnsResolved
        {
            get
            {
				// If we're not associated with a nodes collection, then we cannot possibly
				// be showing columns as we have no columns
				//
				if (null == this.ParentNodesCollection)
					return false;

                UltraTree tree = this.Control;

                if ( null == tree || tree.IsViewStyleStandard ) 
                    return false;

                if ( tree.IsViewStyleOutlookExpress )
                    return true;

                // Standard view and detached nodes never show columns; OutlookExpress always does.
                // Otherwise the first non-Default value wins in this order: the node override, the
                // override of this node's own child collection, the node level override, then the
                // tree override. Default behaves like True, and columns show only if there is at
                // least one data column.
                DefaultableBoolean showColumns = DefaultableBoolean.Default;

                Override nodeOverride  = this.HasOverride ? this.Override : null;
                Override nodesOverride = this.HasNodes && this.Nodes.HasOverride 
                    ? this.Nodes.Override : null;

                int level = this.Level;

                Override nodeLevelOverride = null != tree && tree.HasNodeLevelOverride( level )
                    ? tree.NodeLevelOverrides[ level ] : null;

                Override nodeColAreaOverride = null != tree && tree.HasOverride 
                    ? tree.Override : null;

                if ( null != nodeOverride && nodeOverride.ShowColumns != DefaultableBoolean.Default )
                    showColumns = nodeOverride.ShowColumns;
                else if ( null != nodesOverride && nodesOverride.ShowColumns != DefaultableBoolean.Default )
                    showColumns = nodesOverride.ShowColumns;
                else if ( null != nodeLevelOverride && nodeLevelOverride.ShowColumns != DefaultableBoolean.Default )
                    showColumns = nodeLevelOverride.ShowColumns;
                else if ( null != nodeColAreaOverride && nodeColAreaOverride.ShowColumns != DefaultableBoolean.Default )
                    showColumns = nodeColAreaOverride.ShowColumns;

                if ( showColumns == DefaultableBoolean.False )
                    return false;

                // The data columns could be zero at which point there is no need to
                // show the columns.
                //
                return this.DataColumns.Count > 0;
            }
        }
    
        #endregion // ShowColumnsResolved	
    
        #region DisplaysHeaderArea

        /// <summary>
        /// Returns true if the header area will be showing for this node
        /// </summary>
        internal bool DisplaysHeaderArea
        {
            get
            {
                // With no tree or no top node, index 0 is used.
                int topNodeVisibleIndex = null != this.owningControl && null != this.owningControl.TopNode 
                    ? this.owningControl.TopNode.VisibleIndex : 0;

                return this.DisplaysHeaderAreaHelper( topNodeVisibleIndex );
            }
        }

        // Takes in the visible index of the top node so the caller can avoid
        // dirtying the metrics.
        // 
        internal bool DisplaysHeaderAreaHelper( int topNodeVisibleIndex )
        {
            if ( topNodeVisibleIndex < 0 )
				return false;
            
            // Check against ShowColumnsResolved first. Otherwise freeform is a problem.
            //
            if ( !this.ShowColumnsResolved )
                return false;

            UltraTree tree = this.Control;

            // If no visible nodes then return false.
            //
            if ( null == tree || tree.VisibleNodesManager.VisibleNodes.Count <= 0 )
                return false;

            bool displaysHeaderArea = false;

			UltraTreeColumnSet displayColumnSetResolved = this.DisplayColumnSetResolved;

			// In Grid and FreeForm, a header needs labels that are separate from the cell data and
			// have a position. Then, in FreeForm, a node with its own non-empty override column
			// set always gets one. Other nodes get one only when they are first visible in their
			// island.
			switch ( tree.ViewStyleResolved )
			{
                case ViewStyle.Standard:
                case ViewStyle.OutlookExpress:
				{
					// no header area in standard view
					//
					displaysHeaderArea = false;
				}
					break;
				case ViewStyle.Grid:
				case ViewStyle.FreeForm:
				{
					// Label style of WithCellData prevents the namelabel from
					// being displayed
					//
					if ( displayColumnSetResolved.SettingsResolved.LabelStyle == NodeLayoutLabelStyle.WithCellData  )
						displaysHeaderArea = false;
					else if ( displayColumnSetResolved.SettingsResolved.LabelPosition == NodeLayoutLabelPosition.None )
						displaysHeaderArea = false;
					else
					{
						// We have to be in free form rendering to display headers
						// for nodes that don't have a column set
						if (tree.IsViewStyleFreeForm)
						{
							if ( this.HasOverride && this.Override.HasColumnSet && 
								this.Override.ColumnSet.HasColumns &&
								this.Override.ColumnSet.Columns.Count > 0 )
								displaysHeaderArea = true;
							else
                                // Use the local variable indicating top node instead in order to not dirty the metrics.
                                // 
								displaysHeaderArea = this.IsFirstVisibleNodeInIslandHelper( topNodeVisibleIndex );
						}
						else
                            // Use the local variable indicating top node instead in order to not dirty the metrics.
                            // 
							displaysHeaderArea = this.IsFirstVisibleNodeInIslandHelper( topNodeVisibleIndex );
					}
				}
					break;
			}

			return displaysHeaderArea;
         }

        #endregion // DisplaysHeaderArea

        #region ProcessDoubleClick

        internal void ProcessDoubleClick( bool adjustableArea )
        {
            // Expansion toggles only when neither Ctrl nor Shift is held.
            // ToggleExpansionWhenExpansionIndicatorVisible additionally requires the indicator to
            // be shown.
            if ( ! ( ( System.Windows.Forms.Control.ModifierKeys & Keys.Control ) == Keys.Control || 
                ( System.Windows.Forms.Control.ModifierKeys & Keys.Shift ) == Keys.Shift ) )
            {
                if ( this.NodeDoubleClickActionResolved == NodeDoubleClickAction.ToggleExpansion )
                    this.Toggle( );
                else if ( NodeDoubleClickAction.ToggleExpansionWhenExpansionIndicatorVisible == this.NodeDoubleClickActionResolved && this.HasExpansionIndicator )
                {
                    // Just set the Expanded property if the ExpansionIndicator is visible.
                    // 
                    this.Toggle( );
                }
            }
        }

        #endregion // ProcessDoubleClick

        #region ShouldUseTextProperty

        private bool ShouldUseTextProperty
        {
            get
            {
                UltraTreeColumnSet tcs = this.DataColumnSetResolved;
                UltraTreeNodeColumn textColumn = null != tcs ? tcs.SettingsResolved.NodeTextColumn : null;

                // We determine whether node is bound here and if it is the 
                // return true if text column is null.
                //
                if ( this.IsBound( ) ) {
                    return null == textColumn;
                }

                // Unbound nodes also use Text when columns aren't shown, even if a text column
                // exists.
                return null == textColumn || !this.ShowColumnsResolved;
            }
        }

        #endregion // ShouldUseTextProperty

        #region IsBound

        /// <summary>
        /// A node counts as bound when its parent collection is bound. A detached node is unbound.
        /// </summary>
        internal bool IsBound( ) {
            TreeNodesCollection nc = this.ParentNodesCollection;

            return null != nc && nc.IsBound;
        }

        #endregion // IsBound

        #region Cell/CellValue Related

        #region Cells

        /// <summary>
        /// Returns a collection of cells that provide access to bound and unbound data associated with columns that node has a value for.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
		[LocalizedDescription("LD_P_UltraTreeNode_Cells")]
        [LocalizedCategory("LC_Data")]
        public TreeNodeCellsCollection Cells
        {
            get
            {
                // Lazily created. The handler added here is removed in ResetCells before the
                // collection is dropped.
                if ( null == this.cellsCollection )
                {
                    this.cellsCollection = new TreeNodeCellsCollection( this );
                    this.cellsCollection.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
                
                return this.cellsCollection;
            }
        }

        internal bool HasCells
        {
            get
            {
                // Doesn't create the collection, and an empty collection counts as having no
                // cells.
                return null != this.cellsCollection 
                    && this.cellsCollection.Count > 0;
            }
        }

        #region Serialize/Deserialize

        private bool ShouldSerializeCells( )
        {
            return null != this.cellsCollection && this.cellsCollection.ShouldSerialize( );
        }

        private void ResetCells( )
        {
            // An empty collection is left in place and no change is notified.
            if ( this.HasCells )
            {
                this.cellsCollection.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.cellsCollection = null;
                this.NotifyPropChange( PropertyIds.Cells );
            }
        }

        #endregion // Serialize/Deserialize

        #endregion // Cells

        #region CellValues

        internal Hashtable CellValues
        {
            get
            {
                // Cloned values, keyed by column key, are merged once. Each data column's key is
                // looked up, and non-null values are stored keyed by the column object. Keys with
                // no matching column are dropped, and the clone table is then discarded.
                if ( null != this.clonedCellValues && null == this.cellValues )
                {
                    // Merge the cloned cell values.
                    // 
                    TreeColumnsCollection columns = this.DataColumns;
                    this.cellValues = new Hashtable( columns.Count );

                    foreach ( UltraTreeNodeColumn column in columns )
                    {
                        object value = null;
                        if ( this.clonedCellValues.TryGetValue( column.Key, out value ) 
                            && null != value )
                        {
                            this.cellValues.Add( column, value );
                        }
                    }

                    this.clonedCellValues = null;
                }

                if ( null == this.cellValues )
                {
                    // A fresh table holds a null entry for every data column. Its capacity comes
                    // from Cells.Count, which creates the cells collection if needed.
                    this.cellValues = new Hashtable( this.Cells.Count );
                    TreeColumnsCollection columns = this.DataColumns;
                    for ( int i = 0; i < columns.Count; i++ )
                    {
                        UltraTreeNodeColumn tnc = columns[i];
                        this.cellValues.Add( tnc, null );
                    }
                }
                else
                {
                    this.VerifyCachedCellValues( );
                }

                return this.cellValues;
            }
        }

        internal Hashtable PendingCellValues
        {
            get
            {
                // A null entry means no pending change for that column, so null itself can never
                // be queued as a pending value.
                if ( null == this.pendingCellValues )
                {
                    this.pendingCellValues = new Hashtable( this.Cells.Count );
                    TreeColumnsCollection columns = this.DataColumns;
                    for ( int i = 0; i < columns.Count; i++ )
                    {
                        UltraTreeNodeColumn tnc = columns[i];
                        this.pendingCellValues.Add( tnc, null );
                    }
                }
                else
                {
                    VerifyCachedCellValues( );
                }

                return this.pendingCellValues;
            }
        }

        internal void ResetPendingCellValues( )
        {
            TreeColumnsCollection columns = this.DataColumns;
            if ( null != columns && null != this.pendingCellValues )
            {
                for ( int i = 0; i < columns.Count; i++ )
                {
                    UltraTreeNodeColumn tnc = columns[i];
                    if ( this.pendingCellValues.ContainsKey( tnc ) )
                        this.pendingCellValues[tnc] = null;
                }
            }
        }

        internal Hashtable ChangedBoundCellsHash
        {
            get
            {
                // One flag per data column. A flag is true once a bound column has been written
                // and not yet committed.
                if ( null == this.changedBoundCellsHash )
                {
                    this.changedBoundCellsHash = new Hashtable( this.Cells.Count );
                    TreeColumnsCollection columns = this.DataColumns;
                    for ( int i = 0; i < columns.Count; i++ )
                    {
                        UltraTreeNodeColumn tnc = columns[i];
                        this.changedBoundCellsHash.Add( tnc, false );
                    }
                }
                else
                {
                    VerifyCachedCellValues( );
                }

                return this.changedBoundCellsHash;
            }
        }

        internal void ResetChangedBoundCellsHash( )
        {
            TreeColumnsCollection columns = this.DataColumns;
            if ( null != columns && null != this.changedBoundCellsHash )
            {
                for ( int i = 0; i < columns.Count; i++ )
                {
                    UltraTreeNodeColumn tnc = columns[i];
                    if ( this.changedBoundCellsHash.ContainsKey( tnc ) )
                        this.changedBoundCellsHash[tnc] = false;
                }
            }
        }

        internal void SetPendingCellValue( UltraTreeNodeColumn column, object value )
        {
            // Bound columns are written through SetBoundCellValue right away and only flagged
            // here. Unbound values wait in the pending table. Columns missing from either table
            // are ignored.
            if ( this.IsBound( column ) )
            {
                this.SetBoundCellValue( column, value );
                
                Hashtable hash = this.ChangedBoundCellsHash;
                if ( hash.ContainsKey( column ) )
                    hash[column] = true;
            }
            else
            {
                Hashtable hash = this.PendingCellValues;
                if ( hash.ContainsKey( column ) )
                    hash[column] = value;
            }
        }

        internal bool VerifyNullCellValue( UltraTreeNodeColumn column, object value )
        {
            object newValue = value;
            // The converted value is discarded; only whether the value is accepted is returned.
            return this.VerifyNullCellValue( column, value, out newValue );
        }

        /// <summary>
        /// Empty strings, null and DBNull are mapped by the column's Nullable setting. Disallow
        /// rejects them and returns false, Nothing gives null, EmptyString gives an empty string
        /// and DbNull gives DBNull.Value. Automatic gives DBNull.Value when the column is nullable
        /// for this node and an empty string otherwise. For example, an empty string with DbNull
        /// becomes DBNull.Value. Any other value passes unchanged and returns true.
        /// </summary>
        internal bool VerifyNullCellValue( UltraTreeNodeColumn column, object value, out object newValue )
        {
            bool isEmptyString = ( value is string ) && ( ((string)value).Length == 0 );
            bool isNull = null == value || value is DBNull;
            bool isNullable = column.IsNullable( this );
            Nullable columnNullable = column.Nullable;

            newValue = value;

            if ( isEmptyString || isNull )
            {
                switch ( columnNullable )
                {
                    case Nullable.Disallow:
                        return false;
                    case Nullable.Nothing:
                        newValue = null;
                        break;
                    case Nullable.EmptyString:
                        newValue = string.Empty;
                        break;
                    case Nullable.DbNull:
                        newValue = DBNull.Value;
                        break;
                    case Nullable.Automatic:
                    {
                        if ( isNullable )
                            newValue = DBNull.Value;
                        else
                            newValue = string.Empty;

                        break;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// A clean column returns true without firing events, and a node not showing columns
        /// returns false. Otherwise a cancelable BeforeNodeUpdate fires first. Then a bound column
        /// ends the list object's edit, and an unbound column moves its pending value into
        /// SetCellValue. AfterNodeUpdate fires only when something was committed.
        /// </summary>
        internal bool CommitCellValue( UltraTreeNodeColumn column )
        {
            if ( !this.IsCellValueDirty( column ) )
                return true;

            if ( !this.ShowColumnsResolved )
                return false;

            if ( null != this.owningControl )
            {
                // Fire before node update event.
                //
                CancelableNodeEventArgs e = new CancelableNodeEventArgs( this );
                this.owningControl.FireEvent( TreeEventIds.BeforeNodeUpdate, e );

                // If event is cancelled, simply return false.
                //
                if ( e.Cancel )
                    return false;
            }
            
            bool retVal = false;
            if ( this.IsBound( column ) )
            {
                retVal = this.ListObjectEndEdit( column );
                if ( retVal )
                    this.ChangedBoundCellsHash[column] = false;
            }
            else
            {
                Hashtable pendingValues = this.PendingCellValues;
                if ( !pendingValues.ContainsKey( column ) )
                    return false;

                object pendingValue = pendingValues[column];
                if ( pendingValue != null )
                {
                    pendingValues[column] = null;
                    this.SetCellValue( column, pendingValue );

                    retVal = true;
                }
            }

            if ( retVal )
            {
                // Fire after node update event.
                //
                NodeEventArgs e = new NodeEventArgs(this);
                this.owningControl.FireEvent(TreeEventIds.AfterNodeUpdate, e);
            }

            return retVal;
        }

        /// <summary>
        /// Cancelling BeforeNodeUpdate undoes the whole edit. A bound node ends the list object's
        /// edit and, on success, drops the change flags so they are rebuilt as all false. Pending
        /// unbound values are then written straight into CellValues. AfterNodeUpdate fires whenever
        /// a tree is present, even if nothing was committed. With no data columns, the method
        /// returns false after the bound commit.
        /// </summary>
        internal bool CommitCellValues()
        {
            if ( !this.HasCellChanges )
                return true;

            if ( null != this.owningControl )
            {
                // Fire before node update event.
                //
                CancelableNodeEventArgs e = new CancelableNodeEventArgs( this );
                this.owningControl.FireEvent( TreeEventIds.BeforeNodeUpdate, e );

                // If event is cancelled then undo the edit and simply return false.
                //
                if ( e.Cancel )
                {
                    this.UndoEdit( false, false );
                    
                    return false;
                }
            }

            bool retVal = false;
            
            if ( this.IsBound( ) )
            {
                retVal = this.ListObjectEndEdit();
                if ( retVal )
                    this.changedBoundCellsHash = null;
            }
                        
            Hashtable pendingValues = this.PendingCellValues;

            TreeColumnsCollection columns = this.DataColumns;
            if ( null == columns )
                return false;

            for ( int i = 0; i < columns.Count; i++ )
            {
                UltraTreeNodeColumn column = columns[i];
                if ( !this.IsBound( column ) && pendingValues.ContainsKey(column) )
                {
                    object pendingValue = pendingValues[column];
                    if ( pendingValue != null )
                    {
                        this.CellValues[column] = pendingValue;
                        pendingValues[column] = null;

                        retVal = true;
                    }
                }
            }

            if ( null != this.owningControl )
            {
                // Fire after node update event.
                //
                NodeEventArgs e = new NodeEventArgs(this);
                this.owningControl.FireEvent( TreeEventIds.AfterNodeUpdate, e );
            }

            return retVal;
        }

        internal bool HasCellChanges
        {
            get
            {
                // Reading this creates the pending and flag tables if they are missing. It is true
                // when any data column has a non-null pending value or a set bound flag.
                Hashtable pendingHash = this.PendingCellValues;
                Hashtable boundHash = this.ChangedBoundCellsHash;

                TreeColumnsCollection columns = this.DataColumns;

                for ( int i = 0; i < columns.Count; i++ )
                {
                    UltraTreeNodeColumn column = columns[i];
                    if ( null == pendingHash || pendingHash.ContainsKey( column ) )
                    {
                        if ( null == boundHash || boundHash.ContainsKey( column ) )
                        {
                            bool boundChanged = null != boundHash && boundHash[column] is bool ? (bool)boundHash[column] : false;
                            if ( ( null != pendingHash && null != pendingHash[column] ) || boundChanged )
                                return true;
                        }
                    }
                }

                return false;
            }
        }

        internal bool IsCellValueDirty( UltraTreeNodeColumn column )
        {
            // A bound column present in the flag table reports its flag. Otherwise the pending
            // table decides.
            if ( this.IsBound( column ) )
            {
                Hashtable hash = this.ChangedBoundCellsHash;
                if ( hash.ContainsKey( column ) )
                {
                    return (bool)hash[column];
                }
            }

            Hashtable pendingHash = this.PendingCellValues;
            if ( !pendingHash.ContainsKey( column ) )
                return false;

            object pending = pendingHash[column];
            return null != pending;
        }

        internal void ListObjectBeginEdit()
        {
            // List objects that don't implement IEditableObject are left alone; the same holds for
            // CancelEdit below.
            IEditableObject eo = this.ListObject as IEditableObject;
            if ( null != eo )
                eo.BeginEdit();
        }

        internal void ListObjectCancelEdit()
        {
            IEditableObject eo = this.ListObject as IEditableObject;
            if ( null != eo )
                eo.CancelEdit( );
        }

        internal bool ListObjectEndEdit()
        {
            return this.ListObjectEndEdit( null );
        }

        #endregion // CellValues

        #endregion // Cell/CellValue Related

        #endregion Properties 
    }

    #endregion Class UltraTreeNode

}
