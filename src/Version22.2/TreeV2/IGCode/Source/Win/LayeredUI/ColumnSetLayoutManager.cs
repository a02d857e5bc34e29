using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Performs node layout calculations for a column set.
	/// </summary>
	internal class ColumnSetLayoutManager
	{
		private UltraTreeColumnSet columnSet = null;
		private GridBagLayoutManager nodeLayoutManager = new GridBagLayoutManager();
		private GridBagLayoutManager nodePositionManager = new GridBagLayoutManager();
		private GridBagLayoutManager headerAreaLayoutManager = new GridBagLayoutManager();

		// The size of the container the nodes will be positioned in (optional). 
		// If Size.Empty the PreferredNodeSize will be returned when asked to layout.
		// If specified this size container will be used to layout the nodes though
		// and the node size will be based on this size.
		//
		private Size nodeContainerSize = Size.Empty;

		// Cached preferred size of a node
		//
		private Size cachedPreferredNodeSize = Size.Empty;

		// The cached size of the Header Area 
		//
		private Size cachedHeaderAreaSize = Size.Empty;

		// Version numbers so we know when to refresh the cache
		//
		private int preferredNodeSizeVersion = 0;
		private int headerAreaSizeVersion = 0;
		private int resolvedLayoutPositionInfoVersion = 0;

		private bool isVerifyingNodeLayoutItemPositions = false;
		private bool isVerifyingNodeLayoutItems = false;
		private bool isVerifyingHeaderAreaLayoutItems = false;

		private bool preferredNodeSizeAdjusted = false;
		private bool dontVerifyLayoutCache = false;

		// The last column resized, or that we think the user wanted to be resized
		//
		private UltraTreeNodeColumn lastResizedColumn = null;

		internal ColumnSetLayoutManager(UltraTreeColumnSet columnSet)
		{
			this.columnSet = columnSet;
		}

		internal GridBagLayoutManager NodePositionManager
		{
			get
			{
				return this.nodePositionManager;
			}
		}
		internal GridBagLayoutManager NodeLayoutManager
		{
			get
			{
				return this.nodeLayoutManager;
			}
		}
		internal GridBagLayoutManager HeaderAreaLayoutManager
		{
			get
			{
				return this.headerAreaLayoutManager;
			}
		}

		internal Size PreferredNodeSize
		{
			get
			{
				UltraTree treeControl = this.columnSet.Control;

				// NULL OK
				//
				if (treeControl == null)
					return Size.Empty;

				int versionNumber = treeControl.MetricsVersion;

				if (this.preferredNodeSizeVersion != versionNumber)
				{
					this.preferredNodeSizeVersion = versionNumber;
			
					// Make sure the cached layout info is up to date
					//
					this.VerifyNodeLayoutItems();

					// Get the preferred container size
					//
					NodeLayoutContainer layoutContainer = new NodeLayoutContainer();

					// Calculate the cached preferred node size
					//
					this.cachedPreferredNodeSize = this.nodeLayoutManager.CalculatePreferredSize( layoutContainer, null);

					// When Column auto sizing is set to AutoFitBest or
					// AutoFitAll, use the control's column area width
					// as the preferred node size. This will effectively
					// cause a resize operation if the column area width hasn't changed,
					// BUT the preferred node size calculation determined that it should.
					//
					if ( treeControl.ColumnSettings.SettingsResolved.AutoFitColumns )
					{
						this.cachedPreferredNodeSize.Width = treeControl.ViewableArea.Width;
					}

					if (this.cachedPreferredNodeSize.Height % 2 > 0)
					{
						this.cachedPreferredNodeSize.Height++;
						this.preferredNodeSizeAdjusted = true;
					}
					else
						this.preferredNodeSizeAdjusted = false;
				}

				return this.cachedPreferredNodeSize;
			}
		}

		internal Size HeaderAreaSize
		{
			get
			{
				UltraTree treeControl = this.columnSet.Control;

				// NULL OK
				//
				if (treeControl == null)
					return Size.Empty;

				int versionNumber = treeControl.MetricsVersion;

				if (this.headerAreaSizeVersion != versionNumber)
				{
					this.headerAreaSizeVersion = versionNumber;
			
					// Make sure the cached layout info is up to date
					//
					this.VerifyHeaderAreaLayoutItems();

					// Get the preferred container size
					//
					HeaderAreaLayoutContainer layoutContainer = new HeaderAreaLayoutContainer();

					// Calculate the cached preferred Header Area size
					//
					this.cachedHeaderAreaSize = this.headerAreaLayoutManager.CalculatePreferredSize( layoutContainer, null);

					// When Column auto sizing is set to AutoFitBest or
					// AutoFitAll, use the control's column area width
					// as the preferred node size. This will effectively
					// cause a resize operation if the column area width hasn't changed,
					// BUT the preferred node size calculation determined that it should.
					//
					if ( treeControl.ColumnSettings.SettingsResolved.AutoFitColumns )
					{
						this.cachedHeaderAreaSize.Width = treeControl.ViewableArea.Width;
					}
				}

				return this.cachedHeaderAreaSize;
			}
		}

		internal bool PreferredNodeSizeAdjusted
		{
			get { return preferredNodeSizeAdjusted; }
		}

		internal UltraTreeNodeColumn LastResizedColumn
		{
			get 
			{ 
				if ( lastResizedColumn != null )
				{
					VisibleColumnsCollection visibleColumns = columnSet.VisibleColumns;

					if ( visibleColumns.Contains( lastResizedColumn ) == false )
						lastResizedColumn = null;
				}

				return lastResizedColumn; 
			}
			set { lastResizedColumn = value; }
		}

		internal void VerifyNodeLayoutItemPositions()
		{
			if (this.dontVerifyLayoutCache)
				return;

			// Avoid reentrancy.
			//
			if (this.isVerifyingNodeLayoutItemPositions)
				return;

			try
			{
				this.isVerifyingNodeLayoutItemPositions = true;

				LayoutItemsCollection layoutItems = this.NodePositionManager.LayoutItems;

				layoutItems.Clear();

				VisibleColumnsCollection visibleColumns = this.columnSet.VisibleColumns;

				for (int i = 0; i < visibleColumns.Count; i++)
				{
					UltraTreeNodeColumn column = visibleColumns[i];
					UltraTreeNodeLayoutInfo layoutInfo = column.LayoutInfo;

					layoutItems.Add(layoutInfo, layoutInfo);
				}
			}
			finally
			{
				this.isVerifyingNodeLayoutItemPositions = false;
			}
		}


		internal void VerifyNodeLayoutItems()
		{
			if (this.dontVerifyLayoutCache)
				return;

			// Avoid reentrancy.
			//
			if (this.isVerifyingNodeLayoutItems)
				return;

			try
			{
				this.isVerifyingNodeLayoutItems = true;

				LayoutItemsCollection layoutItems = this.NodeLayoutManager.LayoutItems;

				layoutItems.Clear();

				VisibleColumnsCollection visibleColumns = this.columnSet.VisibleColumns;

				for (int i = 0; i < visibleColumns.Count; i++)
				{
					UltraTreeNodeColumn column = visibleColumns[i];

					// Get the layout item objects for the column
					//
					HeaderLayoutItem headerItem = column.HeaderLayoutItem;
					CellLayoutItem cellItem = column.CellLayoutItem;

					NodeLayoutLabelPosition labelPosition = column.SettingsResolved.LabelPosition;
					bool layoutInHeaderArea = (this.columnSet.SettingsResolved.LabelStyle == NodeLayoutLabelStyle.WithCellData);

					if (layoutInHeaderArea)
					{
						if ( labelPosition == NodeLayoutLabelPosition.Left
							|| labelPosition == NodeLayoutLabelPosition.Top
							|| labelPosition == NodeLayoutLabelPosition.LabelOnly
							)
							layoutItems.Add( headerItem, headerItem );
					}

					if ( layoutInHeaderArea == false
						|| labelPosition != NodeLayoutLabelPosition.LabelOnly )
						layoutItems.Add(cellItem, cellItem);

					if (layoutInHeaderArea)
					{
						if ( labelPosition == NodeLayoutLabelPosition.Right
							|| labelPosition == NodeLayoutLabelPosition.Bottom )
							layoutItems.Add( headerItem, headerItem );
					}

					column.LayoutInfo.ShouldPositionLabelElement = (NodeLayoutLabelPosition.None != labelPosition);
					column.LayoutInfo.ShouldPositionCellElement = (NodeLayoutLabelPosition.LabelOnly != labelPosition);
				}
			}
			finally
			{
				this.isVerifyingNodeLayoutItems = false;
			}
		}


		internal void VerifyHeaderAreaLayoutItems()
		{
			if (this.dontVerifyLayoutCache)
				return;

			// Avoid reentrancy.
			//
			if (this.isVerifyingHeaderAreaLayoutItems)
				return;

			try
			{
				this.isVerifyingHeaderAreaLayoutItems = true;

				LayoutItemsCollection layoutItems = this.HeaderAreaLayoutManager.LayoutItems;

				layoutItems.Clear();

				VisibleColumnsCollection visibleColumns = this.columnSet.VisibleColumns;

				for (int i = 0; i < visibleColumns.Count; i++)
				{
					UltraTreeNodeColumn column = visibleColumns[i];

					// Get the layout item objects for the column
					//
					HeaderLayoutItem headerItem = column.HeaderLayoutItem;

					layoutItems.Add( headerItem, headerItem );
				}
			}
			finally
			{
				this.isVerifyingHeaderAreaLayoutItems = false;
			}
		}

		internal void VerifyNodeLayoutPositionInfo()
		{
			if (this.dontVerifyLayoutCache)
				return;

			// NULL OK
			if (this.columnSet.Control == null)
				return;

			int versionNumber = this.columnSet.Control.MetricsVersion;

			if (this.resolvedLayoutPositionInfoVersion != versionNumber)
			{
				this.resolvedLayoutPositionInfoVersion = versionNumber;

				// Make sure the cached layout info is up to date
				//
				this.VerifyNodeLayoutItems();
				this.VerifyNodeLayoutItemPositions();

				// Layout with empty size to compute node size
				//
				NodeLayoutContainer layoutCalculator = new NodeLayoutContainer();
				GridBagLayoutItemDimensionsCollection itemDims =
					this.NodePositionManager.GetLayoutItemDimensions( layoutCalculator, null );

				VisibleColumnsCollection visibleColumns = this.columnSet.VisibleColumns;

				int i;
				UltraTreeNodeColumn column;
				UltraTreeNodeLayoutInfo layoutInfo;
				GridBagLayoutItemDimensions layoutDims;

				for (i = 0; i < visibleColumns.Count; i++)
				{
					column = visibleColumns[i];
					layoutInfo = column.LayoutInfo;

					if (itemDims.Exists(layoutInfo))
					{
						layoutDims = itemDims[layoutInfo];
						layoutInfo.SetLayoutPositionInfo(
							layoutDims.OriginX,
							layoutDims.OriginY,
							layoutDims.SpanX,
							layoutDims.SpanY );
					}
				}

				// For hidden columns, assign them default position info, so that
				// if they are later displayed this position info will be used
				foreach ( UltraTreeNodeColumn hiddenColumn in this.columnSet.Columns )
				{
					if (!hiddenColumn.VisibleResolved)
					{
						if (hiddenColumn.LayoutInfo.LayoutPositionInfo.SpanX < 0)
							hiddenColumn.LayoutInfo.LayoutPositionInfo.SpanX = 2;
						if (hiddenColumn.LayoutInfo.LayoutPositionInfo.SpanY < 0)
							hiddenColumn.LayoutInfo.LayoutPositionInfo.SpanY = 2;
					}
				}
			}
		}

		internal bool ResizeColumn( UIElement element, Point delta )
		{
			// Must be header or cell...
			if ( element as UltraTreeNodeColumnHeaderUIElement == null &&
				element as UltraTreeNodeCellUIElement == null )
				return false;

			if ( delta.X == 0 && delta.Y == 0 )
				return false;

			UltraTreeNodeCellUIElement cellElement = element as UltraTreeNodeCellUIElement;
			UltraTreeNodeColumnHeaderUIElement columnHeaderElement = element as UltraTreeNodeColumnHeaderUIElement;
            UltraTreeNodeColumn column = cellElement == null ? columnHeaderElement.Column : cellElement.Column;
			UltraTreeNode node = cellElement != null ? cellElement.Node : null;
 
			// Set the layout item type
			//
			LayoutItemType itemType = node == null ?
				LayoutItemType.Header :
				LayoutItemType.Cell;

			bool resizeY = ( delta.Y != 0 );
			bool resizeX = ( delta.X != 0 );

			bool headersOutsideNodeArea = this.columnSet.SettingsResolved.LabelStyle == 
				NodeLayoutLabelStyle.Separate;

			// Get the target item to be resized.
			//
			UltraTree treeControl = this.columnSet.Control;
			if ( treeControl == null )
				return false;

			// Get the ILayoutItem to be resized
			//
			ILayoutItem item = null;
			if (itemType == LayoutItemType.Cell)
				item = column.CellLayoutItem; 
			else 
                item = column.HeaderLayoutItem;

			// Determine the preferred container size and preferred positions.
			//
			Size preferredContainerSize = ( itemType == LayoutItemType.Header &&
				headersOutsideNodeArea ) ?
				this.HeaderAreaSize :
				this.PreferredNodeSize;

			// We place this value in a sep var so the offsets used
			// can remain the same in the same section of code.
			//
			int offsetX = delta.X;
			int offsetY = delta.Y;

			// Capture the relevant information
			//
			GridBagLayoutItemDimensionsCollection preferredContainerItemDims = null;
			GridBagLayoutItemDimensionsCollection actualContainerItemDims = null;
			GridBagLayoutManager gridBagLM = null;
			Size preferredLayoutSize = Size.Empty;

			this.GetLayoutResizeItems( item,
				preferredContainerSize, // the size the container is preferred to be when computing node size
				out gridBagLM, // layout item and manager the calls originated from
				out preferredLayoutSize, // the preferred size of the node of the item
				out preferredContainerItemDims, // the preferred container item's dimensions
				out actualContainerItemDims // the actaul container's item dimensions
				);

			// Verify the passed in information is valid
			//
			if (gridBagLM == null || preferredContainerItemDims == null ||
				actualContainerItemDims == null || !actualContainerItemDims.Exists(item))
				return false;

            GridBagLayoutItemDimensionsCollection rowActualContainerItemDims = actualContainerItemDims;

			// Resize the specified item
			//
            GridBagLayoutItemDimensions actualContainerItemDim = rowActualContainerItemDims[item];

			int actualOriginX = actualContainerItemDim.OriginX;
			int actualSpanX = actualContainerItemDim.SpanX;

			int actualOriginY = actualContainerItemDim.OriginY;
			int actualSpanY = actualContainerItemDim.SpanY;

			// Get the size of the header/cell.
			//
			Size labelOrCellSize = Size.Empty;
			Size minLabelOrCellSize = Size.Empty;
			switch (itemType)
			{
				case LayoutItemType.Header:
					labelOrCellSize = column.SettingsResolved.PreferredLabelSize;
					minLabelOrCellSize = column.SettingsResolved.MinimumLabelSize;
					break;
				case LayoutItemType.Cell:
					labelOrCellSize = column.SettingsResolved.PreferredCellSize;
					minLabelOrCellSize = column.SettingsResolved.MinimumCellSize;
					break;
			}


			// Get the new size after the resize.
			//
			Size newSize = (resizeX && resizeY) ?
				new Size(labelOrCellSize.Width + delta.X, labelOrCellSize.Height + delta.Y) :
				(resizeX) ?
				new Size(labelOrCellSize.Width + delta.X, labelOrCellSize.Height) :
				new Size(labelOrCellSize.Width, labelOrCellSize.Height + delta.Y);

			if ( resizeX && newSize.Width < minLabelOrCellSize.Width )
				newSize.Width = minLabelOrCellSize.Width;
			else if ( resizeY && newSize.Height < minLabelOrCellSize.Height )
				newSize.Height = minLabelOrCellSize.Height;


			BeforeNodeLayoutItemResizeEventArgs e = new BeforeNodeLayoutItemResizeEventArgs
					( node, column, labelOrCellSize, newSize );
			treeControl.FireEvent( TreeEventIds.BeforeNodeLayoutItemResize, e );

			if ( e.Cancel )
				return false;

			newSize = e.NewSize;


			this.dontVerifyLayoutCache = true;
			try
			{
				for (int i = 0; i < gridBagLM.LayoutItems.Count; i++)
				{

					// Get the layout item.
					//
					ILayoutItem layoutItem = gridBagLM.LayoutItems[i];

					// Get the item dimensions
					//
                    GridBagLayoutItemDimensions dims = rowActualContainerItemDims.Exists(layoutItem) ?
                        rowActualContainerItemDims[layoutItem] :
						null;

					// Make sure the item exists in the collection
					//
					if (dims != null)
					{
						// Get the dimensions
						//
						int dimOriginX = dims.OriginX;
						int dimSpanX = dims.SpanX;

						int dimOriginY = dims.OriginY;
						int dimSpanY = dims.SpanY;

						// Calculate the ratios used to determine the size to be
						// added/removed to the preferred size of the layout item
						//
						float currentPreferredWidthRatio = 1f;
						float currentPreferredHeightRatio = 1f;

						int preferredWidth = preferredContainerItemDims[layoutItem].Bounds.Width;
						int preferredHeight = preferredContainerItemDims[layoutItem].Bounds.Height;

						int currentWidth = dims.Bounds.Width;
						int currentHeight = dims.Bounds.Height;

						if (preferredWidth != currentWidth)
							currentPreferredWidthRatio = (float)preferredWidth/(float)currentWidth;

						if (preferredHeight != currentHeight)
							currentPreferredHeightRatio = (float)preferredHeight/(float)currentHeight;

						// Isolate the relavent items for the resize.
						//
						if ((offsetX != 0 && dimOriginX + dimSpanX == actualOriginX + actualSpanX) ||
							(offsetY != 0 && dimOriginY + dimSpanY == actualOriginY + actualSpanY) )
						{
							// Get the origin preferred size
							//
							Size phSize = layoutItem.PreferredSize;
							Size minSize = layoutItem.MinimumSize;

							bool isResizingX = false;
							bool isResizingY = false;

							// If we're resizing in the X axis, make sure the
							// item is along the right edge of the resize.
							//
							if (offsetX != 0 && dimOriginX + dimSpanX == actualOriginX + actualSpanX)
							{
								// Reduce the width of the layout item
								//
								if (offsetX < 0)
								{
									phSize.Width = Math.Min(phSize.Width, (int)(preferredWidth + offsetX * currentPreferredWidthRatio));
								}
									// else increase the width 
								else
								{
									phSize.Width = Math.Max(phSize.Width, (int)(preferredWidth + offsetX * currentPreferredWidthRatio));
								}

								if (phSize.Width < minSize.Width)
									phSize.Width = minSize.Width;

								isResizingX = true;
							}

							// If we're resizing in the Y axis, make sure the
							// item is along the right edge of the resize.
							//
							if (offsetY != 0 && dimOriginY + dimSpanY == actualOriginY + actualSpanY)
							{
                                // Reduce the height of the layout item
								//
								if (offsetY < 0)
								{
									phSize.Height = Math.Min(phSize.Height, (int)(preferredHeight + offsetY * currentPreferredHeightRatio));
								}
									// else increase the height 
								else
								{
									phSize.Height = Math.Max(phSize.Height, (int)(preferredHeight + offsetY * currentPreferredHeightRatio));
								}

								if (phSize.Height < minSize.Height)
									phSize.Height = minSize.Height;

								isResizingY = true;
							}

							// Adjust the column settings properties representing the preferred size
							// so that we can get get at it later.
							//
							this.SetLayoutItemPreferredSize( layoutItem, phSize, isResizingX, isResizingY );

							// If the columns headers are outside of the area used for the nodes, 
							// we have to adjust both the cell and the header together
							//
							if ( isResizingX &&
								headersOutsideNodeArea &&
								layoutItem as CellLayoutItem != null )
							{
								CellLayoutItem collectionItem = layoutItem as CellLayoutItem;
								ILayoutItem headerItem = collectionItem.OwningColumn.HeaderLayoutItem;

								this.SetLayoutItemPreferredSize( headerItem, phSize, isResizingX, false );
							}
						}
					}
				}
			}
			finally
			{
				this.dontVerifyLayoutCache = false;
			}

			AfterNodeLayoutItemResizeEventArgs ev = new AfterNodeLayoutItemResizeEventArgs
				( node, column);
			treeControl.FireEvent( TreeEventIds.AfterNodeLayoutItemResize, ev );

			return true;
		}

		internal void SetLayoutItemPreferredSize( ILayoutItem item, Size size, bool modifyWidth, bool modifyHeight )
		{
            LayoutItemBase layoutItem = item as LayoutItemBase;

            UltraTreeNodeColumn column = layoutItem.OwningColumn;
			UltraTreeNodeLayoutInfo layoutInfo = column.LayoutInfo;

			bool headersOutOfNodeArea = this.columnSet.SettingsResolved.HeadersInSeparateArea;
			Size phLabelSize = column.SettingsResolved.PreferredLabelSize;
			Size phCellSize = column.SettingsResolved.PreferredCellSize;

			if (item as HeaderLayoutItem != null)
			{
				// Don't change height or width if we didn't want to.
				//
				if (!modifyWidth) 
					size.Width = phLabelSize.Width;
				if (!modifyHeight)
					size.Height = phLabelSize.Height;

				// and don't change height or width if the 
				// label itself has no height or width.
				//
				Size phSize = layoutInfo.PreferredLabelSize;

				if (!modifyHeight && phSize.Height == 0)
					size.Height = 0;

				if (!modifyWidth && phSize.Width == 0)
					size.Width = 0;

				// Set the new preferred size
				//
				layoutInfo.PreferredLabelSize = size;

				if (headersOutOfNodeArea)
				{
					Size newSize = phCellSize;

					if (modifyWidth)
						newSize.Width = size.Width;

					layoutInfo.PreferredCellSize = newSize;
				}
			}
			else
			{
				// Don't change height or width if we didn't want to.
				//
				if (!modifyWidth) 
					size.Width = phCellSize.Width;
				if (!modifyHeight)
					size.Height = phCellSize.Height;

				// and don't change height or width if the 
				// cell itself has no height or width.
				//
				Size phSize = layoutInfo.PreferredCellSize;

				if (!modifyHeight && phSize.Height == 0)
					size.Height = 0;

				if (!modifyWidth && phSize.Width == 0)
					size.Width = 0;

				// Set the new preferred size
				//
				layoutInfo.PreferredCellSize = size;

				if (headersOutOfNodeArea)
				{
					Size curHeaderSize = phLabelSize;
					if (modifyWidth && curHeaderSize.Width > size.Width)
						curHeaderSize.Width = size.Width;

                    layoutInfo.PreferredLabelSize = curHeaderSize;
				}
			}
		}

		internal void GetLayoutResizeItems(
			ILayoutItem resizeItem,
			Size containerSize, // size of container for resize operation
			out GridBagLayoutManager gridBagLM, // gridbag used for resize
			out Size preferredLayoutSize, // preferred size of container for resize
			out GridBagLayoutItemDimensionsCollection preferredItemDims, // preferred dims of layout item
			out GridBagLayoutItemDimensionsCollection actualItemDims) // actual dims of the layout items
		{
			preferredLayoutSize = Size.Empty;
			gridBagLM = null;
			preferredItemDims = null;
			actualItemDims = null;

			bool headersAreOutOfNodeArea = this.columnSet.SettingsResolved.HeadersInSeparateArea;

			if (( resizeItem as HeaderLayoutItem != null ) &&
				headersAreOutOfNodeArea)
			{
				// Use the header layout area
				//
				gridBagLM = this.HeaderAreaLayoutManager;

				// Create the HeaderArea layout container
				//
				HeaderAreaLayoutContainer layoutCalculator =
					new HeaderAreaLayoutContainer(containerSize);

				// Get the actual header area item dimensions
				//
				GridBagLayoutItemDimensionsCollection outOfCellItemDims =
					this.HeaderAreaLayoutManager.GetLayoutItemDimensions(
					layoutCalculator, null);

				actualItemDims = preferredItemDims = outOfCellItemDims;

				// Compute the header area height
				//
				preferredLayoutSize = this.HeaderAreaSize;
			}
			else
			{
				gridBagLM = this.NodeLayoutManager;

				// Get the node layout container
				//
				NodeLayoutContainer layoutCalculator =
					new NodeLayoutContainer(containerSize);

				GridBagLayoutItemDimensionsCollection insideCellItemDims =
					this.NodeLayoutManager.GetLayoutItemDimensions(
					layoutCalculator, null);

				actualItemDims = preferredItemDims = insideCellItemDims;

				// Calculate the height of the node
				//
				preferredLayoutSize = this.PreferredNodeSize;
			}

			// If the container size passed in is Empty use the
			// preferred container size (preferredWidth or preferredHeight
			//
			if (containerSize.Width == 0)
				containerSize.Width = preferredLayoutSize.Width;

			if (containerSize.Height == 0)
				containerSize.Height = preferredLayoutSize.Height;
		}

		internal void GetLayoutItemResizeRange(
			ILayoutItem resizeItem,
			Size containerSize,
			ref int minWidth,
			ref int minHeight )
		{
			minWidth = resizeItem.MinimumSize.Width;
			minHeight = resizeItem.MinimumSize.Height;

			GridBagLayoutItemDimensionsCollection preferredItemDims = null;
			GridBagLayoutItemDimensionsCollection actualItemDims = null;
			GridBagLayoutManager gridBagLM = null;
			Size preferredLayoutSize = Size.Empty;

			this.GetLayoutResizeItems(
				resizeItem,
				containerSize,
				out gridBagLM,
				out preferredLayoutSize,
				out preferredItemDims,
				out actualItemDims );

			if (gridBagLM == null || preferredItemDims == null ||
				actualItemDims == null || !actualItemDims.Exists(resizeItem))
				return;

			GridBagLayoutItemDimensionsCollection rowActualItemDims = actualItemDims;

			// Get the actual item dimensions
			GridBagLayoutItemDimensions actualContainerItemDim = rowActualItemDims[resizeItem];

			int actualOriginX = actualContainerItemDim.OriginX;
			int actualSpanX = actualContainerItemDim.SpanX;

			int actualOriginY = actualContainerItemDim.OriginY;
			int actualSpanY = actualContainerItemDim.SpanY;

			int newMinX = actualContainerItemDim.Bounds.Left +
				resizeItem.MinimumSize.Width;

			int newMinY = actualContainerItemDim.Bounds.Top +
				resizeItem.MinimumSize.Height;

			// Loop through all the dims
			//
			for (int i=0; i<gridBagLM.LayoutItems.Count; i++)
			{
				// Get the layout item and dims
				//
				ILayoutItem layoutItem = gridBagLM.LayoutItems[i];

                GridBagLayoutItemDimensions dims = rowActualItemDims.Exists(layoutItem) ?
                    rowActualItemDims[layoutItem] :
					null;

				// Calculate the min values.  Items in the resize area are
				// fixed and other items to the right and/or bottom should
				// be adhered too.
				//
				if (dims != null)
				{
					// Get the dimensions
					//
					int dimOriginX = dims.OriginX;
					int dimSpanX = dims.SpanX;

					int dimOriginY = dims.OriginY;
					int dimSpanY = dims.SpanY;

					// Get the effective insets and min size values
					//
					Insets margins = UltraTreeNodeLayoutInfo.GetResolvedInsets(layoutItem);
					Size minSize = UltraTreeNodeLayoutInfo.GetResolvedMinimumSize(layoutItem);

					// Compute the min values by summing the item dims with 
					// insets and the minimum size values for each item.
					//
					if (dimOriginX + dimSpanX == actualOriginX + actualSpanX)
					{
						// Isolated on the resize 
						//
						newMinX = Math.Max(
							newMinX,
							dims.Bounds.Left + minSize.Width + margins.Right );
					}
						// if to the right of the item, adhere to the cell size
					else if ( (dimOriginX + dimSpanX) < ( actualOriginX + actualSpanX ) &&
						( dimOriginX + dimSpanX ) > ( actualOriginX ) )
					{
						newMinX = Math.Max( newMinX, dims.Bounds.Right + margins.Right );
					}

					if (dimOriginY + dimSpanY == actualOriginY + actualSpanY)
					{
						// Isolated on the resize 
						//
						newMinY = Math.Max(
							newMinY,
							dims.Bounds.Top + minSize.Height + margins.Bottom );
					}
						// if to the bottom of the item, adhere to insets
					else if ( (dimOriginY + dimSpanY) < ( actualOriginY + actualSpanY ) &&
						( dimOriginY + dimSpanY ) > ( actualOriginY ) )
					{
						newMinY = Math.Max( newMinY, dims.Bounds.Bottom + margins.Bottom );
					}
				}
			}

			// Get the original left and top edges, subtract and add insets
			// as appropriate.  Add the min size
			//
			Insets actualMargins = UltraTreeNodeLayoutInfo.GetResolvedInsets(resizeItem);

			// Compute the min values by subtracting
			// the item dim Left/Top minus insets.
			//
			minWidth = Math.Max(0, ( newMinX - actualContainerItemDim.Bounds.Left - actualMargins.Right ) );
			minHeight = Math.Max(0, newMinY - actualContainerItemDim.Bounds.Top - actualMargins.Bottom );
		}
		
		internal int GetColumnAutoFitWidth( UltraTreeNodeColumn column, bool label )
		{
			UltraTree treeControl = this.columnSet.Control;

			if (treeControl == null)
				return 0;

			int width = treeControl.ViewableArea.Width;
			VisibleColumnsCollection columns = this.columnSet.VisibleColumns;

			int totalWidth = 0;
			int widthExceptForLastResized = 0;
			UltraTreeNodeColumn lastResizedColumn = this.LastResizedColumn;
			int lastResizedWidth = 0;

			int columnCount = columns.Count;

			// A single column takes the whole width
			//
			if (columnCount == 1)
				return width;

			// Sum up the total preferred width (at this point of development
			// we're using cell's preferred width).
			//
			for (int i = 0; i < columnCount; i++)
			{
				UltraTreeNodeColumn curColumn = columns[i]; 

				int labelLayoutWidth = curColumn.LayoutInfo.PreferredLabelSize.Width;
				if (labelLayoutWidth == 0)
					labelLayoutWidth = curColumn.Metrics.HeaderMetrics.DefaultHeaderSize.Width;

				int cellLayoutWidth = curColumn.LayoutInfo.PreferredCellSize.Width;
				if (cellLayoutWidth == 0)
					cellLayoutWidth = ColumnSettingsResolved.defaultCellWidth;

				if ( curColumn.SettingsResolved.LabelDeterminesWidth )
					cellLayoutWidth = labelLayoutWidth;

				int myWidth = 0;

				switch (curColumn.SettingsResolved.LabelPosition)
				{
					case NodeLayoutLabelPosition.None:
						myWidth = cellLayoutWidth;
						break;
					case NodeLayoutLabelPosition.Top:
					case NodeLayoutLabelPosition.Bottom:
					case NodeLayoutLabelPosition.LabelOnly:
						myWidth = labelLayoutWidth;
						break;
					case NodeLayoutLabelPosition.Left:
					case NodeLayoutLabelPosition.Right:
						myWidth = labelLayoutWidth + cellLayoutWidth;
						break;
				}
				
				if (curColumn == lastResizedColumn)
					lastResizedWidth = myWidth;
				else 
					widthExceptForLastResized += myWidth;

				totalWidth += myWidth;
			}

			// In case there are no columns...
			double percentageOfTotalSizeToUse = 1;


			if (lastResizedWidth > 0)
			{
				// Avoid the case of only 2 columns in a travelling middle
				// mouse situation.  Since each column would try to resize
				// to the width of the other after a double-click due to
				// the use of mouse coords for calculations.
				//
				UltraTree tree = this.columnSet.Control;
				int estimatedMinimumWidthOfColumns = 
					(columnCount - 1) * HeaderMetrics.GetMinimumColumnWidth(tree);

				if ( lastResizedWidth + estimatedMinimumWidthOfColumns > width )
				{
					if ( column != lastResizedColumn ) 
						return HeaderMetrics.GetMinimumColumnWidth(tree);
					else
						return width - estimatedMinimumWidthOfColumns;
				}

				// Enough room to set this as last resized
				//

				if ( column == lastResizedColumn )
					return lastResizedWidth;

				// Remove the effect of the last resized column
				//
				totalWidth -= lastResizedWidth;
				width -= lastResizedWidth;
			}


			percentageOfTotalSizeToUse = (double)width / (double)totalWidth;

			// Now we have a percentage that we can use to determine
			// what percentage of the total width a particular column
			// should have set as its width.
			//
			int columnPreferredWidth = label ?
				column.LayoutInfo.PreferredLabelSize.Width : column.LayoutInfo.PreferredCellSize.Width;
			
			columnPreferredWidth = columnPreferredWidth != 0 ?
				columnPreferredWidth : 
				(label ? column.Metrics.HeaderMetrics.DefaultHeaderSize.Width : 
				ColumnSettingsResolved.defaultCellWidth);

			int columnAutoFitWidth = (int)((double)columnPreferredWidth * percentageOfTotalSizeToUse);

			// Determine the last column of the columnSet
			//
			UltraTreeNodeColumn lastColumnInColumnSet = null;
			for (int i = columnCount - 1; i >= 0; i--)
			{
				UltraTreeNodeColumn curCol = columns[i];

				if (curCol != lastResizedColumn)
				{
					lastColumnInColumnSet = curCol;
					break;
				}
			}

			int sizeBeforeLast = lastResizedWidth;
			int targetWidth = treeControl.ViewableArea.Width;

			// Loop through the columns in the set
			//
			for (int i = 0; i < columnCount; i++)
			{
				UltraTreeNodeColumn curCol = columns[i];

				if (curCol != lastResizedColumn)
				{
					columnPreferredWidth = label ?
						curCol.LayoutInfo.PreferredLabelSize.Width : curCol.LayoutInfo.PreferredCellSize.Width;

					columnPreferredWidth = columnPreferredWidth != 0 ?
						columnPreferredWidth : 
						(label ? curCol.Metrics.HeaderMetrics.DefaultHeaderSize.Width : 
						ColumnSettingsResolved.defaultCellWidth);

					if (curCol != lastResizedColumn && curCol != lastColumnInColumnSet)
						sizeBeforeLast += (int)((double)columnPreferredWidth * percentageOfTotalSizeToUse);
				}
			}

			columnAutoFitWidth = (column == lastColumnInColumnSet) ? targetWidth - sizeBeforeLast : columnAutoFitWidth;

			return columnAutoFitWidth;
		}

		internal void PerformAutoResize(UltraTreeNodeColumn column, UIElement element, ColumnAutoSizeMode autoSizeMode)
		{
			// NULL OK
			if (column == null)
				return;

			// We should not perform any resizing when the auto size mode is None
			if (autoSizeMode == ColumnAutoSizeMode.None)
				return;

			// Get the tree control
			//
			UltraTree treeControl = this.columnSet.Control;

			// NULL OK
			//
			if (treeControl == null)
				return;

			// No auto sizing in DesignMode
			//
			if (treeControl.IsDesignMode)
				return;

 			int maxWidth = 0;

			int controlHeight = treeControl.ViewableArea.Height;
			int headerAreaHeight = 0;

			bool visibleNodeColumnWidths = autoSizeMode == ColumnAutoSizeMode.VisibleNodes ? true : false;
			bool allWithDescendants = autoSizeMode == ColumnAutoSizeMode.AllNodesWithDescendants ? true : false;

			bool headersAreOutOfNodeArea = this.columnSet.SettingsResolved.HeadersInSeparateArea;

			headerAreaHeight = this.columnSet.LayoutManager.HeaderAreaSize.Height;

			bool isExpansionIndicator = treeControl.IsViewStyleOutlookExpress && column.IsExpansionIndicatorColumn;

			if (headersAreOutOfNodeArea && treeControl.IsViewStyleOutlookExpress)
				controlHeight -= headerAreaHeight;

			// When resizing all nodes, we have to enumerate the cells that are 
			// in the node's displayed columnset.  When resizing visible nodes,
			// Enumerate all nodes with the displayed column set, and all nodes whose
			// display column set is this.columnSet.  
			//
			// NOTE there's overlap in the two, though ignorable.
			//
			if (visibleNodeColumnWidths == true)
			{
				ArrayList visibleNodes = treeControl.VisibleNodesArray;
				int topNodeIndex = (treeControl.TopNode != null ? treeControl.TopNode.VisibleIndex : 0);

				int totalHeight = 0;

				// Consider all the material on the VisibleNodes collection
				//
				for (int i = topNodeIndex; i < visibleNodes.Count; i++)
				{
					UltraTreeNode node = visibleNodes[i] as UltraTreeNode;
					int nodeColumnWidth = this.GetCellWidth(treeControl, node, column, isExpansionIndicator);

					maxWidth = Math.Max(maxWidth, nodeColumnWidth);

					totalHeight += node.ItemHeightResolvedWithSpacing;

					if (node.DisplaysHeaderArea)
						totalHeight += headerAreaHeight;

					if (totalHeight > controlHeight)
						break;
				}
			}
			else
			{
				// Consider all of the tree nodes with a displayed column set.
				//
				int indexSetCount = allWithDescendants ? 100 : 10;
				ArrayList nodesCollections = new ArrayList( indexSetCount );

				// We also need to check the nodes' column set, it does not match the control's column set
				//
				if ( treeControl.IsViewStyleOutlookExpress && 
					this.columnSet == treeControl.Nodes.ColumnSetResolved )
				{
					nodesCollections = treeControl.GetAllNodesCollections( allWithDescendants );
				}
				else
				{
					treeControl.GetAssociatedNodesCollections( ref nodesCollections, null, this.columnSet, allWithDescendants );
				}

				// Loop through the TreeNodesCollections
				//
				if (nodesCollections != null)
				{
					for (int i = 0; i < nodesCollections.Count; i++)
					{
						// Get the node
						//
						TreeNodesCollection nodes = nodesCollections[i] as TreeNodesCollection;

						// Loop through each node and compute the cell width
						//
						for (int j=0; j<nodes.Count; j++)
						{
							UltraTreeNode node = nodes[j];

							int nodeColumnWidth = this.GetCellWidth(treeControl, node, column, isExpansionIndicator);
							maxWidth = Math.Max(maxWidth, nodeColumnWidth);
						}
					}
				}

				// Get the nodes in the node map and check them as well
				//
				indexSetCount = treeControl.TreeNodeKeys.Count;
				ArrayList associatedNodes = new ArrayList( indexSetCount );
				treeControl.GetAssociatedNodes( ref associatedNodes, null, this.columnSet );

				if (associatedNodes != null)
				{
					for (int i = 0; i < associatedNodes.Count; i++)
					{
						UltraTreeNode node = associatedNodes[i] as UltraTreeNode;
						int nodeColumnWidth = this.GetCellWidth(treeControl, node, column, isExpansionIndicator);
						maxWidth = Math.Max(maxWidth, nodeColumnWidth);
					}
				}
			}

			// Calculate the label's width
			//
			NodeLayoutLabelPosition labelPosition = column.SettingsResolved.LabelPosition;
			int columnHeaderDefaultWidth = column.Metrics.HeaderMetrics.DefaultHeaderSize.Width;

			if ( headersAreOutOfNodeArea &&
				labelPosition != NodeLayoutLabelPosition.None)
			{
				maxWidth = Math.Max(maxWidth, columnHeaderDefaultWidth);
			}

			bool labelDeterminesWidth = column.SettingsResolved.LabelDeterminesWidth;

			if ( headersAreOutOfNodeArea &&
				labelPosition != NodeLayoutLabelPosition.None)
			{
				columnHeaderDefaultWidth = Math.Max( maxWidth, columnHeaderDefaultWidth );
			}

			// Determine which layout item is being auto sized
			//
			LayoutItemType? layoutItemAutoSizeType = element as UltraTreeNodeColumnHeaderUIElement != null ? 
				LayoutItemType.Header :
				( element as UltraTreeNodeCellUIElement != null ? LayoutItemType.Cell : (LayoutItemType?)null );

			Size preferredLabelSize = column.LayoutInfo.PreferredLabelSize;
			Size preferredCellSize = column.LayoutInfo.PreferredCellSize;

			Size old = Size.Empty;
			Size curNew = Size.Empty;

			if ( layoutItemAutoSizeType.HasValue )
			{
				old = ( (LayoutItemType) layoutItemAutoSizeType ) == LayoutItemType.Header 
					? preferredLabelSize
					: preferredCellSize;

				curNew = ( (LayoutItemType) layoutItemAutoSizeType ) == LayoutItemType.Header 
					? new Size( columnHeaderDefaultWidth, preferredLabelSize.Height ) 
					: new Size( maxWidth, preferredCellSize.Height );

				BeforeNodeLayoutItemResizeEventArgs ev = new BeforeNodeLayoutItemResizeEventArgs
					( null, column, old, curNew, true );
				treeControl.FireEvent( TreeEventIds.BeforeNodeLayoutItemResize, ev );

				if ( ev.Cancel )
					return;
			}

			if (labelPosition == NodeLayoutLabelPosition.Top ||
				labelPosition == NodeLayoutLabelPosition.Bottom ||
				labelPosition == NodeLayoutLabelPosition.LabelOnly)
			{
				column.LayoutInfo.SetPreferredLabelSizeHelper( 
					new Size(columnHeaderDefaultWidth, column.LayoutInfo.PreferredLabelSize.Height ), true );

				if (labelDeterminesWidth)
				{
					column.LayoutInfo.SetPreferredCellSizeHelper( 
						new Size(columnHeaderDefaultWidth, column.LayoutInfo.PreferredCellSize.Height ), true );
				}
				else if (labelPosition != NodeLayoutLabelPosition.LabelOnly)
				{
					column.LayoutInfo.SetPreferredCellSizeHelper(
						new Size(maxWidth, column.LayoutInfo.PreferredCellSize.Height ), true );
				}
			}
			else if (labelPosition == NodeLayoutLabelPosition.None || 
				labelPosition == NodeLayoutLabelPosition.Left ||
				labelPosition == NodeLayoutLabelPosition.Right)
			{
				if (labelPosition != NodeLayoutLabelPosition.None)
				{
					column.LayoutInfo.SetPreferredLabelSizeHelper(
						new Size(columnHeaderDefaultWidth, column.LayoutInfo.PreferredLabelSize.Height ), true );
				}
			
				column.LayoutInfo.SetPreferredCellSizeHelper(
					new Size(maxWidth, column.LayoutInfo.PreferredCellSize.Height ), true );
			}

			// Notify that the layout item was resized
			//
			if ( layoutItemAutoSizeType.HasValue )
			{
				curNew = ( (LayoutItemType) layoutItemAutoSizeType ) == LayoutItemType.Header 
					? column.LayoutInfo.PreferredLabelSize 
					: column.LayoutInfo.PreferredCellSize;

				if ( curNew.Width != old.Width )
				{
					AfterNodeLayoutItemResizeEventArgs ev = new AfterNodeLayoutItemResizeEventArgs( null, column, true );
					treeControl.FireEvent( TreeEventIds.AfterNodeLayoutItemResize, ev );
				}
			}
		}

		/// <summary>
		/// Returns the cell width of the node's cell under the specified column.
		/// </summary>
		private int GetCellWidth( UltraTree treeControl, UltraTreeNode node, UltraTreeNodeColumn column, 
			bool hasExpansionIndicator )
		{
			if ( !node.DisplayColumnSetResolved.Columns.Contains( column ) )
				return 0;

			// Get the cell element, if one exists, and use it to get
			// editor and value.
			//
			UltraTreeNodeCell cell = null;

			if (node.HasCells && node.Cells.HasCell(column))
				cell = node.Cells[column];

			EmbeddableEditorBase editor = column.SettingsResolved.GetEditor( cell );
			object value = (cell != null) ? (object)cell : node;

			UltraTreeNodeColumn dataColumn = node.GetDataColumnFromDisplayColumn( column );
			int cellWidth = editor.GetSize( dataColumn.EditorOwner, value, false, true, false ).Width;

			UIElementBorderStyle borderStyle = column.SettingsResolved.BorderStyleCell;
			UIElementBorderWidths borders = DrawUtility.CalculateBorderWidths( borderStyle );

			cellWidth += borders.Left + borders.Right;

			if (hasExpansionIndicator)
				cellWidth += (node.Level + 1) * treeControl.IndentResolved;

			return cellWidth;
		}

		internal void AdjustRectForEvenHeight(ref Rectangle rect, ILayoutItem item)
		{
			if (!this.preferredNodeSizeAdjusted)
				return;

			// Get the resolved LabelPosition to determine where to adjust the height
			//
			ColumnSetSettingsResolved resolved = this.columnSet.SettingsResolved;

			NodeLayoutLabelPosition pos = resolved.LabelPosition;
			bool isHeader = (item is HeaderLayoutItem);

			bool shouldAdjust = false;

			switch (pos)
			{
				case NodeLayoutLabelPosition.Top:
				case NodeLayoutLabelPosition.Bottom:
					shouldAdjust = !isHeader;
					break;

				case NodeLayoutLabelPosition.None:
				case NodeLayoutLabelPosition.Left:
				case NodeLayoutLabelPosition.Right:
				case NodeLayoutLabelPosition.LabelOnly:
					shouldAdjust = true;
					break;
			}

			if (shouldAdjust)
				rect.Height++;
		}

		private class LayoutSizeCalculator : ILayoutContainer
		{
			private Rectangle containerRect = Rectangle.Empty;

			internal LayoutSizeCalculator(Rectangle containerRect)
			{
				this.containerRect = containerRect;
			}

			void ILayoutContainer.PositionItem(ILayoutItem item, Rectangle rect, object containerContext)
			{
				// Do nothing since it's used to calculate the preferred size
			}

			Rectangle ILayoutContainer.GetBounds(object containerContext)
			{
				return this.containerRect;
			}
		}

		internal class LayoutPositionCalculator : ILayoutContainer
		{
			private UltraTreeNode node = null;
			private Hashtable cellPositions = null;
			private Hashtable labelPositions = null;
			private Rectangle containerRect = Rectangle.Empty;
			private int versionNumber = 0;

			internal LayoutPositionCalculator(UltraTreeNode node)
			{
				if ( node == null )
					throw new ArgumentNullException();
					
				this.node = node;

				// Remove the indentation from the container size.
				//
				Size calcSize = node.Size;
				calcSize.Width -= node.Indentation;

				// Create the layout bounds
				//
				containerRect = new Rectangle (Point.Empty, calcSize);
			}

			void ILayoutContainer.PositionItem(ILayoutItem item, Rectangle rect, object containerContext)
			{
				// Set up for caching
				//
				if ( item is CellLayoutItem && this.cellPositions != null )
				{ 
					LayoutItemBase layoutItem = item as LayoutItemBase;

					UltraTreeNodeColumn column = layoutItem.OwningColumn;

					if ( column.ColumnSet != null && column.ColumnSet.CanMergeAdjacentBorders( column.SettingsResolved.BorderStyleCell ) )
						NodeLayoutContainer.AdjustRectForBorderSides( ref rect, item, this.containerRect );

					this.cellPositions.Add(column, rect);
				}

				// Set up for caching
				//
				if ( item is HeaderLayoutItem && this.labelPositions != null )
				{
					LayoutItemBase layoutItem = item as LayoutItemBase;
					UltraTreeNodeColumn column = layoutItem.OwningColumn;

					if ( column.ColumnSet != null && column.ColumnSet.CanMergeAdjacentBorders( column.SettingsResolved.BorderStyleColumnHeader ) )
						NodeLayoutContainer.AdjustRectForBorderSides( ref rect, item, this.containerRect );

					this.labelPositions.Add(column, rect);
				}
			}

			Rectangle ILayoutContainer.GetBounds(object containerContext)
			{
				return this.containerRect;
			}

			internal Hashtable CellPositions
			{
				get
				{
					UltraTreeColumnSet displayColumnSet = this.node.DisplayColumnSetResolved;
					VisibleColumnsCollection visibleColumns = displayColumnSet != null ? displayColumnSet.VisibleColumns : null;

					if ( visibleColumns != null )
					{
						if (this.cellPositions == null)
						{
							this.cellPositions = new Hashtable(visibleColumns.Count);
							this.labelPositions = new Hashtable(visibleColumns.Count);
						}

						UltraTree treeControl = displayColumnSet.Control;
						int version = treeControl != null ? treeControl.MetricsVersion : this.versionNumber;

						if (this.versionNumber != version)
						{
							this.versionNumber = treeControl.MetricsVersion;

							this.cellPositions.Clear();
							this.labelPositions.Clear();

							displayColumnSet.LayoutManager.NodeLayoutManager.LayoutContainer(this, null);
						}
					}

					return this.cellPositions;
				}
			}

			internal Hashtable LabelPositions
			{
				get
				{
					UltraTreeColumnSet displayColumnSet = this.node.DisplayColumnSetResolved;
					VisibleColumnsCollection visibleColumns = displayColumnSet != null ? displayColumnSet.VisibleColumns : null;

					if ( visibleColumns != null )
					{
						if (this.labelPositions == null)
						{
							this.cellPositions = new Hashtable(visibleColumns.Count);
							this.labelPositions = new Hashtable(visibleColumns.Count);
						}

						UltraTree treeControl = displayColumnSet.Control;
						int version = treeControl != null ? treeControl.MetricsVersion : this.versionNumber;

						if (this.versionNumber != version)
						{
							this.versionNumber = treeControl.MetricsVersion;
							this.cellPositions.Clear();
							this.labelPositions.Clear();

							displayColumnSet.LayoutManager.NodeLayoutManager.LayoutContainer(this, null);
						}
					}

					return this.labelPositions;
				}
			}

			internal Rectangle this[ UltraTreeNodeColumn column, LayoutItemType layoutItemType ]
			{
				get
				{
					switch (layoutItemType)
					{
						case LayoutItemType.Cell:
							{
								Hashtable table = this.CellPositions;

								if (table.ContainsKey(column))
									return (Rectangle)table[column];
							}
							break;

						case LayoutItemType.Header:
							{
								Hashtable table = this.LabelPositions;

								if (table.ContainsKey(column))
									return (Rectangle)table[column];
							}
							break;
					}

					return Rectangle.Empty;
				}
			}
		}
	}
}
