using System;
using System.Runtime.Serialization;

using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;

using System.Drawing;

using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

using Infragistics.Win.DataBinding;
using Infragistics.Win.Layout;

using Infragistics.Win.UltraWinTree.ExpressionParsing;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;
using System.Diagnostics.CodeAnalysis;
using Infragistics.Win.CalcEngine;
using Infragistics.Win.Notifications;

namespace Infragistics.Win.UltraWinTree
{ 
	/// <summary>
	/// Represents a root or child node in an UltraTree.
	/// </summary>
    public partial class UltraTreeNode : Infragistics.Shared.KeyedSubObjectBase, System.Runtime.Serialization.ISerializable, System.ICloneable, System.IComparable, ISelectableItem, IDeserializationCallback, INotificationBadgeProvider 
    {
		#region Callbacks

		#region OnDeserialization

		void IDeserializationCallback.OnDeserialization( Object sender )
		{
			// Reattach this node's property-change handler to each deserialized sub-object so
			// their changes reach the node again. Any of them may be null if it was never created.
			if ( null != this.nodes )
				this.nodes.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			
			if ( null != this.overrideObj )
				this.overrideObj.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.leftImages )
				this.leftImages.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.rightImages )
				this.rightImages.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			
			// this ensures that the node will get updated when the layout gets
			// recalculated...
			//
			this.metricsVersion = 
                ( null != this.owningControl ) ? this.owningControl.MetricsVersion - 1 : 0;

