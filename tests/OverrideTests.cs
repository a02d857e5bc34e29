using System.Drawing;
using System.Linq;
using System.Reflection;
using Xunit;

namespace Infragistics.Win.UltraWinTree.Tests
{
	// Overrides and appearances in a tree on a form.
	public class OverrideTests
	{
		// The fore colour the node's text element is drawn with.
		private static Color ForeColorOf( TreeHost host, UltraTreeNode node )
		{
			host.Pump( );
			UIElement text = host.Tree.UIElement.GetDescendant( typeof( NodeTextUIElement ), node );
			object[] args = { new AppearanceData( ), AppearancePropFlags.ForeColor };
			typeof( UIElement ).GetMethod( "InitAppearance", BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( text, args );
			return ( (AppearanceData)args[ 0 ] ).ForeColor;
		}

		[Fact]
		public void OverridesResolveNodeThenCollectionThenLevelThenTree()
		{
			using ( TreeHost host = new TreeHost( ) )
			{
				UltraTree tree = host.Tree;
				UltraTreeNode a = tree.Nodes.Add( "a", "A" );
				UltraTreeNode a1 = a.Nodes.Add( "a1", "A1" );
				UltraTreeNode a2 = a.Nodes.Add( "a2", "A2" );
				UltraTreeNode b1 = tree.Nodes.Add( "b", "B" ).Nodes.Add( "b1", "B1" );
				tree.ExpandAll( );

				tree.Override.ItemHeight = 30;
				tree.Override.NodeAppearance.ForeColor = Color.Red;
				tree.NodeLevelOverrides[ 1 ].ItemHeight = 24;
				tree.NodeLevelOverrides[ 1 ].NodeAppearance.ForeColor = Color.Green;
				a.Nodes.Override.ItemHeight = 22;
				a.Nodes.Override.NodeAppearance.ForeColor = Color.Blue;
				a1.Override.ItemHeight = 20;
				a1.Override.NodeAppearance.ForeColor = Color.Yellow;

				Assert.Equal( new[] { 20, 22, 24, 30 }, new[] { a1.ItemHeightResolved, a2.ItemHeightResolved, b1.ItemHeightResolved, a.ItemHeightResolved } );
				Assert.Equal( new[] { Color.Yellow, Color.Blue, Color.Green, Color.Red },
					new[] { ForeColorOf( host, a1 ), ForeColorOf( host, a2 ), ForeColorOf( host, b1 ), ForeColorOf( host, a ) } );

				// A reset setting falls back to the next override; rows on screen are as high as the resolved ItemHeight.
				a1.Override.ResetItemHeight( );
				Assert.Equal( Color.Yellow, ForeColorOf( host, a1 ) );
				UIElement main = tree.UIElement;
				Assert.Equal( new[] { 22, 22, 24, 30 }, new[] { a1, a2, b1, a }.Select( n => main.GetDescendant( typeof( TreeNodeUIElement ), n ).Rect.Height ).ToArray( ) );
			}
		}
	}
}
