using System;
using System.ComponentModel.Design;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Design-time editor of the <see cref="UltraTree.Nodes"/> collection: a collection editor in which root
	/// nodes are added, removed, reordered and their properties set.
	/// </summary>
	public class TreeNodeEditor : CollectionEditor
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="TreeNodeEditor"/> class.
		/// </summary>
		public TreeNodeEditor( )
			: base( typeof( TreeNodesCollection ) )
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TreeNodeEditor"/> class for the specified collection type.
		/// </summary>
		/// <param name="type">The type of the collection edited.</param>
		public TreeNodeEditor( Type type )
			: base( type )
		{
		}

		#endregion // Constructor

		#region CreateCollectionItemType

		/// <summary>
		/// The items of the collection are <see cref="UltraTreeNode"/> objects.
		/// </summary>
		protected override Type CreateCollectionItemType( )
		{
			return typeof( UltraTreeNode );
		}

		#endregion // CreateCollectionItemType

		#region GetDisplayText

		/// <summary>
		/// Shows a node by its text (or its key when it has no text).
		/// </summary>
		protected override string GetDisplayText( object value )
		{
			UltraTreeNode node = value as UltraTreeNode;
			if ( null != node )
			{
				string text = node.Text;
				if ( null != text && text.Length > 0 )
					return text;

				if ( null != node.Key && node.Key.Length > 0 )
					return node.Key;
			}

			return base.GetDisplayText( value );
		}

		#endregion // GetDisplayText
	}
}
