using System.Windows.Forms;
using Infragistics.Win;
using Xunit;

namespace Infragistics.Win.UltraWinTree.Tests
{
	// Job 13: the tree's default key action mappings.
	public class KeyMappingTests
	{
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
		public void LeftCollapsesAParentAndLeavesALeaf()
		{
			UltraTreeState expandedParent = UltraTreeState.CanCollapse | UltraTreeState.HasChildren | UltraTreeState.HasParent;
			Assert.Equal( new[] { UltraTreeAction.CollapseNode }, Actions( Keys.Left, expandedParent ) );
			Assert.Equal( new[] { UltraTreeAction.ParentNode }, Actions( Keys.Left, UltraTreeState.HasParent ) );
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
