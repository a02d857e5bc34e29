// Stand-in for the maker's shared library (Infragistics.Win.Layout): the layout item, container and grid-bag constraint contracts and their enums.
using System;
using System.Drawing;

namespace Infragistics.Win.Layout
{
	/// <summary>
	/// An item that a layout manager positions.
	/// </summary>
	public interface ILayoutItem
	{
		/// <summary>The size the item would like to have.</summary>
		Size PreferredSize { get; }

		/// <summary>The smallest size the item can be given.</summary>
		Size MinimumSize { get; }

		/// <summary>False for items that take no part in the layout.</summary>
		bool IsVisible { get; }
	}

	/// <summary>
	/// A container whose items a layout manager positions: it gives the bounds to lay out in and receives each item's rectangle.
	/// </summary>
	public interface ILayoutContainer
	{
		/// <summary>Returns the rectangle the items are laid out in.</summary>
		Rectangle GetBounds( object containerContext );

		/// <summary>Called with the rectangle computed for an item.</summary>
		void PositionItem( ILayoutItem item, Rectangle itemBounds, object containerContext );
	}

	/// <summary>
	/// A group of layout items.
	/// </summary>
	public interface ILayoutGroup
	{
	}

	/// <summary>
	/// A layout item that can belong to a <see cref="ILayoutGroup"/>.
	/// </summary>
	public interface ILayoutChildItem : ILayoutItem
	{
	}

	/// <summary>
	/// The grid-bag constraint of a layout item: its cell origin, its span in cells, its weights, insets, fill and anchor.
	/// </summary>
	public interface IGridBagConstraint
	{
		/// <summary>Column of the item's first cell; negative (relative) places it after the previous item.</summary>
		int OriginX { get; }

		/// <summary>Row of the item's first cell; negative (relative) places it below the previous item.</summary>
		int OriginY { get; }

		/// <summary>Number of columns spanned; 0 (remainder) spans to the last column and ends the row, -1 (relative) to the next-to-last column.</summary>
		int SpanX { get; }

		/// <summary>Number of rows spanned; 0 spans to the last row, -1 to the next-to-last row.</summary>
		int SpanY { get; }

		/// <summary>Share of extra horizontal space the item's columns receive.</summary>
		float WeightX { get; }

		/// <summary>Share of extra vertical space the item's rows receive.</summary>
		float WeightY { get; }

		/// <summary>Space kept between the item and the edges of its cells (null for none).</summary>
		Insets Insets { get; }

		/// <summary>How the item fills its cell area.</summary>
		FillType Fill { get; }

		/// <summary>Where the item is placed in its cell area when it does not fill it.</summary>
		AnchorType Anchor { get; }
	}

	/// <summary>
	/// How an item fills the area of the cells it spans.
	/// </summary>
	public enum FillType
	{
		/// <summary>The item keeps its preferred size.</summary>
		None = 0,

		/// <summary>The item takes the whole width.</summary>
		Horizontal = 1,

		/// <summary>The item takes the whole height.</summary>
		Vertical = 2,

		/// <summary>The item takes the whole area.</summary>
		Both = 3
	}

	/// <summary>
	/// Where an item that does not fill its area is placed.
	/// </summary>
	public enum AnchorType
	{
		/// <summary>Centred in its area.</summary>
		Center = 0
	}

	/// <summary>
	/// Whether layout items may be moved by dragging.
	/// </summary>
	public enum GridBagLayoutAllowMoving
	{
		/// <summary>The default is resolved by the owner.</summary>
		Default = 0,

		/// <summary>Items cannot be moved.</summary>
		None = 1,

		/// <summary>Items can be moved anywhere.</summary>
		AllowAll = 2
	}

	/// <summary>
	/// Whether the span of layout items may be changed by dragging.
	/// </summary>
	public enum GridBagLayoutAllowSpanSizing
	{
		/// <summary>The default is resolved by the owner.</summary>
		Default = 0,

		/// <summary>Spans cannot be changed.</summary>
		None = 1,

		/// <summary>Horizontal and vertical spans can be changed.</summary>
		AllowAll = 2,

		/// <summary>Only the horizontal span can be changed.</summary>
		AllowHorizontal = 3,

		/// <summary>Only the vertical span can be changed.</summary>
		AllowVertical = 4
	}
}
