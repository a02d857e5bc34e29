using System;
using Xunit;

namespace Infragistics.Win.UltraWinTree.Tests
{
	// Job 1: a node hierarchy built and browsed without a control.
	public class NodeTests
	{
		[Fact]
		public void BuildAndBrowseHierarchy()
		{
			UltraTreeNode root = new UltraTreeNode( "root", "Root" );
			UltraTreeNode a = root.Nodes.Add( "a", "A" );
			UltraTreeNode c = root.Nodes.Add( "c", "C" );
			UltraTreeNode b = root.Nodes.Insert( 1, "b", "B" );
			UltraTreeNode leaf = b.Nodes.Add( "leaf", "Leaf" );

			Assert.Equal( 3, root.Nodes.Count );
			Assert.Same( b, root.Nodes[ 1 ] );
			Assert.Same( c, root.Nodes[ "c" ] );
			Assert.Equal( new[] { 0, 1, 2 }, new[] { a.Index, b.Index, c.Index } );
			Assert.Same( root, b.Parent );
			Assert.Same( b, leaf.Parent );
			Assert.Equal( 0, root.Level );
			Assert.Equal( 2, leaf.Level );
			Assert.Equal( "Root\\B\\Leaf", leaf.FullPath );
			Assert.True( root.Nodes.Exists( "a" ) );
			Assert.Equal( 2, root.Nodes.IndexOf( c ) );

			root.Nodes.Remove( a );
			Assert.Null( a.Parent );
			Assert.Equal( 0, b.Index );
			Assert.False( root.Nodes.Exists( "a" ) );

			// A node added without text takes the default text from the assembly's resources.
			Assert.Equal( "Node ", root.Nodes.Add().Text );

			root.Nodes.Clear();
			Assert.Equal( 0, root.Nodes.Count );
		}

		[Fact]
		public void KeysAreUniqueInACollection()
		{
			UltraTreeNode root = new UltraTreeNode( "root", "Root" );
			root.Nodes.Add( "x", "X" );
			Assert.Throws<ArgumentException>( () => root.Nodes.Add( "X", "again" ) );
			Assert.Equal( 1, root.Nodes.Count );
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
