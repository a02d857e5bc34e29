using System;
using System.Drawing;
using Xunit;

namespace Infragistics.Win.UltraWinTree.Tests
{
	// Job 7: column sets, columns and cells.
	public class ColumnTests
	{
		[Fact]
		public void CellsHoldValuesOfTheNodesColumnSet()
		{
			UltraTreeColumnSet columnSet = new UltraTreeColumnSet();
			UltraTreeNodeColumn name = columnSet.Columns.Add( "Name" );
			UltraTreeNodeColumn age = columnSet.Columns.Add( "Age" );
			age.DataType = typeof( int );

			UltraTreeNode node = new UltraTreeNode( "n", "Node" );
			node.Override.ColumnSet = columnSet;
			Assert.Same( columnSet, node.DataColumnSetResolved );

			node.SetCellValue( name, "Ann" );
			node.Cells[ age ].Value = 42;

			Assert.Equal( "Ann", node.GetCellValue( name ) );
			Assert.Equal( 42, node.Cells[ age ].Value );
			Assert.Same( age, columnSet.Columns[ "age" ] );
			Assert.Equal( 1, columnSet.Columns.IndexOf( age ) );
		}

		[Fact]
		public void ColumnKeysAreUniqueInAColumnSet()
		{
			UltraTreeColumnSet columnSet = new UltraTreeColumnSet();
			columnSet.Columns.Add( "Name" );
			Assert.Throws<ArgumentException>( () => columnSet.Columns.Add( "name" ) );
			Assert.Equal( 1, columnSet.Columns.Count );
		}

		[Fact]
		public void NegativeCellSizeIsRejected()
		{
			UltraTreeColumnSet columnSet = new UltraTreeColumnSet();
			UltraTreeNodeColumn name = columnSet.Columns.Add( "Name" );
			Assert.Throws<ArgumentException>( () => name.LayoutInfo.PreferredCellSize = new Size( -1, 10 ) );
		}
	}
}
