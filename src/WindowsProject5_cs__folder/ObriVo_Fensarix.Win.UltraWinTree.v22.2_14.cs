/*
 * Resolves per-node display and behavior settings and carries out node-level operations: subtree
 * expand/collapse, moving a node between or within collections, label editing started by a
 * mouse-up timer, and check-state cycling. Most "Resolved" properties walk the same chain: the
 * node's own Override, then the Override of the collection holding the node (GetNodesOverride),
 * then the owning control's override for the node's level, then the control's own resolved value,
 * with a fixed fallback when the node has no owning control. The code shares the owningControl,
 * parent, level and nodes fields, plus a border style cache keyed to a control version number.
 * Reposition always removes the node before inserting it, so target indexes are computed against
 * the shortened collection.
 */
using System;
using System.Drawing;
using System.Data;
using System.ComponentModel;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Notifications;

namespace Infragistics.Win.UltraWinTree
{
        public partial class UltraTreeNode : Infragistics.Shared.KeyedSubObjectBase, ISerializable, ICloneable, IComparable, Infragistics.Shared.ISelectableItem, IDeserializationCallback, INotificationBadgeProvider
        {
            /// <summary>
            /// Computes the style with CalculateNodeStyleResolved and returns it. Collections are
            /// told of the change only when the style moves to or from SynchronizedCheckBox. Only
            /// in that case is lastNodeStyleResolved updated. A change between two other styles is
            /// returned without being recorded.
            /// </summary>
            internal NodeStyle GetNodeStyleResolved( bool verifyAncestors )
            {
                NodeStyle nodeStyle = this.CalculateNodeStyleResolved();

                if ( nodeStyle != this.lastNodeStyleResolved )
                {
                    // Only checkstyle nodes need to force a resort of the parent
                    // collection because they need to be sorted first in terms of index.
                    if ( nodeStyle == NodeStyle.SynchronizedCheckBox ||
                        this.lastNodeStyleResolved == NodeStyle.SynchronizedCheckBox )
                    {
                        // The new style is stored before the collections are notified, so a second
                        // call with the same style finds no change and notifies no one.
                        this.lastNodeStyleResolved = nodeStyle;
                        // The node's own child collection is notified first; the parent's
                        // collection follows only when verifyAncestors is true.
                        this.Nodes.ParentNodesStyleResolvedChanged( false );

                        if ( verifyAncestors )
                        {
                            // Root nodes have no parent, so only child collections hear of the
                            // change and no parent collection is told.
                            UltraTreeNode parent = this.Parent;

                            if ( parent != null )
                                this.ParentNodesCollection.ChildNodesStyleResolvedChanged( this );
                        }
                    }
                }

                // The computed style is returned whether or not any collection was notified.
                return nodeStyle;
            }

			/// <summary>
			/// Determines if this node has been styled as CheckBox, CheckBoxTriState, OptionButton,
			/// or SynchronizedCheckBox
			/// </summary>
            internal bool IsStyleCheckBox
            {
                // True for CheckBox, CheckBoxTriState and SynchronizedCheckBox only. OptionButton
                // gives false here and is tested by IsStyleOptionButton. NodeStyleResolved is read
                // once for each comparison.
                get
                {
                    if ( this.NodeStyleResolved == NodeStyle.CheckBox ||
                        this.NodeStyleResolved == NodeStyle.CheckBoxTriState ||
                        this.NodeStyleResolved == NodeStyle.SynchronizedCheckBox)
                        return true;
                    else
                        return false;
                }
            }

			/// <summary>
			/// Determines if this node has been styled as CheckBoxTriState
			/// </summary>
	        internal bool IsTriStateCheckBox
	        {
		        get
		        {
			        // A plain CheckBox or SynchronizedCheckBox gives false here, although
			        // IsStyleCheckBox is true for both.
			        if ( this.NodeStyleResolved == NodeStyle.CheckBoxTriState)
				        return true;
			        else
				        return false;
		        }
	        }

			/// <summary>
			/// Determines if this node has been styled as SynchonizedCheckBox
			/// </summary>
	        internal bool IsSynchronizedCheckBox
	        {
		        get
		        {
			        // Of the three checkbox styles, only SynchronizedCheckBox gives true.
			        if ( this.NodeStyleResolved == NodeStyle.SynchronizedCheckBox)
				        return true;
			        else
				        return false;
		        }
	        }

			/// <summary>
			/// Determines if this node has been styled as OptionButton
			/// </summary>
            internal bool IsStyleOptionButton
            {
		        get
		        {
			        // Only the OptionButton style gives true.
			        if ( this.NodeStyleResolved == NodeStyle.OptionButton)
				        return true;
			        else
				        return false;
		        }
            }
	    
	        /// <summary>
	        /// Fully expands this node, including this node's child nodes, and also all
	        /// the child nodes in the subsequent levels.
	        /// </summary>
            public void ExpandAll()
            {
                // With OnlyNodesWithChildren, a node whose HasVisibleNodes is false is left as it
                // is, and its subtree is not walked.
                this.ExpandAll( ExpandAllType.OnlyNodesWithChildren );

            }

			/// <summary>
			/// Recursively expands all nodes below this node depending on ExpandAllType
			/// </summary>
            /// <param name="expand">Determines the node type that gets expanded</param>
            public void ExpandAll( ExpandAllType expand )
            {
                // The recursive walk runs first. The visible-nodes update, the IsExpanded change
                // notice and the accessibility event follow once, for this node only, and they
                // still run if the walk throws.
                try
                {
                    this.ExpandCollapseAllHelper( true, expand );
                }
                finally
                {
                    if ( this.owningControl != null )
                    {					
                        // The notices are skipped for a node that has no owning control, though
                        // the helper has still changed the expanded state.
                        this.owningControl.VisibleNodesManager.ProcessExpandedStateChanged( this, true );
                        this.NotifyPropChange( PropertyIds.IsExpanded );

                        // notify accessibility clients
                        //
                        this.owningControl.AccessibilityNotifyClientsInternal( AccessibleEvents.StateChange, this.visibleIndex );
                    }                
                }
            }

