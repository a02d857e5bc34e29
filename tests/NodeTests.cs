using System;
using Xunit;

namespace Infragistics.Win.UltraWinTree.Tests
{
	// A node hierarchy built and browsed in a tree on a form.
	public class NodeTests
	{
		[Fact]
		public void BuildAndBrowseHierarchy()
		{
			using ( TreeHost host = new TreeHost( ) )
			{
				UltraTree tree = host.Tree;
				foreach ( string name in new[] { "Europe", "Asia", "Africa" } )
					tree.Nodes.Add( name, name ).Nodes.Add( name + " 1", name + " 1" );

				UltraTreeNode asia = tree.GetNodeByKey( "Asia" );
				UltraTreeNode asia2 = asia.Nodes.Insert( 0, "Asia 2", "Asia 2" );
				Assert.Same( asia2, tree.GetNodeByKey( "Asia 2" ) );
				Assert.Same( asia, asia2.Parent );
				Assert.Null( asia.Parent );
				Assert.Equal( new[] { 0, 1 }, new[] { asia.Level, asia2.Level } );
				Assert.Equal( new[] { 1, 0, 1 }, new[] { asia.Index, asia2.Index, tree.GetNodeByKey( "Asia 1" ).Index } );
				Assert.Equal( "Asia\\Asia 2", asia2.FullPath );
				Assert.Throws<ArgumentException>( () => tree.Nodes[ "Africa" ].Nodes.Add( "Asia 2", "again" ) );
				Assert.Single( tree.Nodes[ "Africa" ].Nodes );
				UltraTreeNode europe1 = tree.GetNodeByKey( "Europe 1" );
				europe1.Reposition( tree.GetNodeByKey( "Africa 1" ), NodePosition.Last );
				Assert.Equal( "Africa\\Europe 1", europe1.FullPath );
				Assert.Equal( 1, europe1.Index );

				tree.Nodes.Remove( asia );
				Assert.Null( tree.GetNodeByKey( "Asia 2" ) );
				Assert.Equal( 1, tree.Nodes[ "Africa" ].Index );
				Assert.Equal( 2, tree.Nodes.Count );

				// A node added without text takes the numbered default text from the assembly's resources.
				Assert.Equal( "Node 1", tree.Nodes.Add( ).Text );
			}
		}

		[Fact]
		public void BadIndexIsRejected()
		{
			UltraTreeNode root = new UltraTreeNode( "root", "Root" );
			root.Nodes.Add( "x", "X" );
			Assert.ThrowsAny<ArgumentException>( () => root.Nodes[ 3 ] );
			Assert.ThrowsAny<ArgumentException>( () => root.Nodes.Insert( 5, "y", "Y" ) );
		}
	}
}
