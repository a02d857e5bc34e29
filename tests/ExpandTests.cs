using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Infragistics.Win.UltraWinTree.Tests
{
	// Expanding and collapsing nodes in a tree on a form.
	public class ExpandTests
	{
		[Fact]
		public void ExpandAndCollapseByPropertyMouseAndKeys()
		{
			using ( TreeHost host = new TreeHost( ) )
			{
				UltraTree tree = host.Tree;
				UltraTreeNode root = tree.Nodes.Add( "root", "Root" );
				UltraTreeNode child = root.Nodes.Add( "child", "Child" );
				child.Nodes.Add( "leaf", "Leaf" );
				List<string> events = new List<string>( );
				tree.BeforeExpand += ( s, e ) => events.Add( "BeforeExpand " + e.TreeNode.Key );
				tree.AfterExpand += ( s, e ) => events.Add( "AfterExpand " + e.TreeNode.Key );
				tree.BeforeCollapse += ( s, e ) => events.Add( "BeforeCollapse " + e.TreeNode.Key );
				tree.AfterCollapse += ( s, e ) => events.Add( "AfterCollapse " + e.TreeNode.Key );

				root.Expanded = true;
				Assert.Equal( new[] { "BeforeExpand root", "AfterExpand root" }, events );
				Assert.False( child.Expanded );
				tree.ExpandAll( );
				Assert.True( child.Expanded );
				tree.CollapseAll( );
				Assert.False( root.Expanded || child.Expanded );

				// A click on the expansion indicator, a double click on the text.
				host.Click( host.CenterOf<ExpansionIndicatorUIElement>( root ) );
				Assert.True( root.Expanded );
				Point text = host.CenterOf<NodeTextUIElement>( child );
				host.Click( text );
				host.Call( "OnMouseDown", new MouseEventArgs( MouseButtons.Left, 2, text.X, text.Y, 0 ) );
				host.Call( "OnDoubleClick", new MouseEventArgs( MouseButtons.Left, 2, text.X, text.Y, 0 ) );
				host.Call( "OnMouseDoubleClick", new MouseEventArgs( MouseButtons.Left, 2, text.X, text.Y, 0 ) );
				host.Call( "OnMouseUp", new MouseEventArgs( MouseButtons.Left, 1, text.X, text.Y, 0 ) );
				Assert.True( child.Expanded );

				// Left and Right on the active node.
				Assert.Same( child, tree.ActiveNode );
				host.Key( Keys.Left );
				Assert.False( child.Expanded );
				host.Key( Keys.Right );
				Assert.True( child.Expanded );

				// OutlookExpress view: the indicator stands in the string column's cell, after the node's level indent.
				UltraTreeColumnSet columnSet = new UltraTreeColumnSet( );
				columnSet.Columns.Add( "Name" ).DataType = typeof( string );
				tree.ColumnSettings.RootColumnSet = columnSet;
				tree.ViewStyle = ViewStyle.OutlookExpress;
				events.Clear( );
				Point indicator = host.CenterOf<ExpansionIndicatorUIElement>( child );
				Assert.True( indicator.X > host.CenterOf<ExpansionIndicatorUIElement>( root ).X );
				host.Click( indicator );
				Assert.False( child.Expanded );
				host.Click( indicator );
				Assert.Equal( new[] { "BeforeCollapse child", "AfterCollapse child", "BeforeExpand child", "AfterExpand child" }, events );

				// A BeforeExpand handler that cancels keeps the node collapsed.
				tree.CollapseAll( );
				events.Clear( );
				tree.BeforeExpand += ( s, e ) => e.Cancel = true;
				root.Expanded = true;
				Assert.False( root.Expanded );
				Assert.Equal( new[] { "BeforeExpand root" }, events );
			}
		}
	}
}