	        /// <summary>
	        /// Fully collapses this node, including this node's child nodes, and also all
	        /// the child nodes in the subsequent levels.
	        /// </summary>
            public void CollapseAll()
            {
                try
                {
                    // ExpandAllType.Always makes the helper skip the HasVisibleNodes test, so
                    // every node in the subtree is collapsed, leaves included.
                    this.ExpandCollapseAllHelper( false, ExpandAllType.Always );
                }
                finally
                {
                    if ( this.owningControl != null )
                    {
                        this.owningControl.VisibleNodesManager.ProcessExpandedStateChanged( this, true);
                        this.NotifyPropChange( PropertyIds.IsExpanded );


                        // notify accessibility clients
                        //
                        this.owningControl.AccessibilityNotifyClientsInternal( AccessibleEvents.StateChange, this.visibleIndex );
                    }
                }
            }

            /// <summary>
            /// Pre-order recursion: this node is expanded or collapsed first, then each child in
            /// turn. The recursion depth equals the depth of the subtree. Under
            /// OnlyNodesWithChildren, a node whose HasVisibleNodes is false stops the descent at
            /// that node.
            /// </summary>
            internal void ExpandCollapseAllHelper( bool expand, ExpandAllType expandAllType )
            {
                bool expandOk = ExpandAllType.OnlyNodesWithChildren == expandAllType ? this.HasVisibleNodes : true;

                if ( expandOk )
                {					
                    this.internalExpand( expand, false, false );												

                    // nodes can be null for a node whose child collection was never created; the
                    // recursion ends there.
                    if ( null != this.nodes )
                    {
                        foreach( UltraTreeNode child in this.nodes )
                        {
                            child.ExpandCollapseAllHelper( expand, expandAllType );												
                        }
                    }
                }
            }

			/// <summary>
			/// Moves this node from its current location to a new location relative
			/// to another node.
			/// </summary>
			/// <param name="relativeNode">Node to reposition relative to.</param>
			/// <param name="relativePosition">NodePosition Enum</param>
			/// <exception cref="ArgumentException">Thrown if:
			/// <br>relativeNode is Null</br>
			/// <br>relativeNode is a descendant of this node</br>
			/// </exception>
            public void Reposition( UltraTreeNode relativeNode, NodePosition relativePosition )
            {
		        // A null relativeNode gives an ArgumentException, not an ArgumentNullException.
		        if ( relativeNode == null )
		        {
			        throw new ArgumentException(SR.GetString("LE_ArgumentException_14"));
		        }

                // The VerifyCanReposition check on the current and target collections runs before
                // any ancestry test or index math.
                this.VerifyCanReposition( this.ParentNodesCollection, relativeNode.ParentNodesCollection );

		        // Moving a node next to one of its own descendants would put it inside its own
		        // subtree, so that request throws.
		        if ( this.IsAncestorOf( relativeNode ) )
		        {
			        throw new ArgumentException(SR.GetString("LE_ArgumentException_15"));
		        }

		        // same is true when both nodes share a parent, and also when both are root nodes,
		        // because both parents are then null. It decides whether the removal of this node
		        // shifts relativeNode's index.
		        bool same = ( this.parent == relativeNode.Parent  );

		        // The target is always the collection that holds relativeNode, so the node ends up
		        // as relativeNode's sibling.
		        TreeNodesCollection nc = null;

		        // get the new parent node's nodes collectino
		        if ( relativeNode.Parent == null )					
			        nc = relativeNode.Control.Nodes;					
		        else
			        nc = relativeNode.Parent.Nodes;

		        // index starts at relativeNode's current slot and is adjusted below for the chosen
		        // position.
		        int index = nc.IndexOf( relativeNode );

                if (null != this.Control)
                    this.Control.UIElement.VerifyChildElements();

		        int topNodeTop = relativeNode.Control.Nodes[0].Bounds.Top;


		        // Reposition(nc, index) removes this node before inserting it. In the same
		        // collection, every slot after the node drops by one, so Last uses Count - 1 there
		        // and Count in a different collection.
		        if ( relativePosition == NodePosition.First )				
			        index = 0;								
		        else if ( relativePosition == NodePosition.Last )				
			        index = same ? nc.Count - 1 : nc.Count;								
		        else if ( relativePosition == NodePosition.Next )
		        {
			        // Example with siblings A B C D. Moving B Next to D: index 3, and D is after
			        // B, so there is no increment. Removing B gives A C D, and inserting at 3
			        // gives A C D B. Moving D Next to A: index 0 becomes 1, and the result is A D
			        // B C. If relativeNode is already just before this node, nothing moves.
			        if ( same && relativeNode.Index == this.Index - 1 )
				        return;
					
			        // When relativeNode is this node, index becomes its own index plus one. With A
			        // B C, B Next to B gives A C B, so the node moves one slot later.
			        if ( same == false || this == relativeNode )
				        index++;
			        else if ( relativeNode.Index < this.Index )
				        index++;
		        }
		        else if ( relativePosition == NodePosition.Previous )
		        {
			        // Previous needs no adjustment across collections: inserting at relativeNode's
			        // index puts this node just ahead of it.
			        if ( same  )
			        {
				        // Example with A B C D. Moving A Previous to C: index 2, C is after A, so
				        // index becomes 1. The result is B A C D. If relativeNode is already right
				        // after this node, nothing moves. For relativeNode equal to this node,
				        // index drops by one, so the node moves one slot earlier.
				        if ( relativeNode.Index == this.Index + 1 )
					        return;

				        if ( relativeNode.Index > this.Index || this == relativeNode )
					        index--;
			        }
		        }				

		        // A negative index only arises from Previous when the node is relative to itself
		        // at slot 0. It is clamped to 0, and the two-argument overload then returns
		        // because the node is already there.
		        if ( index < 0 )
		        {
			        if ( relativePosition == NodePosition.Previous ||  relativePosition == NodePosition.First )
				        index = 0;
			        else
				        return;
		        }
		
		        // An index past the end is accepted only for Last and Next, which mean "append".
		        // Any other position exits without moving the node.
		        if ( index >= nc.Count )
		        {
			        if ( relativePosition == NodePosition.Last || relativePosition == NodePosition.Next )
				        index = nc.Count;
			        else
				        return;
		        }				
		        
		        // A position value other than the four named ones leaves index at relativeNode's
		        // slot.
		        this.Reposition( nc, index );                											
            }

