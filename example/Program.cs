using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;

namespace UltraWinTree.Example
{
	/// <summary>
	/// The host's part: a Form holding an UltraTree, filled with a few root nodes and their children.
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static int Main()
		{
			Application.EnableVisualStyles();
			Form form;
			try
			{
				form = CreateForm();
			}
			catch ( LicenseException e )
			{
				// The licence check stays in force: without a licence UltraTree is refused.
				Console.Error.WriteLine( "UltraTree refused: " + e.Message );
				return 1;
			}
			Application.Run( form );
			return 0;
		}

		private static Form CreateForm()
		{
			UltraTree tree = new UltraTree();
			tree.Dock = DockStyle.Fill;
			foreach ( string continent in new[] { "Europe", "Asia", "Africa" } )
			{
				UltraTreeNode root = tree.Nodes.Add( continent, continent );
				for ( int i = 1; i <= 3; i++ )
					root.Nodes.Add( continent + " " + i );
			}
			tree.ExpandAll();
			Form form = new Form();
			form.Text = "UltraWinTree example";
			form.Controls.Add( tree );
			return form;
		}
	}
}
