/*
 * Lays out the tree's visible area and builds the elements that draw it. Starting at the tree's
 * top node, each visible node gets a node element, with a column header area above it when the
 * node displays one, until a row passes the area's bottom. When lines are shown, vertical
 * connector elements are then added level by level. Elements from the previous layout are reused:
 * CacheNodeElements keys node elements whose nodes fall in a window as long as the last visible
 * range, and GetNodeElement falls back to ExtractExistingNodeElement or a new element. The
 * connector helpers search the node elements already added to ChildElements, so node layout must
 * finish before any connector is built. A nested provider stub exposes the area to UI Automation
 * and hands its content to the provider of the tree's Nodes collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.Layout;
using System.Windows.Automation;
using Infragistics.Win.UIAutomation.Stubs;
using Infragistics.Win.UIAutomation;
using System.Windows.Automation.Provider;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinTree
{
    /// <summary>
    /// UIElement for the tree's client area.
    /// </summary>
    public class NodeClientAreaUIElement : UIElement
    {
        #region NodeClientAreaUIElementUiaProviderStub

        /// <summary>
        /// UI Automation provider for the client area. It reports a fixed automation id and a
        /// custom control type, and its content is the provider of the tree's Nodes collection.
        /// </summary>
        internal class NodeClientAreaUIElementUiaProviderStub : UIElement.UIElementUIAProviderStub
        {
            internal NodeClientAreaUIElementUiaProviderStub( NodeClientAreaUIElement nodeClientAreaUIElement ) : base( nodeClientAreaUIElement )
            {
            }

            public NodeClientAreaUIElement NodeClientAreaUIElement
            {
                // Uses "as", so this is null when the context is not a NodeClientAreaUIElement.
                get { return this.Context as NodeClientAreaUIElement; }
            }

            protected override string GetAutomationId()
            {
                // The id is a constant, so every client area reports the same automation id.
                return "Node Client Area";
            }

            public override ControlType GetControlType()
            {
                return ControlType.Custom;
            }

            public override IRawElementProviderFragment GetFirstChild()
            {
                // The cast assumes the owning control is an UltraTree. The first and last child
                // are the same provider, so automation clients see the Nodes collection as this
                // area's single child.
                UltraTree tree = (UltraTree)this.NodeClientAreaUIElement.Control;
                return tree.Nodes.GetUiaProviderStub().Provider;
            }

            public override IRawElementProviderFragment GetLastChild()
            {
                UltraTree tree = (UltraTree)this.NodeClientAreaUIElement.Control;
                return tree.Nodes.GetUiaProviderStub().Provider;
            }

            protected override bool GetIsKeyboardFocusable()
            {
                return true;
            }

            /// <summary>
            /// The provider is marked as delegating, and NavigateChildren returns null, so this
            /// stub produces no child-to-child navigation.
            /// </summary>
            public override bool IsDelegatingProvider
            {
                get { return true; }
            }

            public override IRawElementProviderFragment NavigateChildren(FragmentUIAProviderStub childStub, bool forward)
            {
                return null;
            }
        }
        
        #endregion NodeClientAreaUIElementUiaProviderStub

        /// <summary>
        /// Visible index of the first node laid out in the previous PositionChildElements pass.
        /// While it is -1, CacheNodeElements skips caching.
        /// </summary>
        private int lastStartIndex = -1;
        /// <summary>
        /// Visible index of the last node laid out in the previous pass. Together with
        /// lastStartIndex it sets the length of the reuse window in CacheNodeElements.
        /// </summary>
        private int lastEndIndex = -1;

        /// <summary>
        /// Maps each node laid out in the last pass to its element, so
        /// GetNodeElement(UltraTreeNode) can skip a descendant search. It is refilled on each pass
        /// and emptied when no nodes are visible.
        /// </summary>
        private Dictionary<UltraTreeNode, TreeNodeUIElement> nodeElements;

        #region UIAutomation

        /// <summary>
        /// Returns true if this instance of <see cref="UIElement"/> participates in UIA.
        /// </summary>
        public override bool IsUiaElement
        {
            get { return true; }
        }

        /// <summary>
        /// Creates and returns an automation peer for this element. The peer will be created the first time it is requested and then cached for the remaining
        /// lifetime of the element.
        /// </summary>
        protected override IRawElementProviderFragment CreateUIAutomationProvider()
        {
            return new NodeClientAreaUIElementUiaProviderStub(this).Provider;
        }
        
        #endregion // UIAutomation

        /// <summary>
        /// Initializes a new <see cref="NodeClientAreaUIElement"/>
        /// </summary>
        /// <param name="parent">Parent element</param>
        public NodeClientAreaUIElement(UIElement parent)
            : base(parent)
        {
        }

        /// <summary>
        /// Positions this element's child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
            // There is no null check, so the method assumes the owning control is an UltraTree.
            UltraTree tree = this.Control as UltraTree;

            // The previous children are captured before the cache is cleared, so node, header and
            // connector elements can be taken from them and reused.
            UIElementsCollection oldElements = this.ChildElements;
            Rectangle rectInsideBorders = this.RectInsideBorders;

            bool isViewStyleOutlookExpress = tree.IsViewStyleOutlookExpress;

            // clear cache in case we didn't clear it in ResolveAppearance
            // because we didn't overlay the appearance
            this.childElementsCollection = null;

            tree.Nodes.VerifyBoundNodes();

            if (tree.VisibleNodesArray.Count == 0)
            {
                // clear any lingering node elements and ui providers
                if (this.nodeElements != null)
                    this.nodeElements.Clear();
                return;
            }

            Size scrollSize = tree.VisibleNodesManager.ScrollSize;
            int id = 0;
            int ih = 0;
            TreeNodeUIElement tempUIElement;
            // Vertical offset carried from one node to the next. It is subtracted from nodeTop
            // after a node and added back before a following header area. It is 1 or 0, as decided
            // at the end of each row.
            int backgroundSpacing = 0;

            ViewStyle viewStyleResolved = tree.ViewStyleResolved;
            bool viewStyleIsStandard = viewStyleResolved == ViewStyle.Standard;

            UltraTreeNode viewableNode = null;

            Rectangle iucRect = rectInsideBorders;

            // Running y position. Each node adds its spacing before, an optional header height,
            // its item height and its spacing after.
            int nodeTop = rectInsideBorders.Top;
            int maxLevel = 0;

            // Starts at the count so it has a value if the loop never runs; otherwise it ends as
            // the index of the last node laid out.
            int endIndex      = tree.VisibleNodesArray.Count;
            // TopNode's visible index can be negative, so it is clamped to 0 and layout starts at
            // the first visible node.
            int startIndex    = tree.TopNode.VisibleIndex;
                startIndex    = startIndex >= 0 ? startIndex : 0;
            int nodeSpacingBeforeResolved;

            // Reusable node elements keyed by node, filled by CacheNodeElements from the old
            // children.
            Hashtable ht = new Hashtable(oldElements.Count / 2);

            this.CacheNodeElements(ht, oldElements, startIndex);

            ArrayList visibleNodes = tree.VisibleNodesArray;
            int visibleNodesCount = visibleNodes.Count;

            // With OutlookExpress view and borderless cells, the spacing step below is skipped, so
            // backgroundSpacing stays 0 for the whole pass.
            bool borderStyleNoSpaceToCols = viewStyleResolved == ViewStyle.OutlookExpress
                                         && tree.ColumnSettings.RootColumnSet.SettingsResolved.BorderStyleCell == UIElementBorderStyle.None ;

            // The dictionary is reused across passes and refilled below, so it reflects only the
            // nodes laid out in this pass.
            if (this.nodeElements == null)
                this.nodeElements = new Dictionary<UltraTreeNode, TreeNodeUIElement>(10);
            else
                this.nodeElements.Clear();

            for (int i = startIndex; i < visibleNodesCount; i++)
            {
                if (i < visibleNodes.Count) // who knows how...but we are getting an index that exceeds our count
                {
                    viewableNode = visibleNodes[i] as UltraTreeNode;

                    // In full-row select every node starts at the area's left edge instead of at
                    // its own indented horizontal position.
                    if ( tree.IsInFullRowSelectMode )
                        id = iucRect.Left;
                    else
                        id = viewableNode.HorizontalPosition;

                    nodeSpacingBeforeResolved   = viewableNode.NodeSpacingBeforeResolved;
                    nodeTop += nodeSpacingBeforeResolved;

                    // A header area sits directly above its node and pushes the node down by the
                    // header's height.
                    if (viewableNode.DisplaysHeaderArea)
                    {
                        UltraTreeColumnSet columnSet = viewableNode.DisplayColumnSetResolved;

                        // If ExtractExistingElement finds a header area element among the old
                        // children, that element is reused and re-initialized; otherwise a new one
                        // is created.
                        ColumnHeaderAreaUIElement chaUIElement = TreeNodeUIElement.ExtractExistingElement(
                            oldElements, typeof(ColumnHeaderAreaUIElement), true) as ColumnHeaderAreaUIElement;

                        if (chaUIElement == null)
                            chaUIElement = new ColumnHeaderAreaUIElement(this, columnSet, viewableNode);
                        else
                            chaUIElement.Initialize(columnSet, viewableNode);

                        // Headers move one indent to the right, except in OutlookExpress view or
                        // on an unindented root level. For example, HorizontalPosition 10 with
                        // IndentResolved 16 puts the header at x 26.
                        int left = id;
                        if (!isViewStyleOutlookExpress)
                        {
                            if (viewableNode.Level > 0 || tree.ShouldIndentRootLevel)
                                left += tree.IndentResolved;
                        }

                        ColumnSetLayoutManager columnSetLayoutMgr = columnSet.LayoutManager;
                        Size headerAreaSize = columnSetLayoutMgr.HeaderAreaSize;

                        // The previous row's backgroundSpacing is added back here, so the header
                        // starts below that row.
                        chaUIElement.Rect = new Rectangle(new Point(left, nodeTop + backgroundSpacing), headerAreaSize);
                        this.ChildElements.Add(chaUIElement);

                        nodeTop += headerAreaSize.Height + backgroundSpacing;
                    }

                    // Looks in the cache table first, then takes any old node element, then
                    // creates a new one.
                    tempUIElement = this.GetNodeElement(ht, oldElements, viewableNode);
                    ih = viewableNode.ItemHeightResolved;
                    // The width comes from the node's measured size and the height from its
                    // resolved item height.
                    Rectangle rect = new Rectangle(
                        id,
                        nodeTop,
                        tempUIElement.Node.Size.Width,
                        ih );


                    // Full-row select stretches the element across the whole client width,
                    // starting at the area's left edge.
                    if (tree.IsInFullRowSelectMode)
                    {
                        int rectLeft = Math.Min(iucRect.Left, rect.Left);
                        int rectWidth = iucRect.Width;
                        rect = new Rectangle(rectLeft, rect.Top, rectWidth, rect.Height);
                    }

                    tempUIElement.Rect = rect;

                    this.ChildElements.Add(tempUIElement);

                    // Dictionary.Add throws on a key that is already present, so a repeated node
                    // is not added twice.
                    if (!this.nodeElements.ContainsKey(viewableNode))
                        this.nodeElements.Add(viewableNode, tempUIElement);

                    // Worked example: with area top 0, spacing before 2, item height 20, spacing
                    // after 3 and backgroundSpacing 0, the node is placed at y 2 and nodeTop moves
                    // to 25.
                    int nodeSpacingAfterResolved = viewableNode.NodeSpacingAfterResolved;
                    ih += nodeSpacingAfterResolved;

                    if (!borderStyleNoSpaceToCols)
                    {
                        bool borderStyleAllowsLastColBorderToFill = viewableNode.BorderStyleNodeResolved != UIElementBorderStyle.None;
                        bool useSpacingBetweenLastNodeBorder = nodeSpacingAfterResolved == 0;
                        bool viewStyleIsNotStandard = !viewStyleIsStandard;
                        bool showCols = viewableNode.ShowColumnsResolved ;

                        // The 1-pixel offset is set only in non-standard views that show columns,
                        // and only when the node has no border and no spacing after it. Every
                        // other case sets it to 0.
                        if (viewStyleIsNotStandard && showCols)
                        {
                            bool spaceBetweenLast = !borderStyleAllowsLastColBorderToFill && useSpacingBetweenLastNodeBorder;
                            backgroundSpacing = spaceBetweenLast ? 1 : 0;
                        }
                        else
                            backgroundSpacing = 0;
                    }

                    // Subtracting backgroundSpacing moves the next row up by that amount. It is
                    // added back only if the next node has a header area.
                    nodeTop += (ih - backgroundSpacing);

                    maxLevel = Math.Max(maxLevel, viewableNode.Level);
                    // The row that first crosses the bottom is still laid out and counted in
                    // endIndex, so the last row may be partly visible.
                    endIndex = i;
                    if (nodeTop > rectInsideBorders.Bottom)
                        break;
                }
            }

            // Both indexes are saved for the next pass's CacheNodeElements window.
            lastStartIndex = startIndex;
            lastEndIndex = endIndex;

            if (tree.ShowLinesResolved)
            {
                NodeConnectorUIElement cUIElement = null;
                TreeNodeUIElement otherElement = null;
                tempUIElement = null;
                int top = 0;
                // Without root lines, level 0 gets no vertical connectors.
                int firstLevel = tree.ShowRootLinesResolved ? 0 : 1;
                bool firstHorizontalConnectorDrawn = false;
                // In standard view, root connectors are anchored at the first visible node; other
                // views use the current top node.
                UltraTreeNode topNode = tree.VisibleNodesArray[0] as UltraTreeNode;
                bool isViewStyleStandard = tree.IsViewStyleStandard;
                if ( false == isViewStyleStandard )
                    topNode = tree.TopNode;

                // only use the maxlevel of the items within the client area
                for (int l = firstLevel; l <= maxLevel; l++)
                {
                    // Each level is walked on its own from the top of the area. The variable top
                    // is where the next vertical segment for the level begins, and -1 means no
                    // segment is pending above the first node.
                    nodeTop = rectInsideBorders.Top;

                    top = nodeTop;
                    ih = 0;
                    bool firstToggle = true;
                    // The walk covers the laid-out rows from the top node's index through
                    // endIndex. The index can jump ahead when a last sibling hands off to a later
                    // expanded row.
                    int tempTopNodeVisibleIndex = tree.TopNode.VisibleIndex;

                    // get renderable nodes for the current level
                    for (int n = endIndex, i = tempTopNodeVisibleIndex; i <= n; i++)
                    {
                        if (i < tree.VisibleNodesArray.Count)
                        {
                            viewableNode = tree.VisibleNodesArray[i] as UltraTreeNode;
                            // A shallower row interrupts this level's line, so the next segment
                            // starts below that row's element. Deeper rows are skipped.
                            if (viewableNode.Level != l)
                            {
                                if (viewableNode.Level < l)
                                {
                                    tempUIElement = this.GetDescendant(
                                        typeof(TreeNodeUIElement), viewableNode) as TreeNodeUIElement;

                                    top = tempUIElement != null ? tempUIElement.Rect.Bottom : top;
                                }
                                continue;
                            }

                            // The flag is set by the first node of any level and is not reset
                            // between levels. The fallback after the walk therefore runs only
                            // while no walked level has found a node.
                            firstHorizontalConnectorDrawn = true;

                            id = viewableNode.HorizontalPosition;

                            tempUIElement = this.GetDescendant(
                                typeof(TreeNodeUIElement), viewableNode) as TreeNodeUIElement;

                            // The first node at this level decides where its line starts. A first
                            // root row gets no line above it. If its parent is on screen, the line
                            // starts below the nearest earlier row one level up; otherwise it
                            // starts at the area's top edge.
                            if (firstToggle)
                            {
                                firstToggle = false;
                                int tempTopNodePosition = isViewStyleStandard ? 0 : tempTopNodeVisibleIndex;
                                if (viewableNode.VisibleIndex == tempTopNodePosition)
                                    top = -1;
                                else if (viewableNode.Parent != null
                                    && viewableNode.Parent.VisibleIndex <= endIndex
                                    && viewableNode.Parent.VisibleIndex >= tempTopNodeVisibleIndex)
                                {
                                    // With previous set to true, the helper returns the last match
                                    // in child order. Because rows are added in visible order,
                                    // that is the nearest earlier row at the level above.
                                    otherElement = this.GetNextNodeUIElement(viewableNode.Level - 1, viewableNode.VisibleIndex, true);

                                    top = otherElement.Rect.Bottom;
                                }
                                else
                                    top = rectInsideBorders.Top;
                            }

                            // A node with an expansion indicator, or the last sibling in its run,
                            // closes the pending segment. The line stops above the indicator box
                            // and resumes below it.
                            if (viewableNode.HasExpansionIndicator || viewableNode.IsLastVisibleSibling)
                            {
                                #region Special Section

                                {
                                    if (top >= 0)
                                    {
                                        cUIElement = TreeNodeUIElement.ExtractExistingElement(
                                            oldElements, typeof(NodeConnectorUIElement), true) as NodeConnectorUIElement;

                                        if (cUIElement == null)
                                            cUIElement = new NodeConnectorUIElement(this);

                                        // The line sits in the middle of the indent column; for
                                        // example, position 32 with indent 16 gives x 40. The line
                                        // ends one pixel above this node's connector top.
                                        int left = id + tree.IndentResolved / 2;
                                        cUIElement.Rect = new Rectangle(left,
                                            top,
                                            1,
                                            GetVConnectorTop(tempUIElement) - top - 1);
                                        this.ChildElements.Add(cUIElement);
                                    }
                                    else if (!firstToggle)
                                    {
                                        cUIElement = TreeNodeUIElement.ExtractExistingElement(
                                            oldElements, typeof(NodeConnectorUIElement), true) as NodeConnectorUIElement;

                                        if (cUIElement == null)
                                            cUIElement = new NodeConnectorUIElement(this);

                                        // A level-0 row starts from the anchor chosen before the
                                        // level loop. A deeper row starts below the first visible
                                        // node's indicator.
                                        topNode = viewableNode.Level == 0 ? topNode : tree.VisibleNodesArray[0] as UltraTreeNode;

                                        otherElement = this.GetDescendant(
                                            typeof(TreeNodeUIElement), topNode) as TreeNodeUIElement;
                                        if (otherElement != null && topNode != null)
                                            top = GetVConnectorBottom(otherElement);
                                        else
                                            top = rectInsideBorders.Top;

                                        int left = id + tree.IndentResolved / 2;
                                        cUIElement.Rect = new Rectangle(left,
                                            top,
                                            1,
                                            GetVConnectorTop(tempUIElement) - top - 1);
                                        this.ChildElements.Add(cUIElement);
                                    }

                                    // After the last sibling, the line resumes below the next
                                    // expanded row one level up, and the walk jumps to that row.
                                    // If there is no such row, the line may run to the area's
                                    // bottom, and the level ends.
                                    if (viewableNode.IsLastVisibleSibling)
                                    {
                                        otherElement = this.GetNextExpandedNodeUIElement(
                                            l - 1,
                                            i);

                                        if (otherElement == null)
                                        {
                                            if (ShouldDrawVerticalConnectorToBottom(tempUIElement))
                                            {
                                                cUIElement = TreeNodeUIElement.ExtractExistingElement(
                                                    oldElements, typeof(NodeConnectorUIElement), true) as NodeConnectorUIElement;

                                                if (cUIElement == null)
                                                    cUIElement = new NodeConnectorUIElement(this);

                                                // When the node has an indicator, the final segment
                                                // starts below the indicator box instead of at the
                                                // pending top.
                                                if (viewableNode.HasExpansionIndicator)
                                                    top = GetVConnectorBottom(tempUIElement);

                                                int left = id + tree.IndentResolved / 2;
                                                cUIElement.Rect = new Rectangle(left,
                                                    top,
                                                    1,
                                                    rectInsideBorders.Bottom - top);
                                                this.ChildElements.Add(cUIElement);
                                            }
                                            break;
                                        }

                                        top = otherElement.Rect.Bottom;
                                        // The walk jumps to that row's index, and the loop
                                        // increment then moves past it.
                                        i = otherElement.Node.VisibleIndex;
                                        continue;
                                    }
                                    else
                                    {
                                        top = GetVConnectorBottom(tempUIElement);
                                    }
                                }

                                #endregion Special Section
                            }

                            // A node whose siblings continue below the visible area needs a line
                            // that runs off the bottom.
                            if (ShouldDrawVerticalConnectorToBottom(tempUIElement))
                            {
                                // With previous set to false, the helper keeps overwriting its
                                // result. It returns the last later same-level element in child
                                // order, or null when this node is the last such row on screen.
                                TreeNodeUIElement nextNode = this.GetNextNodeUIElement(
                                    viewableNode.Level,
                                    viewableNode.VisibleIndex,
                                    false);

                                if (nextNode == null)
                                {
                                    cUIElement = TreeNodeUIElement.ExtractExistingElement(
                                        oldElements, typeof(NodeConnectorUIElement), true) as NodeConnectorUIElement;

                                    if (cUIElement == null)
                                        cUIElement = new NodeConnectorUIElement(this);

                                    // A top of -1 means nothing above has started a segment. The
                                    // start then comes from the anchor row's connector top, or
                                    // from the area's top when there is no anchor element.
                                    if (top == -1)
                                    {
                                        topNode = viewableNode.Level == 0 ? topNode : tree.VisibleNodesArray[0] as UltraTreeNode;

                                        otherElement = this.GetDescendant(
                                            typeof(TreeNodeUIElement), topNode) as TreeNodeUIElement;
                                        if (otherElement != null && topNode != null)
                                            top = GetVConnectorTop(otherElement);
                                        else
                                            top = rectInsideBorders.Top;
                                    }

                                    int left = id + tree.IndentResolved / 2;
                                    cUIElement.Rect = new Rectangle(left,
                                        top,
                                        1,
                                        rectInsideBorders.Bottom - top);
                                    this.ChildElements.Add(cUIElement);
                                    // The line reaches the bottom, so nothing more is drawn for
                                    // this level.
                                    break;
                                }
                                else
                                {
                                    if (top != -1)
                                    {
                                        cUIElement = TreeNodeUIElement.ExtractExistingElement(
                                            oldElements, typeof(NodeConnectorUIElement), true) as NodeConnectorUIElement;

                                        if (cUIElement == null)
                                            cUIElement = new NodeConnectorUIElement(this);

                                        int left = id + tree.IndentResolved / 2;
                                        cUIElement.Rect = new Rectangle(left,
                                            top,
                                            1,
                                            GetVConnectorTop(tempUIElement) - top - 1);
                                        this.ChildElements.Add(cUIElement);
                                    }

                                    // The segment resumes below this node's indicator, unless no
                                    // segment is pending.
                                    if (top > -1)
                                        top = GetVConnectorBottom(tempUIElement);
                                }
                            }
                        }
                    }

                    // The search looks upward from the top node for the nearest row at this level.
                    if (!firstHorizontalConnectorDrawn)
                    {
                        // no horizontal connectors were rendered so either
                        // we are scrolled off the page or the previous
                        // sibling is not rendered for this level
                        viewableNode = this.GetClosestNode(l, tempTopNodeVisibleIndex, true);
                        // The strip is added only when that earlier row still has siblings after
                        // it. It spans the full height and is IndentResolved wide, placed in this
                        // level's indent column.
                        if (viewableNode != null && !viewableNode.IsLastViewableSibling)
                        {
                            cUIElement = TreeNodeUIElement.ExtractExistingElement(
                                oldElements, typeof(NodeConnectorUIElement), true) as NodeConnectorUIElement;

                            if (cUIElement == null)
                                cUIElement = new NodeConnectorUIElement(this);

                            // Example: with area left 0, level 2, indent 16 and horizontal scroll
                            // 5, the strip is at x 27 with root lines, or x 11 without them.
                            if (tree.ShowRootLinesResolved)
                                id = rectInsideBorders.Left + l * tree.IndentResolved;
                            else
                                id = rectInsideBorders.Left + (l - 1) * tree.IndentResolved;

                            id -= tree.ScrollbarControl.HScrollPosition;
                            cUIElement.Rect = new Rectangle(id,
                                rectInsideBorders.Top,
                                tree.IndentResolved,
                                rectInsideBorders.Height);
                            this.ChildElements.Add(cUIElement);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds an old element to reuse for the node. It first tries one that
        /// ExtractExistingElement finds for this node. Otherwise it takes the last
        /// TreeNodeUIElement in the old children, scanning from the end and passing over the
        /// element that contains the control's last-entered element. The chosen slot is set to null
        /// so it cannot be taken twice. Returns null when oldElements is null or nothing fits.
        /// </summary>
        private UIElement ExtractExistingNodeElement(UIElementsCollection oldElements, UltraTreeNode node)
        {
            UIElement element = null;
            if (oldElements != null)
            {
                // First, see if we can find a node element that
                // represents the passed in node
                //
                element = TreeNodeUIElement.ExtractExistingElement(
                    oldElements, typeof(TreeNodeUIElement), true, node);

                if (element != null)
                    return element;

                // A node with no control excludes nothing. Otherwise the cast assumes the node's
                // control implements IUltraControlElement.
                UIElement lastElementEntered = node.Control == null ? null :
                    ((IUltraControlElement)node.Control).MainUIElement.LastElementEntered;

                TreeNodeUIElement treeNodeElement = lastElementEntered == null ? null :
                    lastElementEntered.GetAncestor(typeof(TreeNodeUIElement)) as TreeNodeUIElement;

                if (element == null)
                {
                    // There was no cached node element for the passed in
                    // node, so return the first one in the old element
                    // collection.
                    // Setting the old element to null in the array so
                    // that we don't try and reuse it again in the
                    // PositionChildElements method.
                    for (int i = oldElements.Count - 1; i >= 0; i--)
                    {
                        element = oldElements[i];
                        if (element != treeNodeElement && element is TreeNodeUIElement)
                        {
                            oldElements[i] = null;
                            return element;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the nearest node at the given level that lies strictly before or strictly after
        /// visibleIndex, or null at either end or when none matches. For example, with levels 0, 1,
        /// 1, 0, a backward search for level 1 from index 3 returns the node at index 2.
        /// </summary>
        private UltraTreeNode GetClosestNode(int level, int visibleIndex, bool previous)
        {
            if (previous && visibleIndex == 0)
                return null;
            UltraTree tree = this.Control as UltraTree;
            if (!previous && visibleIndex == tree.VisibleNodesManager.VisibleNodes.Count - 1)
                return null;

            UltraTreeNode node = null;
            if (previous)
            {
                for (int i = visibleIndex - 1; i >= 0; i--)
                {
                    node = tree.VisibleNodesManager.VisibleNodes[i] as UltraTreeNode;
                    if (node.Level == level)
                        return node;
                }
            }
            else
            {
                for (int i = visibleIndex + 1; i < tree.VisibleNodesManager.VisibleNodes.Count; i++)
                {
                    node = tree.VisibleNodesManager.VisibleNodes[i] as UltraTreeNode;
                    if (node.Level == level)
                        return node;
                }
            }
            return null;
        }

        /// <summary>
        /// Scans every child and keeps the last match in child order. With previous set, that is
        /// the nearest earlier row at the level; otherwise it is the farthest later one. A negative
        /// level returns null, so asking for the level above a root row yields null.
        /// </summary>
        private TreeNodeUIElement GetNextNodeUIElement(int level, int visibleIndex, bool previous)
        {
            if (level < 0)
                return null;
            TreeNodeUIElement tnuiTemp = null;
            TreeNodeUIElement tnui = null;
            for (int i = 0; i < this.ChildElements.Count; i++)
            {
                tnuiTemp = this.ChildElements[i] as TreeNodeUIElement;
                if (tnuiTemp != null)
                {
                    if (tnuiTemp.Node.Level == level && !previous && tnuiTemp.Node.VisibleIndex > visibleIndex)
                        tnui = tnuiTemp;
                    if (tnuiTemp.Node.Level == level & previous && tnuiTemp.Node.VisibleIndex < visibleIndex)
                        tnui = tnuiTemp;
                }
            }
            return tnui;
        }

        /// <summary>
        /// Returns the first child row, in child order, at the given level after visibleIndex whose
        /// node is expanded. Returns null for a negative level or when nothing matches.
        /// </summary>
        private TreeNodeUIElement GetNextExpandedNodeUIElement(int level, int visibleIndex)
        {
            if (level < 0)
                return null;
            TreeNodeUIElement tnui = null;
            for (int i = 0; i < this.ChildElements.Count; i++)
            {
                tnui = this.ChildElements[i] as TreeNodeUIElement;
                if (tnui != null && tnui.Node.Level == level && tnui.Node.VisibleIndex > visibleIndex && tnui.Node.Expanded)
                    return tnui;
            }
            return null;
        }

        /// <summary>
        /// Returns the point where a line coming from above must stop. This is the row's vertical
        /// center, raised by half the indicator height when the node shows an indicator. For
        /// example, top 40, height 20 and indicator 9 give 40 + 10 - 4 = 46. Returns 0 for null,
        /// and uses a shift of 4 when the control is not an UltraTree.
        /// </summary>
        private static int GetVConnectorTop(TreeNodeUIElement nodeUI)
        {
            if (nodeUI == null)
                return 0;
            int centerShift = 0;
            if (nodeUI.Node.HasExpansionIndicator)
            {
                UltraTree treeCtl = nodeUI.Control as UltraTree;
                centerShift = treeCtl != null ? treeCtl.ExpansionIndicatorSizeResolved.Height / 2 : 4;
            }
            return nodeUI.Rect.Top + nodeUI.Rect.Height / 2 - centerShift;
        }

        /// <summary>
        /// Counterpart of GetVConnectorTop: the point below the indicator box where a line resumes.
        /// It assumes a 9-pixel indicator when the node has no control. For example, top 40, height
        /// 20 and indicator 9 give 40 + 10 + 4 = 54; without an indicator the result is the row
        /// center, 50.
        /// </summary>
        private static int GetVConnectorBottom(TreeNodeUIElement nodeUI)
        {
            if (nodeUI == null)
                return 0;
            Rectangle rect = nodeUI.Rect;
            UltraTreeNode node = nodeUI.Node;
            UltraTree tree = node != null ? node.Control : null;
            int indicatorHeight = tree != null ? tree.ExpansionIndicatorSizeResolved.Height : 9;
            int centerShift = node == null || !node.HasExpansionIndicator ? 0 : (int)Math.Floor((float)indicatorHeight / 2f);
            return rect.Top + rect.Height / 2 + centerShift;
        }

        /// <summary>
        /// Decides whether this node's sibling line must run off the bottom. It adds the heights of
        /// the following visible rows, header areas included, to the element's bottom. If the total
        /// reaches the area's bottom first, it returns true, unless the node is its last viewable
        /// sibling. If a same-level row starting above the bottom comes first, it returns false.
        /// Null or no following rows return false.
        /// </summary>
        private bool ShouldDrawVerticalConnectorToBottom(TreeNodeUIElement nodeUI)
        {
            if (nodeUI == null)
                return false;
            UltraTree tree = nodeUI.Control as UltraTree;
            UltraTreeNode viewableNode = null;
            int nodeBottom = nodeUI.Rect.Bottom;
            Rectangle rInternal = RectInsideBorders;
            for (int u = nodeUI.Node.VisibleIndex + 1; u < tree.VisibleNodesArray.Count; u++)
            {
                viewableNode = tree.VisibleNodesArray[u] as UltraTreeNode;
                nodeBottom += viewableNode.ItemHeightResolvedWithSpacing;

                if (viewableNode.DisplaysHeaderArea)
                {
                    nodeBottom += viewableNode.DisplayColumnSetResolved.LayoutManager.HeaderAreaSize.Height;
                }

                // The overflow test runs before the sibling test, so a same-level row that pushes
                // the total past the bottom still yields true.
                if (nodeBottom >= rInternal.Bottom
                    && !nodeUI.Node.IsLastViewableSibling)
                    return true;
                if (viewableNode.Level == nodeUI.Node.Level
                    && viewableNode.VerticalPosition < rInternal.Bottom)
                    return false;
            }
            return false;
        }

        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            //will be drawn in background
        }

        #region InitAppearance
        /// <summary>
        /// Initializes the resolved appearance
        /// </summary>
        /// <param name="appearance">Appearance to resolve</param>
        /// <param name="requestedProps">Indicates which properties need to be resolved</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // The tree resolves the client-area appearance. With no UltraTree control, the
            // appearance is left as it was passed in.
            UltraTree ctl = this.Control as UltraTree;
            if (ctl != null)
                ctl.ResolveClientAreaAppearance(ref appearance, ref requestedProps);
        }
        #endregion // InitAppearance
        
        /// <summary>
        /// Gets the border style for the element.
        /// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				// The value is fixed, so no border is drawn around the client area.
				return UIElementBorderStyle.None;
			}
		}

        /// <summary>
        /// Returns the Border3DSide to be used to render a 3d border for this element.
        /// </summary>
        public override Border3DSide BorderSides
        {
            get
            {
                // A value of 0 selects no sides.
                return 0;
            }
        }

		/// <summary>
        /// clipsChildren
        /// </summary>
        protected override bool ClipChildren
		{
			// Children such as partly visible last rows and connector lines running to the bottom
			// are clipped to this element's bounds.
			get{ return true; }
		}

		/// <summary>
		/// Gets a UIRole object for this element, if any. Roles provide a way to 
		/// override the appearance of elements in a highly granular way
		/// </summary>
		/// <returns>A UIRole object or null.</returns>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{ 
				// Returns null when the control is not an UltraTree or has no UltraTreeRole;
				// otherwise returns the role for the tree control area.
				UltraTree tree = this.Control as UltraTree;

				UltraTreeRole componentRole = tree != null ? tree.ComponentRole as UltraTreeRole : null;

				if (componentRole == null)
					return null;

				return componentRole.GetRole(UltraTreeRoleInfo.ToInteger(UltraTreeApplicationStylingRole.TreeControlArea));
			}
		}

        /// <summary>
        /// Moves old node elements into the table, keyed by node, when their node's current visible
        /// index falls in a window of the previous range's length starting at startIndex. Moved
        /// elements are removed from the old children. Nothing is cached until a pass has set both
        /// last indexes.
        /// </summary>
        private void CacheNodeElements(Hashtable table, UIElementsCollection oldElements, int startIndex)
        {
            if (table == null)
                return;

            if (lastStartIndex < 0 || lastEndIndex < 0)
                return;

            // Example: the last range was 10 to 30 and the new start is 13, so the window is 13 to
            // 33. diff is 3, so the first three old children are not examined.
            int range = lastEndIndex - lastStartIndex;
            int adjustedStart = startIndex;
            int adjustedEnd = adjustedStart + range;

            int totalCount = oldElements.Count;
            int diff = startIndex > lastStartIndex ? startIndex - lastStartIndex : 0;
            // The loop runs backwards so that removing an element does not shift the indexes still
            // to be visited.
            for (int i = totalCount - 1; i >= diff; i--)
            {
                TreeNodeUIElement element = oldElements[i] as TreeNodeUIElement;
                if (element!= null)
                {
                    UltraTreeNode node = element.Node;
                    int visibleIndex = node.VisibleIndex;

                    if (visibleIndex >= adjustedStart && visibleIndex <= adjustedEnd)
                    {
                        table[node] = element;
                        oldElements.Remove(element);
                    }
                }
            }
        }

        /// <summary>
        /// An element found in the table is returned as it is. An element taken from the old
        /// children has its child elements marked dirty. Any element that did not come from the
        /// table is bound to the node with InitializeNode.
        /// </summary>
        private TreeNodeUIElement GetNodeElement(Hashtable table, UIElementsCollection oldElements, UltraTreeNode node)
        {
            TreeNodeUIElement element = null;
            if (table != null)
            {
                element = table[node] as TreeNodeUIElement;
            }

            if (element == null)
            {
                element = ExtractExistingNodeElement(oldElements, node) as TreeNodeUIElement;
                if (element == null)
                {
                    element = new TreeNodeUIElement(this);
                }
                else
                {
                    element.DirtyChildElements(false);
                }

                element.InitializeNode(node);
            }
            return element;
        }

        /// <summary>
        /// Looks in the last pass's dictionary first, then falls back to a descendant search.
        /// Returns null for a null node.
        /// </summary>
        internal TreeNodeUIElement GetNodeElement(UltraTreeNode node)
        {
            if (node == null)
                return null;

            if (this.nodeElements != null)
            {
                TreeNodeUIElement uiNode = null;

                if (this.nodeElements.TryGetValue(node, out uiNode))
                    return uiNode;
            }

            return this.GetDescendant(typeof(TreeNodeUIElement), node) as TreeNodeUIElement;
        }
    }
}