	        /// <summary>
	        /// Repositions the node to the end of the TreeNodesCollection specified. Repositioning will
			/// result in the node being added to the end of the collection and removed from its current collection..
	        /// </summary>
	        /// <param name="newNodesCollection">New Parent Nodes Collection</param>
            public void Reposition( TreeNodesCollection newNodesCollection )
            {
		        // Appends to the end. In the node's own collection, the clamp in the two-argument
		        // overload turns this into "move to last". newNodesCollection must not be null,
		        // because its Count is read here.
		        this.Reposition( newNodesCollection, newNodesCollection.Count );
	        }

            /// <summary>
            /// Repositions the node to the specified index of the TreeNodesCollection specified. 
            /// </summary>
            /// <param name="newNodesCollection">New Parent Nodes Collection</param>
            /// <param name="index">Collection position the node should occupy.</param>
            public void Reposition( TreeNodesCollection newNodesCollection, int index )
            {
                // This exit is taken when the node already sits at the requested slot, so no
                // removal, insertion or deselection happens.
                if ( this.ParentNodesCollection == newNodesCollection && this.Index == index )
                    return;

                // VerifyCanReposition runs before the null check, with the current and target
                // collections.
                this.VerifyCanReposition( this.ParentNodesCollection, newNodesCollection );

                if ( newNodesCollection == null )
                    throw new ArgumentException( SR.GetString( "LE_ArgumentException_16" ) );

                // A null ParentNode marks a root-level collection.
                UltraTreeNode parentNode = newNodesCollection.ParentNode;

                // Don't allow a node to be repositioned within its subtree (including itself).            
                if ( this.IsAncestorOf( parentNode ) || this == parentNode )
                    throw new ArgumentException( SR.GetString( "LE_ArgumentException_15" ) );
        
		        UltraTree oldTree = owningControl;

		        UltraTreeNode oldFirstVisibleNode = this.owningControl != null ? this.owningControl.FirstVisibleNode : null;
		        int topNodeTop = this.owningControl != null ? this.owningControl.ScrollbarControl.VScrollPosition : 0;

		        // if the node is the top node and has a visible child, then get the visible child
		        // as the top node
		        //
		        if ( this == oldFirstVisibleNode && this.NextVisibleNode != null )
		        {
			        oldFirstVisibleNode = NextVisibleNode;

			        while ( oldFirstVisibleNode != null && oldFirstVisibleNode.level != this.level )
				        oldFirstVisibleNode = oldFirstVisibleNode.NextVisibleNode;
		        }

				// Reset the selected state since the node is getting moved.
				//
				if ( this.Selected )
					this.Selected = false;

                // This must be read before InternalRemove, because removal changes
                // ParentNodesCollection.
                bool sameParent = this.ParentNodesCollection == newNodesCollection;
                
                // Remove the node from its current collection.
                //
                this.InternalRemove( );

                // After removal, a same-collection target has one item fewer. Example: four nodes,
                // this node at 1, index 3 or 4. The collection now has 3 items, so index becomes
                // 3, which is the end. Both Count - 1 and Count therefore mean "last" within the
                // node's own collection.
                if ( sameParent && 
                    index > newNodesCollection.Count - 1 )
                    index = newNodesCollection.Count;

                // Insert this node into its new collection.
                //
                if ( parentNode == null )
                {
                    // For a root-level collection without a control, the node has already been
                    // removed and is not inserted anywhere.
                    if ( newNodesCollection.Control != null )
                    {                        
                        // Set the owning control for the node.
                        //
                        this.InternalSetOwningControl( newNodesCollection.Control, parentNode );


                        // parentNode is null in this branch, so the first arm runs and the node
                        // goes into the control's root Nodes collection.
                        if ( newNodesCollection.ParentNode == null )
                            newNodesCollection.Control.Nodes.Insert( index, this );                    
                        else
                            newNodesCollection.ParentNode.Nodes.Insert( index, this );                    
                    }
                }
                else
                {
                    // Set the owning control for the node.
                    //
                    this.InternalSetOwningControl( parentNode.Control, parentNode );

                    parentNode.Nodes.Insert( index, this );
                }
             
                // Check for the "top" node, i.e. the first node in the control that is
                // being got positioned to the end of the root level nodes collection.
                // If it is, then set the control's TopNode property.
                //
                if ( index == 0 && newNodesCollection.Control != null && newNodesCollection == newNodesCollection.Control.Nodes )
                    newNodesCollection.Control.TopNode = this;

                // Have the control's element re-position its child elements.
                //
                if ( this.owningControl != null )
                {
                    // owningControl now refers to the new control. RecalcSize resets the node's
                    // metrics version, and dirtying the child elements makes the control lay its
                    // elements out again.
                    this.RecalcSize = true;
                    this.owningControl.UIElement.DirtyChildElements( true );
                }

            }

            internal void AdjustRepositionSelection( UltraTree newTreeControl )
            {
                // Uses the selected field directly, so no selection-change logic runs here.
                if ( this.selected )
                {
                    // The strategy comes from the new tree's selection manager, because the node
                    // may have come from another tree.
                    ISelectionStrategy strategy = newTreeControl.GetSelectionManagerInternal( ).GetSelectionStrategy( this );

                    // We need to account for singleselect case since the node may have
                    // moved to a new tree that is singleselect and already has an active node.
                    if ( strategy.IsSingleSelect  && newTreeControl.SelectedNodes.Count > 0 )
                    {
                        // In a single-select tree that already has a selected node, this node
                        // drops its flag instead of adding a second selection.
                        this.selected = false;
                        return;
                    }

                    // In every other case the node joins the new tree's SelectedNodes through
                    // InternalAdd.
                    newTreeControl.SelectedNodes.InternalAdd( this );
                }
            }

