using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Xunit;

namespace Infragistics.Win.UltraWinTree.Tests
{
	// The tree's layout saved and loaded as XML and binary, in files and in the application settings.
	public class SerializationTests
	{
		private static void Fill( UltraTree tree )
		{
			UltraTreeNode root = tree.Nodes.Add( "root", "Root" );
			UltraTreeNode child = root.Nodes.Add( "child", "Child" );
			child.Nodes.Add( "leaf", "Leaf" );
			child.Override.NodeStyle = NodeStyle.CheckBox;
			child.CheckedState = CheckState.Checked;
			root.Expanded = true;
			tree.Override.NodeAppearance.ForeColor = Color.Red;
		}

		private static void Check( TreeHost host )
		{
			UltraTree tree = host.Tree;
			host.Pump( );
			UltraTreeNode root = tree.GetNodeByKey( "root" );
			UltraTreeNode child = tree.GetNodeByKey( "child" );
			Assert.Equal( "Root", root.Text );
			Assert.True( root.Expanded );
			Assert.Same( root, child.Parent );
			Assert.False( child.Expanded );
			Assert.Equal( NodeStyle.CheckBox, child.Override.NodeStyle );
			Assert.Equal( CheckState.Checked, child.CheckedState );
			Assert.Equal( "Leaf", child.Nodes[ "leaf" ].Text );
			Assert.Equal( Color.Red, tree.Override.NodeAppearance.ForeColor );
			Assert.NotNull( tree.UIElement.GetDescendant( typeof( NodeTextUIElement ), child ) );
		}

		[Fact]
		public void LayoutRoundTripsAsXmlAndBinary( )
		{
			string xml = Path.GetTempFileName( ), binary = Path.GetTempFileName( );
			try
			{
				using ( TreeHost host = new TreeHost( ) )
				{
					Fill( host.Tree );
					host.Tree.SaveAsXml( xml );
					host.Tree.SaveAsBinary( binary );
				}
				using ( TreeHost host = new TreeHost( ) )
				{
					host.Tree.LoadFromXml( xml );
					Check( host );
				}
				using ( TreeHost host = new TreeHost( ) )
				{
					host.Tree.LoadFromBinary( binary );
					Check( host );
					Assert.ThrowsAny<Exception>( ( ) => host.Tree.LoadFromXml( binary ) );
				}
			}
			finally
			{
				File.Delete( xml );
				File.Delete( binary );
			}
		}

		// The settings file goes to Mono's user configuration folder under $HOME.
		[Fact]
		public void OverrideColourRoundTripsThroughComponentSettings( )
		{
			using ( TreeHost host = new TreeHost( ) )
			{
				host.Tree.SettingsKey = "SerializationTests";
				host.Tree.ResetComponentSettings( );
				host.Tree.SaveSettings = true;
				host.Tree.Override.NodeAppearance.BackColor = Color.Yellow;
				host.Tree.SaveComponentSettings( );
			}
			using ( TreeHost host = new TreeHost( ) )
			{
				host.Tree.SettingsKey = "SerializationTests";
				host.Tree.LoadComponentSettings( );
				Assert.Equal( Color.Yellow, host.Tree.Override.NodeAppearance.BackColor );
			}
		}

		[Fact]
		public void ColumnSetRoundTrips()
		{
			UltraTreeColumnSet columnSet = new UltraTreeColumnSet();
			columnSet.Key = "people";
			columnSet.Columns.Add( "Name" ).Text = "Full name";
			columnSet.Columns.Add( "Age" ).DataType = typeof( int );

			UltraTreeColumnSet copy;
			using ( MemoryStream stream = new MemoryStream() )
			{
				BinaryFormatter formatter = new BinaryFormatter();
				formatter.Serialize( stream, columnSet );
				stream.Position = 0;
				copy = (UltraTreeColumnSet)formatter.Deserialize( stream );
			}

			Assert.Equal( "people", copy.Key );
			Assert.Equal( 2, copy.Columns.Count );
			Assert.Equal( "Full name", copy.Columns[ "Name" ].Text );
			Assert.Equal( typeof( int ), copy.Columns[ "Age" ].DataType );
		}
	}
}
