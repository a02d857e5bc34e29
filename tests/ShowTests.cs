using System.Drawing;
using Xunit;

namespace Infragistics.Win.UltraWinTree.Tests
{
	// The tree shown on a form.
	public class ShowTests
	{
		[Fact]
		public void ShownNodesHaveTheirElementsAndAreFoundByPoint()
		{
			using ( TreeHost host = new TreeHost( ) )
			{
				UltraTreeNode first = host.Tree.Nodes.Add( "a", "First" );
				first.Nodes.Add( "child", "Child" );
				first.LeftImages.Add( new Bitmap( 16, 16 ) );
				UltraTreeNode second = host.Tree.Nodes.Add( "b", "Second" );
				second.Override.NodeStyle = NodeStyle.CheckBox;
				Point pt = host.CenterOf<NodeTextUIElement>( second );
				Assert.Same( second, host.Tree.GetNodeFromPoint( pt ) );
				Assert.Null( host.Tree.GetNodeFromPoint( new Point( pt.X, host.Tree.ClientSize.Height - 3 ) ) );

				UIElement main = host.Tree.UIElement;
				Assert.NotNull( main.GetDescendant( typeof( ImageUIElement ), first ) );
				Assert.NotNull( main.GetDescendant( typeof( ExpansionIndicatorUIElement ), first ) );
				Assert.Null( main.GetDescendant( typeof( ExpansionIndicatorUIElement ), second ) );
				Assert.NotNull( main.GetDescendant( typeof( NodeConnectorUIElement ) ) );
				Assert.NotNull( main.GetDescendant( typeof( NodeCheckBoxUIElement ), second ) );
				Assert.Null( main.GetDescendant( typeof( NodeCheckBoxUIElement ), first ) );
			}
		}
	}
}