        #region IsAncestorOf

	        /// <summary>
	        /// Specifies whether or not the node specified is a descendant of this node.
	        /// </summary>
	        /// <returns>Returns true if the node is a descendant of this node.</returns>
            public bool IsAncestorOf( UltraTreeNode descendantNode )
            {
                // A null argument gives false rather than an exception.
                if ( null == descendantNode )
                    return false;

                // The walk starts at the descendant's parent, so a node is never its own ancestor.
                // That is why Reposition also checks this == parentNode. The cost grows with the
                // depth of descendantNode.
                UltraTreeNode temp = descendantNode.Parent;

                while ( temp != null )
                {
                    if ( temp == this )
                        return true;

                    temp = temp.Parent;
                }

                return false;
            }

        #endregion // IsAncestorOf

        #region BeginEdit

	        /// <summary>
	        /// Begins editing the text of the node.
            /// </summary>
            public void BeginEdit()
	        {
                // The public call passes ignoreLabelEdit as true; the mouse-up timer path passes
                // false.
                this.BeginEdit( true ); 
            }

            internal void BeginEdit( bool ignoreLabelEdit )
            {
                // No-op when an edit is already running or when the node belongs to no control.
                if ( this.editing == false && this.owningControl != null )
                {
                    // The node must become the active node first. If the control leaves a
                    // different node active after the assignment, editing does not begin.
                    this.owningControl.ActiveNode = this;
                    if ( this.owningControl.ActiveNode != this )
                        return;
                    // Refresh the drawing so the edit box shows up
                    this.owningControl.Update( );
                    // editing takes the control's return value, so a refused edit leaves the node
                    // not editing.
                    this.editing = this.owningControl.BeginEdit( this, ignoreLabelEdit );
                }
            }

            /// <summary>
            /// Sets only the flag, with no call to the control, so the control can keep the node's
            /// state in step with its own.
            /// </summary>
            internal void InternalSetEditing( bool editing )
            {
                this.editing = editing;
            }

	        /// <summary>
	        /// Stops editing the text of the node.
            /// </summary>
            /// <param name="cancel">Indicates wether to cancel the edit or not</param>
	        public void EndEdit( bool cancel )
	        {
                // The flag is cleared before the control's EndEdit runs, so a nested EndEdit on
                // this node during that call finds editing false and returns.
                if ( this.editing == true && this.owningControl != null )
                {
                    this.editing = false;
                    this.owningControl.EndEdit( this, cancel );
                }
            }

        #endregion // BeginEdit
        
        #region TextRectangle
        internal Rectangle TextRectangle
        {
            get { 
            	return this.textRectangle;
            }
            set {
                this.textRectangle = value;
            }
        }

        #endregion // TextRectangle

        /// <summary>
        /// Returns the resolved border style of the node.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [LocalizedDescription("LD_UltraTreeNode_P_BorderStyleNodeResolved")]
        [LocalizedCategory("LC_Appearance")]
        public UIElementBorderStyle BorderStyleNodeResolved
        {
            // The result is cached in cachedBorderStyle, with Default meaning "not cached". A
            // detached node compares its stored version with itself, so it never resets. A result
            // that still resolves to Default is not cached, and the chain runs again on every
            // read.
            get
            {
                UltraTree control = this.owningControl;

                int tmpBorderStyleVersion = control != null ? control.BorderStyleNodeVersion : this.borderStyleVersion;

                // A change in the control's BorderStyleNodeVersion clears the cache, so every node
                // resolves again on its next read.
                if (this.borderStyleVersion != tmpBorderStyleVersion)
                {
                    this.borderStyleVersion = tmpBorderStyleVersion;
                    this.cachedBorderStyle = UIElementBorderStyle.Default;
                }

                if (this.cachedBorderStyle != UIElementBorderStyle.Default)
                    return this.cachedBorderStyle;

                UltraTreeRole currentRole = control != null ? control.ComponentRole as UltraTreeRole : null;
                // Without an application-styling role, the order falls back to StyleThenControl.
                // nodeRole is then null, so styleBorderStyleNode stays Default and only control
                // settings count.
                ResolutionOrderInfo orderInfo = currentRole != null ? currentRole.GetResolutionOrderInfo()
                    : new ResolutionOrderInfo(ResolutionOrder.StyleThenControl);

                UIRole nodeRole = currentRole != null ? currentRole.GetRole(UltraTreeRoleInfo.ToInteger(UltraTreeApplicationStylingRole.TreeNode)) : null;

                UIElementBorderStyle resolvedBorderStyleNode = UIElementBorderStyle.Default;

                UIElementBorderStyle styleBorderStyleNode = nodeRole != null ? nodeRole.BorderStyle :
                    UIElementBorderStyle.Default;

                // A style value placed first pre-empts every control-side setting, because each
                // later step only fills a Default.
                if (orderInfo.UseStyleBefore)
                    resolvedBorderStyleNode = styleBorderStyleNode;

                // Control-side precedence is: the node's Override, then the collection's Override,
                // then the level override, then the control's own value from
                // GetResolvedBorderStyleNode(false, null). Example: no role style and a node
                // Override of Solid gives Solid, whatever the collection, level or control set.
                if (orderInfo.UseControlInfo)
                {
                    if (resolvedBorderStyleNode == UIElementBorderStyle.Default)
                    {
                        if (this.HasOverride && this.overrideObj.ShouldSerializeBorderStyleNode())
                            resolvedBorderStyleNode = this.overrideObj.BorderStyleNode;
                    }

                    if (resolvedBorderStyleNode == UIElementBorderStyle.Default)
                    {
                        Override nodesOverride = this.GetNodesOverride();

                        if (nodesOverride != null && nodesOverride.ShouldSerializeBorderStyleNode())
                            resolvedBorderStyleNode = nodesOverride.BorderStyleNode;
                    }

                    if (resolvedBorderStyleNode == UIElementBorderStyle.Default && control != null)
                    {
                        // HasNodeLevelOverride is checked before indexing NodeLevelOverrides by
                        // level.
                        if (control.HasNodeLevelOverride(this.level) && control.NodeLevelOverrides[this.level].ShouldSerializeBorderStyleNode())
                            resolvedBorderStyleNode = control.NodeLevelOverrides[this.level].BorderStyleNode;
                    }

                    if (resolvedBorderStyleNode == UIElementBorderStyle.Default && control != null)
                        resolvedBorderStyleNode = control.GetResolvedBorderStyleNode(false, null);
                }

                // The style value is used here only if no control-side step produced a value.
                if (resolvedBorderStyleNode == UIElementBorderStyle.Default && orderInfo.UseStyleAfter)
                    resolvedBorderStyleNode = styleBorderStyleNode;

                // Last resort: the control's value, computed with ShowColumnsResolved, or None for
                // a detached node.
                if (resolvedBorderStyleNode == UIElementBorderStyle.Default)
                    resolvedBorderStyleNode = control != null ? control.GetResolvedBorderStyleNode(true, this.ShowColumnsResolved) : UIElementBorderStyle.None;

                this.cachedBorderStyle = resolvedBorderStyleNode;

                return resolvedBorderStyleNode;
            }
        }


