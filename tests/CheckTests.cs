using System.Windows.Forms;
using Xunit;

namespace Infragistics.Win.UltraWinTree.Tests
{
	// Job 5: check boxes, synchronised check boxes and option sets.
	public class CheckTests
	{
		private static UltraTreeNode Family( NodeStyle style, out UltraTreeNode first, out UltraTreeNode second )
		{
			UltraTreeNode parent = new UltraTreeNode( "p", "Parent" );
			parent.Override.NodeStyle = style;
			first = parent.Nodes.Add( "1", "One" );
			second = parent.Nodes.Add( "2", "Two" );
			first.Override.NodeStyle = style;
			second.Override.NodeStyle = style;
			return parent;
		}

		[Fact]
		public void CheckBoxKeepsItsState()
		{
			UltraTreeNode node = new UltraTreeNode( "n", "Node" );
			node.Override.NodeStyle = NodeStyle.CheckBox;
			node.CheckedState = CheckState.Checked;
			Assert.Equal( CheckState.Checked, node.CheckedState );
			Assert.True( node.ShouldSerializeCheckedState() );
		}

		[Fact]
		public void SynchronizedCheckBoxesFollowParentAndChildren()
		{
			UltraTreeNode first, second;
			UltraTreeNode parent = Family( NodeStyle.SynchronizedCheckBox, out first, out second );

			parent.CheckedState = CheckState.Checked;
			Assert.Equal( CheckState.Checked, first.CheckedState );
			Assert.Equal( CheckState.Checked, second.CheckedState );

			second.CheckedState = CheckState.Unchecked;
			Assert.Equal( CheckState.Indeterminate, parent.CheckedState );

			first.CheckedState = CheckState.Unchecked;
			Assert.Equal( CheckState.Unchecked, parent.CheckedState );
		}

		[Fact]
		public void OptionButtonsCheckOneAtATime()
		{
			UltraTreeNode first, second;
			Family( NodeStyle.OptionButton, out first, out second );

			first.CheckedState = CheckState.Checked;
			second.CheckedState = CheckState.Checked;

			Assert.Equal( CheckState.Unchecked, first.CheckedState );
			Assert.Equal( CheckState.Checked, second.CheckedState );
		}
	}
}
