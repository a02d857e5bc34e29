using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Xunit;

namespace Infragistics.Win.UltraWinTree.Tests
{
	// Activating and selecting nodes by mouse and keyboard.
	public class SelectionTests
	{
		[Fact]
		public void ClickActivatesAndSelectsAndKeysMoveOrExtend()
		{
			using ( TreeHost host = new TreeHost( ) )
			{
				UltraTree tree = host.Tree;
				UltraTreeNode a = tree.Nodes.Add( "a", "A" );
				UltraTreeNode b = tree.Nodes.Add( "b", "B" );
				UltraTreeNode c = tree.Nodes.Add( "c", "C" );
				List<string> events = new List<string>( );
				tree.BeforeActivate += ( s, e ) => events.Add( "BeforeActivate " + e.TreeNode.Key );
				tree.AfterActivate += ( s, e ) => events.Add( "AfterActivate " + e.TreeNode.Key );
				tree.BeforeSelect += ( s, e ) => events.Add( "BeforeSelect " + e.NewSelections.Count );
				tree.AfterSelect += ( s, e ) => events.Add( "AfterSelect " + e.NewSelections.Count );

				tree.Override.SelectionType = SelectType.Extended;

				host.Click( host.CenterOf<NodeTextUIElement>( a ) );
				Assert.Same( a, tree.ActiveNode );
				Assert.Equal( new[] { "BeforeActivate a", "AfterActivate a", "BeforeSelect 1", "AfterSelect 1" }, events );

				host.Key( Keys.Down );
				Assert.Same( b, tree.ActiveNode );
				Assert.Equal( new[] { b }, tree.SelectedNodes.Cast<UltraTreeNode>( ) );

				tree.PerformAction( UltraTreeAction.NextNode, true, false );
				Assert.Same( c, tree.ActiveNode );
				Assert.Equal( "b c", string.Join( " ", tree.SelectedNodes.Cast<UltraTreeNode>( ).Select( n => n.Key ) ) );
			}
		}
	}
}