	/// <summary>
	/// Returns the resolved LabelEdit value
	/// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [LocalizedDescription("LD_UltraTreeNode_P_LabelEditResolved")]
        [LocalizedCategory("LC_Data")]
        public bool LabelEditResolved
        {
            // Resolution order: bound nodes without the editor always give false, and the node
            // property editor always gives true. After that comes the Override chain. At each
            // layer, a serialized value of True gives true and any other serialized value gives
            // false. A node with no control gives false.
            get
            {
                // If the node is bound and the editor is not used, return false.
                // 
                if ( this.IsBound( ) && ! this.UseEditorResolved )
                    return false;

				// Within the node property designer, editing is always allowed
				// regardless of the LabelEdit setting.
				//
				if ( null != this.owningControl && this.owningControl.IsOnNodePropertyEditor )
					return true;

                if ( this.HasOverride && this.overrideObj.ShouldSerializeLabelEdit() )
                    if ( this.overrideObj.LabelEdit != DefaultableBoolean.True )
                        return false;
                    else
                        return true;                    

                Override nodesOverride = this.GetNodesOverride();

                if ( nodesOverride != null && nodesOverride.ShouldSerializeLabelEdit() )
                    if ( nodesOverride.LabelEdit != DefaultableBoolean.True )
                        return false;
                    else
                        return true;                    

                if ( this.owningControl != null )
                {
                    if ( this.owningControl.HasNodeLevelOverride( this.level ) && this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeLabelEdit() )
                        if ( this.owningControl.NodeLevelOverrides[this.level].LabelEdit != DefaultableBoolean.True )
                            return false;
                        else
                            return true;
                }

                return this.owningControl != null ? this.owningControl.LabelEditResolved : false;
            }
        }

        #region BringIntoView

	        /// <summary>
	        /// Called to force the node into view if it is not visible. Will
	        /// expand nodes as necessary to make the node visible. Will also
	        /// scroll the control as appropriate.
	        /// </summary>
            public void BringIntoView()
            {
                // Brings only this node into view, not its child nodes.
                this.BringIntoViewHelper( false );
            }

	        /// <summary>
	        /// Called to force the node into view if it is not visible. Will
	        /// expand nodes as necessary to make the node visible. Will also
	        /// scroll the control as appropriate
	        /// </summary>
	        /// <param name="includeChildNodes">Determines whether we are to bring the child nodes into 
	        /// view as well.</param>
            public void BringIntoView( bool includeChildNodes )
            {
                // The parameter is passed straight to BringIntoViewHelper.
                this.BringIntoViewHelper( includeChildNodes );
            }

        #endregion // BringIntoView

        #region Drag Timer Methods
        internal void StartMouseTimer()
        {
            // Starts only when this node holds the control's OkToStartTimerNode slot and label
            // editing resolves to allowed.
            if ( this.OKToStartTimer && this.owningControl != null )
                this.owningControl.StartMouseTimer( this );
        }

        internal void StopMouseTimer( )
        {
            // The control stops the timer first. Then the setter below releases the slot if this
            // node holds it.
            if (  this.owningControl != null )
                this.owningControl.StopMouseTimer( this );

            this.OKToStartTimer = false;
        }

        /// <summary>
        /// Has the event-handler signature. The edit begins with ignoreLabelEdit false, so the
        /// label-edit setting applies. The timer is always stopped afterwards, whether or not
        /// editing began.
        /// </summary>
        internal void Mouseup_Timer( object sender, System.EventArgs e )
        {
            if ( this.OKToStartTimer )
            {
                this.BeginEdit( false );
            }

            this.StopMouseTimer();
        }

        /// <summary>
        /// The flag is stored on the control as a single node reference, so each control has at
        /// most one node holding it. Setting it to true on another node takes the slot over.
        /// </summary>
        internal bool OKToStartTimer
        {
            get 
	        {
                if ( this.owningControl == null )
                    return false;

                // if the label edit is on for this node then this specific condition will qualify  
                // will allow the starting of the mouse timer.
                // 
                if ( this.LabelEditResolved == false )
                    return false;

                // if the okToStartTimer is set for this node and its owning tree then okToStartTimer
                // is true
                //
                if ( this.owningControl.OkToStartTimerNode == this )                
                    return true;                
                else
                    return false;
	        }
	        // A detached node ignores the assignment. Setting false clears the slot only if this
	        // node holds it, so one node cannot release another node's claim.
	        set 
	        {
                if ( this.owningControl == null )
                    return;

                if ( value == true )               
                    this.owningControl.OkToStartTimerNode = this;
                else
                {
                    if ( this.owningControl.OkToStartTimerNode == this )                
                        this.owningControl.OkToStartTimerNode = null;                  
                }
	        }
        }
        #endregion Drag Timer Methods

        /// <summary>
        /// Checked becomes Unchecked, and both Unchecked and Indeterminate become Checked. Unlike
        /// NewCheckValue, this never produces Indeterminate.
        /// </summary>
        internal void ToggleCheckState( )
        {
            if ( this.CheckedState == CheckState.Checked )
                this.CheckedState = CheckState.Unchecked;
            else
                this.CheckedState = CheckState.Checked;
        }

