using Xunit;

namespace Infragistics.Win.UltraWinTree.Tests
{
	// Job 8: the columns a column set sorts by, in the order they were set.
	public class SortTests
	{
		[Fact]
		public void ColumnSortTypeOrdersTheSortedColumns()
		{
			UltraTreeColumnSet columnSet = new UltraTreeColumnSet();
			UltraTreeNodeColumn name = columnSet.Columns.Add( "Name" );
			UltraTreeNodeColumn age = columnSet.Columns.Add( "Age" );

			age.SortType = SortType.Descending;
			name.SortType = SortType.Ascending;
			Assert.Equal( 2, columnSet.SortedColumns.Count );
			Assert.Same( age, columnSet.SortedColumns[ 0 ] );
			Assert.Same( name, columnSet.SortedColumns[ 1 ] );
			Assert.Equal( SortType.Descending, columnSet.SortedColumns[ 0 ].SortType );
		}

		[Fact]
		public void RemovedColumnLeavesTheSortedColumns()
		{
			UltraTreeColumnSet columnSet = new UltraTreeColumnSet();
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
