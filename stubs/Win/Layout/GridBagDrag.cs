// Stand-in for the maker's shared library (Infragistics.Win.Layout): GridBagConstraint and the drag contract/strategy for moving and span-sizing grid-bag items (plain stand-in: no drag indicators drawn).
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Layout
{
	#region GridBagConstraint

	/// <summary>
	/// A grid-bag constraint whose cell origin and spans can be set (no weights or insets, filling its cells).
	/// </summary>
	public class GridBagConstraint : IGridBagConstraint
	{
		private int originX;
		private int originY;
		private int spanX;
		private int spanY;

		/// <summary>Creates a constraint with the given origin and spans.</summary>
		public GridBagConstraint( int originX, int originY, int spanX, int spanY )
		{
			this.originX = originX;
			this.originY = originY;
			this.spanX = spanX;
			this.spanY = spanY;
		}

		/// <summary>First column.</summary>
		public int OriginX { get { return this.originX; } set { this.originX = value; } }

		/// <summary>First row.</summary>
		public int OriginY { get { return this.originY; } set { this.originY = value; } }

		/// <summary>Columns spanned.</summary>
		public int SpanX { get { return this.spanX; } set { this.spanX = value; } }

		/// <summary>Rows spanned.</summary>
		public int SpanY { get { return this.spanY; } set { this.spanY = value; } }

		/// <summary>Horizontal weight (none).</summary>
		public float WeightX { get { return 0f; } }

		/// <summary>Vertical weight (none).</summary>
		public float WeightY { get { return 0f; } }

		/// <summary>Insets (none).</summary>
		public Insets Insets { get { return null; } }

		/// <summary>Fill of the cell area.</summary>
		public FillType Fill { get { return FillType.Both; } }

		/// <summary>Anchor in the cell area.</summary>
		public AnchorType Anchor { get { return AnchorType.Center; } }
	}

	#endregion // GridBagConstraint

	#region IGridBagLayoutDragManager

	/// <summary>
	/// Implemented by the owner of a grid-bag layout whose items can be moved and span-sized by dragging;
	/// a <see cref="GridBagLayoutDragStrategy"/> drives the drag through it.
	/// </summary>
	public interface IGridBagLayoutDragManager
	{
		/// <summary>The control being dragged in.</summary>
		Control Control { get; }

		/// <summary>Context of the element that contains the layout.</summary>
		object GetContainerElementContext();

		/// <summary>Type of the element that contains the layout.</summary>
		Type GetContainerElementType();

		/// <summary>The elements of the layout item(s) at the point, null when none.</summary>
		UIElement[] GetLayoutItemElementsFromPoint( Point point );

		/// <summary>The item being dragged.</summary>
		ILayoutItem ItemBeingDragged { get; }

		/// <summary>The layout item that an element shows.</summary>
		ILayoutItem GetLayoutItemFromElement( UIElement element );

		/// <summary>The resolved constraints of the visible items: item -> <see cref="GridBagConstraint"/>.</summary>
		Hashtable GetResolvedGCs();

		/// <summary>Writes the constraints back to the items.</summary>
		void SetResolvedGCs( Hashtable hash, ILayoutGroup newGroup );

		/// <summary>The visible items of the layout.</summary>
		ILayoutItem[] GetVisibleLayoutItems();

		/// <summary>The spans of the dragged item.</summary>
		void GetDragItemSpans( out int spanX, out int spanY );

		/// <summary>Lays out the items in a container without positioning them.</summary>
		GridBagLayoutItemDimensionsCollection GetLayoutItemDimensions( ILayoutContainer layoutContainer, object containerContext );

		/// <summary>The rectangle of the element containing the layout.</summary>
		Rectangle GetLayoutContainerRect( UIElement layoutContainerElement );

		/// <summary>The preferred size of an item.</summary>
		Size GetPreferredSize( ILayoutItem layoutItem );

		/// <summary>Sets the constraint of the dragged item.</summary>
		void SetConstraintsOfDragItem( GridBagConstraint newConstraint );

		/// <summary>Applies new spans (a value &lt;= 0 or &lt; 0 for sizes means unchanged); returns true when something changed.</summary>
		bool SetSpanGC( ILayoutItem itemBeingDragged, int spanX, int spanY, int labelSpanX, int labelSpanY,
			int preferredLabelWidth, int preferredLabelHeight, int preferredCellWidth, int preferredCellHeight );

		/// <summary>Whether an item may be moved.</summary>
		GridBagLayoutAllowMoving GetAllowMovingResolved( ILayoutItem layoutItem );

		/// <summary>Whether an item's span may be changed.</summary>
		GridBagLayoutAllowSpanSizing GetAllowSpanSizingResolved( ILayoutItem layoutItem );

		/// <summary>Whether the point is a valid drop area.</summary>
		bool IsDropAreaValid( Point point );

		/// <summary>The group at the point, null when none.</summary>
		ILayoutGroup GetGroupFromPoint( Point point );

		/// <summary>Whether an item may change its parent group.</summary>
		bool ShouldAllowParentGroupChange( ILayoutChildItem item );
	}

	#endregion // IGridBagLayoutDragManager

	#region GridBagLayoutDragStrategy

	/// <summary>
	/// Drives the dragging of grid-bag items through an <see cref="IGridBagLayoutDragManager"/>. Dropping an item on
	/// another moves it before (or, in the right half of the target, after) that item, pushing overlapped items to
	/// the right and packing empty cells. Span sizing keeps the layout as it is. No drop indicator is drawn.
	/// </summary>
	public class GridBagLayoutDragStrategy : IDisposable
	{
		private IGridBagLayoutDragManager manager;
		private UIElement[] dragElements;
		private Point mouseOffset;
		private Point lastPoint;
		private bool isDragging;
		private bool isSpanDragging;

		/// <summary>
		/// Creates a strategy working through the manager.
		/// </summary>
		public GridBagLayoutDragStrategy( IGridBagLayoutDragManager manager )
		{
			if ( null == manager )
				throw new ArgumentNullException( "manager" );

			this.manager = manager;
		}

		/// <summary>The manager this strategy works through.</summary>
		public IGridBagLayoutDragManager GridBagLayoutDragManager
		{
			get { return this.manager; }
		}

		#region Moving

		/// <summary>
		/// Starts dragging the elements; returns false when there is nothing to drag or the item may not be moved.
		/// </summary>
		public bool DragStart( UIElement[] elements, Point mouseOffset )
		{
			this.isDragging = false;

			if ( null == elements || elements.Length == 0 )
				return false;

			ILayoutItem item = this.manager.ItemBeingDragged;

			if ( null == item || this.manager.GetAllowMovingResolved( item ) == GridBagLayoutAllowMoving.None )
				return false;

			this.dragElements = elements;
			this.mouseOffset = mouseOffset;
			this.isDragging = true;
			return true;
		}

		/// <summary>
		/// Follows the mouse during the drag.
		/// </summary>
		public void DragMove( Point point )
		{
			if ( this.isDragging )
				this.lastPoint = point;
		}

		/// <summary>
		/// Ends the drag at the point; returns true when the item was moved.
		/// </summary>
		public bool DragEnd( Point point )
		{
			if ( !this.isDragging )
				return false;

			this.isDragging = false;
			this.dragElements = null;

			if ( !this.manager.IsDropAreaValid( point ) )
				return false;

			ILayoutItem dragItem = this.manager.ItemBeingDragged;

			if ( null == dragItem )
				return false;

			UIElement[] targetElements = this.manager.GetLayoutItemElementsFromPoint( point );

			if ( null == targetElements || targetElements.Length == 0 )
				return false;

			ILayoutItem target = null;
			UIElement targetElement = null;

			foreach ( UIElement element in targetElements )
			{
				if ( null == element )
					continue;

				target = this.manager.GetLayoutItemFromElement( element );

				if ( null != target )
				{
					targetElement = element;
					break;
				}
			}

			if ( null == target || target == dragItem )
				return false;

			Hashtable gcs = this.manager.GetResolvedGCs();

			if ( null == gcs )
				return false;

			GridBagConstraint dragGc = gcs[dragItem] as GridBagConstraint;
			GridBagConstraint targetGc = gcs[target] as GridBagConstraint;

			if ( null == dragGc || null == targetGc )
				return false;

			Rectangle targetRect = targetElement.Rect;
			bool after = point.X > targetRect.Left + targetRect.Width / 2;

			dragGc.OriginX = after ? targetGc.OriginX + Math.Max( 1, targetGc.SpanX ) : targetGc.OriginX;
			dragGc.OriginY = targetGc.OriginY;

			ILayoutItem[] items = this.manager.GetVisibleLayoutItems();

			GridBagLayoutDragStrategy.EnsureItemDoesntOverlap( dragItem, items, gcs, true, false, false );
			GridBagLayoutDragStrategy.PackLayout( gcs );

			this.manager.SetResolvedGCs( gcs, null );
			return true;
		}

		#endregion // Moving

		#region Span sizing

		/// <summary>
		/// Starts a span-sizing drag; returns false when the dragged item's span may not be changed.
		/// </summary>
		public bool DragSpanStart( bool isDragSpanHorizontal, bool separateHeadersArea, bool isHeader, bool isGroup, bool isNoWrap )
		{
			ILayoutItem item = this.manager.ItemBeingDragged;

			this.isSpanDragging = null != item
				&& this.manager.GetAllowSpanSizingResolved( item ) != GridBagLayoutAllowSpanSizing.None;

			return this.isSpanDragging;
		}

		/// <summary>
		/// Follows the mouse during a span-sizing drag.
		/// </summary>
		public void DragSpanMove( Point point, UIElement dragElement, ILayoutItem headerDragItem, ILayoutItem cellDragItem )
		{
			if ( this.isSpanDragging )
				this.lastPoint = point;
		}

		/// <summary>
		/// Ends a span-sizing drag (the spans are kept as they are).
		/// </summary>
		public void DragSpanEnd( Point point, UIElement dragElement, ILayoutItem headerDragItem, ILayoutItem cellDragItem )
		{
			this.isSpanDragging = false;
		}

		/// <summary>
		/// Hides the drop indicator (none is shown).
		/// </summary>
		public void HideDropIndicator()
		{
		}

		#endregion // Span sizing

		#region Static helpers

		/// <summary>
		/// Moves the items that overlap the given item out of its cells: below it when <paramref name="below"/> is set and
		/// either <paramref name="belowFirst"/> is set or <paramref name="right"/> is not, else to its right. Items moved
		/// push the items they then overlap in turn. The constraints in <paramref name="gcs"/> are changed in place.
		/// </summary>
		public static void EnsureItemDoesntOverlap( ILayoutItem item, ILayoutItem[] items, Hashtable gcs, bool right, bool below, bool belowFirst )
		{
			if ( null == item || null == items || null == gcs || ( !right && !below ) )
				return;

			GridBagLayoutDragStrategy.PushOverlapping( item, items, gcs, right, below, belowFirst, 0 );
		}

		private static void PushOverlapping( ILayoutItem fixedItem, ILayoutItem[] items, Hashtable gcs, bool right, bool below, bool belowFirst, int depth )
		{
			GridBagConstraint fixedGc = gcs[fixedItem] as GridBagConstraint;

			if ( null == fixedGc || depth > items.Length * 4 )
				return;

			Rectangle fixedCells = GridBagLayoutDragStrategy.Cells( fixedGc );

			foreach ( ILayoutItem other in items )
			{
				if ( null == other || other == fixedItem )
					continue;

				GridBagConstraint gc = gcs[other] as GridBagConstraint;

				if ( null == gc || !fixedCells.IntersectsWith( GridBagLayoutDragStrategy.Cells( gc ) ) )
					continue;

				if ( below && ( belowFirst || !right ) )
					gc.OriginY = fixedCells.Bottom;
				else
					gc.OriginX = fixedCells.Right;

				GridBagLayoutDragStrategy.PushOverlapping( other, items, gcs, right, below, belowFirst, depth + 1 );
			}
		}

		/// <summary>
		/// Removes the empty columns and rows of the layout by moving the origins of the constraints
		/// (item -> <see cref="GridBagConstraint"/>) left and up.
		/// </summary>
		public static void PackLayout( Hashtable gcs )
		{
			if ( null == gcs || gcs.Count == 0 )
				return;

			int cols = 0, rows = 0;

			foreach ( object value in gcs.Values )
			{
				GridBagConstraint gc = value as GridBagConstraint;

				if ( null == gc )
					continue;

				Rectangle cells = GridBagLayoutDragStrategy.Cells( gc );
				cols = Math.Max( cols, cells.Right );
				rows = Math.Max( rows, cells.Bottom );
			}

			bool[] usedCols = new bool[cols];
			bool[] usedRows = new bool[rows];

			foreach ( object value in gcs.Values )
			{
				GridBagConstraint gc = value as GridBagConstraint;

				if ( null == gc )
					continue;

				Rectangle cells = GridBagLayoutDragStrategy.Cells( gc );

				for ( int c = cells.Left; c < cells.Right; c++ )
					usedCols[c] = true;

				for ( int r = cells.Top; r < cells.Bottom; r++ )
					usedRows[r] = true;
			}

			foreach ( object value in gcs.Values )
			{
				GridBagConstraint gc = value as GridBagConstraint;

				if ( null == gc )
					continue;

				if ( gc.OriginX > 0 )
					gc.OriginX -= GridBagLayoutDragStrategy.CountUnused( usedCols, gc.OriginX );

				if ( gc.OriginY > 0 )
					gc.OriginY -= GridBagLayoutDragStrategy.CountUnused( usedRows, gc.OriginY );
			}
		}

		private static int CountUnused( bool[] used, int before )
		{
			int count = 0;

			for ( int i = 0; i < before && i < used.Length; i++ )
			{
				if ( !used[i] )
					count++;
			}

			return count;
		}

		private static Rectangle Cells( GridBagConstraint gc )
		{
			return new Rectangle( Math.Max( 0, gc.OriginX ), Math.Max( 0, gc.OriginY ), Math.Max( 1, gc.SpanX ), Math.Max( 1, gc.SpanY ) );
		}

		#endregion // Static helpers

		/// <summary>
		/// Ends any drag and releases the elements held.
		/// </summary>
		public void Dispose()
		{
			this.isDragging = false;
			this.isSpanDragging = false;
			this.dragElements = null;
		}
	}

	#endregion // GridBagLayoutDragStrategy
}