        internal bool RecalcSize
        {
            // The assigned value is not read: any assignment zeroes metricsVersion. Nothing
            // happens if it is already zero.
            set
            {
                if ( this.metricsVersion != 0 )
                {
                    this.metricsVersion = 0;

                    // The scroll size is marked dirty only for a node with a visible index, and
                    // only if it is not already dirty.
                    if ( this.owningControl != null && 
                        ! this.owningControl.VisibleNodesManager.IsScrollSizeDirty &&
                        this.VisibleIndex >= 0 )
                        this.owningControl.VisibleNodesManager.IsScrollSizeDirty = true;
                }
            }
        }

        #region RootNode

        /// <summary>
        /// Returns the top node in this node's tree. Top node is defined as the no parent ancestor.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [LocalizedDescription("LD_UltraTreeNode_P_RootNode")]
        [LocalizedCategory("LC_Data")]
        public UltraTreeNode RootNode
        {
            get
            {
		        // Walks the parent field upward; a node with no parent returns itself.
		        UltraTreeNode node = this;

		        while ( node.parent != null )
			        node = node.parent;

		        return node;
            }
        }

        #endregion // RootNode

        #region ShowExpansionIndicatorResolved

        /// <summary>
        /// Returns the resolved ShowExpansionIndicator.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [LocalizedDescription("LD_UltraTreeNode_P_ShowExpansionIndicatorResolved")]
        [LocalizedCategory("LC_Data")]
        public ShowExpansionIndicator ShowExpansionIndicatorResolved
        {
            get
            {
				// Follows the Override chain. The control's resolved value ends the chain when
				// there is a control; a detached node gets CheckOnDisplay.
				if ( this.HasOverride && this.overrideObj.ShouldSerializeShowExpansionIndicator() )
					return this.overrideObj.ShowExpansionIndicator;

				Override nodesOverride = this.GetNodesOverride();

				if ( nodesOverride != null && nodesOverride.ShouldSerializeShowExpansionIndicator() )
					return nodesOverride.ShowExpansionIndicator;

                if ( this.owningControl != null )
                {
                    if ( this.owningControl.HasNodeLevelOverride( this.level ) && 
                        this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeShowExpansionIndicator() )
                        return this.owningControl.NodeLevelOverrides[this.level].ShowExpansionIndicator;

                    return this.owningControl.ShowExpansionIndicatorResolved;
                }

                return ShowExpansionIndicator.CheckOnDisplay;
            }
        }


        #endregion // ShowExpansionIndicatorResolved

        #region HotTrackingResolved

        /// <summary>
        /// Returns the resolved HotTracking value.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [LocalizedDescription("LD_UltraTreeNode_P_HotTrackingResolved")]
        [LocalizedCategory("LC_Data")]
        public bool HotTrackingResolved
        {
            get
            {
                // Same chain and True-only rule as LabelEditResolved. A detached node with no
                // setting of its own gives false.
                if ( this.HasOverride && this.overrideObj.ShouldSerializeHotTracking() )
                    if( this.overrideObj.HotTracking != DefaultableBoolean.True )
				        return false;
			        else
				        return true;

                Override nodesOverride = this.GetNodesOverride();

                if ( nodesOverride != null && nodesOverride.ShouldSerializeHotTracking() )
                    if ( nodesOverride.HotTracking != DefaultableBoolean.True )
                        return false;
                    else
                        return true;

                if ( this.owningControl != null )
                {
                    if ( this.owningControl.HasNodeLevelOverride( this.level ) && this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeHotTracking() )
                        if( this.owningControl.NodeLevelOverrides[this.level].HotTracking != DefaultableBoolean.True )
					        return false;
                        else
					        return true;
                }

                return this.owningControl != null ? this.owningControl.HotTrackingResolved : false;
            }
        }

        #endregion // HotTrackingResolved

        #region NodeDoubleClickActionResolved

        /// <summary>
        /// Returns the resolved NodeDoubleClickAction.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [LocalizedDescription("LD_UltraTreeNode_P_NodeDoubleClickActionResolved")]
        [LocalizedCategory("LC_Data")]
        public NodeDoubleClickAction NodeDoubleClickActionResolved
        {
            // At design time and in the node property editor, the chain is skipped. A detached
            // node with no override falls back to ToggleExpansion.
            get
            {
				// At design time and within the node property designer, double clicking
				// toggles the expansion instead of editing.
				//
				if ( null != this.owningControl && ( this.owningControl.IsDesignMode || this.owningControl.IsOnNodePropertyEditor ) )
					return NodeDoubleClickAction.ToggleExpansion;

                if ( this.HasOverride && this.overrideObj.ShouldSerializeNodeDoubleClickAction() )
                    return this.overrideObj.NodeDoubleClickAction;

                Override nodesOverride = this.GetNodesOverride();

                if ( nodesOverride != null && nodesOverride.ShouldSerializeNodeDoubleClickAction() )
                    return nodesOverride.NodeDoubleClickAction;

                if ( this.owningControl != null )
                {
                    if ( this.owningControl.HasNodeLevelOverride( this.level ) && this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeNodeDoubleClickAction() )
                        return this.owningControl.NodeLevelOverrides[this.level].NodeDoubleClickAction;

                    return this.owningControl.NodeDoubleClickActionResolved;
                }

                return NodeDoubleClickAction.ToggleExpansion;
            }
        }

        #endregion // NodeDoubleClickActionResolved

        #region AllowDeleteResolved

