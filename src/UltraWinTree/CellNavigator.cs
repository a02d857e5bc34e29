#region Using directives
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
#endregion // Using directives

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Works out where the keyboard moves the active cell from a node: the first, last, next, previous,
	/// above and below cells, and where the active cell sits in the node's cell layout.
	/// </summary>
	/// <remarks>
	/// <p class="body">The cells of a node are those its display column set lays out (the node's
	/// <see cref="UltraTreeNode.CellPositions"/>), taken in display order: by logical row of the column
	/// layout, then by logical column (the resolved origins of each column's
	/// <see cref="UltraTreeNodeColumn.LayoutInfo"/>), then in the order of the visible columns. Only the
	/// cells the tree would accept as active cell are returned: the node must be activateable and the
	/// data column's resolved settings must allow the cell to be activated
	/// (<see cref="ColumnSettingsResolved.CanActivateCell"/>). Moving past the first or last cell of a node
	/// carries on into the previous or next visible enabled node that has such cells.</p>
	/// </remarks>
	internal class CellNavigator
	{
		#region NavigationCell Class

		// A cell displayed by a node with its place in the column layout.
		//
		private sealed class NavigationCell
		{
			internal UltraTreeNode Node;
			internal UltraTreeNodeColumn DataColumn;
			internal int VisibleIndex;
			internal int OriginX;
			internal int OriginY;
			internal int SpanX;
			internal int SpanY;
			internal bool CanActivate;

			internal int Right
			{
				get { return this.OriginX + this.SpanX; }
			}

			internal int Bottom
			{
				get { return this.OriginY + this.SpanY; }
			}

			internal LightweightCell ToLightweightCell( )
			{
				return new LightweightCell( this.Node, this.DataColumn );
			}
		}

		#endregion // NavigationCell Class

		#region Private Members

		private UltraTreeNode node;

		// The cells displayed by the node in display order (built on first use).
		//
		private List<NavigationCell> cells = null;

		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// Creates a navigator starting from the specified node (normally the tree's active node).
		/// </summary>
		/// <param name="node">The node to navigate from. Null makes every answer null.</param>
		internal CellNavigator( UltraTreeNode node )
		{
			this.node = node;
		}

		#endregion // Constructor

		#region Properties

		#region ActiveCell

		/// <summary>
		/// The tree's active cell if it belongs to the node; otherwise null.
		/// </summary>
		private NavigationCell ActiveCell
		{
			get
			{
				UltraTree tree = null != this.node ? this.node.Control : null;

				if ( null == tree || ! tree.HasActiveCell || tree.ActiveNode != this.node )
					return null;

				UltraTreeNodeColumn activeColumn = tree.ActiveCellColumn;

				foreach ( NavigationCell cell in this.Cells )
				{
					if ( cell.DataColumn == activeColumn )
						return cell;
				}

				return null;
			}
		}

		#endregion // ActiveCell

		#region Cells

		private List<NavigationCell> Cells
		{
			get
			{
				if ( null == this.cells )
					this.cells = CellNavigator.GetCells( this.node );

				return this.cells;
			}
		}

		#endregion // Cells

		#region FirstCellInNode

		/// <summary>
		/// The first cell of the node that can be activated, null if there is none.
		/// </summary>
		internal LightweightCell FirstCellInNode
		{
			get { return CellNavigator.ToLightweightCell( CellNavigator.GetFirstActivateableCell( this.Cells ) ); }
		}

		#endregion // FirstCellInNode

		#region LastCellInNode

		/// <summary>
		/// The last cell of the node that can be activated, null if there is none.
		/// </summary>
		internal LightweightCell LastCellInNode
		{
			get { return CellNavigator.ToLightweightCell( CellNavigator.GetLastActivateableCell( this.Cells ) ); }
		}

		#endregion // LastCellInNode

		#region IsFirstCellInNodeActive

		/// <summary>
		/// True if the tree's active cell is the first cell of the node that can be activated.
		/// </summary>
		internal bool IsFirstCellInNodeActive
		{
			get
			{
				NavigationCell activeCell = this.ActiveCell;

				return null != activeCell && activeCell == CellNavigator.GetFirstActivateableCell( this.Cells );
			}
		}

		#endregion // IsFirstCellInNodeActive

		#region IsLastCellInNodeActive

		/// <summary>
		/// True if the tree's active cell is the last cell of the node that can be activated.
		/// </summary>
		internal bool IsLastCellInNodeActive
		{
			get
			{
				NavigationCell activeCell = this.ActiveCell;

				return null != activeCell && activeCell == CellNavigator.GetLastActivateableCell( this.Cells );
			}
		}

		#endregion // IsLastCellInNodeActive

		#region NextCell

		/// <summary>
		/// The cell after the tree's active cell: the next cell of the node that can be activated or else the
		/// first such cell of the next visible enabled node that has one. When the node has no active cell, its
		/// first cell (or that of a following node). Null at the end of the tree.
		/// </summary>
		internal LightweightCell NextCell
		{
			get
			{
				if ( null == this.node )
					return null;

				List<NavigationCell> nodeCells = this.Cells;
				NavigationCell activeCell = this.ActiveCell;

				int start = null != activeCell ? nodeCells.IndexOf( activeCell ) + 1 : 0;

				for ( int i = start; i < nodeCells.Count; i++ )
				{
					if ( nodeCells[i].CanActivate )
						return nodeCells[i].ToLightweightCell( );
				}

				for ( UltraTreeNode next = CellNavigator.GetAdjacentNode( this.node, true ); null != next; next = CellNavigator.GetAdjacentNode( next, true ) )
				{
					NavigationCell cell = CellNavigator.GetFirstActivateableCell( CellNavigator.GetCells( next ) );

					if ( null != cell )
						return cell.ToLightweightCell( );
				}

				return null;
			}
		}

		#endregion // NextCell

		#region PreviousCell

		/// <summary>
		/// The cell before the tree's active cell: the previous cell of the node that can be activated or else the
		/// last such cell of the previous visible enabled node that has one. When the node has no active cell, its
		/// last cell (or that of a preceding node). Null at the start of the tree.
		/// </summary>
		internal LightweightCell PreviousCell
		{
			get
			{
				if ( null == this.node )
					return null;

				List<NavigationCell> nodeCells = this.Cells;
				NavigationCell activeCell = this.ActiveCell;

				int start = null != activeCell ? nodeCells.IndexOf( activeCell ) - 1 : nodeCells.Count - 1;

				for ( int i = start; i >= 0; i-- )
				{
					if ( nodeCells[i].CanActivate )
						return nodeCells[i].ToLightweightCell( );
				}

				for ( UltraTreeNode prev = CellNavigator.GetAdjacentNode( this.node, false ); null != prev; prev = CellNavigator.GetAdjacentNode( prev, false ) )
				{
					NavigationCell cell = CellNavigator.GetLastActivateableCell( CellNavigator.GetCells( prev ) );

					if ( null != cell )
						return cell.ToLightweightCell( );
				}

				return null;
			}
		}

		#endregion // PreviousCell

		#region AboveCell

		/// <summary>
		/// The cell above the tree's active cell: in the nearest logical row above it in the node, the cell
		/// under the same logical column (or the nearest one); from the node's first logical row, the matching
		/// cell of the last row of the previous visible enabled node that has cells. Null if there is no active
		/// cell in the node or nothing above it.
		/// </summary>
		internal LightweightCell AboveCell
		{
			get { return this.GetVerticalNeighbour( false ); }
		}

		#endregion // AboveCell

		#region BelowCell

		/// <summary>
		/// The cell below the tree's active cell: in the nearest logical row below it in the node, the cell
		/// under the same logical column (or the nearest one); from the node's last logical row, the matching
		/// cell of the first row of the next visible enabled node that has cells. Null if there is no active
		/// cell in the node or nothing below it.
		/// </summary>
		internal LightweightCell BelowCell
		{
			get { return this.GetVerticalNeighbour( true ); }
		}

		#endregion // BelowCell

		#region ActiveCellPosition

		/// <summary>
		/// Where the tree's active cell sits in the node's cell layout: in the first and/or last logical column,
		/// on the first and/or last logical row. <see cref="CellPosition.Undefined"/> if the node has no active cell.
		/// </summary>
		internal CellPosition ActiveCellPosition
		{
			get
			{
				NavigationCell activeCell = this.ActiveCell;

				if ( null == activeCell )
					return CellPosition.Undefined;

				int left = int.MaxValue, top = int.MaxValue, right = int.MinValue, bottom = int.MinValue;

				foreach ( NavigationCell cell in this.Cells )
				{
					left = Math.Min( left, cell.OriginX );
					top = Math.Min( top, cell.OriginY );
					right = Math.Max( right, cell.Right );
					bottom = Math.Max( bottom, cell.Bottom );
				}

				CellPosition position = CellPosition.Undefined;

				if ( activeCell.OriginX == left )
					position |= CellPosition.InFirstLogicalColumn;

				if ( activeCell.Right == right )
					position |= CellPosition.InLastLogicalColumn;

				if ( activeCell.OriginY == top )
					position |= CellPosition.OnFirstLogicalRow;

				if ( activeCell.Bottom == bottom )
					position |= CellPosition.OnLastLogicalRow;

				return position;
			}
		}

		#endregion // ActiveCellPosition

		#endregion // Properties

		#region Private Methods

		#region GetVerticalNeighbour

		private LightweightCell GetVerticalNeighbour( bool below )
		{
			NavigationCell activeCell = this.ActiveCell;

			if ( null == activeCell )
				return null;

			// The nearest logical row above (below) the active cell within the node.
			//
			List<NavigationCell> candidates = new List<NavigationCell>( );
			int nearestRow = below ? int.MaxValue : int.MinValue;

			foreach ( NavigationCell cell in this.Cells )
			{
				if ( ! cell.CanActivate )
					continue;

				if ( below ? cell.OriginY >= activeCell.Bottom : cell.Bottom <= activeCell.OriginY )
				{
					int row = below ? cell.OriginY : cell.Bottom;

					if ( below ? row < nearestRow : row > nearestRow )
					{
						nearestRow = row;
						candidates.Clear( );
					}

					if ( row == nearestRow )
						candidates.Add( cell );
				}
			}

			NavigationCell match = CellNavigator.GetCellInColumn( candidates, activeCell );

			if ( null != match )
				return match.ToLightweightCell( );

			// From the edge row of the node on to the facing row of the adjacent node that has cells.
			//
			for ( UltraTreeNode adjacent = CellNavigator.GetAdjacentNode( this.node, below ); null != adjacent; adjacent = CellNavigator.GetAdjacentNode( adjacent, below ) )
			{
				candidates = CellNavigator.GetEdgeRow( CellNavigator.GetCells( adjacent ), ! below );
				match = CellNavigator.GetCellInColumn( candidates, activeCell );

				if ( null != match )
					return match.ToLightweightCell( );
			}

			return null;
		}

		#endregion // GetVerticalNeighbour

		#region GetEdgeRow

		// The activateable cells on the first (top) or last logical row formed by the activateable cells.
		//
		private static List<NavigationCell> GetEdgeRow( List<NavigationCell> nodeCells, bool top )
		{
			List<NavigationCell> row = new List<NavigationCell>( );
			int edge = top ? int.MaxValue : int.MinValue;

			foreach ( NavigationCell cell in nodeCells )
			{
				if ( ! cell.CanActivate )
					continue;

				int cellEdge = top ? cell.OriginY : cell.Bottom;

				if ( top ? cellEdge < edge : cellEdge > edge )
				{
					edge = cellEdge;
					row.Clear( );
				}

				if ( cellEdge == edge )
					row.Add( cell );
			}

			return row;
		}

		#endregion // GetEdgeRow

		#region GetCellInColumn

		// Of the candidates, the one whose logical columns contain the reference cell's first logical column;
		// else the one that overlaps its columns; else the one whose first column is nearest.
		//
		private static NavigationCell GetCellInColumn( List<NavigationCell> candidates, NavigationCell reference )
		{
			NavigationCell overlapping = null;
			NavigationCell nearest = null;
			int nearestDistance = int.MaxValue;

			foreach ( NavigationCell cell in candidates )
			{
				if ( cell.OriginX <= reference.OriginX && reference.OriginX < cell.Right )
					return cell;

				if ( null == overlapping && cell.OriginX < reference.Right && reference.OriginX < cell.Right )
					overlapping = cell;

				int distance = Math.Abs( cell.OriginX - reference.OriginX );

				if ( distance < nearestDistance )
				{
					nearestDistance = distance;
					nearest = cell;
				}
			}

			return null != overlapping ? overlapping : nearest;
		}

		#endregion // GetCellInColumn

		#region GetFirstActivateableCell / GetLastActivateableCell

		private static NavigationCell GetFirstActivateableCell( List<NavigationCell> nodeCells )
		{
			for ( int i = 0; i < nodeCells.Count; i++ )
			{
				if ( nodeCells[i].CanActivate )
					return nodeCells[i];
			}

			return null;
		}

		private static NavigationCell GetLastActivateableCell( List<NavigationCell> nodeCells )
		{
			for ( int i = nodeCells.Count - 1; i >= 0; i-- )
			{
				if ( nodeCells[i].CanActivate )
					return nodeCells[i];
			}

			return null;
		}

		#endregion // GetFirstActivateableCell / GetLastActivateableCell

		#region ToLightweightCell

		private static LightweightCell ToLightweightCell( NavigationCell cell )
		{
			return null != cell ? cell.ToLightweightCell( ) : null;
		}

		#endregion // ToLightweightCell

		#region GetAdjacentNode

		// The next (previous) visible node that is enabled, as keyboard navigation walks the tree.
		//
		private static UltraTreeNode GetAdjacentNode( UltraTreeNode node, bool next )
		{
			return next ? node.GetNextVisibleNode( false ) : node.GetPrevVisibleNode( false );
		}

		#endregion // GetAdjacentNode

		#region GetCells

		// The cells displayed by the node in display order, each marked with whether it can be activated.
		//
		private static List<NavigationCell> GetCells( UltraTreeNode node )
		{
			List<NavigationCell> list = new List<NavigationCell>( );

			if ( null == node || null == node.Control || ! node.ShowColumnsResolved )
				return list;

			UltraTreeColumnSet displayColumnSet = node.DisplayColumnSetResolved;

			if ( null == displayColumnSet )
				return list;

			// The cells the column layout positions in the node.
			//
			Hashtable cellPositions = node.CellPositions;

			if ( null == cellPositions )
				return list;

			bool nodeActivateable = node.IsActivateable && node.EnabledResolved;

			VisibleColumnsCollection visibleColumns = displayColumnSet.VisibleColumns;

			for ( int i = 0; i < visibleColumns.Count; i++ )
			{
				UltraTreeNodeColumn displayColumn = visibleColumns[i];

				if ( ! cellPositions.Contains( displayColumn ) || ( (Rectangle)cellPositions[displayColumn] ).IsEmpty )
					continue;

				UltraTreeNodeColumn dataColumn = node.GetDataColumnFromDisplayColumn( displayColumn, true );

				if ( null == dataColumn )
					continue;

				LayoutPositionInfo positionInfo = displayColumn.LayoutInfo.LayoutPositionInfo;

				NavigationCell cell = new NavigationCell( );
				cell.Node = node;
				cell.DataColumn = dataColumn;
				cell.VisibleIndex = i;
				cell.OriginX = positionInfo.OriginX;
				cell.OriginY = positionInfo.OriginY;
				cell.SpanX = Math.Max( 1, positionInfo.SpanX );
				cell.SpanY = Math.Max( 1, positionInfo.SpanY );
				cell.CanActivate = nodeActivateable && dataColumn.SettingsResolved.CanActivateCell( node );

				list.Add( cell );
			}

			// Display order: logical row, then logical column, then the order of the visible columns.
			//
			list.Sort( delegate( NavigationCell a, NavigationCell b )
			{
				int result = a.OriginY.CompareTo( b.OriginY );

				if ( 0 == result )
					result = a.OriginX.CompareTo( b.OriginX );

				if ( 0 == result )
					result = a.VisibleIndex.CompareTo( b.VisibleIndex );

				return result;
			} );

			return list;
		}

		#endregion // GetCells

		#endregion // Private Methods
	}
}
