using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win;
using Xunit;

namespace Infragistics.Win.UltraWinTree.Tests
{
	// Editing a node's label in place.
	public class LabelEditTests
	{
		private static TextBox Edit( TreeHost host, Keys key )
		{
			host.Form.Activate( );
			host.Pump( );
			host.Key( key );
			return host.Tree.Controls.OfType<TextBox>( ).Single( t => t.Visible );
		}

		[Fact]
		public void F2EditsTheActiveNodeAndAValidatorCanRefuseTheText()
		{
			using ( TreeHost host = new TreeHost( ) )
			{
				UltraTree tree = host.Tree;
				tree.Override.LabelEdit = DefaultableBoolean.True;
				UltraTreeNode node = tree.Nodes.Add( "n", "Old" );
				tree.ActiveNode = node;
				List<string> events = new List<string>( );
				tree.ValidateLabelEdit += ( s, e ) => { events.Add( "Validate " + e.LabelEditText ); e.Cancel = e.LabelEditText.Length == 0; };
				tree.AfterLabelEdit += ( s, e ) => events.Add( "After " + e.TreeNode.Text );

				Edit( host, Keys.F2 ).Text = "New";
				Assert.True( node.IsEditing );
				node.EndEdit( false );
				Assert.False( node.IsEditing );
				Assert.Equal( "New", node.Text );
				Assert.Equal( new[] { "Validate New", "After New" }, events );

				Edit( host, Keys.F2 ).Text = "";
				node.EndEdit( false );
				Assert.Equal( "New", node.Text );
				Assert.Equal( "Validate ", events[2] );

				// A click on the text of the selected node begins editing after a pause.
				Point text = host.CenterOf<NodeTextUIElement>( node );
				host.Click( text );
				Assert.Contains( node, tree.SelectedNodes.Cast<UltraTreeNode>( ) );
				host.Click( text );
				for ( int i = 0; i < 40 && !node.IsEditing; i++ )
				{
					Thread.Sleep( 50 );
					host.Pump( );
				}
				Assert.True( node.IsEditing );
			}
		}
	}
}
