using System;
using System.Collections;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTree;
using System.Runtime.Serialization;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using Infragistics.Shared.Serialization;
using System.Drawing.Drawing2D;
using Infragistics.Win;
using System.Windows.Forms.Design;
using System.Runtime.Serialization.Formatters.Soap;
using System.Drawing.Design;
using System.ComponentModel.Design.Serialization;
using Infragistics.Win.Notifications;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;
using Infragistics.Win.Layout;
using System.Windows.Automation.Provider;
using System.Windows.Automation;

namespace Infragistics.Win.UltraWinTree
{
    /// <summary>
    /// An object representing a node in the ultratree.
    /// </summary>
	public partial class UltraTreeNode : KeyedSubObjectBase, System.Runtime.Serialization.ISerializable, ICloneable, IComparable, ISelectableItem, IDeserializationCallback, INotificationBadgeProvider
    {
        #region Private Members

		// AS 9/14/06 BR11246 - ScrollableTreeWidthEstimator
		internal static readonly Size MINIMUM_SIZE = new Size(4, 16);

        #endregion //Private Members

        #region Constants

        private static string GetDefaultText(UltraTree owningControl)
        {
            // Each call with a control consumes that control's next node index, so calling this
            // more than once skips numbers. Without a control, -1 stands in for "no index".
            int nextNodeIndex = owningControl != null ? owningControl.GetNextNodeIndexAndIncrement() : -1;
            // A negative index becomes an empty string rather than "-1", so the resource text is
            // formatted with an empty argument.
            string indexString = nextNodeIndex >= 0 ? nextNodeIndex.ToString() : string.Empty;

            string text = SR.GetString( "UltraTreeNode_DefaultText", indexString );
            return text;
        }

        #endregion Constants

        #region ShouldSerialize

        internal bool ShouldSerializeCellValue(UltraTreeNodeColumn column)
        {
            if (this.cellValues == null)
                return false;

            object value = this.GetCellValue(column);

            // A null cell value is treated as unset and is not serialized.
            if (null == value)
                return false;

            return true;
        }

        /// <summary>
        /// Cell values are serialized all or nothing. Bound nodes never serialize them, and a
        /// single key that is not a column or a value that is not safely serializable blocks the
        /// whole set.
        /// </summary>
        private bool ShouldSerializeCellValues()
        {
            if (this.cellValues == null || this.IsBound())
                return false;

            foreach (DictionaryEntry entry in this.cellValues)
            {
                UltraTreeNodeColumn column = entry.Key as UltraTreeNodeColumn;

                if (column == null)
                    return false;

                object value = entry.Value;

                if (value != null && !Infragistics.Shared.Serialization.Utils.IsSafelySerializable(value))
                    return false;
            }

            return true;
        }

        internal bool CanBeSelectedInAddRange
        {
            // MD 8/10/10 - TFS35003
            // There is no need to calculate this every time, because this is called O(n) to select a range of nodes which will
            // perfrom a O(n^2) operation each time.
            get
            {
                // The return value is discarded. The call fills cachedCanBeSelected, which is read
                // on the next line, so range selection does not recompute it for every node.
                this.CanBeSelected(false);

                // Only the Extended result allows the node to join a range selection.
                return this.cachedCanBeSelected == CanBeSelectedType.Extended;
            }
        }
        #endregion ShouldSerialize

        #region Public Properties

        #region NotificationBadgeText

        /// <summary>
        /// Gets or sets text in the notification badge.
        /// </summary>
        [Localizable(true)]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraTreeNode_P_NotificationBadgeText")]
        public string NotificationBadgeText
        {
            get { return this.notificationBadgeText; }
            set
            {
                // Assigning the same text again raises no property change notification.
                if (this.NotificationBadgeText != value)
                {
                    this.notificationBadgeText = value;

                    this.NotifyPropChange(PropertyIds.NotificationBadgeText);
                }
            }
        }

        /// <summary>
        /// Used to query whether or not we need to serialize the 'NotificationBadgeText' property.
        /// </summary>
        /// <returns>True if we need to serialize the property; False otherwise.</returns>
        /// <seealso cref="NotificationBadgeText"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected internal bool ShouldSerializeNotificationBadgeText()
        {
            // Null and empty text both count as the default and are not serialized.
            return !(string.IsNullOrEmpty(notificationBadgeText));
        }

        /// <summary>
        /// Resets the 'NotificationBadgeText' property to its default value.
        /// </summary>
        /// <seealso cref="NotificationBadgeText"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetNotificationBadgeText()
        {
            // Resetting sets null, which ShouldSerializeNotificationBadgeText treats like an empty
            // string.
            this.NotificationBadgeText = null;
        }
        #endregion //NotificationBadgeText

        #region GlyphPaddingResolved

        /// <summary>
        /// Returns the glyph padding for this node.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property applies to node level override and override objects.</p>
        /// </remarks>
        /// <seealso cref="UltraTreeNode.Override"/>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int GlyphPaddingResolved
        {
            // Precedence, from highest: node override, the nodes collection override, the
            // control's override for this level, the control's override, then 0. An override
            // counts only when it serializes a glyph padding value.
            get
            {
                // JAS v5.3 Tree SelectionIndicator Property 4/19/05
                //
                if (this.HasOverride && overrideObj.ShouldSerializeGlyphPadding())
                    return this.overrideObj.GlyphPadding;
                else
                {
                    Override o = GetNodesOverride();

                    if (o != null && o.ShouldSerializeGlyphPadding())
                        return o.GlyphPadding;
                    else
                    {
                        if (this.owningControl != null)
                        {
                            if (this.owningControl.HasNodeLevelOverride(level) &&
                                this.owningControl.NodeLevelOverrides[level].ShouldSerializeGlyphPadding())
                            {
                                return this.owningControl.NodeLevelOverrides[level].GlyphPadding;
                            }
                            else if (this.owningControl.HasOverride && this.owningControl.Override.ShouldSerializeGlyphPadding())
                            {
                                return this.owningControl.Override.GlyphPadding;
                            }
                        }

                        return 0;
                    }
                }   // JAS v5.3 Tree SelectionIndicator Property 4/19/05
            }   // end get
        }
        #endregion GlyphPaddingResolved

        #endregion Public Properties

        #region Internal Properties

        #region ShouldDrawSelected
        internal bool ShouldDrawSelected
        {
            get
            {
				// CDS 3/18/09 TFS15680 Changed logic to better match UltraTreeNodeOverrideSettingsUIElement.HasForeColor
				// The logic here was too simple as it did not take into account a situation where the !HideSelection would be true, but the node 
				// was no longer selected after the control had focus. 
				if (this.owningControl == null || this.Selected == false)
					return false;

				// A selected node draws as selected when HideSelection is off, or while the
				// control has focus. A node without a control, or one that is not selected, never
				// draws as selected.
				return !this.owningControl.HideSelection || this.owningControl.ContainsFocus == true;
            }
        }
        #endregion ShouldDrawSelected