			// Called last so derived classes see the handlers attached and the metrics version
			// already reset.
			this.OnDeserialization();
		}

		/// <summary>
		/// Called when the node is deserialized. Allows derived classes to distinguish between
		/// object construction and deserialization.
		/// </summary>
		protected virtual void OnDeserialization()
		{
		}

		#endregion // OnDeserialization

		#endregion // Callbacks

        #region Private/Internal Methods

		#region IsActivateable

		internal bool IsActivateable
		{
			get
			{
                // A node marked for deletion is never activatable, even if it is enabled and
                // visible.
                if (null != this.owningControl && this.owningControl.IsMarkedForDeletion(this))
                    return false;

				return
                    this.Enabled &&
                    this.VisibleResolved;
			}
		}

		#endregion // IsActivateable	
    
		#region GetActivateableSibling

		/// <summary>
		/// Walks in the given direction, skipping disabled, hidden and pending-deletion nodes.
		/// Returns null when no such sibling exists.
		/// </summary>
		internal UltraTreeNode GetActivateableSibling( NodePosition nodePosition )
		{
			UltraTreeNode sibling = null;


			// loop until we find a activateable sibling...
			//
			for ( sibling = this.GetSibling( nodePosition ); null != sibling; sibling = sibling.GetSibling( nodePosition ) )
			{
                if (sibling.IsActivateable)
				    return sibling;
			}

			return sibling;
		}

		#endregion // GetActivateableSibling

        #region CanBeSelected

		internal bool CanBeSelected( bool clearExistingSelection )
		{
			return this.CanBeSelected( clearExistingSelection, true );
		}

		internal bool CanBeSelected( bool clearExistingSelection, bool programmatic )
		{
			if ( null == this.owningControl)
				return false;

			SelectedNodesCollection selected = this.owningControl.SelectedNodes;

			// With cross-collection selection off and the existing selection kept, the node must
			// be in the same nodes collection as the first selected node. An empty selection
			// always passes.
			if ( ! clearExistingSelection
                && !this.owningControl.CanSelectAcrossCollections
				&& selected.Count != 0 
				&& selected[0].ParentNodesCollection != this.ParentNodesCollection )
				return false;

			// The selectability type below is recomputed whenever this node's version differs from
			// the control's CanBeSelectedVersion. The collection checks above and below it run on
			// every call regardless.
			int controlVersion = this.owningControl.CanBeSelectedVersion;

			if ( this.canBeSelectedVersion != controlVersion )
			{
				// A disabled node can never be selected. A hidden node can be selected only
				// programmatically, never by the user.
				if ( ! this.EnabledResolved
					|| ( !this.Visible && !programmatic ) )
				{
					this.cachedCanBeSelected = CanBeSelectedType.None;
				}
				else
				{
					SelectType selectionType = this.SelectionTypeResolved;

					if ( SelectType.None == selectionType )
						this.cachedCanBeSelected = CanBeSelectedType.None;
					else if ( SelectType.Extended == selectionType
                        || SelectType.ExtendedAutoDrag == selectionType )
						this.cachedCanBeSelected = CanBeSelectedType.Extended;
					else
						this.cachedCanBeSelected = CanBeSelectedType.Single;
				}
			}

			if ( CanBeSelectedType.None == this.cachedCanBeSelected )
				return false;
			else if ( CanBeSelectedType.Single == this.cachedCanBeSelected )
			{
				// Single-select nodes apply the same-collection rule even when cross-collection
				// selection is allowed. Extended nodes are accepted no matter which collection the
				// current selection is in.
				if ( clearExistingSelection
					|| 0 == selected.Count
					|| selected[0].ParentNodesCollection == this.ParentNodesCollection )
					return true;
				else
					return false;
			}
			else 
				return true;
		}
		#endregion // CanBeSelected
    
		#region SelectionTypeResolved

		/// <summary>
		/// The resolved type also determines whether the node selects as Single or Extended in
		/// CanBeSelected.
		/// </summary>
		internal SelectType SelectionTypeResolved
		{
			get
			{
				TreeNodesCollection tnc = this.ParentNodesCollection;
                Override nco = null != tnc && tnc.HasOverride ? tnc.Override : null;
                SelectType parentSelectType = null != nco ? nco.SelectionType : SelectType.Default;

                Override lco = null != this.owningControl && this.owningControl.HasNodeLevelOverride( this.level ) ? this.owningControl.NodeLevelOverrides[ this.level ] : null;
                SelectType levelSelectType = null != lco ? lco.SelectionType : SelectType.Default;

				SelectionBehavior selectionBehavior = this.owningControl != null ? this.owningControl.SelectionBehavior : SelectionBehavior.Default;

                // Since SelectionBehavior affects how the control merges with the node and level
                // Overrides, we can't just return the control-based setting if either or both of
                // the node or level overrides are set. We need to figure out resolved values
                // per override and only if those are set, then we should return the new values.
                if ( SelectionBehavior.Default != selectionBehavior )
                {
                    // Under a non-default SelectionBehavior, None from the collection Override, or
                    // None from the level when the collection is Default, still wins over the
                    // across-collections behaviours below.
                    if ( SelectType.None == parentSelectType || ( SelectType.Default == parentSelectType && SelectType.None == levelSelectType ) )
                        return SelectType.None;
                }

				// The across-collections behaviours force the type before any Override value other
				// than None is read.
				if ( SelectionBehavior.ExtendedAcrossCollections == selectionBehavior )
					return SelectType.Extended;
                else if (SelectionBehavior.ExtendedAutoDragAcrossCollections == selectionBehavior)
                    return SelectType.ExtendedAutoDrag;

				if ( SelectType.Default != parentSelectType )
					return parentSelectType;

                if ( SelectType.Default != levelSelectType )
					return levelSelectType;

                Override ovi = null != this.owningControl && this.owningControl.HasOverride ? this.owningControl.Override : null;
                SelectType controlSelectionType = null != ovi ? ovi.SelectionType : SelectType.Default;

                if ( SelectType.Default != controlSelectionType )
					return controlSelectionType;

				return SelectType.Single;
			}
		}

		#endregion // SelectionTypeResolved

		#region VerticalPositionVersion

		internal uint VerticalPositionVersion 
		{ 
			get { return this.verticalPositionVersion; }
			set { this.verticalPositionVersion = value; }            
		}

		#endregion // VerticalPositionVersion

		#region VisibleIndex

		// VisibleIndex
		internal int VisibleIndex
		{
			get
			{
				// Reading the index can rebuild the entire visible nodes array if it is dirty, so
				// callers pay that cost on the first read after a change.
				if (null != this.owningControl && this.owningControl.VisibleNodesManager.IsDirty)
				{
					this.owningControl.VisibleNodesManager.Reinitialize();
				}

				return this.visibleIndex;
			}
			set
			{
				this.visibleIndex = value;

				// Any index change invalidates the cached overall top. -1 forces it to be
				// recalculated.
				this.cachedOverallTop = -1;
			}
		}

		#endregion // VisibleIndex

		#region UIElement

        /// <summary>
        /// Returns a reference to the node element associated with this node. 
        /// Null if no instance is associate with the node. 
        /// </summary>
        /// <remarks>
        /// <p class="body">The UIElement property returns a reference to the element that displays this node. If no element is currently associated with the node, null is returned.</p>
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TreeNodeUIElement UIElement
        {
            get
            {
                UltraTreeUIElement uiElement = null != owningControl ? owningControl.UIElement : null;

                // Get the node elements from the Node area element
                //
                NodeClientAreaUIElement nodeClientArea = null != uiElement ? 
                    uiElement.NodeClientAreaUIElement : null;

                if (null == nodeClientArea)
                    return null;

                return nodeClientArea.GetNodeElement(this);
            }
        }
		
		#endregion // UIElement

		#region IsFirstViewableNode

		internal bool IsFirstViewableNode
		{
			get
			{
				// Reading VisibleIndex may reinitialize the visible nodes array.
				return null != this.owningControl && 0 == this.VisibleIndex;
			}
		}

		#endregion // IsFirstViewableNode

		#region IsLastViewableNode

		internal bool IsLastViewableNode
		{
                    get
                    {
                        if ( null == this.owningControl )
                            return false;

                        // The last entry in the visible nodes array. A node without a control is
                        // never last.
                        return this.VisibleIndex == this.owningControl.VisibleNodesArray.Count - 1;
                    }
		}

		#endregion // IsLastViewableNode

		#region IsLastVisibleSibling

		internal bool IsLastVisibleSibling
		{
			get
			{
				if ( this.IsLastViewableNode )
					return true;

                // -1 means the node is not in the visible nodes array.
                if ( -1 == this.VisibleIndex ) // i.e. this node is not visible
					return false;

                if ( null != this.owningControl )
                {
                    // A node outside the viewable area is never treated as the last visible
                    // sibling.
                    if ( this.VerticalPosition < this.owningControl.ViewableArea.Top 
                        || this.VerticalPosition > this.owningControl.ViewableArea.Bottom )
                        return false;

                    // now loop over the following siblings; a visible one that starts above
                    // the bottom of the viewable area means we are not the last sibling...
                    //
                    UltraTreeNode sibling = null;
                    int bottom = this.owningControl.ViewableArea.Bottom;

                    // Root nodes have no shared parent collection here, so the rest of the visible
                    // array is scanned. Any later root-level node means this one is not last.
                    if ( 0 == this.level )
                    {
                        for ( int i = this.VisibleIndex + 1; i < this.owningControl.VisibleNodesArray.Count; i++ )
                        {
                            sibling = this.owningControl.VisibleNodesArray[i] as UltraTreeNode;

                            if ( sibling.Level == this.level )
                                return false;
                        }

                        return true;
                    }

                    if ( this.ParentNodesCollection.Count == 1 )
                        return true;

                    // The first visible later sibling decides. Above the viewable bottom means not
                    // last, below it means last. A sibling exactly at the bottom is skipped and
                    // the scan continues.
                    for ( int i = this.Index + 1; i < this.ParentNodesCollection.Count; i++ )
                    {
                        sibling = this.ParentNodesCollection[i];

                        if ( -1 != sibling.VisibleIndex )
                        {
                            if ( sibling.VerticalPosition < bottom )
                                return false;
                            else if ( sibling.VerticalPosition > bottom )
                                return true;
                        }
                    }

                    return true;
                }

                return false;
			}
		}

		#endregion // IsLastVisibleSibling

		#region IsFirstVisibleNodeInIsland

		internal bool IsFirstVisibleNodeInIsland
		{
			get
			{
				int topNodeVisibleIndex = 
                    null != this.owningControl && null != this.owningControl.TopNode ? 
                    this.owningControl.TopNode.VisibleIndex : 0;

				return this.IsFirstVisibleNodeInIslandHelper( topNodeVisibleIndex );
			}
		}

		/// <summary>
		/// True when this node is the top node, when the node shown just before it is at another
		/// level, or, in free-form view, when that preceding node has its own column set with
		/// columns.
		/// </summary>
		internal bool IsFirstVisibleNodeInIslandHelper( int topNodeVisibleIndex )
		{
			if ( null == this.owningControl 
				|| this.owningControl.VisibleNodesArray.Count == 0 )
				return false;

			int currentVisibleIndex = this.VisibleIndex;


			//	- node directly preceding (visibility wise) this node is at a different level
			//	- all nodes between the current node and the top node are at a different level
			//
			UltraTreeNode previousNode = 
                currentVisibleIndex > 0 ? 
                this.owningControl.VisibleNodesArray[ currentVisibleIndex - 1 ] as UltraTreeNode : 
                null;

			bool isFirstNodeInIsland = false;

			if ( null != previousNode )
			{
				// immediately preceding node has a different level
				//
				if ( previousNode.Level != this.Level )
					isFirstNodeInIsland = true;
				else
				{
					for ( int i = topNodeVisibleIndex; i < currentVisibleIndex; i++ )
					{
						UltraTreeNode node = this.owningControl.VisibleNodesArray[ i ] as UltraTreeNode;
					
						// A node between the top node and this node is at the same level
						//
						if ( node.Level == this.Level )
						{
							isFirstNodeInIsland = false;
							break;
						}
					}
				}
			}				

			if ( currentVisibleIndex == topNodeVisibleIndex ||
                 isFirstNodeInIsland )
                return true;

            if ( this.owningControl.IsViewStyleFreeForm 
                && null != previousNode 
                && previousNode.HasOverride
                && previousNode.Override.HasColumnSet
                && previousNode.Override.ColumnSet.HasColumns )
                return true;

            return false;
		}

		#endregion // IsFirstVisibleNodeInIsland

		#region IsLastVisibleNodeBeforeNewIsland

		internal bool IsLastVisibleNodeBeforeNewIsland
		{
			get
			{
				if ( null == this.owningControl
					|| this.owningControl.VisibleNodesArray.Count == 0 
					|| this.IsLastViewableNode )
					return false;

				if ( !this.Visible )
					return false;

				int currentVisibleIndex = this.VisibleIndex;

				//	- node directly following (visibility wise) this node is at a different level
				//
				UltraTreeNode nextNode = 
                    this.owningControl.VisibleNodesArray[ currentVisibleIndex + 1 ] as UltraTreeNode;

				if ( null == nextNode )
					return true;
                        
                // If the next node is not at this node's level then this is 
                // the last node before a new island, so just return true
                //
                if ( nextNode.Level != this.Level ||
                    this.DisplayColumnSetResolved != nextNode.DisplayColumnSetResolved )
                    return true;

                // In free-form view two adjacent nodes that each carry their own column set are
                // always in separate islands.
                if ( this.owningControl.IsViewStyleFreeForm
                    && this.HasOverride
                    && this.Override.HasColumnSet
                    && nextNode.HasOverride
                    && nextNode.Override.HasColumnSet )
                    return true;
		
				return false;

			}
		}

		#endregion // IsLastVisibleNodeBeforeNewIsland

        #region OnReAddedToCollection

        internal void OnReAddedToCollection(KeyedSubObjectsCollectionBase collection)
        {
			// A node re-added to a collection goes through the same steps as a first add.
			this.OnAddedToCollection(collection);
		}

		#endregion // OnReAddedToCollection 

		#region IsLastViewableSibling

		internal bool IsLastViewableSibling
		{
			get
			{
                TreeNodesCollection parentColl = this.ParentNodesCollection;

                if ( null == parentColl )
                    return false;

                int visibleIndex = this.VisibleIndex;

                // If the visible nodes manager is initializing, don't bother re-verifying
                // the visible nodes array. Instead determine whether we are the last
                // visible sibling by looking foward.
                // 
                if (null != this.owningControl && this.owningControl.VisibleNodesManager.IsInitializing)
                {
                    int count = parentColl.Count;
                    int index = this.Index;

                    if (index < count - 1)
                    {
                        // Loop over all the nodes after us in our parent nodes collection to see
                        // if any of them are visible. If we find one, then we are not the last
                        // visible sibling
                        // 
                        for (int i = index + 1; i < count; i++)
                        {
                            UltraTreeNode sibling = parentColl[i];

                            if (sibling.visible)
                                return false;
                        }
                    }

                    return true;
                }

                // Loop over all the nodes after us in our parent nodes collection to see
                // if any of them are visible. If we find one, then we are not the last
                // visible sibling
                // 
                for (int i = this.Index + 1, count1 = parentColl.Count; i < count1; i++)
                {
                    // Reads siblings and their visibleIndex field directly so the scan does not
                    // trigger verification or reinitialization. A later sibling with an index at
                    // or after this one means it is still shown below us.
                    if (parentColl.GetNodeWithoutVerification(i).visibleIndex >= visibleIndex)
                        return false;
                }

                return true;
            }
		}

		#endregion // IsLastViewableSibling

        #region EditorResolved

        /// <summary>
        /// Read-only. Returns an editor object which will be used for in-place editing.
        /// </summary>
        /// <remarks>
        /// <p class="body">The EditorResolved property returns EmbeddableEditorBase objects that determines the EmbeddableEditorBase object to be used 
		/// for in-place editing when the user attempts to edit the node. If null is returned, then a suitable 
		/// <a href="UltraWinEditors.EmbeddableEditorBase.html">EmbeddableEditorBase</a> instance is used.</p>
		/// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EmbeddableEditorBase EditorResolved
        {
            get
            {
                // No editor is returned when editor use resolves to false, even if an Override
                // supplies one.
                if (!this.UseEditorResolved)
                    return null;

                EmbeddableEditorBase editor = null;

                // Resolution order is node Override, nodes-collection Override, level Override,
                // the control's editor, and then the control's default editor. Without a control,
                // only the first two are tried.
                if (this.HasOverride)
                {
                    editor = this.overrideObj.EditorResolved;

                    if (null != editor)
                        return editor;
                }

                Override lco = this.GetNodesOverride();

                if (null != lco)
                {
                    editor = lco.EditorResolved;

                    if (null != editor)
                        return editor;
                }

                if (null == this.owningControl)
                    return null;

                if (this.owningControl.HasNodeLevelOverride(this.level))
                {
                    editor = this.owningControl.NodeLevelOverrides[this.level].EditorResolved;

                    if (null != editor)
                        return editor;
                }

                editor = this.owningControl.EditorResolved;

                if (null != editor)
                    return editor;

                return this.owningControl.DefaultEditor;
            }
        }

        #endregion // EditorResolved

        #region NodeSpacingBeforeResolved

        /// <summary>
        /// Returns the extra space added before this node.
        /// </summary>
        /// <remarks>
        /// <p class="body">The NodeSpacingBeforeResolved property returns an integer containing the spacing in pixels between previous nodes and this node. If no spacing has been allocated higher in the tree, then 0 will be returned.</p>
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int NodeSpacingBeforeResolved
        {
            get
            {
                // Only values explicitly set on an Override count, searching node, nodes
                // collection, level, then control. If none is set, 0 is returned.
                if (this.HasOverride &&
                    this.overrideObj.ShouldSerializeNodeSpacingBefore())
                    return this.overrideObj.NodeSpacingBefore;

                Override o = this.GetNodesOverride();

                if (null != o && o.ShouldSerializeNodeSpacingBefore())
                    return o.NodeSpacingBefore;

                if (null != this.owningControl)
                {
                    if (owningControl.HasNodeLevelOverride(level) &&
                        this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeNodeSpacingBefore())
                        return this.owningControl.NodeLevelOverrides[this.level].NodeSpacingBefore;

                    if (this.owningControl.HasOverride && this.owningControl.Override.ShouldSerializeNodeSpacingBefore())
                        return this.owningControl.Override.NodeSpacingBefore;
                }

                return 0;
            }
        }

        #endregion // NodeSpacingBeforeResolved

        #region NodeSpacingAfterResolved

        /// <summary>
        /// Returns the extra space added after this node.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int NodeSpacingAfterResolved
        {
            get
            {
                // We need to adjust the after node spacing so that the text bounds are re-calculated 
                // at odd pixel boundaries. The text bounds are centered within the NodeSpacing. If
                // the size of the text and the spacing are both odd, then there is no issue with
                // correct alignment of the text.  There is, however, a problem if the text has an
                // even height and the spacing does as well.  The text ends up to get aligned on a
                //.5 pixel boundary, and with editing elements (textboxes & maskededit boxes) this is
                // not handled well during paint, causing the first line of text to appear cut off.
                //
                int afterNodeSpacing = this.NodeSpacingAfterResolvedRaw;
                
                int totalNodeHeight = this.NodeSpacingBeforeResolved + this.ItemHeightResolved + afterNodeSpacing;

                // Worked example: before 2, item height 16, after 3 gives 21, which is odd, so
                // after becomes 4 and the total is 22. With before 2, item 17, after 3 the total
                // is already 22 and after stays 3. The adjustment always leaves the full node
                // height even.
                if (totalNodeHeight % 2 > 0)
                    afterNodeSpacing++;

                return afterNodeSpacing;
            }
        }

        #endregion // NodeSpacingAfterResolved	

        #region MaxLabelHeightResolved

        /// <summary>
        /// Read-only. Returns the maximum allowable height
        /// until text wraps onto a new line. Overrides the UltraTreeOverride.MaxLabelHeight property.
        /// 0 means unlimited height.
        /// </summary>
        /// <remarks>
        /// <p class="body">The MaxLabelHeightResolved property returns an integer containing the maximum node height in pixels. If the node is larger than this length, the text will wrap to a new line. Using 0 as the value will remove the node height limit.</p>
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int MaxLabelHeightResolved
        {
            get
            {
                // Same order as the spacing properties. An explicit 0 at a nearer level still ends
                // the search and means unlimited.
                if (this.HasOverride && this.overrideObj.ShouldSerializeMaxLabelHeight())
                    return this.overrideObj.MaxLabelHeight;

                Override o = this.GetNodesOverride();

                if (null != o && o.ShouldSerializeMaxLabelHeight())
                    return o.MaxLabelHeight;

                if (null != this.owningControl)
                {
                    if (this.owningControl.HasNodeLevelOverride(level) &&
                        this.owningControl.NodeLevelOverrides[level].ShouldSerializeMaxLabelHeight())
                        return this.owningControl.NodeLevelOverrides[level].MaxLabelHeight;

                    if (this.owningControl.HasOverride && this.owningControl.Override.ShouldSerializeMaxLabelHeight())
                        return this.owningControl.Override.MaxLabelHeight;
                }

                return 0;
            }
        }

        #endregion // MaxLabelHeightResolved

        #region MaxLabelWidthResolved

        /// <summary>
        /// Read-only. Returns the maximum width of the node before text wraps onto a new line.
        /// Overrides the UltraTreeOverride.MaxLabelWidth property.
        /// 0 means unlimited width.
        /// </summary>
        /// <remarks>
        /// <p class="body">The MaxLabelWidthResolved property returns an integer containing the maximum node width in pixels. If the text inside the node is larger than this length, the text will wrap to a new line.</p>
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int MaxLabelWidthResolved
        {
            get
            {
                if (this.HasOverride && this.overrideObj.ShouldSerializeMaxLabelWidth())
                    return this.overrideObj.MaxLabelWidth;

                Override o = this.GetNodesOverride();

                if (null != o && o.ShouldSerializeMaxLabelWidth())
                    return o.MaxLabelWidth;

                if (null != this.owningControl)
                {
                    if (this.owningControl.HasNodeLevelOverride(level) &&
                        this.owningControl.NodeLevelOverrides[level].ShouldSerializeMaxLabelWidth())
                        return this.owningControl.NodeLevelOverrides[level].MaxLabelWidth;

                    if (this.owningControl.HasOverride && this.owningControl.Override.ShouldSerializeMaxLabelWidth())
                        return this.owningControl.Override.MaxLabelWidth;
                }

                return 0;
            }
        }

        #endregion // MaxLabelWidthResolved

        #region MultilineResolved

        /// <summary>
        /// Indicates whether to use multiline style for the specified node.
        /// </summary>
        /// <remarks>
        /// <p class="body">The MultilineResolved property returns a boolean flag specifying whether the node will display wrapped text in a multiline style.</p>
		/// <p class="body">The value is resolved from the node's Override, the nodes collection's Override, the level Override and the control's Override, in that order. If none of them sets the multiline style, false is returned.</p>
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool MultilineResolved
        {
            get
            {
                // The nearest explicit setting wins. Any explicit value other than True, including
                // False, yields false without looking further up.
                if (this.HasOverride && this.overrideObj.ShouldSerializeMultiline())
                    return (true == (this.overrideObj.Multiline == DefaultableBoolean.True));

                Override o = this.GetNodesOverride();

                if (null != o && o.ShouldSerializeMultiline())
                    return (true == (o.Multiline == DefaultableBoolean.True));

                if (null != this.owningControl)
                {
                    if (this.owningControl.HasNodeLevelOverride(this.level) &&
                        this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeMultiline())
                        return ( true == ( this.owningControl.NodeLevelOverrides[ this.level ].Multiline == DefaultableBoolean.True ) );

                    if (this.owningControl.HasOverride && this.owningControl.Override.ShouldSerializeMultiline())
                        return ( true == ( this.owningControl.Override.Multiline == DefaultableBoolean.True ) );
                }

                return false;
            }
        }

        #endregion // MultilineResolved

        #region UseEditorResolved

        /// <summary>
        /// Indicates whether an editor will be used for in-place editing.
        /// </summary>
        /// <remarks>
        /// <p class="body">The UseEditorResolved property returns a boolean value specifying whether the current node will use an editor for in-place editing when the user attempts to edit the node.</p>
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool UseEditorResolved
        {
            get
            {
                // Since we're always the editor owner, we wouldn't want to show the 
                // editor at design time when on the node property editor.
                // 
                if (this.owningControl != null && this.owningControl.IsOnNodePropertyEditor)
                    return false;

                bool editorFound = false;
                
                // The first explicit UseEditor setting, searching from the node upward, decides
                // outright. An editor found lower down only counts when no level sets UseEditor.
                if (this.HasOverride)
                {
                    if (this.overrideObj.ShouldSerializeUseEditor())
                    {
                        if (this.overrideObj.UseEditor == DefaultableBoolean.True)
                            return true;
                        else
                            return false;
                    }
                    else if (!editorFound && null != this.overrideObj.EditorResolved)
                        editorFound = true;
                }

                Override o = this.GetNodesOverride();

                if (null != o)
                {
                    if (o.ShouldSerializeUseEditor())
                    {
                        if (o.UseEditor == DefaultableBoolean.True)
                            return true;
                        else
                            return false;
                    }
                    else if (!editorFound && null != o.EditorResolved)
                        editorFound = true;
                }

                if (null == this.owningControl)
                    return false;


                if (this.owningControl.HasNodeLevelOverride( this.level ))
                {
                    if (this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeUseEditor())
                    {
                        if (this.owningControl.NodeLevelOverrides[this.level].UseEditor == DefaultableBoolean.True)
                            return true;
                        else
                            return false;
                    }
                    else if (!editorFound && null != this.owningControl.NodeLevelOverrides[this.level].EditorResolved)
                        editorFound = true;
                }
				
                if (this.owningControl.HasOverride)
                {
                    if (this.owningControl.Override.ShouldSerializeUseEditor())
                    {
                        if (this.owningControl.Override.UseEditor == DefaultableBoolean.True)
                            return true;
                        else
                            return false;
                    }
                    else if (!editorFound && null != this.owningControl.Override.EditorResolved)
                        editorFound = true;
                }

                // An ink provider on the control turns editor use on even when no Override
                // supplies an editor.
                if ( null != this.owningControl.UIElement.GetInkProvider() )
                    return true;

                return editorFound;
            }
        }

        #endregion // UseEditorResolved

        #region ShowEditorButtonsResolved

        /// <summary>
        /// Indicates whether an editor button is displayed when an editor is being used for in-place editing.
        /// </summary>
        /// <remarks>
        /// <p class="body">The ShowEditorButtonsResolved property returns an enumeration used to specify whether UltraDropDown editors display buttons when the editor is for in-place editing. The different options include: 'Active', 'ActiveAndHotTracked', 'HotTracked', 'Always' or 'LabelEditOnly'.</p>
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ShowEditorButtons ShowEditorButtonsResolved
        {
            get
            {
                // If nothing sets the value, or the node has no control, LabelEditOnly is used.
                if (this.HasOverride && this.overrideObj.ShouldSerializeShowEditorButtons())
                    return this.overrideObj.ShowEditorButtons;

                Override o = this.GetNodesOverride();

                if (null != o && o.ShouldSerializeShowEditorButtons())
                    return o.ShowEditorButtons;

                if (null != this.owningControl)
                {
                    if (this.owningControl.HasNodeLevelOverride(this.level) &&
                        this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeShowEditorButtons())
                        return this.owningControl.NodeLevelOverrides[this.level].ShowEditorButtons;

                    if (this.owningControl.HasOverride && this.owningControl.Override.ShouldSerializeShowEditorButtons())
                        return this.owningControl.Override.ShowEditorButtons;
                }

                return ShowEditorButtons.LabelEditOnly;
            }
        }

        #endregion // ShowEditorButtonsResolved

        #region ShowEditorButtonsNow

        internal bool ShowEditorButtonsNow
        {
            get
            {
                // Resolve the setting from the editor
                //
                switch (this.ShowEditorButtonsResolved)
                {
                    case ShowEditorButtons.Active:
                        if (this.IsActive)
                            return true;
                        break;

                    case ShowEditorButtons.ActiveAndHotTracked:
                        if (this.IsActive || this.IsHotTracking)
                            return true;
                        break;

                    case ShowEditorButtons.HotTracked:
                        if (this.IsHotTracking)
                            return true;
                        break;

                    case ShowEditorButtons.Always:
                        return true;
                }

                return this.IsEditing;
            }
        }

        #endregion // ShowEditorButtonsNow

        #region MultilineCached

		internal bool MultilineCached
		{
			get { return this.multilineCached; }
		}

		#endregion // MultilineCached

		#region TextToRender

		internal string TextToRender 
		{
			get 
			{
				string s = this.Text;

				// If this guy has multiline style, then we need to use the raw text.
				// Otherwise in singleline if there are chr(13) characters in the text,
				// display only the first row.
				//
				if ( !this.multilineCached )
				{
					// When the Text property is not the source, the cached first line is dropped
					// and recomputed on every read, so it cannot go stale against a different text
					// source.
					if ( !this.ShouldUseTextProperty )
						this.singleLineText = null;

					if ( null == this.singleLineText )
					{
						// Find the first EOL.
						//
						int eolIndex = s.IndexOf( '\n' );
						if ( eolIndex >= 0 )
						{
							// A "\r\n" pair ends the line at the '\r', so the carriage return
							// never reaches the rendered text. For "ab\r\ncd", eolIndex is 3,
							// steps back to 2, and "ab" is cached. Text starting with '\n' yields
							// an empty line.
							if ( eolIndex > 0 && '\r' == s[ eolIndex - 1 ]  )
								eolIndex--;

							this.singleLineText = s.Substring( 0, eolIndex );
						}
						else
							this.singleLineText = s;
					}

					s = this.singleLineText;
				}

				return s;
			}			
		}

		#endregion // TextToRender

		#region ShowTooltipIfNeeded

		/// <summary>
		/// Returns true only when a tooltip was actually shown for this node.
		/// </summary>
		internal bool ShowTooltipIfNeeded()
		{
			if ( null == this.owningControl )
				return false;

            // Make sure the node is not in edit mode
            //
            if ( null != this.owningControl.ActiveNode && this.owningControl.ActiveNode.IsEditing )
                return false;

			// Cells display their own tool tips.
			//
			if ( this.DisplaysCells )
				return false;

            TreeNodeUIElement element = this.UIElement;

            if ( null == element )
                return false;

			// Find any embeddable element below a node element.
			// 
			UIElement labelElement = element.GetDescendant( typeof( NodeTextUIElement ) );
			// Falls back to an embeddable editor element when the node has no plain text element.
			if ( null == labelElement )
				labelElement = element.GetDescendant( typeof( EmbeddableUIElementBase ) );

            if ( null == labelElement )
                return false;

            Rectangle labelBounds = labelElement.Rect;

			int maxLabelWidth = 0;

			Size unconstrainedTextSize = this.UnconstrainedTextSize;

			// If Multiline is enabled then init the label size with the information
			// we gathered with the initial string measurement...
			//
			if ( this.multilineCached )
			{
				// In multiline mode, label bounds grow to the wrapped text size. If there is no
				// width limit, or the limit is at least as wide as the single-line text, the full
				// single-line size is used.
				maxLabelWidth = this.MaxLabelWidthResolved;

				// Update the size of the label not to exceed the unconstrained text size if 
				// that it is less than the maximum label width.
				// 
				labelBounds.Height = Math.Max( this.constrainedTextSize.Height, labelBounds.Height );
				labelBounds.Width = Math.Max( this.constrainedTextSize.Width, labelBounds.Width );
				if ( 0 == maxLabelWidth || maxLabelWidth >= unconstrainedTextSize.Width )
					labelBounds.Size = unconstrainedTextSize;
			}
			// Otherwise, we've already calculated the unconstrained label size because
			// we can't reformat it - just use it...
			//
			else
				labelBounds.Size = unconstrainedTextSize;

			// If we've already displayed the entire text in the tooltip, then there is no
			// need for a tooltip. This can happen if cached single line text and the original
			// text have the same lengths, which can happen if the text has no EOLs.
			//
			if ( this.singleLineText == null || this.singleLineText.Equals( this.Text ) )
			{
				Rectangle viewableArea = this.owningControl.ViewableArea;

				// If the ViewableArea contains the unconstrained text size, then we don't need a tooltip.
                //
                if ( viewableArea.Contains( labelBounds ) )
                {
                    if ( labelElement.Rect.Contains( labelBounds ) )
						return false;
				}
			}

            // Convert from view to screen relative coordinates
            //
            Point pt = labelBounds.Location;

            // Convert from tree to screen coordinates
            pt = owningControl.PointToScreen( pt );

			if ( labelElement is NodeTextUIElement                       
				|| this.owningControl.DisplayStyleResolved == UltraTreeDisplayStyle.WindowsVista )
			{
				pt.Offset( -2, -1 );

                this.owningControl.ToolTip.ToolTipText = this.Text;
                // Records this node as the owner of the tip being shown.
                this.owningControl.ShowingTipForNode  = this;

                switch ( owningControl.DisplayStyleResolved )
                {
                    case UltraTreeDisplayStyle.Standard:
                        ShowToolTipStandard(labelBounds, maxLabelWidth, pt);
                        break;
                    case UltraTreeDisplayStyle.WindowsVista:
                        ShowToolTipWindowsVista(labelBounds, maxLabelWidth, pt);
                        break;
                    case UltraTreeDisplayStyle.Default:
                    default:
                        ShowToolTipStandard(labelBounds, maxLabelWidth, pt);
                        break;
                }

				return true;
			}

			// At the moment we are just going to show a tip for embeddable editors
			//
			EmbeddableEditorBase editor = this.EditorResolved;

			// Non-text elements get a tip only when an editor resolves for the node.
			if ( null == editor )
				return false;

			labelBounds = labelElement.DrawingRect;

			this.owningControl.ShowingTipForNode = this;

			this.owningControl.ToolTip.Show( new Rectangle( pt, Size.Empty )
				, true, true, true, Rectangle.Empty, false, false
				, editor, this.owningControl.EditorOwner, this.owningControl.ToolTip, false, maxLabelWidth );

			return true;
		}

		#endregion // ShowTooltipIfNeeded

		#region UnconstrainedTextSize

		private Size UnconstrainedTextSize
		{
			get
			{
				// The measurement is cached until the size is reset to empty. It uses the
				// label-edit appearance if the node was editing when measured, and that result
				// then sticks.
				if ( this.unconstrainedTextSize.IsEmpty )
				{
					Graphics graph = TreeUtils.GetCachedGraphics( this.owningControl );

                    AppearanceData appearanceData = new AppearanceData();

                    AppearancePropFlags requestedFlags = (AppearancePropFlags)0x3E00008;

                    if (this.IsEditing)
                        this.ResolveLabelEditAppearance(ref appearanceData, ref requestedFlags);
                    else
					    this.ResolveAppearance(ref appearanceData, ref requestedFlags);

					Font font = this.owningControl.Font;

                    Font copyFont = null;

                    // If the appearance has font data, create the resolved font and
                    // measure with it.
                    if (appearanceData.HasFontData)
                    {
                        // The resolved font copy is owned here and disposed after measuring. The
                        // control's own font is never disposed.
                        copyFont = appearanceData.CreateFont(font);
                        if (copyFont != null)
                        {
                            font = copyFont;
                        }
                    }
                    
					this.unconstrainedTextSize 
						= CalculateLabelSize( graph, font, this.Text, true, false, 0, 0, false );

                    if (copyFont != null)
                    {
                        copyFont.Dispose();
                    }

					// The cached graphics object must be released on every measurement, or the
					// next caller may not get it.
					TreeUtils.ReleaseCachedGraphics( this.owningControl, graph );
				}

				return this.unconstrainedTextSize;
			}
		}

		#endregion // UnconstrainedTextSize

        #region AllowCopyResolved

        /// <summary>
        /// Callback from clipboard operations to determine if we
        /// should allow the node to be copied.
        /// </summary>
        [LocalizedDescription("LD_UltraTreeNodeTypeConverter_P_AllowCopyResolved")]
        [LocalizedCategory("LC_Behavior")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AllowCopyResolved
        {
            get
            {
                // A node that is bound, or has a bound descendant, can never be copied, whatever
                // the Overrides say.
                if (this.IsBoundOrHasBoundDescendant)
                    return false;

                if (this.HasOverride && this.overrideObj.ShouldSerializeAllowCopy())
                {
                    if (this.overrideObj.AllowCopy == DefaultableBoolean.True)
                        return true;
                    else
                        return false;
                }
                Override o = this.GetNodesOverride();
                if (null != o && o.ShouldSerializeAllowCopy())
                {
                    if (o.AllowCopy == DefaultableBoolean.True)
                        return true;
                    else
                        return false;
                }

                // After the node, collection and level Overrides, the control decides. Without a
                // control the answer is false.
                if (null != this.owningControl && this.owningControl.HasNodeLevelOverride(this.level))
                {
                    if (this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeAllowCopy())
                    {
                        if (this.owningControl.NodeLevelOverrides[this.level].AllowCopy == DefaultableBoolean.True)
                            return true;
                        else
                            return false;
                    }
                }

                return (null != this.owningControl && this.owningControl.AllowCopyResolved);

            }
        }

        #endregion // AllowCopyResolved

        #region AllowCutResolved

        /// <summary>
        /// Callback from clipboard operations to determine if we
        /// should allow the node to be cut.
        /// </summary>
        [LocalizedDescription("LD_UltraTreeNodeTypeConverter_P_AllowCutResolved")]
        [LocalizedCategory("LC_Behavior")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AllowCutResolved
        {
            get
            {
                // Bound nodes and nodes with bound descendants can never be cut. The rest mirrors
                // AllowCopyResolved.
                if (this.IsBoundOrHasBoundDescendant)
                    return false;

                if (this.HasOverride && this.overrideObj.ShouldSerializeAllowCut())
                {
                    if (this.overrideObj.AllowCut == DefaultableBoolean.True)
                        return true;
                    else
                        return false;
                }
                Override o = this.GetNodesOverride();
                if (null != o && o.ShouldSerializeAllowCut())
                {
                    if (o.AllowCut == DefaultableBoolean.True)
                        return true;
                    else
                        return false;
                }

                if (null != this.owningControl && this.owningControl.HasNodeLevelOverride(this.level))
                {
                    if (this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeAllowCut())
                    {
                        if (this.owningControl.NodeLevelOverrides[this.level].AllowCut == DefaultableBoolean.True)
                            return true;
                        else
                            return false;
                    }
                }

                return (null != this.owningControl && this.owningControl.AllowCutResolved);
            }
        }

        #endregion // AllowCutResolved

        #region DrawImageBackgroundResolved

		[LocalizedDescription("LD_UltraTreeNodeTypeConverter_P_DrawImageBackgroundResolved")]
		[LocalizedCategory("LC_Appearance")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]	
        public DefaultableBoolean DrawImageBackgroundResolved
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeDrawImageBackground( ) )
					return this.overrideObj.DrawImageBackground;

				Override nco = this.GetNodesOverride( );
				if ( null != nco && nco.ShouldSerializeDrawImageBackground( ) )
					return nco.DrawImageBackground;
				
				if ( null != this.owningControl )
				{
					// Past the level Override the control's resolved value decides. Without a
					// control the result is False.
					if ( this.owningControl.HasNodeLevelOverride( this.level )
						&& this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeDrawImageBackground( ) )
						return this.owningControl.NodeLevelOverrides[this.level].DrawImageBackground;
					else
						return this.owningControl.DrawImageBackgroundResolved;
				}

				return DefaultableBoolean.False;    
			}
		}

		#endregion // DrawImageBackgroundResolved

		#region HasExpandedNodeAppearance

		internal bool HasExpandedNodeAppearance
		{
			get
			{
                UltraTreeRole role = this.owningControl != null ? this.owningControl.ComponentRole as UltraTreeRole : null;
                // An application style appearance for the expanded state counts before any
                // Override. Any Override with one set makes this true, so the check order does not
                // affect the result.
                if ( null != role && role.UseStyleInfo &&
                    role.IsAppearanceSet( UltraTreeApplicationStylingRole.TreeNode, RoleState.Expanded ) )
                    return true;

                if ( this.HasOverride && this.Override.HasExpandedNodeAppearance )
                    return true;

                Override nco = this.GetNodesOverride();

                if ( null != nco && nco.HasExpandedNodeAppearance )
                    return true;

                if ( null != this.owningControl )
                {
                    if ( this.owningControl.HasOverride && this.owningControl.Override.HasExpandedNodeAppearance )
                        return true;

                    if ( this.owningControl.HasNodeLevelOverride( this.level )
                        && this.owningControl.NodeLevelOverrides[ this.level ].HasExpandedNodeAppearance )
                        return true;
                }

				return false;
			}
        }

		#endregion // HasExpandedNodeAppearance		
	
		#region HasSelectedNodeAppearance

		internal bool HasSelectedNodeAppearance
		{
			get
			{
                UltraTreeRole role = this.owningControl != null ? this.owningControl.ComponentRole as UltraTreeRole : null;
                // As with the expanded appearance, a styled selected state or any Override with a
                // selected appearance makes this true.
                if ( null != role && role.UseStyleInfo &&
                    role.IsAppearanceSet( UltraTreeApplicationStylingRole.TreeNode, RoleState.Selected ) )
                    return true;

                if ( this.HasOverride && this.Override.HasSelectedNodeAppearance )
				{
					return true;
				}

				// If any of the overrides has HasSelectedNodeAppearance set to true
				// then return true.

				Override nco = this.GetNodesOverride( );
				if ( null != nco && nco.HasSelectedNodeAppearance )
				{
					return true;
				}

				if ( null != this.owningControl )
				{
					if ( this.owningControl.HasOverride && this.owningControl.Override.HasSelectedNodeAppearance )
					{
						return true;
					}
					
					if ( this.owningControl.HasNodeLevelOverride( this.level ) 
						&& this.owningControl.NodeLevelOverrides[this.level].HasSelectedNodeAppearance )
					{
						return true;
					}
                }

				return false;
			}
		}

		#endregion // HasSelectedNodeAppearance		

		#region ClearIsEditingFlag

		internal void ClearIsEditingFlag()
		{
			// Only clears the flag. No edit-exit events or editor teardown happen here.
			this.editing = false;
		}

		#endregion // ClearIsEditingFlag
		
        #endregion // Private/Internal Methods
	}
}
