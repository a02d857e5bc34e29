/*
 * Two layout containers turn positions computed by a layout manager into UI elements.
 * NodeLayoutContainer handles a node's selectable area: Initialize moves the old cell elements
 * into a dictionary keyed by column. PositionItem then reuses those cells, or any remaining old
 * elements of the right type, or creates new ones. It adjusts each rectangle for merged borders,
 * even height and the OutlookExpress view style, and adds the element to the node element's
 * children. HeaderAreaLayoutContainer does the same for column headers in the header area, without
 * clipping or cell handling. Both report the rectangle given at construction as their bounds.
 */
using Infragistics.Win.Layout;
using System.Drawing;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinTree
{
	#region NodeLayoutContainer class

	internal class NodeLayoutContainer : ILayoutContainer
	{
		#region Private Vars
		private NodeSelectableAreaUIElement nodeUIElement = null;
		private UIElementsCollection oldElements = null;
		private Rectangle containerRect = Rectangle.Empty;
		/// <summary>
		/// Copied from the node element's ClipRect; when empty, PositionItem positions every item
		/// instead of culling by intersection.
		/// </summary>
		private Rectangle clipRect = Rectangle.Empty;
		/// <summary>
		/// Old cell elements taken out of oldElements in Initialize, keyed by their column, so each
		/// column can get its own previous cell back.
		/// </summary>
		private Dictionary<UltraTreeNodeColumn, UltraTreeNodeCellUIElement> cellElements; 
		#endregion //Private Vars

		#region Constructors

		internal NodeLayoutContainer() { this.Initialize(null, Rectangle.Empty, null); }
		/// <summary>
		/// Size-only container with no node element or old elements; its bounds start at the
		/// origin, so Size(200, 40) gives (0, 0, 200, 40).
		/// </summary>
		internal NodeLayoutContainer(Size containerSize)
		{
			Rectangle containerRect = new Rectangle(Point.Empty, containerSize);

			this.Initialize(null, containerRect, null);
		}
		internal NodeLayoutContainer(NodeSelectableAreaUIElement nodeUIElement, Rectangle containerRect, UIElementsCollection oldElements)
		{
			this.Initialize(nodeUIElement, containerRect, oldElements);
		}
		#endregion //Constructors
		
		#region Initialize

		private void Initialize(NodeSelectableAreaUIElement nodeUIElement, Rectangle containerRect, UIElementsCollection oldElements)
		{
			this.nodeUIElement = nodeUIElement;
			this.containerRect = containerRect;
			this.oldElements = oldElements;
			this.clipRect = nodeUIElement != null ? nodeUIElement.ClipRect : Rectangle.Empty;

            // The dictionary is created once; its capacity is the old element count, or 0 when
            // there are none.
            if (this.cellElements == null)
            {
                int initCapacity = this.oldElements == null ? 0 : this.oldElements.Count;

                this.cellElements = new Dictionary<UltraTreeNodeColumn, UltraTreeNodeCellUIElement>(initCapacity);
            }

            // Cell elements are moved out of oldElements here, so later type-based extraction can
            // no longer return them and they are reachable only through their column. No two old
            // cells may share a column, since Dictionary.Add throws on a duplicate key.
            if (this.oldElements != null)
            {
                // clear the dictionary since the correct container should contain all the cell element anyway
                this.cellElements.Clear();
                // Removals are gathered and done after the loop, so the collection is not changed
                // while it is being enumerated.
                List<UIElement> collectionElementsToBeRemoved = new List<UIElement>();
                
                foreach (UIElement nextCollectionElement in this.oldElements)
                {
                    if (nextCollectionElement is UltraTreeNodeCellUIElement)
                    {
                        UltraTreeNodeCellUIElement nextCellElement = nextCollectionElement as UltraTreeNodeCellUIElement;

                        this.cellElements.Add(nextCellElement.Column, nextCellElement);

                        collectionElementsToBeRemoved.Add(nextCollectionElement);
                    }
                }

                foreach (UIElement nextCollectionElementToRemov in collectionElementsToBeRemoved)
                {
                    this.oldElements.Remove(nextCollectionElementToRemov);
                }
            }
		}

		#endregion //Initialize

		#region ILayoutContainer Members

		void ILayoutContainer.PositionItem(ILayoutItem item, System.Drawing.Rectangle rect, object containerContext)
		{
			// Don't layout any items that aren't within our clipping rect.
			//
			if (!this.clipRect.IsEmpty && !this.clipRect.IntersectsWith(rect))
				return;

			HeaderLayoutItem headerItem = item as HeaderLayoutItem;
			CellLayoutItem cellItem = item as CellLayoutItem;

			// The column comes from whichever item kind this is; any other item type, or an item
			// without an owning column, is ignored.
			UltraTreeNodeColumn column = headerItem != null ? headerItem.OwningColumn : cellItem != null ? cellItem.OwningColumn : null;

			if ( column == null )
				return;

			if (headerItem != null)
			{
				// Any old header element is reused regardless of the column it showed before;
				// Initialize rebinds it to this column.
				UltraTreeNodeColumnHeaderUIElement headerElement = NodeSelectableAreaUIElement.InternalExtractExistingElement(this.oldElements, typeof(UltraTreeNodeColumnHeaderUIElement), true) as UltraTreeNodeColumnHeaderUIElement;

				if ( headerElement == null )
					headerElement = new UltraTreeNodeColumnHeaderUIElement(this.nodeUIElement, column);
				else
					headerElement.Initialize(column);

				UltraTreeColumnSet columnSet = column.ColumnSet;

				if (columnSet != null && columnSet.CanMergeAdjacentBorders(column.SettingsResolved.BorderStyleColumnHeader))
					NodeLayoutContainer.AdjustRectForBorderSides(ref rect, item, this.containerRect);

				columnSet.LayoutManager.AdjustRectForEvenHeight(ref rect, item);

				headerElement.Rect = rect;
				
				this.nodeUIElement.ChildElements.Add(headerElement);
			}
			else if (cellItem != null)
			{
				// Cells whose column says not to position the cell element are skipped before any
				// element is fetched or created.
				if (column.LayoutInfo.ShouldPositionCellElement == false)
					return;

			    UltraTreeNodeCellUIElement cellElement = null;

                // Assuming we can reuse cached element we should try to get it prior to the call 
                // to extract it from the old element since it would otherwise get removed from the 
                // old elements if it was found. Similarly since we'll recreate the cell element 
                // below on those element types that are stored in the dictionary, it would be 
                // better to simply check for that specific type of element rather than calling the 
                // method to find an existing element.
                // 
                if (this.cellElements != null && this.cellElements.ContainsKey(column))
                    cellElement = this.cellElements[column];
                else
                    cellElement = NodeSelectableAreaUIElement.InternalExtractExistingElement(this.oldElements, typeof(UltraTreeNodeCellUIElement), true) as UltraTreeNodeCellUIElement;

                // A new element is built only when neither the dictionary nor the old elements
                // supplied one.
                if (cellElement == null)
                    cellElement = new UltraTreeNodeCellUIElement(this.nodeUIElement, column);
                else
                    cellElement.Initialize(this.nodeUIElement.Node, column);

				UltraTreeColumnSet columnSet = column.ColumnSet;

				if (columnSet != null && columnSet.CanMergeAdjacentBorders(column.SettingsResolved.BorderStyleCell))
					NodeLayoutContainer.AdjustRectForBorderSides(ref rect, item, this.containerRect);

				columnSet.LayoutManager.AdjustRectForEvenHeight(ref rect, item);
				// Runs after the border and height adjustments, so in OutlookExpress view the
				// header's horizontal extent overrides the X and Width computed so far.
				AdjustRectForOutlookExpress(nodeUIElement, cellElement, ref rect);

				cellElement.Rect = rect;

				this.nodeUIElement.ChildElements.Add(cellElement);
			}
		}

		/// <summary>
		/// The context argument is not used; the bounds are always the rectangle set in Initialize.
		/// </summary>
		Rectangle ILayoutContainer.GetBounds(object containerContext)
		{
			return this.containerRect;
		}

		#endregion //ILayoutContainer Members

		#region AdjustRectForBorderSides

		/// <summary>
		/// An item with a zero left inset that does not sit at the container's left edge grows one
		/// pixel leftward, so its left border overlaps its neighbour's right border. For example,
		/// X=50, Width=30 in a container at X=0 becomes X=49, Width=31, keeping the right edge at
		/// 80. The top edge is handled the same way.
		/// </summary>
		internal static void AdjustRectForBorderSides(ref Rectangle rect, ILayoutItem item, Rectangle containerRect)
		{
			IGridBagConstraint constraint = item as IGridBagConstraint;

			Insets insets = constraint.Insets;

			if (0 == insets.Left && rect.X > containerRect.X)
			{
				rect.X--;
				rect.Width++;
			}

			if (0 == insets.Top && rect.Y > containerRect.Y)
			{
				rect.Y--;
				rect.Height++;
			}
		}

		#endregion //AdjustRectForBorderSides

		#region AdjustRectForOutlookExpress
		/// <summary>
		/// In OutlookExpress view the cell is aligned horizontally with its column's header, then
		/// the node element and its TreeNodeUIElement ancestor are widened to reach the header's
		/// right edge. From PositionItem, nodeElement is this.nodeUIElement.
		/// </summary>
		private void AdjustRectForOutlookExpress(NodeSelectableAreaUIElement nodeElement, UltraTreeNodeCellUIElement cellElement, ref Rectangle rect)
		{
			if (this.nodeUIElement == null)
				return;

			UltraTree tree = this.nodeUIElement.Control as UltraTree;

			if (tree == null || tree.ViewStyleResolved != ViewStyle.OutlookExpress)
				return;


			UIElement mainElement = tree.UIElement;

			ColumnHeaderAreaUIElement headerArea = null != mainElement ? mainElement.GetDescendant(typeof(ColumnHeaderAreaUIElement)) as ColumnHeaderAreaUIElement : null;

			if (headerArea == null)
				return;

			// An empty header rectangle leaves the cell rectangle as it was.
			Rectangle headerRect = headerArea.GetHeaderRect(cellElement.Column);

			if (headerRect.IsEmpty == false)
			{
				rect.X = headerRect.X;
				rect.Width = headerRect.Width;

				// For example, header Right 300 and node Right 280 give diff 20, so the node
				// element grows by 20; a tree node ending at 290 then grows by 10.
				int diff = headerRect.Right - nodeElement.Rect.Right;

				if (diff > 0)
				{
					Rectangle nodeRect = nodeElement.Rect;
					nodeRect.Width += diff;
					nodeElement.Rect = nodeRect;

					TreeNodeUIElement nodeUIElement = nodeElement.GetAncestor(typeof(TreeNodeUIElement)) as TreeNodeUIElement;

					if (nodeUIElement != null)
					{
						Rectangle treeNodeRect = nodeUIElement.Rect;
						// The ancestor is checked separately, since its right edge can differ from
						// the selectable area's.
						diff = headerRect.Right - treeNodeRect.Right;

						if (diff > 0)
						{
							treeNodeRect.Width += diff;
							nodeUIElement.Rect = treeNodeRect;
						}
					}
				}
			}
		}
		#endregion //AdjustRectForOutlookExpress
	}

	#endregion //NodeLayoutContainer class

	#region HeaderAreaLayoutContainer class

	internal class HeaderAreaLayoutContainer : ILayoutContainer
	{
		#region Private Vars
		private ColumnHeaderAreaUIElement headerAreaUIElement = null;
		private UIElementsCollection oldElements = null;
		private Rectangle containerRect = Rectangle.Empty;
		#endregion //Private Vars

		#region Constructors

		internal HeaderAreaLayoutContainer() { this.Initialize(null, Rectangle.Empty, null); }
		internal HeaderAreaLayoutContainer(Size containerSize)
		{
			Rectangle containerRect = new Rectangle(Point.Empty, containerSize);

			this.Initialize(null, containerRect, null);
		}
		internal HeaderAreaLayoutContainer(ColumnHeaderAreaUIElement headerAreaUIElement, Rectangle containerRect, UIElementsCollection oldElements)
		{
			this.Initialize(headerAreaUIElement, containerRect, oldElements);
		}
		#endregion //Constructors
		
		#region Initialize

		private void Initialize(ColumnHeaderAreaUIElement headerAreaUIElement, Rectangle containerRect, UIElementsCollection oldElements)
		{
			this.headerAreaUIElement = headerAreaUIElement;
			this.containerRect = containerRect;
			this.oldElements = oldElements;
		}

		#endregion //Initialize

		#region ILayoutContainer Members

		/// <summary>
		/// Unlike the node container, this applies no clip test and no even-height adjustment, and
		/// it skips headers whose column says not to position the label element.
		/// </summary>
		void ILayoutContainer.PositionItem(ILayoutItem item, System.Drawing.Rectangle rect, object containerContext)
		{
			HeaderLayoutItem headerItem = item as HeaderLayoutItem;

			UltraTreeNodeColumn column = headerItem != null ? headerItem.OwningColumn : null;

			if ( column == null )
				return;

			if (headerItem != null)
			{
				if (column.LayoutInfo.ShouldPositionLabelElement == false)
					return;

				// The first old header element of this type is reused for whatever column is being
				// positioned.
				UltraTreeNodeColumnHeaderUIElement headerElement = NodeSelectableAreaUIElement.InternalExtractExistingElement(this.oldElements, typeof(UltraTreeNodeColumnHeaderUIElement), true) as UltraTreeNodeColumnHeaderUIElement;

				if ( headerElement == null )
					headerElement = new UltraTreeNodeColumnHeaderUIElement(this.headerAreaUIElement, column);
				else
					headerElement.Initialize(column);

				UltraTreeColumnSet columnSet = column.ColumnSet;

				if (columnSet != null && columnSet.CanMergeAdjacentBorders(column.SettingsResolved.BorderStyleColumnHeader))
					NodeLayoutContainer.AdjustRectForBorderSides(ref rect, item, this.containerRect);

				headerElement.Rect = rect;
				
				this.headerAreaUIElement.ChildElements.Add(headerElement);
			}
		}

		/// <summary>
		/// The context is ignored; the rectangle passed at construction is returned.
		/// </summary>
		Rectangle ILayoutContainer.GetBounds(object containerContext)
		{
			return this.containerRect;
		}

		#endregion //ILayoutContainer Members
    }
	#endregion //HeaderAreaLayoutContainer class
}