        #endregion // Internal Properties

        #region CalcTargetHorizontalScrollPosition
        // JJD 8/8/01
        // Added helper function used to calculate the new target horizontal
        // scroll position if the active node's bounds were not currently
        // within the current scroll position.
        //
        private int CalcTargetHorizontalScrollPosition(bool leftOnly, bool includeChildNodes)
        {
            // viewableArea and myBounds are passed by ref to the overload below, which only reads
            // them.
            Rectangle viewableArea = this.owningControl.ViewableArea;

            // MD 10/24/07 - BR25123
            // The right extent should be calculated differently when child nodes are involved.
            UltraTreeNode lastVisibleChildNode = null;

            // MD 10/20/10 - TFS37825
            // Added an argument indicating wether to include child nodes.
            if (includeChildNodes && this.HasNodes)
                lastVisibleChildNode = this.nodes.LastVisibleNode;

            // rightExtent stays 0 unless a visible last child exists. The overload reads it only
            // in that case and otherwise uses this node's own right edge.
            int rightExtent = 0;
            if (lastVisibleChildNode != null)
                this.CalcAllDescendantsHeight(ref rightExtent);

            Rectangle myBounds = this.Bounds;
            int targetHorizontalScrollPosition = this.CalcTargetHorizontalScrollPosition(leftOnly, ref viewableArea, lastVisibleChildNode, rightExtent, ref myBounds);

            return targetHorizontalScrollPosition;
        }

        /// <summary>
        /// Returns the horizontal scroll position that brings this node into view. Example:
        /// viewable area 0..100, HScrollPosition 30, node at level 1 spanning 40..180. The right
        /// overshoot is 80 and the left distance is 40, so the node scrolls by the smaller value,
        /// 40, to position 70. That puts its left edge at the viewable left instead of scrolling
        /// past it.
        /// </summary>
        private int CalcTargetHorizontalScrollPosition(bool leftOnly, ref Rectangle viewableArea, UltraTreeNode lastVisibleChildNode, int rightExtent, ref Rectangle myBounds)
        {
            int scrollDistance = 0;

            // MD 10/24/07 - BR25123 
            // The right extent should be the right extent of the child elements, if there are any.
            int myOrChildrensRightExtent = (lastVisibleChildNode != null)
                ? rightExtent
                : myBounds.Right;

            int iCurHorzPos = this.owningControl.ScrollbarControl.HScrollPosition;
            int targetSpot;

            if (myBounds.Left < viewableArea.Left)
            {
                // A clipped left edge gives a negative distance. This branch takes priority over a
                // right-side overflow, and leftOnly does not suppress it.
                scrollDistance = myBounds.Left - viewableArea.Left;
            }
            else if (myOrChildrensRightExtent > viewableArea.Right && !leftOnly)
            {
                // MD 10/24/07 - BR25123 
                // We want to line up the line with the viewable area, so there must not be parts of the element clipped on the right or the left.
                scrollDistance = myOrChildrensRightExtent - viewableArea.Right;

                // Calculate the distance from the element's left to the viewable area's left.
                int centeringDistance = myBounds.Left - viewableArea.Left;

                // Take the smaller of the two distances above as the distance to travel to make the element visible.
                // If the element is longer than the viewable area, we don't want to scroll over the whole element
                // in order to just make the right side visible.
                scrollDistance = Math.Min( centeringDistance, scrollDistance );
            }

            // We don't want to scroll for level 0 nodes, because they overlap into the associated lines section.
            if (this.Level == 0)
            {
                // At level 0, any needed scroll snaps to position 0 rather than moving by the
                // computed distance. If no scroll is needed, the current position is kept.
                if (scrollDistance != 0)
                    targetSpot = 0;
                else
                    targetSpot = iCurHorzPos;
            }
            else if (scrollDistance > 0)
            {
                // A positive distance is clamped to the scrollbar maximum, so the target never
                // goes past the scrollable range.
                targetSpot = Math.Min(this.owningControl.ScrollbarControl.HorizontalScroll.Maximum, iCurHorzPos + scrollDistance);
            }
            else if (scrollDistance < 0)
            {
                // A negative distance is clamped to the scrollbar minimum for the same reason.
                targetSpot = Math.Max(this.owningControl.ScrollbarControl.HorizontalScroll.Minimum, iCurHorzPos + scrollDistance);
            }
            else
            {
                targetSpot = iCurHorzPos;
            }

            return targetSpot;
        }

        #endregion // CalcTargetHorizontalScrollPosition

        #region ShouldDrawRoundedBorders
        internal bool ShouldDrawRoundedBorders()
        {
            return ShouldDrawRoundedBorders( this.IsHotTracking );
        }

        internal bool ShouldDrawRoundedBorders( bool isHotTracking )
        {
            UltraTree ctrl = this.Control;

            if ( ctrl == null )
                return false;

            // Nodes that show columns never get rounded borders.
            if ( this.ShowColumnsResolved )
                return false;

            switch ( ctrl.DisplayStyleResolved )
            {
                case UltraTreeDisplayStyle.Standard:
                    return false;

                case UltraTreeDisplayStyle.WindowsVista:
                    // Rounded borders appear only in the WindowsVista display style, and then only
                    // while the node is hot tracked or drawn selected.
                    if ( isHotTracking || this.ShouldDrawSelected )
                        return true;
                    else
                        return false;

                default:
                    return false;
            }
        }
        #endregion ShouldDrawRoundedBorders

        #region ShowToolTipXX
        private void ShowToolTipStandard(Rectangle requiredRect, int maxWidth, Point point)
        {
            ToolTip toolTip = owningControl.toolTip;
            // The tooltip object is shared with the Windows Vista path, which sets a custom
            // border, image and styling. Those settings are reset here before every standard show.
            toolTip.BorderStyle = ToolTipBorderStyle.Default;
            toolTip.ToolTipImage = ToolTipImage.None;            
            toolTip.CustomToolTipImage = null;
            toolTip.UseAppStyling = true;           

            if (maxWidth == 0)
            {
                owningControl.ToolTip.Show(point);
            }
            else
            {
                // With a maximum width, the tooltip is sized to constrainedTextSize at the
                // required rectangle's location. A zero width shows it at the given point instead.
                Rectangle toolTipRectScreen = owningControl.RectangleToScreen(new Rectangle(requiredRect.Location, this.constrainedTextSize));
                toolTip.Show(toolTipRectScreen, maxWidth, true, true, true, Rectangle.Empty, false, false);
            }
        }

