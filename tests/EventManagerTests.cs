using Xunit;

namespace Infragistics.Win.UltraWinTree.Tests
{
	// Event groups switch the tree's events on and off.
	public class EventManagerTests
	{
		[Fact]
		public void BeforeEventsGroupSwitchesBeforeExpandOnTheTree()
		{
			using ( TreeHost host = new TreeHost( ) )
			{
				UltraTree tree = host.Tree;
				UltraTreeNode node = tree.Nodes.Add( "a", "A" );
				node.Nodes.Add( "b", "B" );
				int before = 0, after = 0;
				tree.BeforeExpand += ( s, e ) => before++;
				tree.AfterExpand += ( s, e ) => after++;

				tree.EventManager.SetEnabled( EventGroups.BeforeEvents, false );
				node.Expanded = true;
				Assert.Equal( 0, before );
				Assert.Equal( 1, after );
				Assert.False( tree.EventManager.IsEnabled( EventGroups.AllEvents ) );

				tree.EventManager.SetEnabled( EventGroups.BeforeEvents, true );
				node.Expanded = false;
				node.Expanded = true;
				Assert.Equal( 1, before );
				Assert.Equal( 2, after );

				tree.EventManager.SetEnabled( TreeEventIds.AfterExpand, false );
				Assert.False( tree.EventManager.IsEnabled( EventGroups.AllEvents ) );
				Assert.True( tree.EventManager.IsEnabled( EventGroups.BeforeEvents ) );
			}
		}
	}
}
