using Xunit;

namespace Infragistics.Win.UltraWinTree.Tests
{
	// Job 16: event groups switch the tree's events on and off.
	public class EventManagerTests
	{
		[Fact]
		public void GroupsSwitchTheirEvents()
		{
			TreeEventManager events = new TreeEventManager( null );
			Assert.True( events.IsEnabled( EventGroups.AllEvents ) );

			events.SetEnabled( EventGroups.BeforeEvents, false );
			Assert.False( events.IsEnabled( TreeEventIds.BeforeExpand ) );
			Assert.True( events.IsEnabled( TreeEventIds.AfterExpand ) );
			Assert.False( events.IsEnabled( EventGroups.BeforeEvents ) );
			Assert.True( events.IsEnabled( EventGroups.AfterEvents ) );

			events.SetEnabled( EventGroups.AllEvents, true );
			Assert.True( events.IsEnabled( TreeEventIds.BeforeExpand ) );

			events.SetEnabled( TreeEventIds.AfterCheck, false );
			Assert.False( events.IsEnabled( TreeEventIds.AfterCheck ) );
			Assert.False( events.IsEnabled( EventGroups.AllEvents ) );
		}
	}
}