        private void ShowToolTipWindowsVista(Rectangle rect, int maxWidth, Point point)
        {
            // get the node element
            TreeNodeUIElement nodeElem = this.UIElement;

            // if we don't have the element, just bail
            if (null == nodeElem)
            {    
                // Without a node element, the rendered-clone tooltip cannot be built, so the
                // standard tooltip is shown.
                ShowToolTipStandard(rect, maxWidth, point);
                return;   
            }

            // find the element to use for the tooltip
            NodeSelectableAreaUIElement selectableArea = nodeElem.GetDescendant(typeof(NodeSelectableAreaUIElement)) as NodeSelectableAreaUIElement;

            // if we didn't get the element, just use the standard ttip
            if (null == selectableArea)
            {
                ShowToolTipStandard(rect, maxWidth, point);
                return;
            }

            // store the current text rectangle. we'll restore this later
            Rectangle origTextRect = this.TextRectangle;

            // we use a clone but we need to give it the parent and then draw the clone onto the graphics
            Graphics g = null;
            // The bitmap is created inside the try block, but the finally block does not dispose
            // it. After the try it becomes the tooltip's CustomToolTipImage, which is still
            // displayed after this method returns.
            Bitmap bmp = null;
            Matrix transform = null;
            try
            {
                // get the rectangle in client
                rect = selectableArea.Rect;

                // get the element that it should be added to
                UIElement parentOfClone = nodeElem.ControlElement;
               

                // create the clone
                NodeSelectableAreaUIElement clone = new NodeSelectableAreaUIElement(parentOfClone);
                // The clone is a separate element parented to the control element. Drawing it into
                // the bitmap does not go through the node's live element.
                clone.IsToolTipElement = true;
                clone.InitializeNode(this);
                clone.Rect = rect;


                // we need to verify child elements because the selectable area doesn't have the glpyh and stuff for superclass elements
                clone.VerifyChildElements();

                // create the bitmap - make it the size of the rect
                bmp = new Bitmap(rect.Width, rect.Height);
                g = Graphics.FromImage(bmp);

                // transform ourselves so we are now position 0,0
                transform = new Matrix(1, 0, 0, 1, -rect.X, -rect.Y);
                // With rect at (50,20) and size 120x18, the matrix maps client point (50,20) to
                // the bitmap's (0,0), so the clone draws at its client coordinates into a bitmap
                // of its own size. The rendering origin is set to the same point so brush patterns
                // line up with the on-screen drawing.
                g.RenderingOrigin = new Point(rect.X, rect.Y);
                g.Transform = transform;

                // JJD 8/3/05 - NA 5.3
                // Since the bitmap will have an opaque background we should pass in the
                // AlphaBlendMode.Disabled for the optional alphaBlendMode parameter
                clone.Draw(g, rect, true, Infragistics.Win.AlphaBlendMode.Disabled);
            }
            finally
            {
                if (null != g)
                    g.Dispose();

                if (null != transform)
                    transform.Dispose();

                // restore the text rectangle
                this.TextRectangle = origTextRect;
            }           

            // The tooltip is placed over the live selectable area's drawing rectangle, in screen
            // coordinates, so the rendered image covers the node where it sits.
            Rectangle toolTipRectScreen = owningControl.RectangleToScreen(selectableArea.DrawingRect);

            ToolTip toolTip = owningControl.toolTip;
            
            // The tooltip shows only the rendered bitmap: custom border, no text, no margin and no
            // application styling.
            toolTip.BorderStyle = ToolTipBorderStyle.Custom;
            toolTip.ToolTipText = string.Empty;
            toolTip.SetMargin(0, 0, 0, 0);
            toolTip.ToolTipImage = ToolTipImage.Custom;            
            toolTip.CustomToolTipImage = bmp;
            toolTip.UseAppStyling = false;

            toolTip.Show(toolTipRectScreen, false);
        }

        #endregion // ShowToolTipXX

        #region VerifyChildNodeCheckBoxSynchronization
        private void VerifyChildNodeCheckBoxSynchronization(HashSet<UltraTreeNode> affectedNodes)
        {
            if (this.IsSynchronizedCheckBox == false)
                return;

            // Only a checked or unchecked state is pushed down. An indeterminate node leaves its
            // children as they are.
            CheckState state = this.CheckedState;

            // CDS 3/12/09 TFS14944 added Indeterminate check, since it will never change a child node if set to indeterminate.
            if (CheckState.Indeterminate != state)
            {
                foreach (UltraTreeNode node in this.Nodes)
                {
                    // Only children whose resolved style is SynchronizedCheckBox follow the
                    // parent. Other child styles keep their own state.
                    if (node.GetNodeStyleResolved(false) == NodeStyle.SynchronizedCheckBox)
                    {
                        // A child is recorded as affected only when its state actually changes.
                        // The HashSet prevents duplicates when the same node is reached more than
                        // once.
                        if (node.CheckedState != state)
                        {
                            affectedNodes.Add(node);
                        }

                        // SetCheckState is called even for a child that already has the state, so
                        // the cascade still reaches that child's own descendants.
                        node.SetCheckState(state, affectedNodes, true, false);
                    }
                }
            }
        }
        #endregion VerifyChildNodeCheckBoxSynchronization

        #region VerifyParentNodeCheckBoxSynchronization
        internal void VerifyParentNodeCheckBoxSynchronization(HashSet<UltraTreeNode> affectedNodes)
        {
            if (this.IsSynchronizedCheckBox == false)
                return;

            // Only a synchronized parent is updated. A parent of another style stops the upward
            // cascade here.
            UltraTreeNode parentNode = this.Parent;

            if (parentNode != null && parentNode.IsSynchronizedCheckBox)
                parentNode.VerifyCheckBoxSynchronization(affectedNodes);
        }
        #endregion VerifyParentNodeCheckBoxSynchronization
        
        #region VerifyCheckBoxSynchronization
        internal void VerifyCheckBoxSynchronization(HashSet<UltraTreeNode> affectedNodes)
        {
            if (this.IsSynchronizedCheckBox == false)
                return;

            // The state is pulled up from the children. A null resolved state means no state is
            // derived from them, and this node is left unchanged.
            CheckState? resolvedState = this.Nodes.GetResolvedSynchronizedCheckState();

            if (resolvedState != null)
                this.SetCheckState(this.Nodes.GetResolvedSynchronizedCheckState().Value, affectedNodes, false, true);
        }

