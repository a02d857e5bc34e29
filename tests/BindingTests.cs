using System.Collections.Generic;
using System.Data;
using Xunit;

namespace Infragistics.Win.UltraWinTree.Tests
{
	// Binding to data.
	public class BindingTests
	{
		public class Item
		{
			public string Name { get; set; }
			public int Size { get; set; }
		}

		[Fact]
		public void BindsDataSetWithRelationsWritesCellsBackAndBindsAList()
		{
			DataSet ds = new DataSet( );
			DataTable parents = ds.Tables.Add( "Parents" );
			parents.Columns.Add( "Id", typeof( int ) );
			parents.Columns.Add( "Name", typeof( string ) );
			DataTable children = ds.Tables.Add( "Children" );
			children.Columns.Add( "ParentId", typeof( int ) );
			children.Columns.Add( "Name", typeof( string ) );
			ds.Relations.Add( "Kids", parents.Columns[ "Id" ], children.Columns[ "ParentId" ] );
			parents.Rows.Add( 1, "A" );
			parents.Rows.Add( 2, "B" );
			children.Rows.Add( 1, "A1" );
			children.Rows.Add( 1, "A2" );
			children.Rows.Add( 2, "B1" );

			using ( TreeHost host = new TreeHost( ) )
			{
				List<string> columnSets = new List<string>( );
				int initialized = 0;
				host.Tree.ColumnSetGenerated += ( s, e ) => columnSets.Add( e.ColumnSet.Key );
				host.Tree.InitializeDataNode += ( s, e ) => initialized += e.Reinitialize ? 0 : 1;
				host.Tree.SetDataBinding( ds, "Parents" );
				host.Pump( );

				Assert.Equal( 2, host.Tree.Nodes.Count );
				UltraTreeNode a = host.Tree.Nodes[ 0 ];
				Assert.Same( parents.Rows[ 0 ], ( (DataRowView)a.ListObject ).Row );
				Assert.Equal( 2, a.Nodes.Count );
				Assert.Equal( 1, host.Tree.Nodes[ 1 ].Nodes.Count );
				Assert.Same( children.Rows[ 1 ], ( (DataRowView)a.Nodes[ 1 ].ListObject ).Row );
				Assert.Contains( "Parents", columnSets );
				Assert.Contains( "Kids", columnSets );
				Assert.Equal( 5, initialized );

				a.Cells[ a.DataColumnSetResolved.Columns[ "Name" ] ].Value = "A!";
				Assert.True( a.Update( ) );
				Assert.Equal( "A!", parents.Rows[ 0 ][ "Name" ] );

				parents.Rows.Add( 3, "C" );
				host.Pump( );
				Assert.Equal( 3, host.Tree.Nodes.Count );
				Assert.Same( a, host.Tree.Nodes[ 0 ] );
				Assert.Equal( 6, initialized );
				UltraTreeNode c = host.Tree.Nodes[ 2 ];
				Assert.Equal( "C", c.GetCellValue( c.DataColumnSetResolved.Columns[ "Name" ] ) );

				List<Item> items = new List<Item> { new Item { Name = "x", Size = 1 }, new Item { Name = "y", Size = 2 } };
				host.Tree.DataSource = items;
				host.Pump( );
				Assert.Equal( string.Empty, host.Tree.DataMember );
				Assert.Equal( 2, host.Tree.Nodes.Count );
				UltraTreeNode y = host.Tree.Nodes[ 1 ];
				Assert.Same( items[ 1 ], y.ListObject );
				Assert.Equal( 2, y.GetCellValue( y.DataColumnSetResolved.Columns[ "Size" ] ) );
			}
		}
	}
}
