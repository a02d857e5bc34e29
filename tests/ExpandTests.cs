using Xunit;

namespace Infragistics.Win.UltraWinTree.Tests
{
	// Job 3: expanding and collapsing nodes.
	public class ExpandTests
	{
		[Fact]
		public void ExpandAndCollapse()
		{
			UltraTreeNode root = new UltraTreeNode( "root", "Root" );
			UltraTreeNode child = root.Nodes.Add( "child", "Child" );
			child.Nodes.Add( "leaf", "Leaf" );

			root.Expanded = true;
			Assert.True( root.Expanded );
			Assert.False( child.Expanded );

			root.ExpandAll();
			Assert.True( child.Expanded );

			root.CollapseAll();
			Assert.False( root.Expanded );
			Assert.False( child.Expanded );
		}
	}
}