        /// <summary>
        /// Returns the resolved AllowDelete value. 
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [LocalizedDescription("LD_UltraTreeNode_P_AllowDeleteResolved")]
        [LocalizedCategory("LC_Behavior")]
        public bool AllowDeleteResolved
        {
            // A bound node, or a node with a bound descendant, can never be deleted, whatever the
            // overrides say. Otherwise only a serialized True allows deletion, and a detached node
            // with no setting gives false.
            get
            {
                // If the node is bound or if any of its descendants are bound,
                // then don't allow deleting the node.
                // 
                if ( this.IsBoundOrHasBoundDescendant )
                    return false;

                if ( this.HasOverride && this.overrideObj.ShouldSerializeAllowDelete() )
                    if ( this.overrideObj.AllowDelete == DefaultableBoolean.True )
                        return true;
                    else
                        return false;                    

				Override nodesOverride = this.GetNodesOverride();

				if ( nodesOverride != null && nodesOverride.ShouldSerializeAllowDelete() )
					if ( nodesOverride.AllowDelete == DefaultableBoolean.True )
						return true;
					else
						return false;

                if ( this.owningControl != null )
                {
                    if ( this.owningControl.HasNodeLevelOverride( this.level ) && this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeAllowDelete() )
                        if ( this.owningControl.NodeLevelOverrides[this.level].AllowDelete == DefaultableBoolean.True )
                            return true;
                        else
                            return false;
                }

                return this.owningControl != null ? this.owningControl.AllowDeleteResolved : false;
            }
        }
        #endregion // AllowDeleteResolved

        #region AllowAutoDragExpandResolved

        /// <summary>
        /// Returns the resolved AllowAutoDragExpand value.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [LocalizedDescription("LD_UltraTreeNode_P_AllowAutoDragExpandResolved")]
        [LocalizedCategory("LC_Behavior")]
        public AllowAutoDragExpand AllowAutoDragExpandResolved
        {
            // In the node property editor the chain is skipped. Outside it, a detached node with
            // no override gets ExpandOnDragHover.
            get
            {
				// Within the node property designer, nodes always expand on drag hover.
				//
				if ( null != this.owningControl && this.owningControl.IsOnNodePropertyEditor )
					return AllowAutoDragExpand.ExpandOnDragHover;

                if ( this.HasOverride && this.overrideObj.ShouldSerializeAllowAutoDragExpand() )
                    return this.overrideObj.AllowAutoDragExpand;

                Override nodesOverride = this.GetNodesOverride();

                if ( nodesOverride != null && nodesOverride.ShouldSerializeAllowAutoDragExpand() )
                    return nodesOverride.AllowAutoDragExpand;

                if ( this.owningControl != null )
                {
                    if ( this.owningControl.HasNodeLevelOverride( this.level ) && this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeAllowAutoDragExpand() )
                        return this.owningControl.NodeLevelOverrides[this.level].AllowAutoDragExpand;

                    return this.owningControl.AllowAutoDragExpandResolved;
                }

                return AllowAutoDragExpand.ExpandOnDragHover;
            }
        }
        #endregion // AllowAutoDragExpandResolved
        
        #region TipStyleNodeResolved

        /// <summary>
        /// Returns the resolved TipStyleNode.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [LocalizedDescription("LD_UltraTreeNode_P_TipStyleNodeResolved")]
        [LocalizedCategory("LC_Data")]
        public TipStyleNode TipStyleNodeResolved
        {
            get
            {
				// Follows the Override chain; a detached node with no setting gets
				// TipStyleNode.Show.
				if ( this.HasOverride && this.overrideObj.ShouldSerializeTipStyleNode() )
					return this.overrideObj.TipStyleNode;

				Override nodesOverride = this.GetNodesOverride();

				if ( nodesOverride != null && nodesOverride.ShouldSerializeTipStyleNode() )
					return nodesOverride.TipStyleNode;

                if ( this.owningControl != null )
                {
                    if ( this.owningControl.HasNodeLevelOverride( this.level ) && 
                        this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeTipStyleNode() )
                        return this.owningControl.NodeLevelOverrides[this.level].TipStyleNode;

                    return this.owningControl.TipStyleNodeResolved;
                }

                return TipStyleNode.Show;
            }
        }
        #endregion // TipStyleNodeResolved

		#region Key
		/// <summary>
		/// A string uniquely identifying this SubObject within the owning collection.
		/// </summary>
		[LocalizedDescription("LD_UltraTreeNode_P_Key")]
        [LocalizedCategory("LC_Data")]
        [MergableProperty(false)]
		public override string Key
		{
			get
			{
				return base.Key;
			}
			// Assigning the current key does nothing, so a node is never rejected because of its
			// own key. The new key is validated before the old key is removed, so if validation
			// throws, the node keeps its old key and registration. The key is then re-registered
			// under the new value.
			set
			{
				if ( ! this.Key.Equals( value ) )
				{
					if ( this.owningControl != null )
					{
						this.owningControl.ValidateKeyDoesNotExist( value );
						this.owningControl.RemoveNodeKey( this, false );
					}

					base.Key = value;

					if ( this.owningControl != null )
						this.owningControl.AddNodeKey( this, false );
				}
			}
		}
		#endregion // Key
        
        #region DataKey

