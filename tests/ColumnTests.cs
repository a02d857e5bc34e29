using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Infragistics.Win.UltraWinTree.Tests
{
	// Column sets, columns and cells, cell editing, column headers.
	public class ColumnTests
	{
		// A grid of Name (string) and Age (int) rows on a shown tree.
		internal static UltraTreeColumnSet Grid( TreeHost host, out UltraTreeNodeColumn name, out UltraTreeNodeColumn age )
		{
			UltraTreeColumnSet columnSet = new UltraTreeColumnSet( );
			name = columnSet.Columns.Add( "Name" );
			age = columnSet.Columns.Add( "Age" );
			age.DataType = typeof( int );
			host.Tree.ColumnSettings.RootColumnSet = columnSet;
			host.Tree.ViewStyle = ViewStyle.Grid;
			string[] names = { "Cid", "Ann", "Bob" };
			int[] ages = { 30, 41, 25 };
			for ( int i = 0; i < names.Length; i++ )
			{
				UltraTreeNode node = host.Tree.Nodes.Add( );
				node.Cells[ name ].Value = names[ i ];
				node.Cells[ age ].Value = ages[ i ];
			}
			host.Pump( );
			return columnSet;
		}

		internal static UIElement Header( TreeHost host, UltraTreeNodeColumn column )
		{
			host.Pump( );
			return host.Tree.UIElement.GetDescendant( typeof( UltraTreeNodeColumnHeaderUIElement ), column );
		}

		// Presses the left button at one point, moves there with the button held (the pointer too) and releases it.
		internal static void Drag( TreeHost host, Point from, Point to )
		{
			host.Call( "OnMouseDown", new MouseEventArgs( MouseButtons.Left, 1, from.X, from.Y, 0 ) );
			for ( int i = 1; i <= 4; i++ )
				host.Call( "OnMouseMove", new MouseEventArgs( MouseButtons.Left, 0, from.X + ( to.X - from.X ) * i / 4, from.Y + ( to.Y - from.Y ) * i / 4, 0 ) );
			Cursor.Position = host.Tree.PointToScreen( to );
			host.Call( "OnMouseUp", new MouseEventArgs( MouseButtons.Left, 1, to.X, to.Y, 0 ) );
			host.Pump( );
		}

		[Fact]
		public void CellsShowValuesAndAClickEditsAnIntCell()
		{
			using ( TreeHost host = new TreeHost( ) )
			{
				UltraTreeNodeColumn name, age;
				UltraTreeColumnSet columnSet = Grid( host, out name, out age );
				for ( int i = 0; i < 37; i++ )
					host.Tree.Nodes.Add( );
				// An accessibility client may write a cell only where the resolved setting lets it be edited (activate only by default).
				AccessibleObject accessibleCell = host.Tree.Nodes[ 0 ].Cells[ age ].AccessibilityObject;
				Assert.Throws<InvalidOperationException>( ( ) => accessibleCell.Value = "31" );
				Assert.Equal( "30", accessibleCell.Value );
				columnSet.AllowCellEdit = AllowCellEdit.Full;
				accessibleCell.Value = "31";
				Assert.Equal( "31", accessibleCell.Value );
				host.Tree.Override.CellClickAction = CellClickAction.EditCell;
				string errors = "";
				host.Tree.CellValidationError += ( s, e ) => errors += "validation ";
				host.Tree.DataError += ( s, e ) => { errors += "data "; e.DisplayMessageBox = false; };

				UltraTreeNodeCell cell = host.Tree.Nodes[ 1 ].Cells[ age ];
				EmbeddableUIElementBase shown = (EmbeddableUIElementBase)host.Tree.UIElement.GetDescendant( typeof( UltraTreeNodeCellUIElement ), cell ).GetDescendant( typeof( EmbeddableUIElementBase ) );
				Assert.Equal( "41", shown.Editor.DataValueToText( shown.Owner.GetValue( shown.OwnerContext ), shown.Owner, shown.OwnerContext ) );

				Point pt = host.CenterOf<UltraTreeNodeCellUIElement>( cell );
				host.Click( pt );
				Assert.True( cell.IsInEditMode );
				// A press on the scroll bar's down arrow scrolls and keeps the cell in edit mode.
				Rectangle bar = host.Tree.UIElement.GetDescendant( typeof( VerticalScrollbarUIElement ) ).Rect;
				host.Click( new Point( bar.X + bar.Width / 2, bar.Bottom - 3 ) );
				Assert.Same( host.Tree.Nodes[ 1 ], host.Tree.TopNode );
				Assert.True( cell.IsInEditMode );
				pt = host.CenterOf<UltraTreeNodeCellUIElement>( cell );
				foreach ( char c in "\b\b57" )
					host.Type( c );
				host.Key( Keys.Enter );
				Assert.False( cell.IsInEditMode );
				Assert.Equal( 57, cell.Value );

				host.Click( pt );
				host.Type( 'x' );
				host.Key( Keys.Enter );
				Assert.Equal( "validation data ", errors );
				Assert.Equal( 57, cell.Value );
				// CancelUpdate discards the invalid text, without committing it, and the node's pending values.
				host.Tree.Nodes[ 1 ].CancelUpdate( );
				Assert.False( cell.IsInEditMode );
				Assert.Equal( "validation data ", errors );
				Assert.Equal( 41, cell.Value );
			}
		}

		[Fact]
		public void HeaderClickSortsDragMovesAndEdgeDragSizesTheColumn()
		{
			using ( TreeHost host = new TreeHost( ) )
			{
				UltraTreeNodeColumn name, age;
				Grid( host, out name, out age );
				string events = "";
				host.Tree.BeforeSortChange += ( s, e ) => events += "sort ";
				host.Tree.AfterSortChange += ( s, e ) => events += "sorted ";
				host.Tree.BeforeColumnMoved += ( s, e ) => events += "move ";
				host.Tree.BeforeNodeLayoutItemResize += ( s, e ) => events += "size ";

				Point pt = host.CenterOf<UltraTreeNodeColumnHeaderUIElement>( name );
				host.Click( pt );
				Assert.Equal( SortType.Ascending, name.SortType );
				Assert.Equal( "Ann", host.Tree.Nodes[ 0 ].Cells[ name ].Value );
				host.Click( pt );
				Assert.Equal( SortType.Descending, name.SortType );
				Assert.Equal( "Cid", host.Tree.Nodes[ 0 ].Cells[ name ].Value );
				Assert.Equal( "sort sorted sort sorted ", events );

				Rectangle ageRect = Header( host, age ).Rect;
				Drag( host, pt, new Point( ageRect.Right - 3, pt.Y ) );
				Assert.Equal( "sort sorted sort sorted move ", events );
				Assert.True( Header( host, name ).Rect.X > Header( host, age ).Rect.X );

				Rectangle nameRect = Header( host, name ).Rect;
				Drag( host, new Point( nameRect.Right - 1, pt.Y ), new Point( nameRect.Right + 59, pt.Y ) );
				Assert.Equal( "sort sorted sort sorted move size ", events );
				Assert.Equal( nameRect.Width + 60, Header( host, name ).Rect.Width );
			}
		}

		[Fact]
		public void ColumnKeysAreUniqueInAColumnSet()
		{
			UltraTreeColumnSet columnSet = new UltraTreeColumnSet( );
			columnSet.Columns.Add( "Name" );
			Assert.Throws<ArgumentException>( () => columnSet.Columns.Add( "name" ) );
			Assert.Equal( 1, columnSet.Columns.Count );
		}

		[Fact]
		public void NegativeCellSizeIsRejected()
		{
			UltraTreeColumnSet columnSet = new UltraTreeColumnSet( );
			UltraTreeNodeColumn name = columnSet.Columns.Add( "Name" );
			Assert.Throws<ArgumentException>( () => name.LayoutInfo.PreferredCellSize = new Size( -1, 10 ) );
		}
	}
}
