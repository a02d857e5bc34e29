using System.Windows.Forms;
using Xunit;

namespace Infragistics.Win.UltraWinTree.Tests
{
	// Check boxes, synchronised check boxes and option sets.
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
		public void ClickAndSpaceCheckATriStateNodeUnlessBeforeCheckCancels()
		{
			using ( TreeHost host = new TreeHost( ) )
			{
				UltraTree tree = host.Tree;
				tree.Override.NodeStyle = NodeStyle.CheckBoxTriState;
				UltraTreeNode a = tree.Nodes.Add( "a", "A" );
				UltraTreeNode b = tree.Nodes.Add( "b", "B" );
				System.Collections.Generic.List<string> events = new System.Collections.Generic.List<string>( );
				bool cancel = false;
				tree.BeforeCheck += ( s, e ) => { events.Add( "Before " + e.TreeNode.Key + " " + e.NewValue ); e.Cancel = cancel; };
				tree.AfterCheck += ( s, e ) => events.Add( "After " + e.TreeNode.Key + " " + e.TreeNode.CheckedState );

				cancel = true;
				host.Click( host.CenterOf<NodeCheckBoxUIElement>( a ) );
				Assert.Equal( CheckState.Unchecked, a.CheckedState );

				cancel = false;
				host.Click( host.CenterOf<NodeCheckBoxUIElement>( a ) );
				Assert.Equal( CheckState.Checked, a.CheckedState );
				Assert.Equal( new[] { "Before a Checked", "Before a Checked", "After a Checked" }, events );

				tree.ActiveNode = b;
				host.Key( Keys.Space );
				Assert.Equal( CheckState.Checked, b.CheckedState );
				Assert.Equal( "After b Checked", events[4] );
			}
		}

		[Fact]
		public void OptionButtonsCheckOneAtATime()
		{
			using ( TreeHost host = new TreeHost( ) )
			{
				UltraTreeNode parent = host.Tree.Nodes.Add( "p", "Parent" );
				parent.Nodes.Override.NodeStyle = NodeStyle.OptionButton;
				UltraTreeNode first = parent.Nodes.Add( "1", "One" );
				UltraTreeNode second = parent.Nodes.Add( "2", "Two" );
				parent.Expanded = true;

				first.CheckedState = CheckState.Checked;
				host.Click( host.CenterOf<NodeOptionButtonUIElement>( second ) );

				Assert.Equal( CheckState.Unchecked, first.CheckedState );
				Assert.Equal( CheckState.Checked, second.CheckedState );
			}
		}
	}
}
