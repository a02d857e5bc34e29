// Stand-in for the maker's shared library (Infragistics.Win.Layout): the grid-bag layout manager (working replacement) and its item collections.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win.Layout
{
	#region LayoutManagerBase

	/// <summary>
	/// Base of the layout managers: holds the layout items and lays them out in a container.
	/// </summary>
	public abstract class LayoutManagerBase
	{
		private LayoutItemsCollection layoutItems;

		/// <summary>
		/// The items this manager lays out, each with its constraint.
		/// </summary>
		public LayoutItemsCollection LayoutItems
		{
			get
			{
				if ( null == this.layoutItems )
					this.layoutItems = new LayoutItemsCollection();

				return this.layoutItems;
			}
		}

		/// <summary>
		/// Computes the rectangle of every visible item within the container's bounds and hands each to
		/// <see cref="ILayoutContainer.PositionItem"/>.
		/// </summary>
		public abstract void LayoutContainer( ILayoutContainer container, object containerContext );

		/// <summary>
		/// Returns the size the container needs to give every visible item its preferred size.
		/// </summary>
		public abstract Size CalculatePreferredSize( ILayoutContainer container, object containerContext );
	}

	#endregion // LayoutManagerBase

	#region LayoutItemsCollection

	/// <summary>
	/// The ordered layout items of a layout manager with the constraint object given for each.
	/// </summary>
	public class LayoutItemsCollection : IEnumerable
	{
		private readonly List<ILayoutItem> items = new List<ILayoutItem>();
		private readonly Hashtable constraints = new Hashtable();

		/// <summary>Number of items.</summary>
		public int Count
		{
			get { return this.items.Count; }
		}

		/// <summary>The item at the index.</summary>
		public ILayoutItem this[int index]
		{
			get { return this.items[index]; }
		}

		/// <summary>
		/// Adds an item with its constraint (for a grid-bag manager an <see cref="IGridBagConstraint"/>).
		/// Adding an item again replaces its constraint.
		/// </summary>
		public void Add( ILayoutItem item, object constraint )
		{
			if ( null == item )
				throw new ArgumentNullException( "item" );

			if ( !this.constraints.ContainsKey( item ) )
				this.items.Add( item );

			this.constraints[item] = constraint;
		}

		/// <summary>Index of the item, -1 when it is not in the collection.</summary>
		public int IndexOf( ILayoutItem item )
		{
			return this.items.IndexOf( item );
		}

		/// <summary>Removes every item.</summary>
		public void Clear()
		{
			this.items.Clear();
			this.constraints.Clear();
		}

		internal object GetConstraint( ILayoutItem item )
		{
			return this.constraints[item];
		}

		/// <summary>Enumerates the items.</summary>
		public IEnumerator GetEnumerator()
		{
			return this.items.GetEnumerator();
		}
	}

	#endregion // LayoutItemsCollection

	#region GridBagLayoutItemDimensions

	/// <summary>
	/// Where the grid-bag layout placed an item: its resolved cell origin and spans and its rectangle.
	/// </summary>
	public class GridBagLayoutItemDimensions
	{
		private readonly int originX;
		private readonly int originY;
		private readonly int spanX;
		private readonly int spanY;
		private readonly Rectangle bounds;

		internal GridBagLayoutItemDimensions( int originX, int originY, int spanX, int spanY, Rectangle bounds )
		{
			this.originX = originX;
			this.originY = originY;
			this.spanX = spanX;
			this.spanY = spanY;
			this.bounds = bounds;
		}

		/// <summary>Resolved first column.</summary>
		public int OriginX { get { return this.originX; } }

		/// <summary>Resolved first row.</summary>
		public int OriginY { get { return this.originY; } }

		/// <summary>Resolved number of columns spanned.</summary>
		public int SpanX { get { return this.spanX; } }

		/// <summary>Resolved number of rows spanned.</summary>
		public int SpanY { get { return this.spanY; } }

		/// <summary>The item's rectangle (inside its insets).</summary>
		public Rectangle Bounds { get { return this.bounds; } }
	}

	#endregion // GridBagLayoutItemDimensions

	#region GridBagLayoutItemDimensionsCollection

	/// <summary>
	/// The dimensions of the items of a grid-bag layout, looked up by item.
	/// </summary>
	public class GridBagLayoutItemDimensionsCollection : IEnumerable
	{
		private readonly Hashtable table = new Hashtable();
		private readonly ArrayList order = new ArrayList();
		internal GridBagLayoutItemDimensionsCollection()
		{
		}

		internal void Add( ILayoutItem item, GridBagLayoutItemDimensions dims )
		{
			if ( !this.table.ContainsKey( item ) )
				this.order.Add( item );

			this.table[item] = dims;
		}

		/// <summary>Returns true when the item was laid out.</summary>
		public bool Exists( ILayoutItem item )
		{
			return null != item && this.table.ContainsKey( item );
		}

		/// <summary>The dimensions of the item, null when it was not laid out.</summary>
		public GridBagLayoutItemDimensions this[ILayoutItem item]
		{
			get { return null == item ? null : (GridBagLayoutItemDimensions)this.table[item]; }
		}

		/// <summary>Enumerates the dimensions in layout order.</summary>
		public IEnumerator GetEnumerator()
		{
			foreach ( object item in this.order )
				yield return this.table[item];
		}
	}

	#endregion // GridBagLayoutItemDimensionsCollection

	#region GridBagLayoutManager

	/// <summary>
	/// Lays out items in a grid of cells: each item takes the cells given by its <see cref="IGridBagConstraint"/>
	/// (origin, relative placement, span), columns and rows get the largest preferred size of their items (never
	/// below the minimum), extra space goes to the columns and rows by weight, and a too small container shrinks
	/// them towards their minimum sizes.
	/// </summary>
	public class GridBagLayoutManager : LayoutManagerBase
	{
		#region Entry

		private sealed class Entry
		{
			internal ILayoutItem Item;
			internal int X, Y, W, H;
			internal int GivenW, GivenH;
			internal Size Preferred, Minimum;
			internal float WeightX, WeightY;
			internal int InsetLeft, InsetTop, InsetRight, InsetBottom;
			internal FillType Fill;
		}

		#endregion // Entry

		/// <summary>
		/// Creates an empty grid-bag layout manager.
		/// </summary>
		public GridBagLayoutManager()
		{
		}

		#region Public methods

		/// <summary>
		/// Lays out the visible items in the container's bounds and calls <see cref="ILayoutContainer.PositionItem"/> for each.
		/// </summary>
		public override void LayoutContainer( ILayoutContainer container, object containerContext )
		{
			if ( null == container )
				throw new ArgumentNullException( "container" );

			List<Entry> entries;
			GridBagLayoutItemDimensionsCollection dims = this.Calculate( container.GetBounds( containerContext ), out entries );

			foreach ( Entry entry in entries )
				container.PositionItem( entry.Item, dims[entry.Item].Bounds, containerContext );
		}

		/// <summary>
		/// Returns the size needed to give every visible item its preferred size (insets included).
		/// </summary>
		public override Size CalculatePreferredSize( ILayoutContainer container, object containerContext )
		{
			List<Entry> entries = this.ResolveEntries();
			int cols, rows;
			GridBagLayoutManager.GetGridSize( entries, out cols, out rows );

			int[] minW, minH;
			int[] prefW = GridBagLayoutManager.CalcSizes( entries, cols, true, out minW );
			int[] prefH = GridBagLayoutManager.CalcSizes( entries, rows, false, out minH );

			return new Size( GridBagLayoutManager.Sum( prefW ), GridBagLayoutManager.Sum( prefH ) );
		}

		/// <summary>
		/// Lays out the visible items in the container's bounds without positioning them and returns where each went.
		/// </summary>
		public GridBagLayoutItemDimensionsCollection GetLayoutItemDimensions( ILayoutContainer container, object containerContext )
		{
			Rectangle bounds = null != container ? container.GetBounds( containerContext ) : Rectangle.Empty;

			List<Entry> entries;
			return this.Calculate( bounds, out entries );
		}

		#endregion // Public methods

		#region Calculate

		private GridBagLayoutItemDimensionsCollection Calculate( Rectangle bounds, out List<Entry> entries )
		{
			entries = this.ResolveEntries();

			int cols, rows;
			GridBagLayoutManager.GetGridSize( entries, out cols, out rows );

			int[] minW, minH;
			int[] widths = GridBagLayoutManager.CalcSizes( entries, cols, true, out minW );
			int[] heights = GridBagLayoutManager.CalcSizes( entries, rows, false, out minH );

			// A container dimension of 0 means "use the preferred size".
			//
			if ( bounds.Width > 0 )
				GridBagLayoutManager.Fit( widths, minW, GridBagLayoutManager.CalcWeights( entries, cols, true ), bounds.Width );

			if ( bounds.Height > 0 )
				GridBagLayoutManager.Fit( heights, minH, GridBagLayoutManager.CalcWeights( entries, rows, false ), bounds.Height );

			int[] xs = GridBagLayoutManager.Offsets( widths, bounds.X );
			int[] ys = GridBagLayoutManager.Offsets( heights, bounds.Y );

			GridBagLayoutItemDimensionsCollection dims = new GridBagLayoutItemDimensionsCollection();

			foreach ( Entry e in entries )
			{
				Rectangle area = Rectangle.FromLTRB( xs[e.X], ys[e.Y], xs[e.X + e.W], ys[e.Y + e.H] );

				Rectangle rect = Rectangle.FromLTRB(
					area.Left + e.InsetLeft,
					area.Top + e.InsetTop,
					Math.Max( area.Left + e.InsetLeft, area.Right - e.InsetRight ),
					Math.Max( area.Top + e.InsetTop, area.Bottom - e.InsetBottom ) );

				if ( e.Fill == FillType.None || e.Fill == FillType.Vertical )
				{
					int w = Math.Min( rect.Width, Math.Max( e.Preferred.Width, e.Minimum.Width ) );
					rect.X += ( rect.Width - w ) / 2;
					rect.Width = w;
				}

				if ( e.Fill == FillType.None || e.Fill == FillType.Horizontal )
				{
					int h = Math.Min( rect.Height, Math.Max( e.Preferred.Height, e.Minimum.Height ) );
					rect.Y += ( rect.Height - h ) / 2;
					rect.Height = h;
				}

				dims.Add( e.Item, new GridBagLayoutItemDimensions( e.X, e.Y, e.W, e.H, rect ) );
			}

			return dims;
		}

		#endregion // Calculate

		#region ResolveEntries

		// Places each visible item in the grid. An item with both origins relative follows the previous item in
		// the current row; an item whose span is Remainder (0) ends the row (or column), so that the next relative
		// item starts a new one. Remainder/Relative spans are stretched to the grid's last (next-to-last) cell.
		//
		private List<Entry> ResolveEntries()
		{
			List<Entry> entries = new List<Entry>();
			List<int> rowEnds = new List<int>();	// per row: first free column after the items placed in it
			List<int> colEnds = new List<int>();	// per column: first free row below the items placed in it

			int curRow = -1;
			int curCol = -1;

			LayoutItemsCollection items = this.LayoutItems;

			for ( int i = 0; i < items.Count; i++ )
			{
				ILayoutItem item = items[i];

				if ( null == item || !item.IsVisible )
					continue;

				IGridBagConstraint gc = items.GetConstraint( item ) as IGridBagConstraint;

				if ( null == gc )
					gc = item as IGridBagConstraint;

				Entry e = new Entry();
				e.Item = item;
				e.Preferred = item.PreferredSize;
				e.Minimum = item.MinimumSize;
				e.Fill = FillType.Both;

				int x = -1, y = -1, spanX = 1, spanY = 1;

				if ( null != gc )
				{
					x = gc.OriginX;
					y = gc.OriginY;
					spanX = gc.SpanX;
					spanY = gc.SpanY;
					e.WeightX = Math.Max( 0f, gc.WeightX );
					e.WeightY = Math.Max( 0f, gc.WeightY );
					e.Fill = gc.Fill;

					Insets insets = gc.Insets;

					if ( null != insets )
					{
						e.InsetLeft = insets.Left;
						e.InsetTop = insets.Top;
						e.InsetRight = insets.Right;
						e.InsetBottom = insets.Bottom;
					}
				}

				e.GivenW = spanX;
				e.GivenH = spanY;

				int w = spanX > 0 ? spanX : 1;
				int h = spanY > 0 ? spanY : 1;

				if ( x < 0 && y < 0 )
				{
					if ( curRow >= 0 )
						y = curRow;
					else if ( curCol >= 0 )
						x = curCol;
					else
						y = 0;
				}

				if ( x < 0 )
				{
					int px = 0;
					for ( int r = y; r < y + h; r++ )
						px = Math.Max( px, GridBagLayoutManager.Get( rowEnds, r ) );
					x = px;
				}
				else if ( y < 0 )
				{
					int py = 0;
					for ( int c = x; c < x + w; c++ )
						py = Math.Max( py, GridBagLayoutManager.Get( colEnds, c ) );
					y = py;
				}

				for ( int r = y; r < y + h; r++ )
					GridBagLayoutManager.Set( rowEnds, r, Math.Max( GridBagLayoutManager.Get( rowEnds, r ), x + w ) );

				for ( int c = x; c < x + w; c++ )
					GridBagLayoutManager.Set( colEnds, c, Math.Max( GridBagLayoutManager.Get( colEnds, c ), y + h ) );

				if ( spanX == 0 && spanY == 0 )
				{
					curRow = -1;
					curCol = -1;
				}

				if ( spanY == 0 && curRow < 0 )
					curCol = x + w;
				else if ( spanX == 0 && curCol < 0 )
					curRow = y + h;

				e.X = x;
				e.Y = y;
				e.W = w;
				e.H = h;

				entries.Add( e );
			}

			int cols, rows;
			GridBagLayoutManager.GetGridSize( entries, out cols, out rows );

			foreach ( Entry e in entries )
			{
				if ( e.GivenW == 0 )
					e.W = Math.Max( 1, cols - e.X );
				else if ( e.GivenW == -1 )
					e.W = Math.Max( 1, cols - 1 - e.X );

				if ( e.GivenH == 0 )
					e.H = Math.Max( 1, rows - e.Y );
				else if ( e.GivenH == -1 )
					e.H = Math.Max( 1, rows - 1 - e.Y );
			}

			return entries;
		}

		#endregion // ResolveEntries

		#region Helpers

		private static int Get( List<int> list, int index )
		{
			return index < list.Count ? list[index] : 0;
		}

		private static void Set( List<int> list, int index, int value )
		{
			while ( list.Count <= index )
				list.Add( 0 );

			list[index] = value;
		}

		private static int Sum( int[] values )
		{
			int sum = 0;
			foreach ( int v in values )
				sum += v;
			return sum;
		}

		private static void GetGridSize( List<Entry> entries, out int cols, out int rows )
		{
			cols = 0;
			rows = 0;

			foreach ( Entry e in entries )
			{
				cols = Math.Max( cols, e.X + e.W );
				rows = Math.Max( rows, e.Y + e.H );
			}
		}

		private static int[] Offsets( int[] sizes, int start )
		{
			int[] offsets = new int[sizes.Length + 1];
			offsets[0] = start;

			for ( int i = 0; i < sizes.Length; i++ )
				offsets[i + 1] = offsets[i] + sizes[i];

			return offsets;
		}

		// Preferred (returned) and minimum sizes of each column (horizontal) or row. Items are taken by increasing
		// span; an item needing more than its cells already have spreads the shortfall evenly over its cells.
		//
		private static int[] CalcSizes( List<Entry> entries, int count, bool horizontal, out int[] minimums )
		{
			int[] pref = new int[count];
			int[] min = new int[count];

			List<Entry> sorted = new List<Entry>( entries );
			sorted.Sort( delegate( Entry a, Entry b )
			{
				int sa = horizontal ? a.W : a.H;
				int sb = horizontal ? b.W : b.H;
				return sa.CompareTo( sb );
			} );

			foreach ( Entry e in sorted )
			{
				int start = horizontal ? e.X : e.Y;
				int span = horizontal ? e.W : e.H;
				int insets = horizontal ? e.InsetLeft + e.InsetRight : e.InsetTop + e.InsetBottom;
				int itemMin = ( horizontal ? e.Minimum.Width : e.Minimum.Height ) + insets;
				int itemPref = Math.Max( horizontal ? e.Preferred.Width : e.Preferred.Height, horizontal ? e.Minimum.Width : e.Minimum.Height ) + insets;

				GridBagLayoutManager.Spread( min, start, span, itemMin );
				GridBagLayoutManager.Spread( pref, start, span, itemPref );
			}

			for ( int i = 0; i < count; i++ )
				pref[i] = Math.Max( pref[i], min[i] );

			minimums = min;
			return pref;
		}

		private static void Spread( int[] sizes, int start, int span, int needed )
		{
			int have = 0;
			for ( int i = start; i < start + span; i++ )
				have += sizes[i];

			int shortfall = needed - have;

			if ( shortfall <= 0 )
				return;

			int each = shortfall / span;
			int rest = shortfall - each * span;

			for ( int i = start; i < start + span; i++ )
				sizes[i] += each;

			sizes[start + span - 1] += rest;
		}

		private static double[] CalcWeights( List<Entry> entries, int count, bool horizontal )
		{
			double[] weights = new double[count];

			foreach ( Entry e in entries )
			{
				int start = horizontal ? e.X : e.Y;
				int span = horizontal ? e.W : e.H;
				double w = ( horizontal ? e.WeightX : e.WeightY ) / (double)span;

				for ( int i = start; i < start + span; i++ )
					weights[i] = Math.Max( weights[i], w );
			}

			return weights;
		}

		// Adjusts the sizes to the target: extra space goes to weighted columns/rows in proportion to their weights
		// (none given away when no weight is set); missing space is taken from what each has above its minimum.
		//
		private static void Fit( int[] sizes, int[] mins, double[] weights, int target )
		{
			int diff = target - GridBagLayoutManager.Sum( sizes );

			if ( diff == 0 || sizes.Length == 0 )
				return;

			if ( diff > 0 )
			{
				double totalWeight = 0;
				foreach ( double w in weights )
					totalWeight += w;

				if ( totalWeight <= 0 )
					return;

				int given = 0;
				int last = -1;

				for ( int i = 0; i < sizes.Length; i++ )
				{
					if ( weights[i] <= 0 )
						continue;

					int share = (int)( diff * weights[i] / totalWeight );
					sizes[i] += share;
					given += share;
					last = i;
				}

				if ( last >= 0 )
					sizes[last] += diff - given;

				return;
			}

			int needed = -diff;
			int shrinkable = 0;

			for ( int i = 0; i < sizes.Length; i++ )
				shrinkable += Math.Max( 0, sizes[i] - mins[i] );

			if ( shrinkable <= 0 )
				return;

			int toTake = Math.Min( needed, shrinkable );
			int taken = 0;

			for ( int i = 0; i < sizes.Length; i++ )
			{
				int room = Math.Max( 0, sizes[i] - mins[i] );

				if ( room == 0 )
					continue;

				int take = (int)( (long)toTake * room / shrinkable );
				sizes[i] -= take;
				taken += take;
			}

			// Take what rounding left over from the last columns that still have room.
			//
			for ( int i = sizes.Length - 1; i >= 0 && taken < toTake; i-- )
			{
				int room = Math.Max( 0, sizes[i] - mins[i] );
				int take = Math.Min( room, toTake - taken );
				sizes[i] -= take;
				taken += take;
			}
		}

		#endregion // Helpers
	}

	#endregion // GridBagLayoutManager
}
