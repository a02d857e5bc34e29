namespace Infragistics.Win.UltraWinTree
{
    // System
    using System;
    using System.Collections;
    using System.Diagnostics.CodeAnalysis;

    // System.ComponentModel
    using System.ComponentModel;

    // System.Drawing
    using System.Drawing;

    // Infragistics.Win.Layout
    using Infragistics.Win.Layout;


	/// <summary>
	/// Used to provide for dragging of <see cref="Infragistics.Win.UltraWinTree.UltraTreeNodeColumn"/> objects
	/// </summary>
	[Browsable( false )]
	public class UltraTreeNodeColumnDragManager : IGridBagLayoutDragManager
	{	
		#region DragType enum

		internal enum DragType
		{
			HeaderReposition	= 0,
			HeaderSpanResize	= 1,
			CellSpanResize		= 2
		}
		#endregion //DragType enum

		#region Member Variables

		private UltraTreeNodeColumn							column		= null;
		private UltraTreeNodeColumnDragManager.DragType		dragType	= UltraTreeNodeColumnDragManager.DragType.HeaderReposition;

		#endregion // Member Variables

		#region Constructor

		internal UltraTreeNodeColumnDragManager( UltraTreeNodeColumn column, UltraTreeNodeColumnDragManager.DragType dragType )
		{
			if ( null == column )
				throw new ArgumentNullException( "column" );
			
			this.column		= column;
			this.dragType	= dragType;
		}
		#endregion //Constructor

		#region IGridBagLayoutDragManager Members

		/// <summary>
		/// Returns the <see cref="System.Windows.Forms.Control"/> associated with this drag manager.
		/// </summary>
		System.Windows.Forms.Control IGridBagLayoutDragManager.Control
		{
			get{ return this.Control; }
		}

		#region GetContainerElementContext

		/// <summary>
		/// Gets the object that provides the context for the <see cref="Infragistics.Win.UIElement"/> that contains the items that used the associated <see cref="Infragistics.Win.Layout.GridBagLayoutManager"/> to perform layout.
		/// </summary>
		/// <remarks>
		/// <p class="body">The returned value is for informational purposes only. The component uses this information to help locate the <see cref="Infragistics.Win.UIElement"/> whose context may be used by the <see cref="Infragistics.Win.Layout.LayoutManagerBase.LayoutContainer"/> method that is performing the layout.</p>
		/// </remarks>
		/// <returns>An object that is a valid context for the <see cref="Infragistics.Win.UIElement.GetContext(Type)"/> method.</returns>
		object IGridBagLayoutDragManager.GetContainerElementContext()
		{
			return this.ColumnSet;
		}
		#endregion GetContainerElementContext

		#region GetContainerElementType

		/// <summary>
		/// Gets the <see cref="Type"/> of the <see cref="Infragistics.Win.UIElement"/> object whose layout should be modified.
		/// </summary>
		/// <returns>Returns a <see cref="Type"/> object that identifies the <see cref="Infragistics.Win.UIElement"/> object whose layout should be modified.</returns>
		/// <remarks>
		/// <P>This method used primarily when changing the layout of the GridBagLayoutItems within a ILayoutContainer.</P>
		/// </remarks>
		///
		Type IGridBagLayoutDragManager.GetContainerElementType()
		{
			ColumnSetSettingsResolved settings = ColumnSet.SettingsResolved;

			if (settings.HeadersInSeparateArea && this.dragType != DragType.CellSpanResize)
				return typeof( ColumnHeaderAreaUIElement );

			return typeof( NodeSelectableAreaUIElement );
		}
		#endregion GetContainerElementType

		#region GetLayoutItemElementsFromPoint

		/// <summary>
		/// Gets the element objects associated with the drag operation.
		/// </summary>
		/// <param name="point">The point in control coordinates identifying the location from which the elements should be obtained.</param>
		/// <returns>Array of <see cref="Infragistics.Win.UIElement"/> objects whose layout should be modified during the drag operation.</returns>
		/// <seealso cref="Infragistics.Win.Layout.IGridBagLayoutDragManager.GetLayoutItemElementsFromPoint"/>
		/// <seealso cref="Infragistics.Win.Layout.IGridBagLayoutDragManager"/>
		UIElement[] IGridBagLayoutDragManager.GetLayoutItemElementsFromPoint( System.Drawing.Point point )
		{
			UltraTreeUIElement ultraTreeElement = this.Control.UIElement;
			bool headersInSeparateArea = this.ColumnSet.SettingsResolved.HeadersInSeparateArea;

			UIElement element = ultraTreeElement.ElementFromPoint( point );
			UIElement e = element;
			UltraTreeNodeColumnHeaderUIElement columnHeaderElement = null;
			UltraTreeNodeCellUIElement cellElement = null;
			while (null != e && null == (columnHeaderElement = e as UltraTreeNodeColumnHeaderUIElement))
				e = e.Parent;

			if (headersInSeparateArea && null != columnHeaderElement)
				return new UIElement[] { columnHeaderElement, };

			if (null == columnHeaderElement)
			{
				e = element;
				while (null != e && null == (cellElement = e as UltraTreeNodeCellUIElement))
					e = e.Parent;
			}

			if (null == columnHeaderElement && null == cellElement)
				return null;

			NodeSelectableAreaUIElement cellArea = null;

			if (null != columnHeaderElement)
			{
				cellArea = columnHeaderElement.GetAncestor(typeof(NodeSelectableAreaUIElement)) as NodeSelectableAreaUIElement;

				if (null != cellArea)
				{
					UltraTreeNode n = cellArea.Node;
					UltraTreeNodeColumn col = columnHeaderElement.Column;
					cellElement = cellArea.GetDescendant(typeof(UltraTreeNodeCellUIElement), new object[] { n, col }) as UltraTreeNodeCellUIElement;

					if (null != cellElement)
						return new UIElement[] { columnHeaderElement, cellElement };
					else
						return new UIElement[] { columnHeaderElement, };
				}
			}
			else
			{
				cellArea = cellElement.GetAncestor(typeof(NodeSelectableAreaUIElement)) as NodeSelectableAreaUIElement;

				if (null != cellArea)
				{
					UltraTreeNode n = cellArea.Node;
					UltraTreeNodeColumn col = cellElement.Column;
					columnHeaderElement = cellArea.GetDescendant(typeof(UltraTreeNodeColumnHeaderUIElement), new object[] { n, col }) as UltraTreeNodeColumnHeaderUIElement;

					if (null != columnHeaderElement)
						return new UIElement[] { columnHeaderElement, cellElement };
					else
						return new UIElement[] { cellElement };
				}
			}

			if (null != columnHeaderElement && null != columnHeaderElement.Column && !columnHeaderElement.Column.VisibleResolved)
				return new UIElement[] { columnHeaderElement };

			return null;
		}

		#endregion GetLayoutItemElementsFromPoint

		#region ItemBeingDragged

		/// <summary>
		/// Gets the <see cref="Infragistics.Win.Layout.ILayoutItem"/> associated with the column.
		/// </summary>
		ILayoutItem IGridBagLayoutDragManager.ItemBeingDragged
		{
			get
			{
				ILayoutItem layoutItem = null;

				switch (this.dragType)
				{
					case DragType.HeaderReposition:
					case DragType.HeaderSpanResize:
						layoutItem = this.column.HeaderLayoutItem;
						break;

					case DragType.CellSpanResize:
						layoutItem = this.column.CellLayoutItem;
						break;
				}

				return layoutItem;
			}
		}
		#endregion ItemBeingDragged

		#region GetLayoutItemFromElement

		ILayoutItem IGridBagLayoutDragManager.GetLayoutItemFromElement(UIElement element)
		{
			UltraTreeNodeColumn column = element.GetContext( typeof( UltraTreeNodeColumn ) ) as UltraTreeNodeColumn;

			// We need to return null if we cannot get a column from the element.
			if (column == null)
				return null;

			ILayoutItem item = null;

			switch (this.dragType)
			{
				case DragType.HeaderReposition:
				case DragType.HeaderSpanResize:
					item = column.HeaderLayoutItem;
					break;
				case DragType.CellSpanResize:
					item = column.CellLayoutItem;
					break;
			}

			return item;
		}
		#endregion GetLayoutItemFromElement

		#region GetResolvedGCs
		Hashtable IGridBagLayoutDragManager.GetResolvedGCs()
		{
			// Get the visible colum's layout items from the LayoutManager
			VisibleColumnsCollection visibleColumns = this.ColumnSet.VisibleColumns;
			int visibleColumnsCount = visibleColumns.Count;

			// It is possible that the column we are modifying the settings of is not visible according to the
			// ColumnSet settings, but the Visible property is not set to false yet and it will not be visible
			// once the Visible propertyis false.
			if (this.column != null && this.column.Visible == false)
				visibleColumnsCount++;

			Hashtable gridBagConstraints = new Hashtable(visibleColumnsCount, 1.0F);

			for (int i = 0; i < visibleColumns.Count; i++)
			{
				UltraTreeNodeColumn visibleColumn = visibleColumns[i];

				LayoutItemBase layoutItem = null;

				if (this.dragType == DragType.CellSpanResize)
					layoutItem = visibleColumn.CellLayoutItem;
				else
					layoutItem = visibleColumn.HeaderLayoutItem;

				UltraTreeNodeLayoutInfo columnLayout = visibleColumn.LayoutInfo;

				// Use the colum's current layout settings to get the ugbag for
				// the ILayoutItem associated with the drag item.
				gridBagConstraints[layoutItem] = new GridBagConstraint(
					columnLayout.OriginXResolved,
					columnLayout.OriginYResolved,
					columnLayout.SpanXResolved,
					columnLayout.SpanYResolved);
			}

			// Add the new column, if vaild.
			if (visibleColumnsCount > visibleColumns.Count)
			{
				LayoutItemBase layoutItem = null;

				// Get the LayoutItem associated with the dragType.
				if (this.dragType == DragType.CellSpanResize)
					layoutItem = this.column.CellLayoutItem;
				else
					layoutItem = this.column.HeaderLayoutItem;

				UltraTreeNodeLayoutInfo columnLayout = this.column.LayoutInfo;

				gridBagConstraints[layoutItem] = new GridBagConstraint(
					columnLayout.OriginXResolved,
					columnLayout.OriginYResolved,
					columnLayout.SpanXResolved,
					columnLayout.SpanYResolved);
			}

			return gridBagConstraints;
		}
		#endregion GetResolvedGCs

		#region SetResolvedGCs
		void IGridBagLayoutDragManager.SetResolvedGCs( Hashtable hash, ILayoutGroup newGroup )
		{
			foreach (object item in hash.Keys)
			{
				GridBagConstraint gc = hash[item] as GridBagConstraint;
				LayoutItemBase layoutItem = item as LayoutItemBase;
				UltraTreeNodeColumn column = layoutItem.OwningColumn;
				UltraTreeNodeLayoutInfo columnLayout = column.LayoutInfo;

				// Copy the info back, including the invalid column.
				columnLayout.OriginX = gc.OriginX;
				columnLayout.OriginY = gc.OriginY;
				columnLayout.SpanX = gc.SpanX;
				columnLayout.SpanY = gc.SpanY;

				if (column != null)
					column.Visible = true;
			}
		}
		#endregion SetResolvedGCs

		#region GetVisibleLayoutItems
		ILayoutItem[] IGridBagLayoutDragManager.GetVisibleLayoutItems()
		{
			// Get the visible column's layout items from the LayoutManager
			VisibleColumnsCollection visibleColumns = this.ColumnSet.VisibleColumns;
			int visibleColumnsCount = visibleColumns.Count;

			// It is possible that the column we are modifying the settings of is not visible according to the
			// ColumnSet settings, but the Visible property is not set to false yet and it will not be visible
			// once the Visible property is set to false.
			if (this.column != null && this.column.Visible == false)
				visibleColumnsCount++;

			ArrayList layoutItems = new ArrayList( visibleColumnsCount );

			for (int i = 0; i < visibleColumns.Count; i++)
			{
				UltraTreeNodeColumn visibleColumn = visibleColumns[i];

				switch (this.dragType)
				{
					case DragType.HeaderSpanResize:
					case DragType.HeaderReposition:
						layoutItems.Add(visibleColumn.HeaderLayoutItem);
						break;

					case DragType.CellSpanResize:
						layoutItems.Add(visibleColumn.CellLayoutItem);
						break;
				}
			}

			// If the column isn't visible, add its layout items as well.
			if (visibleColumnsCount > visibleColumns.Count)
				layoutItems.Add(((IGridBagLayoutDragManager)this).ItemBeingDragged);

			return layoutItems.ToArray(typeof(ILayoutItem)) as ILayoutItem[];
		}
		#endregion GetVisibleLayoutItems

		#region GetDragItemSpans
		void IGridBagLayoutDragManager.GetDragItemSpans(out int spanX, out int spanY)
		{
			UltraTreeNodeLayoutInfo columnLayout = this.column.LayoutInfo;
			spanX = columnLayout.SpanX;
			spanY = columnLayout.SpanY;
		}
		#endregion GetDragItemSpans

		#region GetLayoutItemDimensions
		GridBagLayoutItemDimensionsCollection IGridBagLayoutDragManager.GetLayoutItemDimensions(ILayoutContainer layoutContainer, object containerContext)
		{
			bool separateHeaders = this.ColumnSet.SettingsResolved.HeadersInSeparateArea;

			GridBagLayoutManager layoutManager = separateHeaders && this.dragType != DragType.CellSpanResize
				? this.ColumnSet.LayoutManager.HeaderAreaLayoutManager
				: this.ColumnSet.LayoutManager.NodeLayoutManager; 

			return layoutManager.GetLayoutItemDimensions( layoutContainer, null);
		}
		#endregion GetLayoutItemDimensions

		#region GetLayoutContainerRect
		Rectangle IGridBagLayoutDragManager.GetLayoutContainerRect(UIElement layoutContainerElement)
		{
			return layoutContainerElement.Rect;
		}
		#endregion GetLayoutContainerRect

		#region GetPreferredSize
		Size IGridBagLayoutDragManager.GetPreferredSize(ILayoutItem layoutItem)
		{
			// Get the combined size of cell and its label.
			LayoutItemBase layoutItemBase = layoutItem as LayoutItemBase;

			if (layoutItemBase == null)
				return Size.Empty;

			UltraTreeNodeColumn column = layoutItemBase.OwningColumn;
			bool separateHeaders = this.ColumnSet.SettingsResolved.HeadersInSeparateArea;
			NodeLayoutLabelPosition labelPosition = column.SettingsResolved.LabelPosition;

			if (separateHeaders)
				return layoutItem.PreferredSize;

			// We need to get the individual layout item's size and calculate the overall size.
			Size prefLabelSize = column.LayoutInfo.PreferredLabelSize;

			Size prefCellSize = column.LayoutInfo.PreferredCellSize;

			if (labelPosition == NodeLayoutLabelPosition.Left
				|| labelPosition == NodeLayoutLabelPosition.Right)
			{
				return new Size(prefLabelSize.Width + prefCellSize.Width, Math.Max(prefLabelSize.Height, prefCellSize.Height));
			}
			else if (labelPosition == NodeLayoutLabelPosition.Top
				|| labelPosition == NodeLayoutLabelPosition.Bottom)
			{
				return new Size(Math.Max(prefLabelSize.Width, prefCellSize.Width), prefLabelSize.Height + prefCellSize.Height);
			}
			else if (labelPosition == NodeLayoutLabelPosition.LabelOnly)
			{
				return prefLabelSize;
			}
			else
			{
				// If the node is self labeled, we need to return an empty size so it isn't positioned in the layout.
				return Size.Empty;
			}
		}
		#endregion GetPreferredSize

		#region SetConstraintsOfDragItem
		void IGridBagLayoutDragManager.SetConstraintsOfDragItem(GridBagConstraint newConstraint)
		{
			// Set node layout to the valid constraints
			UltraTreeNodeLayoutInfo columnLayout = this.column.LayoutInfo;

			columnLayout.OriginX = newConstraint.OriginX;
			columnLayout.OriginY = newConstraint.OriginY;
			columnLayout.SpanX = newConstraint.SpanX;
			columnLayout.SpanY = newConstraint.SpanY;

			column.Visible = true;
		}
		#endregion SetConstraintsOfDragItem

		#region SetSpanGC
		bool IGridBagLayoutDragManager.SetSpanGC(
			ILayoutItem itemBeingDragged,
			int spanX, int spanY, int labelSpanX, int labelSpanY, int preferredLabelWidth, int preferredLabelHeight, int preferredCellWidth, int preferredCellHeight)
		{
			// Get the visible colum's layout items from the LayoutManager
			ILayoutItem[] items = ((IGridBagLayoutDragManager)this).GetVisibleLayoutItems();
			Hashtable ugbags = ((IGridBagLayoutDragManager)this).GetResolvedGCs();

			// Get the GridBagConstraint for the item being dragged.
			GridBagConstraint itemGc = (GridBagConstraint)ugbags[itemBeingDragged];

			// Get the LayoutInfo for either the column or the column 
			// related to the layout item being dragged
			//
			LayoutItemBase lib = itemBeingDragged as LayoutItemBase;
			UltraTreeNodeLayoutInfo columnLayout = lib != null
				? lib.OwningColumn.LayoutInfo
				: this.column.LayoutInfo;

			// Update the grid bag constraint with the new span
			bool ignoreYResize = false;
			int old_spanX = itemGc.SpanX;
			int old_spanY = itemGc.SpanY;
			int oldLabelSpan = columnLayout.LabelSpan;

			if (labelSpanX > 0)
			{
				itemGc.SpanX += labelSpanX - columnLayout.LabelSpan;
				columnLayout.LabelSpan = labelSpanX;
				ignoreYResize = true;
			}
			else if (labelSpanY > 0)
			{
				itemGc.SpanY += labelSpanY - columnLayout.LabelSpan;
				columnLayout.LabelSpan = labelSpanY;
			}
			else if (spanX > 0)
			{
				itemGc.SpanX = spanX;
				ignoreYResize = true;
			}
			else if (spanY > 0)
			{
				itemGc.SpanY = spanY;
			}

			if (old_spanX == itemGc.SpanX && old_spanY == itemGc.SpanY && oldLabelSpan == columnLayout.LabelSpan)
				return false;

			Size prevLabelSize = lib.OwningColumn.SettingsResolved.PreferredLabelSize;
			Size prevCellSize = lib.OwningColumn.SettingsResolved.PreferredCellSize;
			bool labelDeterminesWidth = lib.OwningColumn.SettingsResolved.LabelDeterminesWidth;

			// Also update the column's preferred label and/or cell size.
			if (preferredLabelWidth >= 0)
			{
				columnLayout.PreferredLabelSize = new Size(preferredLabelWidth, prevLabelSize.Height);

				if (labelDeterminesWidth)
					columnLayout.PreferredCellSize = new Size(preferredLabelWidth, prevCellSize.Height);
			}

			if (preferredLabelHeight >= 0)
				columnLayout.PreferredLabelSize = new Size(prevLabelSize.Width, preferredLabelHeight);

			if (preferredCellWidth >= 0)
			{
				columnLayout.PreferredCellSize = new Size(preferredCellWidth, prevCellSize.Height);

				if (labelDeterminesWidth)
					columnLayout.PreferredLabelSize = new Size(preferredCellWidth, prevLabelSize.Height);
			}

			if (preferredCellHeight >= 0)
				columnLayout.PreferredCellSize = new Size(prevCellSize.Width, preferredCellHeight);

			// Get the GridBagDragStrategy associated with the drag manager
			GridBagLayoutDragStrategy strategy = this.Control.GridBagLayoutDragManager.GetDragStrategy(this);
			if ( strategy != null )
			{
				// Modify the layout to make sure the items being
				// resized don't overlap with items already in its new space.
				GridBagLayoutDragStrategy.EnsureItemDoesntOverlap(itemBeingDragged, items, ugbags, true, true, ! ignoreYResize);

				// Perform the final layout on the structure.
				GridBagLayoutDragStrategy.PackLayout(ugbags);
			}

			((IGridBagLayoutDragManager)this).SetResolvedGCs(ugbags, null);

			return true;
		}
		#endregion SetSpanGC

		#region GetAllowMovingResolved
		GridBagLayoutAllowMoving IGridBagLayoutDragManager.GetAllowMovingResolved(ILayoutItem layoutItem)
		{
			return this.ColumnSet.SettingsResolved.AllowColMoving;
		}
		#endregion GetAllowMovingResolved

		#region GetAllowSpanSizingResolved
		GridBagLayoutAllowSpanSizing IGridBagLayoutDragManager.GetAllowSpanSizingResolved(ILayoutItem layoutItem)
		{
			if (layoutItem is HeaderLayoutItem)
			{
				// Returns if Label is allowed to be Resized.
				return this.ColumnSet.SettingsResolved.AllowLabelSpanSizing;
			}
			else
			{
				// Returns if Cell is allowed to be Resized.
				return this.ColumnSet.SettingsResolved.AllowCellSpanSizing;
			}
		}
		#endregion GetAllowSpanSizingResolved

		#region IsDropAreaValid
		bool IGridBagLayoutDragManager.IsDropAreaValid(Point point)
		{
			// Returns whether or not the dropping of the column is valid.
			return true;
		}
		#endregion IsDropAreaValid

		#region GetGroupFromPoint
		ILayoutGroup IGridBagLayoutDragManager.GetGroupFromPoint(Point point)
		{
			return null;
		}
		#endregion GetGroupFromPoint

		#region ShouldAllowParentGroupChange
		bool IGridBagLayoutDragManager.ShouldAllowParentGroupChange(ILayoutChildItem item)
		{
			return true;
		}
		#endregion ShouldAllowParentGroupChange

		#endregion // IGridBagLayoutDragManager Members

		#region Properties

		internal UltraTree Control
		{
			get { return this.column.Control; }
		}

		internal UltraTreeColumnSet ColumnSet
		{
			get { return this.column.ColumnSet; }
		}
		#endregion // Properties

		#region Methods

		#region GetMouseOffset
		/// <summary>
		/// Returns the offset from the cursor position to the upper left corner of the bounds of the drag elements.
		/// </summary>
		/// <param name="dragElements">The elements being dragged.</param>
		/// <param name="cursorPos">The position of the cursor.</param>
		/// <returns>The offset of the upper left corner of the drag elements relative to the cursor.</returns>
		internal Point GetMouseOffSet(UIElement[] dragElements, System.Drawing.Point cursorPos)
		{
			if (dragElements == null || dragElements.Length <= 0)
				return Point.Empty;

			// Get the union of drag elements.
			Rectangle bounds = dragElements[0].DrawingRect;
			for (int i = 1; i < dragElements.Length; i++)
				bounds = Rectangle.Union(bounds, dragElements[i].DrawingRect);

			//  Calculate the upper left corner of grid bounding rectangle
			Point mousePosInBound = new Point(bounds.X, bounds.Y);

			//  Calculate the offset between the upper left corner of the
			//  bounding rectangle and the cursor position.
			Point mouseOffSet = new Point(mousePosInBound.X - cursorPos.X,
				mousePosInBound.Y - cursorPos.Y);

			return mouseOffSet;
		}
		#endregion //GetMouseOffset
		#endregion // Methods
	}
}
