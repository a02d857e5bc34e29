using System.Drawing;
using Xunit;

namespace Infragistics.Win.UltraWinTree.Tests
{
	// Job 2: the tree shown on a form.
	public class ShowTests
	{
		[Fact]
		public void GetNodeFromPointFindsTheNodeUnderThePoint()
		{
			using ( TreeHost host = new TreeHost( ) )
			{
				UltraTreeNode first = host.Tree.Nodes.Add( "a", "First" );
				UltraTreeNode second = host.Tree.Nodes.Add( "b", "Second" );
				Point pt = host.CenterOf<NodeTextUIElement>( second );
				Assert.Same( second, host.Tree.GetNodeFromPoint( pt ) );
				Assert.Null( host.Tree.GetNodeFromPoint( new Point( pt.X, host.Tree.ClientSize.Height - 3 ) ) );
			}
		}
	}
}