        /// <summary>
        /// Order of steps: first push this node's state down to synchronized children, then tell
        /// the owning collection about the change from originalCheckedState, then recompute the
        /// parent from its children. The collection is used rather than the parent so that root
        /// nodes are updated too.
        /// </summary>
        private void VerifyCheckBoxSynchronization(CheckState originalCheckedState, bool synchChildren, bool synchParent, HashSet<UltraTreeNode> affectedNodes)
        {
            if (this.IsSynchronizedCheckBox == false)
                return;

            if (synchChildren)
                this.VerifyChildNodeCheckBoxSynchronization(affectedNodes);

            var parentNodesCollection = this.ParentNodesCollection;

            if (parentNodesCollection != null)
            {
                // CDS 5/15/10 TFS29071 The parent node is irelevant here, we should be using the owning collection, since it may be a root node.
                // Here the parameter the collection that we own.  The synchronized check box state should be updated based on that state.
                parentNodesCollection.UpdateSynchronizedNodeCheckState(this, originalCheckedState);
            }

            if (synchParent)
                this.VerifyParentNodeCheckBoxSynchronization(affectedNodes);

        }
        #endregion VerifyCheckBoxSynchronization

        #region CalculateNodeStyleResolved
        private NodeStyle CalculateNodeStyleResolved()
        {
            NodeStyle nodeStyle;
            
            // MD 10/25/07 - NA 2008 Vol 1 - Rowless Cells
            // We now always display column headers if there is at least one column set, even if not all cells are rowless.
            if ( this.ShowColumnsResolved )
            {
                return NodeStyle.Standard;
            }

            // Same precedence as GlyphPaddingResolved: node override, nodes collection override,
            // level override, then the control's resolved style. A node without a control falls
            // back to Standard.
            if ( this.HasOverride && this.overrideObj.ShouldSerializeNodeStyle() )
                nodeStyle = this.overrideObj.NodeStyle;
            else
            {
                Override o = GetNodesOverride();

                if ( o != null && o.ShouldSerializeNodeStyle() )
                    nodeStyle = o.NodeStyle;
                else if ( null != this.owningControl && 
                          this.owningControl.HasNodeLevelOverride( level ) && 
                          this.owningControl.NodeLevelOverrides[level].ShouldSerializeNodeStyle() )
                    nodeStyle = this.owningControl.NodeLevelOverrides[level].NodeStyle;
                else if ( null != this.owningControl )
                    nodeStyle = this.owningControl.NodeStyleResolved;
                else
                    nodeStyle = NodeStyle.Standard;
            }            

            return nodeStyle;
        }
		#endregion // CalculateNodeStyleResolved

		#region InitializeLastNodeStyleResolved

		// MD 8/30/10 - TFS32263
		internal void InitializeLastNodeStyleResolved(bool recursive = false)
		{
			this.lastNodeStyleResolved = this.CalculateNodeStyleResolved();

			// The recursive form walks the whole subtree depth first and caches each descendant's
			// resolved style.
			if (recursive)
			{
				foreach (UltraTreeNode node in this.Nodes)
					node.InitializeLastNodeStyleResolved(true);
			}
		}

		#endregion // InitializeLastNodeStyleResolved

        #region FireAfterCheckSynchronization

        private void FireAfterCheckSynchronization(HashSet<UltraTreeNode> affectedNodes)
        {
            UltraTree tree = this.Control;

            if (tree == null)
                return;

            tree.FireAfterCheckSynchronization(affectedNodes);
        }

        #endregion FireAfterCheckSynchronization

        #region NotificationBadgeProvider

        // MRS 4/16/2010 - Custom Notification Badge Settings
        #region NotificationBadgeSettingsResolved
        NotificationBadgeSettingsResolved INotificationBadgeProvider.NotificationBadgeSettingsResolved
        {
            get
            {
                if (null == this.notificationBadgeSettingsResolved)
                {
                    this.notificationBadgeSettingsResolved = new NodeNotificationBadgeSettingsResolved(this);
                    this.notificationBadgeSettingsResolved.DefaultUIRoleName = UltraTreeApplicationStylingRole.TreeNodeNotificationBadge.ToString();
                }

                return notificationBadgeSettingsResolved;
            }
        }
        #endregion //NotificationBadgeSettingsResolved

        #region GetNotificationBadgeBounds (Override)
        /// <summary>
        /// Virtualized method used to obtain the Notification Badge <see cref="Rectangle"/> relative to the source <see cref="UltraTreeNode"/>.
        /// </summary>
        /// <returns>Notification Badge <see cref="Rectangle"/> bounds relative to the source <see cref="UltraTreeNode"/>.</returns>
        protected virtual Rectangle GetNotificationBadgeBounds()
        {
            UIElement nodeUIElement = this.UIElement;
            if ( nodeUIElement == null )
                return Rectangle.Empty;

            // The badge is positioned inside the node's selectable area. A missing node element or
            // selectable area gives an empty rectangle.
            nodeUIElement = nodeUIElement.GetDescendant( typeof( NodeSelectableAreaUIElement ) );
            if ( nodeUIElement == null )
                return Rectangle.Empty;

            // The selectable area's own rectangle is the fallback when no image or text area is
            // found.
            Rectangle badgeBounds = nodeUIElement.Rect;

            // Sets the ChildElements using virtual method.  Otherwise, the ChildElements do not exist yet.
            nodeUIElement.VerifyChildElements();

            // AutoPosition behaves like ImageArea: image first, then text, then the whole
            // selectable area. Any other display area keeps the selectable area.
            switch ( ( this as INotificationBadgeProvider ).NotificationBadgeSettingsResolved.PreferredDisplayArea )
            {
                case DisplayArea.AutoPosition:
                case DisplayArea.ImageArea:
                    Rectangle imageArea = GetImageArea();

                    if ( imageArea != Rectangle.Empty )
                        badgeBounds = imageArea;
                    else
                    {
                        Rectangle textArea = GetTextArea();
                        if ( textArea != Rectangle.Empty )
                            badgeBounds = textArea;
                    }

                    break;

                case DisplayArea.TextArea:
                    Rectangle textAreaElement = GetTextArea();
                    if ( textAreaElement != Rectangle.Empty )
                        badgeBounds = textAreaElement;

                    break;
            }

            return badgeBounds;
        }

        private Rectangle GetImageArea()
        {
            TreeNodeUIElement nodeUIElement = this.UIElement;
            if ( nodeUIElement == null )
                return Rectangle.Empty;

            // The search starts from the whole node element, so the first image element found
            // anywhere under the node is used.
            UIElement imageElement = nodeUIElement.GetDescendant( typeof( ImageUIElement ) );

            if ( imageElement != null )
                return imageElement.Rect;

            return Rectangle.Empty;
        }

