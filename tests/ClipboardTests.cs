using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace Infragistics.Win.UltraWinTree.Tests
{
	// Cut, copy, paste and delete of selected nodes.
	public class ClipboardTests
	{
		[Fact]
		public void CutPasteCopyAndDeleteByKeysRaiseTheirEvents()
		{
			using ( TreeHost host = new TreeHost( ) )
			{
				UltraTree tree = host.Tree;
				tree.Override.AllowCut = DefaultableBoolean.True;
				tree.Override.AllowCopy = DefaultableBoolean.True;
				tree.Override.AllowPaste = DefaultableBoolean.True;
				tree.Override.AllowDelete = DefaultableBoolean.True;
				UltraTreeNode a = tree.Nodes.Add( "a", "A" );
				a.Nodes.Add( "a1", "A1" );
				UltraTreeNode b = tree.Nodes.Add( "b", "B" );
				UltraTreeNode c = tree.Nodes.Add( "c", "C" );

				List<string> events = new List<string>( );
				tree.BeforeCut += ( s, e ) => events.Add( "BeforeCut " + e.Nodes.Count );
				tree.AfterCut += ( s, e ) => events.Add( "AfterCut" );
				tree.BeforeCopy += ( s, e ) => events.Add( "BeforeCopy " + e.Nodes.Count );
				tree.AfterCopy += ( s, e ) => events.Add( "AfterCopy" );
				tree.BeforePaste += ( s, e ) => events.Add( "BeforePaste " + e.ParentNode.Key );
				tree.AfterPaste += ( s, e ) => events.Add( "AfterPaste " + e.Nodes.Count );
				tree.PasteError += ( s, e ) => { events.Add( "PasteError" ); e.DisplayErrorMessage = false; };
				tree.BeforeDelete += ( s, e ) => { events.Add( "BeforeDelete " + e.Nodes.Length ); e.DisplayPromptMsg = false; };
				tree.AfterDelete += ( s, e ) => events.Add( "AfterDelete" );

				host.Click( host.CenterOf<NodeTextUIElement>( a ) );
				host.Key( Keys.Control | Keys.X );
				Assert.Equal( new[] { "b", "c" }, new[] { tree.Nodes[ 0 ].Key, tree.Nodes[ 1 ].Key } );

				host.Click( host.CenterOf<NodeTextUIElement>( b ) );
				host.Key( Keys.Control | Keys.V );
				UltraTreeNode pasted = b.Nodes[ "a" ];
				Assert.Equal( "A1", pasted.Nodes[ 0 ].Text );
				Assert.Same( pasted, tree.GetNodeByKey( "a1" ).Parent );

				// A copy keeps its keys: pasting it into the same tree fails.
				pasted.Selected = true;
				host.Key( Keys.Control | Keys.C );
				host.Click( host.CenterOf<NodeTextUIElement>( c ) );
				host.Key( Keys.Control | Keys.V );
				Assert.False( c.HasNodes );

				host.Key( Keys.Delete );
				Assert.Equal( 1, tree.Nodes.Count );
				Assert.Null( c.Control );

				Assert.Equal( new[] { "BeforeCut 1", "AfterCut", "BeforePaste b", "AfterPaste 1", "BeforeCopy 1", "AfterCopy",
					"BeforePaste c", "PasteError", "BeforeDelete 1", "AfterDelete" }, events );
			}
		}
	}
}
