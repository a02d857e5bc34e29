using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Infragistics.Win.UltraWinTree.Tests
{
	// Scrolling a tree of 60 nodes by the API, the wheel, scroll actions, keys and the vertical scroll bar.
	public class ScrollTests
	{
		private static int Top( UltraTree tree ) { return tree.TopNode.Index; }

		private static bool InView( TreeHost host, UltraTreeNode node )
		{
			host.Pump( );
			return host.Tree.UIElement.GetDescendant( typeof( NodeTextUIElement ), node ) != null;
		}

		// A wheel notch as the window system sends it: WM_MOUSEWHEEL to the control's WndProc.
		private static void Wheel( TreeHost host, int delta, Point pt )
		{
			Message m = Message.Create( host.Tree.Handle, 0x020A, (IntPtr)( delta << 16 ), (IntPtr)( pt.Y << 16 | pt.X ) );
			typeof( Control ).GetMethod( "WndProc", BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( host.Tree, new object[] { m } );
			host.Pump( );
		}

		[Fact]
		public void ScrollsByApiWheelActionsKeysAndScrollBar( )
		{
			using ( TreeHost host = new TreeHost( ) )
			{
				UltraTree tree = host.Tree;
				for ( int i = 0; i < 60; i++ )
					tree.Nodes.Add( "k" + i, "Node " + i );
				host.Pump( );
				Assert.Equal( "Node 0", tree.TopNode.Text );
				Assert.False( InView( host, tree.Nodes[ 40 ] ) );

				tree.Nodes[ 40 ].BringIntoView( );
				Assert.True( InView( host, tree.Nodes[ 40 ] ) );
				Assert.False( InView( host, tree.Nodes[ 0 ] ) );

				tree.TopNode = tree.Nodes[ 10 ];
				Assert.Equal( 10, Top( tree ) );

				Point over = host.CenterOf<NodeTextUIElement>( tree.Nodes[ 12 ] );
				Wheel( host, -120, over );
				Assert.True( Top( tree ) > 10 );
				Wheel( host, 120, over );
				Assert.Equal( 10, Top( tree ) );

				tree.PerformAction( UltraTreeAction.ScrollPageDown, false, false );
				host.Pump( );
				int page = Top( tree ) - 10;
				Assert.True( page > 1 );

				tree.PerformAction( UltraTreeAction.ScrollBottom, false, false );
				Assert.True( InView( host, tree.Nodes[ 59 ] ) );

				tree.TopNode = tree.Nodes[ 0 ];
				tree.ActiveNode = tree.Nodes[ 0 ];
				host.Key( Keys.End );
				Assert.Same( tree.Nodes[ 59 ], tree.ActiveNode );
				Assert.True( InView( host, tree.Nodes[ 59 ] ) );

				// The vertical scroll bar: down arrow (a line), up arrow, the track below the thumb (a page).
				tree.TopNode = tree.Nodes[ 10 ];
				host.Pump( );
				Rectangle bar = tree.UIElement.GetDescendant( typeof( VerticalScrollbarUIElement ) ).Rect;
				host.Click( new Point( bar.X + bar.Width / 2, bar.Bottom - 3 ) );
				Assert.Equal( 11, Top( tree ) );
				host.Click( new Point( bar.X + bar.Width / 2, bar.Top + 3 ) );
				Assert.Equal( 10, Top( tree ) );
				host.Click( new Point( bar.X + bar.Width / 2, bar.Bottom - bar.Width - 3 ) );
				Assert.Equal( 10 + page, Top( tree ) );
			}
		}
	}
}
