#region Using directives
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Shared;
#endregion // Using directives

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// A collection of selected <see cref="UltraTreeNode"/> objects. The control's
	/// <see cref="UltraTree.SelectedNodes"/> collection holds the nodes that are currently selected;
	/// other instances hold a new or proposed selection, or the nodes of a cut, copy or paste operation.
	/// </summary>
	[ListBindable( false )]
	public class SelectedNodesCollection : SubObjectsCollectionBase
	{
		#region Private Members

		// The control whose selection this collection holds. Null for a
		// stand-alone collection (a new selection, cut or copied nodes, ...).
		//
		private UltraTree treeControl = null;
		private bool isStandAlone = false;

		#endregion // Private Members

		#region Constructors

		/// <summary>
		/// Creates the selected nodes collection of the specified control.
		/// </summary>
		/// <param name="treeControl">The control whose selection the collection holds.</param>
		internal SelectedNodesCollection( UltraTree treeControl )
		{
			this.treeControl = treeControl;
		}

		/// <summary>
		/// Creates a stand-alone collection of nodes that is not the selection of a control.
		/// </summary>
		/// <param name="isStandAlone">True for a stand-alone collection.</param>
		internal SelectedNodesCollection( bool isStandAlone )
		{
			this.isStandAlone = isStandAlone;
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// Returns the selected node at the specified index.
		/// </summary>
		public UltraTreeNode this[ int index ]
		{
			get { return (UltraTreeNode)this.GetItem( index ); }
		}

		/// <summary>
		/// Returns true: nodes are selected through the control or the nodes.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return true; }
		}

		/// <summary>
		/// Returns the control whose selection this collection holds, or null.
		/// </summary>
		[Browsable( false )]
		public UltraTree Control
		{
			get { return this.treeControl; }
		}

		#endregion // Properties

		#region Public Methods

		#region Contains / IndexOf

		/// <summary>
		/// Returns true if the specified node is in the collection.
		/// </summary>
		public bool Contains( UltraTreeNode node )
		{
			return null != node && base.IndexOf( node ) >= 0;
		}

		/// <summary>
		/// Returns the index of the specified node or -1.
		/// </summary>
		public int IndexOf( UltraTreeNode node )
		{
			return base.IndexOf( node );
		}

		#endregion // Contains / IndexOf

		#region CopyTo

		/// <summary>
		/// Copies the nodes into the array, starting at the specified index.
		/// </summary>
		public void CopyTo( UltraTreeNode[] array, int index )
		{
			base.CopyTo( array, index );
		}

		#endregion // CopyTo

		#region Clear

		/// <summary>
		/// Removes all the nodes from the collection. If this is the selection of a control, the nodes are deselected.
		/// </summary>
		public void Clear( )
		{
			if ( null != this.treeControl )
			{
				for ( int i = 0; i < this.Count; i++ )
					this[ i ].InternalSelect( false );
			}

			this.InternalClear( );
		}

		#endregion // Clear

		#region Remove

		/// <summary>
		/// Removes the specified node from the collection. If this is the selection of a control, the node is deselected.
		/// </summary>
		public void Remove( UltraTreeNode node )
		{
			int index = this.IndexOf( node );

			if ( index < 0 )
				return;

			if ( null != this.treeControl )
				node.InternalSelect( false );

			this.InternalRemove( index );
		}

		#endregion // Remove

		#region GetEnumerator

		/// <summary>
		/// Returns an enumerator over the nodes of the collection.
		/// </summary>
		public new NodeEnumerator GetEnumerator( )
		{
			return new NodeEnumerator( this );
		}

		#endregion // GetEnumerator

		#region Clone

		/// <summary>
		/// Returns a stand-alone collection holding the same nodes.
		/// </summary>
		public object Clone( )
		{
			SelectedNodesCollection clone = new SelectedNodesCollection( true );
			clone.CloneContents( this );
			return clone;
		}

		#endregion // Clone

		#region SortByPosition

		/// <summary>
		/// Sorts the nodes in the order in which they appear in the tree (depth-first order).
		/// </summary>
		public void SortByPosition( )
		{
			if ( this.Count < 2 )
				return;

			UltraTreeNode[] nodes = new UltraTreeNode[ this.Count ];
			this.CopyTo( nodes, 0 );

			// Array.Sort is not stable; the original position breaks ties.
			//
			int[] originalOrder = new int[ nodes.Length ];
			for ( int i = 0; i < originalOrder.Length; i++ )
				originalOrder[i] = i;

			Array.Sort( nodes, originalOrder, new NodePositionComparer( nodes ) );

			this.InternalClear( );

			for ( int i = 0; i < nodes.Length; i++ )
				this.InternalAdd( nodes[ i ] );
		}

		#endregion // SortByPosition

		#endregion // Public Methods

		#region Internal Methods

		#region InternalAdd / InternalInsert / InternalAddRange / AddNodes

		internal int InternalAdd( UltraTreeNode node )
		{
			if ( null == node )
				throw new ArgumentNullException( "node" );

			if ( this.Contains( node ) )
				return this.IndexOf( node );

			return base.InternalAdd( node );
		}

		internal void InternalInsert( int index, UltraTreeNode node )
		{
			if ( null == node )
				throw new ArgumentNullException( "node" );

			if ( this.Contains( node ) )
				return;

			index = Math.Max( 0, Math.Min( index, this.Count ) );

			base.InternalInsert( index, node );
		}

		internal void InternalAddRange( object[] nodes )
		{
			if ( null == nodes )
				return;

			for ( int i = 0; i < nodes.Length; i++ )
			{
				UltraTreeNode node = nodes[ i ] as UltraTreeNode;

				if ( null != node )
					this.InternalAdd( node );
			}
		}

		internal void AddNodes( ICollection nodes )
		{
			if ( null == nodes )
				return;

			foreach ( object o in nodes )
			{
				UltraTreeNode node = o as UltraTreeNode;

				if ( null != node )
					this.InternalAdd( node );
			}
		}

		#endregion // InternalAdd / InternalInsert / InternalAddRange / AddNodes

		#region CloneContents

		/// <summary>
		/// Makes this collection hold the nodes of the source collection (the nodes are not cloned).
		/// </summary>
		internal void CloneContents( SelectedNodesCollection source )
		{
			this.InternalClear( );

			if ( null == source || source == this )
				return;

			for ( int i = 0; i < source.Count; i++ )
				base.InternalAdd( source[ i ] );
		}

		#endregion // CloneContents

		#region CopyToClipboard / CutToClipboard

		/// <summary>
		/// Puts copies of the nodes (with their descendants) on the clipboard as a <see cref="TreeNodesCollection"/>.
		/// </summary>
		/// <returns>True if nodes were put on the clipboard.</returns>
		internal bool CopyToClipboard( )
		{
			UltraTreeNode[] topNodes = this.GetTopMostNodes( );

			if ( 0 == topNodes.Length )
				return false;

			TreeNodesCollection nodes = new TreeNodesCollection( topNodes.Length );

			for ( int i = 0; i < topNodes.Length; i++ )
				nodes.Add( (UltraTreeNode)topNodes[ i ].Clone( ) );

			nodes.Tag = this.Tag;

			DataObject dataObject = new DataObject( );
			dataObject.SetData( typeof( TreeNodesCollection ), nodes );

			Clipboard.SetDataObject( dataObject, false );

			return true;
		}

		/// <summary>
		/// Puts copies of the nodes on the clipboard and removes the nodes from the tree.
		/// </summary>
		/// <returns>True if nodes were cut.</returns>
		internal bool CutToClipboard( )
		{
			if ( ! this.CopyToClipboard( ) )
				return false;

			UltraTreeNode[] topNodes = this.GetTopMostNodes( );

			for ( int i = 0; i < topNodes.Length; i++ )
			{
				UltraTreeNode node = topNodes[ i ];

				if ( null != node.ParentNodesCollection )
					node.Remove( );
			}

			return true;
		}

		// Returns the nodes of this collection that have no ancestor in this collection
		// (the descendants travel with their ancestors).
		//
		private UltraTreeNode[] GetTopMostNodes( )
		{
			ArrayList list = new ArrayList( this.Count );

			for ( int i = 0; i < this.Count; i++ )
			{
				UltraTreeNode node = this[ i ];
				bool hasAncestorInCollection = false;

				for ( UltraTreeNode parent = node.Parent; null != parent; parent = parent.Parent )
				{
					if ( this.Contains( parent ) )
					{
						hasAncestorInCollection = true;
						break;
					}
				}

				if ( ! hasAncestorInCollection )
					list.Add( node );
			}

			return (UltraTreeNode[])list.ToArray( typeof( UltraTreeNode ) );
		}

		#endregion // CopyToClipboard / CutToClipboard

		#endregion // Internal Methods

		#region NodePositionComparer

		// Compares nodes by their position in the tree (depth-first order).
		//
		private class NodePositionComparer : IComparer
		{
			private UltraTreeNode[] originalNodes;

			internal NodePositionComparer( UltraTreeNode[] originalNodes )
			{
				this.originalNodes = (UltraTreeNode[])originalNodes.Clone( );
			}

			public int Compare( object x, object y )
			{
				UltraTreeNode xNode = x as UltraTreeNode;
				UltraTreeNode yNode = y as UltraTreeNode;

				if ( xNode == yNode )
					return 0;

				int[] xPath = GetPath( xNode );
				int[] yPath = GetPath( yNode );

				int length = Math.Min( xPath.Length, yPath.Length );

				for ( int i = 0; i < length; i++ )
				{
					if ( xPath[ i ] != yPath[ i ] )
						return xPath[ i ] < yPath[ i ] ? -1 : 1;
				}

				// An ancestor comes before its descendants.
				//
				if ( xPath.Length != yPath.Length )
					return xPath.Length < yPath.Length ? -1 : 1;

				return Array.IndexOf( this.originalNodes, xNode ).CompareTo( Array.IndexOf( this.originalNodes, yNode ) );
			}

			private static int[] GetPath( UltraTreeNode node )
			{
				ArrayList path = new ArrayList( );

				for ( UltraTreeNode n = node; null != n; n = n.Parent )
					path.Insert( 0, n.Index );

				return (int[])path.ToArray( typeof( int ) );
			}
		}

		#endregion // NodePositionComparer
	}
}
