using System.Windows.Forms;
using Infragistics.Win;
using Xunit;

namespace Infragistics.Win.UltraWinTree.Tests
{
	// Dragging selected nodes.
	public class DragTests
	{
		[Fact]
		public void DraggingANodeStartsASelectionDrag()
		{
			using ( TreeHost host = new TreeHost( ) )
			{
				UltraTree tree = host.Tree;
				tree.Override.SelectionType = SelectType.SingleAutoDrag;
				UltraTreeNode node = tree.Nodes.Add( "a", "A" );
				tree.Nodes.Add( "b", "B" );
				int drags = 0;
				tree.SelectionDragStart += ( s, e ) => drags++;

				System.Drawing.Point pt = host.CenterOf<NodeTextUIElement>( node );
				host.Call( "OnMouseDown", new MouseEventArgs( MouseButtons.Left, 1, pt.X, pt.Y, 0 ) );
				host.Call( "OnMouseMove", new MouseEventArgs( MouseButtons.Left, 0, pt.X + 1, pt.Y, 0 ) );
				Assert.Equal( 0, drags );
				host.Call( "OnMouseMove", new MouseEventArgs( MouseButtons.Left, 0, pt.X + 20, pt.Y + 20, 0 ) );
				host.Call( "OnMouseUp", new MouseEventArgs( MouseButtons.Left, 1, pt.X + 20, pt.Y + 20, 0 ) );

				Assert.Equal( 1, drags );
				Assert.True( node.Selected );
			}
		}
	}
}
