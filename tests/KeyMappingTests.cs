using System.Windows.Forms;
using Infragistics.Win;
using Xunit;

namespace Infragistics.Win.UltraWinTree.Tests
{
	// Key actions in a tree on a form, and the tree's default key action mappings.
	public class KeyMappingTests
	{
		[Fact]
		public void KeysAndPerformActionMoveTheActiveNode()
		{
			using ( TreeHost host = new TreeHost( ) )
			{
				UltraTree tree = host.Tree;
				UltraTreeNode apple = tree.Nodes.Add( "apple", "Apple" );
				UltraTreeNode seed = apple.Nodes.Add( "seed", "Seed" );
				UltraTreeNode banana = tree.Nodes.Add( "banana", "Banana" );
				UltraTreeNode cherry = tree.Nodes.Add( "cherry", "Cherry" );
				apple.Expanded = true;
				host.Click( host.CenterOf<NodeTextUIElement>( apple ) );
				Assert.Same( apple, tree.ActiveNode );

				host.Key( Keys.Down );
				Assert.Same( seed, tree.ActiveNode );
				host.Key( Keys.Left );
				Assert.Same( apple, tree.ActiveNode );
				host.Key( Keys.End );
				Assert.Same( cherry, tree.ActiveNode );
				host.Key( Keys.Home );
				Assert.Same( apple, tree.ActiveNode );
				host.Type( 'b' );
				Assert.Same( banana, tree.ActiveNode );

				Assert.True( tree.PerformAction( UltraTreeAction.LastNode, false, false ) );
				Assert.Same( cherry, tree.ActiveNode );
				tree.ActiveNode = seed;
				Assert.True( tree.PerformAction( UltraTreeAction.ParentNode, false, false ) );
				Assert.Same( apple, tree.ActiveNode );
			}
		}

		private static UltraTreeAction[] Actions( Keys key, UltraTreeState state, SpecialKeys specialKeys = 0 )
		{
			KeyActionMappingBase[] mappings = new TreeKeyActionMappings().GetActionMappings( key, (long)state, specialKeys );
			return System.Array.ConvertAll( mappings, m => (UltraTreeAction)m.ActionCode );
		}

		[Fact]
		public void KeysMapToActionsByState()
		{
			Assert.Equal( new[] { UltraTreeAction.ExpandNode }, Actions( Keys.Right, UltraTreeState.CanExpand ) );
			Assert.Empty( Actions( Keys.Right, UltraTreeState.CanExpand | UltraTreeState.IsEditing ) );
			Assert.Equal( new[] { UltraTreeAction.NextNodeNoSelect }, Actions( Keys.Down, 0, SpecialKeys.Ctrl ) );
			Assert.Equal( new[] { UltraTreeAction.Copy }, Actions( Keys.C, UltraTreeState.CanCopy, SpecialKeys.Ctrl ) );
			Assert.Empty( Actions( Keys.C, 0, SpecialKeys.Ctrl ) );
		}

		[Fact]
		public void ActionsAreAllowedOnlyInTheirState()
		{
			TreeKeyActionMappings mappings = new TreeKeyActionMappings();
			Assert.False( mappings.IsActionAllowed( UltraTreeAction.Paste, 0 ) );
			Assert.True( mappings.IsActionAllowed( UltraTreeAction.Paste, (long)UltraTreeState.CanPaste ) );
			Assert.True( mappings.IsKeyMapped( Keys.F2, 0 ) );
			Assert.False( mappings.IsKeyMapped( Keys.F2, (long)UltraTreeState.IsEditing ) );
		}
	}
}
