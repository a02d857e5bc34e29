using System.Drawing;
using System.Linq;
using Xunit;

namespace Infragistics.Win.UltraWinTree.Tests
{
	// Sorting nodes and rows.
	public class SortTests
	{
		[Fact]
		public void OverrideSortOrdersTheDrawnNodes()
		{
			using ( TreeHost host = new TreeHost( ) )
			{
				foreach ( string text in new[] { "b", "c", "a" } )
					host.Tree.Nodes.Add( text, text );
				host.Pump( );

				host.Tree.Override.Sort = SortType.Descending;
				host.Pump( );
				Assert.Equal( "c", host.Tree.Nodes[ 0 ].Text );
				Assert.Equal( "a", host.Tree.Nodes[ 2 ].Text );
				Assert.Same( host.Tree.Nodes[ "c" ], host.Tree.GetNodeFromPoint( host.CenterOf<NodeTextUIElement>( host.Tree.Nodes[ 0 ] ) ) );
			}
		}

		[Fact]
		public void ColumnSortTypeOrdersTheRows()
		{
			using ( TreeHost host = new TreeHost( ) )
			{
				UltraTreeNodeColumn name, age;
				UltraTreeColumnSet columnSet = ColumnTests.Grid( host, out name, out age );
				string events = "";
				host.Tree.BeforeSortChange += ( s, e ) => events += "before ";
				host.Tree.AfterSortChange += ( s, e ) => events += "after ";

				age.SortType = SortType.Ascending;
				host.Pump( );
				Assert.Equal( "before after ", events );
				Assert.Equal( 25, host.Tree.Nodes[ 0 ].Cells[ age ].Value );
				Assert.Equal( 41, host.Tree.Nodes[ 2 ].Cells[ age ].Value );

				name.SortType = SortType.Descending;
				Assert.Same( age, columnSet.SortedColumns[ 0 ] );
				Assert.Same( name, columnSet.SortedColumns[ 1 ] );

				// Ann sorts above the top node (Bob); all rows fit, so the first row becomes the top node.
				Assert.Equal( "Bob", host.Tree.TopNode.Cells[ name ].Value );
				host.Click( host.CenterOf<UltraTreeNodeColumnHeaderUIElement>( name ) );
				Assert.Equal( "Ann", host.Tree.Nodes[ 0 ].Cells[ name ].Value );
				Assert.Same( host.Tree.Nodes[ 0 ], host.Tree.TopNode );
			}
		}

		[Fact]
		public void HeaderClickSortsInOutlookExpressView()
		{
			using ( TreeHost host = new TreeHost( ) )
			{
				UltraTreeNodeColumn name, age;
				ColumnTests.Grid( host, out name, out age );
				UltraTreeNode cid = host.Tree.Nodes[ 0 ];
				UltraTreeNode child = cid.Nodes.Add( );
				child.Cells[ name ].Value = "Child";
				cid.Expanded = true;
				host.Tree.ViewStyle = ViewStyle.OutlookExpress;

				Point pt = host.CenterOf<UltraTreeNodeColumnHeaderUIElement>( age );
				host.Click( pt );
				Assert.Equal( new object[] { 25, 30, 41 }, host.Tree.Nodes.Cast<UltraTreeNode>( ).Select( n => n.Cells[ age ].Value ) );
				Assert.Same( host.Tree.Nodes[ 0 ], host.Tree.TopNode );
				host.Click( pt );
				Assert.Equal( new object[] { 41, 30, 25 }, host.Tree.Nodes.Cast<UltraTreeNode>( ).Select( n => n.Cells[ age ].Value ) );
				Assert.Same( child, cid.NextVisibleNode );
			}
		}

		[Fact]
		public void RemovedColumnLeavesTheSortedColumns()
		{
			UltraTreeColumnSet columnSet = new UltraTreeColumnSet( );
			UltraTreeNodeColumn name = columnSet.Columns.Add( "Name" );
			UltraTreeNodeColumn age = columnSet.Columns.Add( "Age" );
			age.SortType = SortType.Descending;
			name.SortType = SortType.Ascending;

			columnSet.Columns.Remove( age );

			Assert.Equal( 1, columnSet.SortedColumns.Count );
			Assert.Same( name, columnSet.SortedColumns[ 0 ] );
		}
	}
}