        private Rectangle GetTextArea()
        {
            TreeNodeUIElement nodeUIElement = this.UIElement;
            if ( nodeUIElement == null )
                return Rectangle.Empty;

            UIElement textElement = nodeUIElement.GetDescendant( typeof( TextUIElement ) );

            if ( textElement != null )
                return textElement.Rect;

            return Rectangle.Empty;
        }

        #endregion // GetNotificationBadgeBounds (Override)

        Infragistics.Win.AppStyling.ComponentRole INotificationBadgeProvider.ComponentRole
        {
            get 
            {
                UltraTree tree = this.Control;

                if (tree != null)
                    return tree.ComponentRole;

                // A node that is not in a tree has no component role.
                return null;
            }
        }

        Rectangle INotificationBadgeProvider.GetNotificationBadgeBounds()
        {
            return this.GetNotificationBadgeBounds();
        }

        INotificationBadgeSettingsOwner INotificationBadgeProvider.NotificationBadgeOwner
        {
            // Nodes never provide a badge settings owner.
            get { return null; }
        }

        string INotificationBadgeProvider.NotificationBadgeText
        {
            get { return this.NotificationBadgeText; }
        }
        #endregion //NotificationBadgeProvider

        #region NodeUiaProviderStub Class
        /// <summary>
        /// Automation provider for a node. Its children are the column header area, then the cells,
        /// then the child nodes collection, always in that order. Each part appears only when the
        /// node provides it. GetFirstChild, GetLastChild and NavigateChildren all follow this
        /// order.
        /// </summary>
        internal class NodeUiaProviderStub
            :
            FragmentUIAProviderStub,
            IScrollItemProvider,
            IExpandCollapseProvider,
            IToggleProvider
        {
            #region Constructor
            internal NodeUiaProviderStub( UltraTreeNode node )
                : base( node ) { }
            #endregion Constructor
            #region Properties
            private TreeNodeUIElement TreeNodeUIElement
            {
                get { return this.Node.UIElement; }
            }

            #region Node
            public UltraTreeNode Node
            {
                get { return this.Context as UltraTreeNode; }
            }
            #endregion Node
            #endregion Properties
            #region Methods
            #region GetCellsCollectionUiaProviderStub
            private TreeNodeCellsCollection.TreeNodeCellsCollectionUiaProviderStub GetCellsCollectionUiaProviderStub()
            {
                // we only create the CellsCollection providers if this node will show columns
                if (!this.Node.ShowColumnsResolved)
                    return null;

                return this.Node.Cells.GetUiaProviderStub();
            }
            #endregion //GetCellsCollectionUiaProviderStub

            #region GetColumnHeaderAreaUiaProviderStub
            private UltraTreeNode.ColumnHeaderAreaUiaProviderStub GetColumnHeaderAreaUiaProviderStub()
            {
                UltraTreeNode node = this.Node;
                return node.GetColumnHeaderAreaUiaProviderStub();
            }
            #endregion //GetColumnHeaderAreaUiaProviderStub

            #region ColumnHeaderAreaUIElement

            private ColumnHeaderAreaUIElement GetColumnHeaderAreaUIElement()
            {
                UltraTreeNode node = this.Node;
                return node.GetColumnHeaderAreaUIElement();
            }

            #endregion //ColumnHeaderAreaUIElement

            #region GetNodesCollectionUiaProviderStub
            private TreeNodesCollection.NodesCollectionUiaProviderStub GetNodesCollectionUiaProviderStub()
            {
                // if there are no child nodes, we don't create a provider
                if (this.Node.Nodes.Count == 0)
                    return null;

                // if the node is not exapnded, we don't create a provider
                if (!this.Node.Expanded)
                    return null;

                return this.Node.Nodes.GetUiaProviderStub();
            }
            #endregion //GetNodesCollectionUiaProviderStub

            #region SetNodeExpanded

            private void SetNodeExpanded( bool expanded )
            {
                UltraTreeNode node = this.Node;
                node.Expanded = expanded;
            }

            #endregion //SetNodeExpanded

            #region GetAutomationId()

            internal string GetAutomationIDInternal()
            {
                return this.GetAutomationId();
            }


            #endregion //GetAutomationId()

            #region BuildAutomationId
            internal static string BuildAutomationId(UltraTreeNode node)
            {
                // The id chains the indexes from the root down. Example: a node with Index 2 under
                // a root with Index 0 gets "[Node] 0, [Node] 2".
                string automationId = string.Format("[Node] {0}",
                                                    new object[] {node.Index.ToString()});

                UltraTreeNode parentNode = node.parent;
                if (parentNode != null)
                {
                    automationId = BuildAutomationId(parentNode) + ", " + automationId;
                }

                return automationId;
            }
            #endregion
            #region CreateAutomationId
            protected override string CreateAutomationId()
            {
                return NodeUiaProviderStub.BuildAutomationId(this.Node);
            }
            #endregion //CreateAutomationId

            #region GetBoundingRectangle
            public override Rectangle GetBoundingRectangle()
            {
                UltraTreeNode node = this.Node;
                TreeNodeUIElement element = this.TreeNodeUIElement;

                if (element != null)
                {
                    System.Windows.Forms.Control control = element.Control;
                    if (control != null && !control.Disposing && !control.IsDisposed)
                    {
                        Rectangle r = element.DrawingRect;

                        ColumnHeaderAreaUIElement headerAreaElement =
                            this.GetColumnHeaderAreaUIElement();

                        // The column header area is included in the node's bounds, so the
                        // automation rectangle covers the headers displayed with this node.
                        if (headerAreaElement != null)
                            r = Rectangle.Union(r, headerAreaElement.DrawingRect);

                        return control.RectangleToScreen( r );
                    }
                }

                // A node without an element, or whose control is disposing or disposed, reports
                // empty bounds.
                return Rectangle.Empty;
            }
            #endregion //GetBoundingRectangle

            public override ControlType GetControlType()
            {
                return ControlType.DataItem;
            }

            #region GetDefaultName

            protected override string GetDefaultName()
            {
                return GetDefaultName(this.Node);
            }

            internal static string GetDefaultName(UltraTreeNode node)
            {
                return node.Text;
            }

            #endregion

            #region GetFirstChild
            /// <summary>
            /// Returns the first child element or pattern provider
            /// in the automation tree.
            /// </summary>
            /// <returns></returns>
            public override IRawElementProviderFragment GetFirstChild()
            {
                // the ColumnHeaderArea is the first child
                UltraTreeNode.ColumnHeaderAreaUiaProviderStub columnHeaderAreaUiaProviderStub = this.GetColumnHeaderAreaUiaProviderStub();
                if ( columnHeaderAreaUiaProviderStub != null )
                {
                    return columnHeaderAreaUiaProviderStub.Provider;
                }

                TreeNodeCellsCollection.TreeNodeCellsCollectionUiaProviderStub cellsCollectionUiaProviderStub = this.GetCellsCollectionUiaProviderStub();
                if (cellsCollectionUiaProviderStub != null)
                {
                    return cellsCollectionUiaProviderStub.Provider;
                }

                TreeNodesCollection.NodesCollectionUiaProviderStub nodesCollectionUiaProviderStub = this.GetNodesCollectionUiaProviderStub();
                if (nodesCollectionUiaProviderStub != null)
                {
                    return nodesCollectionUiaProviderStub.Provider;
                }

                return null;
            }
            #endregion //GetFirstChild

            #region GetLastChild
            /// <summary>
            /// Returns the last child element or pattern provider
            /// in the automation tree.
            /// </summary>
            /// <returns></returns>
            public override IRawElementProviderFragment GetLastChild()
            {
                // The reverse of GetFirstChild: child nodes, then cells, then the header area.
                TreeNodesCollection.NodesCollectionUiaProviderStub nodesCollectionUiaProviderStub = this.GetNodesCollectionUiaProviderStub();
                if (nodesCollectionUiaProviderStub != null)
                {
                    return nodesCollectionUiaProviderStub.Provider;
                }

                TreeNodeCellsCollection.TreeNodeCellsCollectionUiaProviderStub cellsCollectionUiaProviderStub = this.GetCellsCollectionUiaProviderStub();
                if (cellsCollectionUiaProviderStub != null)
                {
                    return cellsCollectionUiaProviderStub.Provider;
                }

                // the ColumnHeaderArea is the last child
                UltraTreeNode.ColumnHeaderAreaUiaProviderStub columnHeaderAreaUiaProviderStub = this.GetColumnHeaderAreaUiaProviderStub();
                if ( columnHeaderAreaUiaProviderStub != null )
                {
                    return columnHeaderAreaUiaProviderStub.Provider;
                }

                return null;
            }
            #endregion //GetLastChild

            #region GetFragmentRoot
            /// <summary>
            /// Returns the root element of the current fragment.
            /// </summary>
            /// <returns></returns>
            public override IRawElementProviderFragmentRoot GetFragmentRoot()
            {
                // take the fragment root from the owning control.
                //
                UltraTree control = this.Node.Control;
                
                // A node that is not in a tree has no fragment root.
                if (control == null)
                    return null;

                // JJD 4/1/08 - BR 30903
				// Optimization to avoid an unnecessary creation of FragmentUIAProviderStub
				//
				return Infragistics.Win.UIAutomation.Utilities.GetFragmentRootFromUIElement( control.UIElement );
            }
            #endregion //GetFragmentRoot

            #region GetIsEnabled
            protected override bool GetIsEnabled()
            {
                return this.Node.EnabledResolved;
            }
            #endregion

            #region GetIsKeyboardFocusable
            protected override bool GetIsKeyboardFocusable()
            {
                // Nodes always report as keyboard focusable, whatever their enabled state.
                return true;
            }

            #endregion

            #region GetMarshallingControl
            protected override System.Windows.Forms.Control GetMarshallingControl()
            {
                return this.Node.Control;
            }
            #endregion //GetMarshallingControl

            #region GetParent
            /// <summary>
            /// Returns the parent element or pattern provider
            /// in the automation tree.
            /// </summary>
            /// <returns></returns>
            public override IRawElementProviderFragment GetParent()
            {
                // our parent is the parent's NodesCollection provider.
                //
                return this.Node.
                    ParentNodesCollection.
                    GetUiaProviderStub().Provider;
            }
            #endregion //GetParent

            #region GetPatternProvider
            public override object GetPatternProvider(AutomationPatternIds patternId)
            {
                // The toggle pattern is offered only for check box and option button styles. This
                // is the same set that Toggle accepts, so a toggle request on any other style does
                // nothing.
                if ( patternId == AutomationPatternIds.TogglePatternId )
                {
                    switch ( this.Node.NodeStyleResolved )
                    {
                        case NodeStyle.CheckBox:
                        case NodeStyle.CheckBoxTriState:
                        case NodeStyle.OptionButton:
                        case NodeStyle.SynchronizedCheckBox:
                            return this;
                    }

                    return null;
                }

                return base.GetPatternProvider(patternId);
            }
            #endregion //GetPatternProvider

            #region NavigateChildren
            public override IRawElementProviderFragment NavigateChildren( 
                FragmentUIAProviderStub childStub, 
                bool forward )
            {
                UltraTreeNode node = this.Node;

                UltraTreeNode.ColumnHeaderAreaUiaProviderStub columnHeaderAreaUiaProviderStub = childStub as UltraTreeNode.ColumnHeaderAreaUiaProviderStub;
                if ( columnHeaderAreaUiaProviderStub != null )
                {
                    // The header area is the first child, so nothing precedes it.
                    if ( !forward )
                        return null;

                    TreeNodeCellsCollection.TreeNodeCellsCollectionUiaProviderStub cellsCollectionUiaProviderStub = this.GetCellsCollectionUiaProviderStub();
                    if ( cellsCollectionUiaProviderStub != null )
                    {
                        return cellsCollectionUiaProviderStub.Provider;
                    }

                    TreeNodesCollection.NodesCollectionUiaProviderStub nodesCollectionUiaProviderStub = this.GetNodesCollectionUiaProviderStub();
                    if ( nodesCollectionUiaProviderStub != null )
                    {
                        return nodesCollectionUiaProviderStub.Provider;
                    }

                    return null;
                }

                TreeNodeCellsCollection.TreeNodeCellsCollectionUiaProviderStub treeNodeCellsCollectionUiaProviderStub = childStub as TreeNodeCellsCollection.TreeNodeCellsCollectionUiaProviderStub;
                if ( treeNodeCellsCollectionUiaProviderStub != null )
                {
                    // Forward from the cells leads only to the child nodes. Backward from them
                    // leads only to the header area.
                    if ( forward )
                    {
                        TreeNodesCollection.NodesCollectionUiaProviderStub nodesCollectionUiaProviderStub = this.GetNodesCollectionUiaProviderStub();
                        if ( nodesCollectionUiaProviderStub != null )
                        {
                            return nodesCollectionUiaProviderStub.Provider;
                        }

                        return null;
                    }

                    UltraTreeNode.ColumnHeaderAreaUiaProviderStub nestedColumnHeaderAreaUiaProviderStub = this.GetColumnHeaderAreaUiaProviderStub();
                    if ( nestedColumnHeaderAreaUiaProviderStub != null )
                    {
                        return nestedColumnHeaderAreaUiaProviderStub.Provider;
                    }

                    return null;
                }

                TreeNodesCollection.NodesCollectionUiaProviderStub nodesCollectionUiaProviderStub1 = childStub as TreeNodesCollection.NodesCollectionUiaProviderStub;
                if ( nodesCollectionUiaProviderStub1 != null)
                {
                    // The child nodes collection is the last child, so nothing follows it.
                    if ( forward )
                        return null;

                    TreeNodeCellsCollection.TreeNodeCellsCollectionUiaProviderStub cellsCollectionUiaProviderStub = this.GetCellsCollectionUiaProviderStub();
                    if ( cellsCollectionUiaProviderStub != null )
                    {
                        return cellsCollectionUiaProviderStub.Provider;
                    }

                    UltraTreeNode.ColumnHeaderAreaUiaProviderStub columnHeaderAreaUiaProviderStub2 = this.GetColumnHeaderAreaUiaProviderStub();
                    if ( columnHeaderAreaUiaProviderStub2 != null )
                    {
                        return columnHeaderAreaUiaProviderStub2.Provider;
                    }

                    return null;
                }

                // A stub that is not one of this node's three child kinds has no siblings here.
                return null;
            }
            #endregion //NavigateChildren

            #region IScrollItemProvider

            void IScrollItemProvider.ScrollIntoView()
            {
                UltraTree tree = this.Node.Control;

                // JJD 12/15/06 - BR16679
                // Call our ScrollNodeIntoView API
                //
                tree.ScrollNodeIntoView(this.Node, true);
            }
            #endregion //IScrollItemProvider

            #region IExpandCollapseProvider
            #region Collapse
            void IExpandCollapseProvider.Collapse()
            {
                this.SetNodeExpanded( false );
            }
            #endregion //Collapse

            #region Expand
            void IExpandCollapseProvider.Expand()
            {
                this.SetNodeExpanded( true );
            }
            #endregion //Expand

            #region ExpandCollapseState
            ExpandCollapseState IExpandCollapseProvider.ExpandCollapseState
            {
                get
                {
                    UltraTreeNode node = this.Node;
                    return node.Expanded ? ExpandCollapseState.Expanded : ExpandCollapseState.Collapsed;
                }
            }
            #endregion //ExpandCollapseState
            #endregion //IExpandCollapseProvider

            #region IToggleProvider
            #region Toggle
            void IToggleProvider.Toggle()
            {
                UltraTreeNode node = this.Node;
                switch (node.NodeStyleResolved)
                {
                    case NodeStyle.CheckBox:
                    case NodeStyle.CheckBoxTriState:
                    case NodeStyle.OptionButton:
                    case NodeStyle.SynchronizedCheckBox:
                        break;

                    default:
                        return;
                }

                UltraTree tree = node.Control;
                // The node is made active before the toggle action runs, because the action itself
                // is given no node.
                tree.ActiveNode = node;
                tree.PerformAction(UltraTreeAction.ToggleCheckbox, false, false);
            }
            #endregion //Toggle

            #region ToggleState
            ToggleState IToggleProvider.ToggleState
            {
                get
                {
                    UltraTreeNode node = this.Node;
                    return TreeUtils.GetToggleState(node.CheckedState);
                }
            }
            #endregion //ToggleState
            #endregion //IToggleProvider
            #endregion //Methods
        }
        #endregion // NodeUiaProviderStub Class

