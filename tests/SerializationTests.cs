using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
using Xunit;

namespace Infragistics.Win.UltraWinTree.Tests
{
	// Job 14: nodes and column sets saved and loaded in binary and in XML (SOAP).
	public class SerializationTests
	{
		private static T RoundTrip<T>( T graph, IFormatter formatter )
		{
			using ( MemoryStream stream = new MemoryStream() )
			{
				formatter.Serialize( stream, graph );
				stream.Position = 0;
				return (T)formatter.Deserialize( stream );
			}
		}

		[Theory]
		[InlineData( true )]
		[InlineData( false )]
		public void NodeHierarchyRoundTrips( bool binary )
		{
			UltraTreeNode root = new UltraTreeNode( "root", "Root" );
			UltraTreeNode child = root.Nodes.Add( "child", "Child" );
			child.Nodes.Add( "leaf", "Leaf" );
			child.Override.NodeStyle = NodeStyle.CheckBox;
			child.CheckedState = CheckState.Checked;

			IFormatter formatter = binary ? (IFormatter)new BinaryFormatter() : new SoapFormatter();
			UltraTreeNode copy = RoundTrip( root, formatter );

			Assert.Equal( "Root", copy.Text );
			Assert.Equal( "root", copy.Key );
			UltraTreeNode copiedChild = copy.Nodes[ "child" ];
			Assert.Equal( "Child", copiedChild.Text );
			Assert.Equal( NodeStyle.CheckBox, copiedChild.Override.NodeStyle );
			Assert.Equal( CheckState.Checked, copiedChild.CheckedState );
			Assert.Equal( "Leaf", copiedChild.Nodes[ 0 ].Text );
		}

		[Fact]
		public void ColumnSetRoundTrips()
		{
			UltraTreeColumnSet columnSet = new UltraTreeColumnSet();
			columnSet.Key = "people";
			columnSet.Columns.Add( "Name" ).Text = "Full name";
			columnSet.Columns.Add( "Age" ).DataType = typeof( int );

			UltraTreeColumnSet copy = RoundTrip( columnSet, new BinaryFormatter() );

			Assert.Equal( "people", copy.Key );
			Assert.Equal( 2, copy.Columns.Count );
			Assert.Equal( "Full name", copy.Columns[ "Name" ].Text );
			Assert.Equal( typeof( int ), copy.Columns[ "Age" ].DataType );
		}
	}
}