        /// <summary>
        /// Key used to associate this node with an external data object.
        /// </summary>
        [TypeConverter(typeof(PrimitiveTypeConverter))]
        [LocalizedDescription("LD_UltraTreeNode_P_DataKey")]
        [LocalizedCategory("LC_Data")]
        [Editor(typeof(PrimitiveTypeUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public object DataKey
        {
            get
            {
                return this.dataKey;
            }
            // The change notice is sent on every assignment, even when the value is unchanged.
            set
            {
                this.dataKey = value;
                this.NotifyPropChange( PropertyIds.DataKey );
            }
        }
		// Hide the advanced properties.
		// 
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeDataKey()
		{
			// Any non-null DataKey is serialized.
			return null != this.dataKey;
		}

		/// <summary>
		/// Clears the key and sends the same change notice as the setter.
		/// </summary>
		protected void ResetDataKey( )
		{
			this.dataKey = null;
			this.NotifyPropChange( PropertyIds.DataKey );
		}

        #endregion DataKey




        internal bool ForceSuppresionOfExpansionIndicator
        {
            get { return this.forceSuppresionOfExpansionIndicator; }
            set { this.forceSuppresionOfExpansionIndicator = value; }
        }

        /// <summary>
        /// Clears this node's flag, then hands off to the child collection, which carries the reset
        /// on to the descendants.
        /// </summary>
        internal void ResetForceSuppresionOfExpansionIndicator()
        {
            this.forceSuppresionOfExpansionIndicator = false;

            if ( this.nodes != null && this.nodes.Count > 0 )
                this.nodes.ResetForceSuppresionOfExpansionIndicator();
        }

        /// <summary>
        /// Only nodes at the given level are cleared. Deeper nodes return at once, and shallower
        /// nodes pass the call to their children. Example: a call on a level-0 node with level 2
        /// leaves levels 0 and 1 untouched.
        /// </summary>
        internal void ResetForceSuppresionOfExpansionIndicator( int level )
        {
            if ( this.level > level )
                return;

            if ( this.level == level )
            {
                this.forceSuppresionOfExpansionIndicator = false;
                return;
            }

            if ( this.nodes != null && this.nodes.Count > 0 )
                nodes.ResetForceSuppresionOfExpansionIndicator( level );
        }

        internal bool ShouldExpandOnHover()
        {
                // Never gives false. ExpandOnDragHover needs a collapsed node with children. The
                // indicator-based mode needs only a visible expansion indicator, expanded or not.
                // Any other value gives false.
                switch ( this.AllowAutoDragExpandResolved )
                {
                    case AllowAutoDragExpand.Never:
                        return false;

                    case AllowAutoDragExpand.ExpandOnDragHover:

                        if ( !this.Expanded && this.HasNodes )
                            return true;

                        return false;

                    case AllowAutoDragExpand.ExpandOnDragHoverWhenExpansionIndicatorVisible:

                        if ( this.HasExpansionIndicator )
                            return true;

                        return false;
                }

                return false;
        }

        internal CheckState NewCheckValue
        {
            // Next state after a click. Tri-state cycles Unchecked → Checked → Indeterminate →
            // Unchecked. A CheckBox or SynchronizedCheckBox goes to Checked only from Unchecked.
            // An option button goes to Unchecked only from Checked. Any other style gives
            // Unchecked. Tri-state is tested first because IsStyleCheckBox is also true for it.
            get 
            {
                UltraTreeNode node = this;
	
	            if ( node.IsTriStateCheckBox )
	            {				
		            if ( node.CheckedState == CheckState.Unchecked )
					        		            return CheckState.Checked;				
		            else if ( node.CheckedState == CheckState.Checked )					
			            return CheckState.Indeterminate;				
		            else 
			            return  CheckState.Unchecked;	// indeterminate becomes unchecked
	            }		
	            else if ( node.IsStyleCheckBox )
	            {
				            if (node.CheckedState == CheckState.Unchecked)
					            return CheckState.Checked;
				            return CheckState.Unchecked;	// checked becomes unchecked
	            }
		        else if ( node.IsStyleOptionButton )
		        {		
			        if ( node.CheckedState == CheckState.Checked )
				        return CheckState.Unchecked;
			        return  CheckState.Checked; 
		        }
                else
                {
                    return CheckState.Unchecked;
                }
            }
        }

		/// <summary>
		/// Returns the Override of the collection holding this node, or null if it has none. Level
		/// 0 uses the control's root Nodes. Deeper levels use the parent's Nodes. A detached node,
		/// or a deeper node without a parent, gives null.
		/// </summary>
		private Override GetNodesOverride()
		{
			if ( null == this.owningControl )
				return null;

			TreeNodesCollection ownerOfThisNode = null;

            if ( this.level == 0 )
                ownerOfThisNode = this.owningControl.Nodes;
            else
			{
				if ( null == this.parent )
					return null;

                ownerOfThisNode = this.parent.Nodes;
			}

			if ( ownerOfThisNode.HasOverride )
				return ownerOfThisNode.Override;

			return null;
		}

        internal bool HasActiveNodeAppearance
        {
            // True if any layer sets an Active appearance for nodes: the styling role (only when
            // UseStyleInfo is set), the node's Override, the collection's Override, the control's
            // Override or the level override. Order does not affect the result. For a detached
            // node, only its own Override is checked.
            get
            {
                UltraTreeRole role = this.owningControl != null ? this.owningControl.ComponentRole as UltraTreeRole : null;
                if ( role != null && role.UseStyleInfo && 
                    role.IsAppearanceSet( UltraTreeApplicationStylingRole.TreeNode, RoleState.Active ) )
                    return true;

                if ( this.HasOverride && this.Override.HasActiveNodeAppearance )
					return true;

				Override nodesOverride = this.GetNodesOverride();

                if ( nodesOverride != null && nodesOverride.HasActiveNodeAppearance )
					return true;

                if ( this.owningControl == null )
                    return false;

                if ( this.owningControl.HasOverride && this.owningControl.Override.HasActiveNodeAppearance )
                    return true;

                if ( this.owningControl.HasNodeLevelOverride( this.level ) && this.owningControl.NodeLevelOverrides[this.level].HasActiveNodeAppearance )
                    return true;

                return false;
            }
        }

        internal bool HasHotTrackingNodeAppearance
        {
            // Same layer-by-layer test as HasActiveNodeAppearance, with the HotTracking role state
            // and the hot-tracking appearance of each override.
            get
            {
                UltraTreeRole role = this.owningControl != null ? this.owningControl.ComponentRole as UltraTreeRole : null;
                if ( role != null && role.UseStyleInfo && 
                    role.IsAppearanceSet( UltraTreeApplicationStylingRole.TreeNode, RoleState.HotTracking ) )
                    return true;

                if ( this.HasOverride && this.Override.HasHotTrackingNodeAppearance )
					return true;

				Override nodesOverride = this.GetNodesOverride();

                if ( nodesOverride != null && nodesOverride.HasHotTrackingNodeAppearance )
					return true;

                if ( this.owningControl == null )
                    return false;

                if ( this.owningControl.HasOverride && this.owningControl.Override.HasHotTrackingNodeAppearance )
                    return true;

                if ( this.owningControl.HasNodeLevelOverride( this.level ) && this.owningControl.NodeLevelOverrides[this.level].HasHotTrackingNodeAppearance )
                    return true;

                return false;
            }
        }
    }
}
