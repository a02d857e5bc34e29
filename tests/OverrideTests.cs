using System.Windows.Forms;
using Xunit;

namespace Infragistics.Win.UltraWinTree.Tests
{
	// Job 12: a node's own override settings, their reset and their notifications.
	public class OverrideTests
	{
		[Fact]
		public void NodeOverrideResolvesAndResets()
		{
			UltraTreeNode node = new UltraTreeNode( "n", "Node" );
			Assert.Equal( NodeStyle.Standard, node.NodeStyleResolved );
			Assert.False( node.HasOverride );

			node.Override.NodeStyle = NodeStyle.OptionButton;
			Assert.Equal( NodeStyle.OptionButton, node.NodeStyleResolved );
			Assert.True( node.Override.ShouldSerializeNodeStyle() );

			node.Override.ResetNodeStyle();
			Assert.False( node.Override.ShouldSerializeNodeStyle() );
			Assert.Equal( NodeStyle.Standard, node.NodeStyleResolved );
		}

		[Fact]
		public void OverrideChangesReachTheNode()
		{
			UltraTreeNode node = new UltraTreeNode( "n", "Node" );
			object changed = null;
			node.SubObjectPropChanged += info => changed = info.FindPropId( PropertyIds.NodeStyle );
			node.Override.NodeStyle = NodeStyle.CheckBox;
			Assert.NotNull( changed );
		}
	}
}
