/*
 * Describes a value property of tree nodes, and its SetValue writes through to bound data rather
 * than onto the node.
 */
using System;


namespace Infragistics.Win.UltraWinTree
{
	internal class ValuePropertyDescriptor : ValuePropertyDescriptorBase
	{
		private TreeNodesCollection nodes;

		internal ValuePropertyDescriptor( Type type, TreeNodesCollection nodes, string name ) : base( type, name )
		{
			this.nodes = nodes;
		}

		public override bool IsReadOnly
		{
			get{ return true; }
		}

		public override void SetValue( object nodeObject, object value )
		{
			UltraTreeNode node = (UltraTreeNode)nodeObject;
			// Writes into the parent collection's data list at the node's ListIndex.
			node.ParentNodesCollection.DataList[ node.ListIndex ] = value;
		}
	}
}