        #region ColumnHeaderAreaUiaProviderStub Class
        internal partial class ColumnHeaderAreaUiaProviderStub :
            FragmentUIAProviderStub,
            IScrollItemProvider
        {
            #region Constructor
            internal ColumnHeaderAreaUiaProviderStub(UltraTreeNode node)
                : base(node) { }
            #endregion Constructor
            #region Properties

            #region Node
            public UltraTreeNode Node
            {
                get { return this.Context as UltraTreeNode; }
            }
            #endregion Node

            #endregion //Properties
            #region Methods

            #region ColumnHeaderAreaUIElement

            private ColumnHeaderAreaUIElement GetColumnHeaderAreaUIElement()
            {
                // get the node's element
                //
                UltraTreeNode node = this.Node;
                UIElement nodeElement = node.UIElement;

                // if we dont' have an element or the node doesn't display a header area, bail out
                //
                if (nodeElement == null || !node.DisplaysHeaderArea)
                    return null;

                // get the parent NodeClientAreaUIElement
                //
                NodeClientAreaUIElement clientAreaElement = nodeElement.GetAncestor(typeof(NodeClientAreaUIElement))
                    as NodeClientAreaUIElement;

                // we should be able to get it, but if not, bail out
                if (clientAreaElement == null)
                {
                    Debug.Assert(false, "NodeClientAreaUIElement not found!");

                    return null;
                }

                // The header area is found under the node client area, not under the node element,
                // and is matched by this node as its context.
                ColumnHeaderAreaUIElement headerArea = clientAreaElement.GetDescendant(typeof(ColumnHeaderAreaUIElement), node)
                    as ColumnHeaderAreaUIElement;

                return headerArea;
            }

            #endregion //ColumnHeaderAreaUIElement

            #region GetFirstChildRowLayout
            /// <summary>
            /// Returns the pattern provider for the RowLayoutItem
            /// that is the first child of a RowUIElement, or null
            /// if there is no such element.
            /// </summary>
            /// <returns></returns>
            private IRawElementProviderFragment GetFirstChildRowLayout()
            {
                // Passing null starts the search from the first visible header item.
                // GetLastChildRowLayout starts from the last one.
                FragmentUIAProviderStub layoutItemFragmentUiaProviderStub = this.GetRelatedLayoutItemUiaProviderStub( null, true );
                
                if (layoutItemFragmentUiaProviderStub != null)
                    return layoutItemFragmentUiaProviderStub.Provider;

                return null;
            }
            #endregion //GetFirstChildRowLayout

            #region GetLastChildRowLayout
            /// <summary>
            /// Returns the pattern provider for the RowLayoutItem
            /// that is the last child of a RowUIElement, or null
            /// if there is no such element.
            /// </summary>
            /// <returns></returns>
            private IRawElementProviderFragment GetLastChildRowLayout()
            {
                FragmentUIAProviderStub layoutItemFragmentUiaProviderStub = this.GetRelatedLayoutItemUiaProviderStub( null, false );

                if (layoutItemFragmentUiaProviderStub != null)
                    return layoutItemFragmentUiaProviderStub.Provider;

                return null;
            } 
            #endregion //GetLastChildRowLayout

            #region GetHeaderUiaProviderStub

            /// <summary>
            /// The stub is resolved through the node. createIfNeeded controls whether a missing
            /// stub is created.
            /// </summary>
            private FragmentUIAProviderStub GetHeaderUiaProviderStub(UltraTreeNodeColumn ultraTreeNodeColumn, bool createIfNeeded)
            {
                return this.Node.GetHeaderUiaProviderStub(ultraTreeNodeColumn, createIfNeeded);
            }

			#endregion GetHeaderUiaProviderStub

			#region GetLayoutItem
			
			// CDS 5/15/08 BR32067 Changed parameter from UltraTreeNodeColumn to a layoutItemUiaProviderStub
			// This method requests a Column reference from the LayoutItemUiaProviderStub reference to get the underlying
			// ILayoutItem via the OwningColumn reference.
			// 
			private ILayoutItem GetLayoutItem(FragmentUIAProviderStub layoutItemUiaProviderStub)
            {
				// get the header provider stub
				//
				UltraTreeNodeCell.CellHeaderUiaProviderStub headerStub = layoutItemUiaProviderStub as UltraTreeNodeCell.CellHeaderUiaProviderStub;

				// if not found, return null
				//
				if (headerStub == null)
					return null;

				// CDS 5/15/08 BR32067 Simply return the underlying LayoutItem and let the calling method deal with the remaining logic.
				return headerStub.GetLayoutItem();
            }
			#endregion GetLayoutItem

			#region GetLayoutItemUiaProviderStub(ILayoutItem)

			internal FragmentUIAProviderStub GetLayoutItemUiaProviderStub(ILayoutItem layoutItem)
            {
                // delegate to the long version, specifying we should create
                // a provider if needed
                //
                return this.GetLayoutItemUiaProviderStub(layoutItem, true);
            }

			internal FragmentUIAProviderStub GetLayoutItemUiaProviderStub(ILayoutItem layoutItem, bool createIfNeeded)
            {
				// CDS 5/15/08 BR32067 
				// We only want to get the UiaProviderStub for the HeaderLayoutItem.
				// If the specified layoutItem is anything other than a HeaderLayoutItem, then return null.
				HeaderLayoutItem headerLayoutItem = layoutItem as HeaderLayoutItem;

				// When the HeaderLayoutItem is found, we can return the associated column reference.
				// The method requires the OwningColumn because the underlying layoutItem may contain other HeaderLayoutItems.
				// The OwningColumn is the only true way to get a reference to the correct headerLayoutItem.
				if (headerLayoutItem != null)
		            return this.GetHeaderUiaProviderStub(headerLayoutItem.OwningColumn, createIfNeeded);

				// Only header layout items have providers here. Any other ILayoutItem yields null,
				// and so does a null item.
				return null;
            }
            #endregion //GetLayoutItemUiaProviderStub(ILayoutItem)

            #region GetRelatedLayoutItemUiaProviderStub
            /// <summary>
            /// Returns the pattern provider for the RowLayoutItem
            /// that is the related item (forward or backwards) for the
            /// specified item, or null if there is no such element.
            /// </summary>
            /// <param name="layoutItemUiaProviderStub">Item we are starting from</param>
            /// <param name="forward">Whether to navigate forwards or backwards</param>
            /// <returns></returns>
            private FragmentUIAProviderStub GetRelatedLayoutItemUiaProviderStub(
                FragmentUIAProviderStub layoutItemUiaProviderStub, 
                bool forward)
            {
				// CDS 5/15/08 BR32067 Refactored code to use ILayoutItem rather than UltraTreeNodeColumn
				// We need to get the ColumnSetLayoutManager to locate the underlying LayoutItems.
				UltraTreeNode parentNode = this.Node;
				// Layout items are looked up through the node's resolved column set, so navigation
				// follows the header layout of the columns this node displays.
				ColumnSetLayoutManager manager = parentNode.DisplayColumnSetResolved.LayoutManager;

				// A reference to the GridBagLayoutManager for the header area is required for complex
				GridBagLayoutManager layoutManager = manager.HeaderAreaLayoutManager;

				// All layout items are contained in the HeaderArea.  If there are no LayotuItems in the Header, then return null;
				if (layoutManager == null || layoutManager.LayoutItems.Count == 0)
					return null;

				// Used to determine which direction to iterate.  This search indexer assign the endIndex appropriately to a list indexer.
				// Since the list indexer has [n + 1] LayoutItems, we need to also ensure that we iterate in the correct direction.
				int initialIndex;
				// endIndex is the first index past the end in the chosen direction. The loop stops
				// on it and never reads it.
				int endIndex = forward ? layoutManager.LayoutItems.Count : -1;
				int direction = forward ? 1 : -1;

				// If a layoutItemUiaProviderStub was specified in the parameter, then we can simply march from that position in the list of elements.
				// If the layoutItemUiaProviderStub is null, then we'll start with the first or last position (depending on direction).
				if (layoutItemUiaProviderStub != null)
				{
					// get the underlying layout item.
					ILayoutItem layoutItem = this.GetLayoutItem(layoutItemUiaProviderStub);

					// The index is zero-based, so when we have a reference to the layoutItem, we can calculate the index.
					initialIndex = layoutManager.LayoutItems.IndexOf(layoutItem);

					// if we can't find the layoutItem index, bail out and return null
					if (initialIndex == -1)
					{
						// A stub that does not map to an item in this header layout ends
						// navigation. Scanning from an unknown position is never attempted.
						return null;
					}
				}
				else
				{
					// With no starting item, the index starts one step outside the list (-1
					// forward, Count backward), so the first step of the loop lands on the first
					// or last item. Example: with 3 items, forward visits 0, 1, 2 and stops at 3;
					// backward visits 2, 1, 0 and stops at -1.
					initialIndex = forward ? -1 : layoutManager.LayoutItems.Count;
				}
                
                // move in the direction specified from our current index
                //
                for (int i = initialIndex + direction; i != endIndex; i += direction)
                {
                    // Invisible layout items are skipped, so navigation only ever returns a
                    // visible header item, or null when none remains in that direction.
                    ILayoutItem layoutItem = layoutManager.LayoutItems[i];

                    if (layoutItem.IsVisible)
                        return this.GetLayoutItemUiaProviderStub(layoutItem);
                }

                return null;
            } 
            #endregion //GetRelatedLayoutItemUiaProviderStub

            #endregion //Methods
        }
        #endregion // ColumnHeaderAreaUiaProviderStub Class
    }
}
