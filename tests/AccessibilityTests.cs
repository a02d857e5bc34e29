using System.Windows.Forms;
using Xunit;

namespace Infragistics.Win.UltraWinTree.Tests
{
	// The tree's accessible objects.
	public class AccessibilityTests
	{
		[Fact]
		public void TheTreeListsItsRootNodesAsOutlineItems()
		{
			using ( TreeHost host = new TreeHost( ) )
			{
				host.Tree.Nodes.Add( "a", "A" ).Nodes.Add( "c", "Child" );
				host.Tree.Nodes.Add( "b", "B" );
				host.Pump( );

				AccessibleObject tree = host.Tree.AccessibilityObject;
				System.Collections.Generic.List<string> items = new System.Collections.Generic.List<string>( );
				for ( int i = 0; i < tree.GetChildCount( ); i++ )
				{
					AccessibleObject child = tree.GetChild( i );
					if ( child.Role == AccessibleRole.OutlineItem )
						items.Add( child.Name );
				}
				Assert.Equal( new[] { "A", "B" }, items );

				// The default action of a node with one child expands it.
				tree.GetChild( 0 ).DoDefaultAction( );
				Assert.True( host.Tree.Nodes[ 0 ].Expanded );
			}
		}
	}
}
