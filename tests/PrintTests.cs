using System.Drawing;
using System.Drawing.Printing;
using Xunit;

namespace Infragistics.Win.UltraWinTree.Tests
{
	// Printing a tree through UltraTreePrintDocument (previewed on the installed PDF printer).
	public class PrintTests
	{
		private static bool HasInk( Image image )
		{
			Bitmap bitmap = (Bitmap)image;
			for ( int y = 0; y < bitmap.Height; y += 2 )
				for ( int x = 0; x < bitmap.Width; x += 2 )
				{
					Color c = bitmap.GetPixel( x, y );
					if ( c.A > 0 && ( c.R < 200 || c.G < 200 || c.B < 200 ) )
						return true;
				}
			return false;
		}

		[Fact]
		public void PrintsEightyNodesOnSeveralInkedPages( )
		{
			using ( TreeHost host = new TreeHost( ) )
			using ( UltraTreePrintDocument document = new UltraTreePrintDocument( ) )
			{
				for ( int i = 0; i < 80; i++ )
					host.Tree.Nodes.Add( "k" + i, "Node " + i ).Nodes.Add( "Child of " + i );
				host.Tree.ExpandAll( );
				document.Tree = host.Tree;
				UltraTree printed = null;
				document.InitializeTree += ( sender, e ) => printed = e.Tree;

				PreviewPrintController controller = new PreviewPrintController( );
				document.PrintController = controller;
				document.Print( );

				PreviewPageInfo[] pages = controller.GetPreviewPageInfo( );
				Assert.NotNull( printed );
				Assert.NotSame( host.Tree, printed );
				Assert.True( pages.Length > 1 );
				foreach ( PreviewPageInfo page in pages )
					Assert.True( HasInk( page.Image ) );
			}
		}
	}
}
