#region Using directives
using System;
using System.Collections;
using System.Drawing;
#endregion // Using directives

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Keeps the list of the visible nodes of a tree: the visible nodes of the expanded part of
	/// the hierarchy, in display order. It maps visible index to node (and sets each node's
	/// VisibleIndex), computes the scrollable size and the largest index the top node can have.
	/// </summary>
	internal class VisibleNodesManager
	{
		#region Private Members

		private UltraTree tree;
		private ArrayList visibleNodes = new ArrayList( );

		private bool isDirty = true;
		private bool isScrollSizeDirty = true;
		private bool isInitializing = false;
		private bool inVerifyScrollBounds = false;

		private Size scrollSize = Size.Empty;
		private int maxTopNodeVisibleIndex = -1;

		#endregion // Private Members

		#region Constructor

		internal VisibleNodesManager( UltraTree tree )
		{
			this.tree = tree;
		}

		#endregion // Constructor

		#region Properties

		#region IsDirty

		/// <summary>
		/// True if the visible nodes list has to be rebuilt. Setting it also dirties the scroll size.
		/// </summary>
		internal bool IsDirty
		{
			get { return this.isDirty; }
			set
			{
				this.isDirty = value;

				if ( value )
				{
					this.isScrollSizeDirty = true;
					this.maxTopNodeVisibleIndex = -1;
				}
			}
		}

		#endregion // IsDirty

		#region IsScrollSizeDirty

		/// <summary>
		/// True if the scroll size has to be recalculated.
		/// </summary>
		internal bool IsScrollSizeDirty
		{
			get { return this.isScrollSizeDirty; }
			set
			{
				this.isScrollSizeDirty = value;

				if ( value )
					this.maxTopNodeVisibleIndex = -1;
			}
		}

		#endregion // IsScrollSizeDirty

		#region IsInitializing

		/// <summary>
		/// True while the visible nodes list is being rebuilt.
		/// </summary>
		internal bool IsInitializing
		{
			get { return this.isInitializing; }
		}

		#endregion // IsInitializing

		#region VisibleNodes

		/// <summary>
		/// The visible nodes in display order (rebuilt first if dirty).
		/// </summary>
		internal ArrayList VisibleNodes
		{
			get
			{
				if ( this.isDirty && ! this.isInitializing )
					this.Reinitialize( );

				return this.visibleNodes;
			}
		}

		#endregion // VisibleNodes

		#region ScrollSize

		/// <summary>
		/// The size of the whole scrollable area: the widest node extent and the sum of the node heights.
		/// </summary>
		internal Size ScrollSize
		{
			get
			{
				ArrayList nodes = this.VisibleNodes;

				if ( this.isScrollSizeDirty )
				{
					this.isScrollSizeDirty = false;

					int width = 0, height = 0;

					for ( int i = 0; i < nodes.Count; i++ )
					{
						UltraTreeNode node = (UltraTreeNode)nodes[ i ];

						height += this.GetNodeHeight( node );
						width = Math.Max( width, node.OverallLeft + node.Size.Width );
					}

					this.scrollSize = new Size( width, height );
				}

				return this.scrollSize;
			}
		}

		#endregion // ScrollSize

		#region MaxTopNodeVisibleIndex

		/// <summary>
		/// The largest visible index the top node may have. With <see cref="ScrollBounds.ScrollToFill"/>
		/// the nodes below the top node must fill the viewable area; otherwise the last node may be the top node.
		/// </summary>
		internal int MaxTopNodeVisibleIndex
		{
			get
			{
				ArrayList nodes = this.VisibleNodes;

				if ( this.maxTopNodeVisibleIndex < 0 )
				{
					int count = nodes.Count;
					int maxIndex = Math.Max( 0, count - 1 );

					if ( count > 0 && ScrollBounds.ScrollToFill == this.tree.ScrollBoundsResolved )
					{
						int viewableHeight = this.tree.ViewableArea.Height;
						int heightBelow = 0;

						maxIndex = count - 1;

						for ( int i = count - 1; i >= 0; i-- )
						{
							heightBelow += this.GetNodeHeight( (UltraTreeNode)nodes[ i ] );

							if ( heightBelow > viewableHeight )
								break;

							maxIndex = i;
						}
					}

					this.maxTopNodeVisibleIndex = Math.Max( 0, maxIndex );
				}

				return this.maxTopNodeVisibleIndex;
			}
		}

		#endregion // MaxTopNodeVisibleIndex

		#endregion // Properties

		#region Methods

		#region MarkDirty / DirtyMaxTopNodeVisibleIndex

		/// <summary>
		/// Dirties the visible nodes list and/or the scroll size.
		/// </summary>
		internal void MarkDirty( bool visibleNodesDirty, bool scrollSizeDirty )
		{
			if ( visibleNodesDirty )
				this.IsDirty = true;

			if ( scrollSizeDirty )
				this.IsScrollSizeDirty = true;
		}

		/// <summary>
		/// Makes the maximum top node index be recalculated (e.g. after the control was resized).
		/// </summary>
		internal void DirtyMaxTopNodeVisibleIndex( )
		{
			this.maxTopNodeVisibleIndex = -1;
		}

		#endregion // MarkDirty / DirtyMaxTopNodeVisibleIndex

		#region Reinitialize

		/// <summary>
		/// Rebuilds the visible nodes list from the tree's nodes.
		/// </summary>
		internal void Reinitialize( )
		{
			if ( this.isInitializing )
				return;

			this.isInitializing = true;

			try
			{
				// Clear the isDirty flag first so that the nodes' VisibleIndex getters don't
				// cause another re-initialization while we are building the list.
				//
				this.isDirty = false;

				ArrayList oldNodes = this.visibleNodes;
				ArrayList newNodes = new ArrayList( Math.Max( 16, oldNodes.Count ) );

				for ( int i = 0; i < oldNodes.Count; i++ )
					( (UltraTreeNode)oldNodes[ i ] ).VisibleIndex = -1;

				if ( null != this.tree && ! this.tree.IsDisposed )
					this.AddVisibleNodes( this.tree.Nodes, newNodes );

				for ( int i = 0; i < newNodes.Count; i++ )
					( (UltraTreeNode)newNodes[ i ] ).VisibleIndex = i;

				this.visibleNodes = newNodes;

				this.isScrollSizeDirty = true;
				this.maxTopNodeVisibleIndex = -1;

				this.VerifyTopNodeIsVisible( );
			}
			finally
			{
				this.isInitializing = false;
			}
		}

		private void AddVisibleNodes( TreeNodesCollection nodes, ArrayList list )
		{
			if ( null == nodes )
				return;

			int count = nodes.Count;

			for ( int i = 0; i < count; i++ )
			{
				UltraTreeNode node = nodes[ i ];

				if ( ! node.VisibleResolved )
					continue;

				list.Add( node );

				if ( node.Expanded && node.HasNodes )
					this.AddVisibleNodes( node.Nodes, list );
			}
		}

		// If the top node is no longer visible (an ancestor collapsed, it was removed or
		// hidden), make its nearest visible ancestor (or the first node) the top node.
		// When all the visible nodes are in view, the first one is the top node (as in UltraTree.OnResize).
		//
		private void VerifyTopNodeIsVisible( )
		{
			UltraTreeNode topNode = this.tree.InternalTopNode;

			if ( this.visibleNodes.Count > 0 && this.tree.AllVisibleNodesAreInView )
				topNode = (UltraTreeNode)this.visibleNodes[ 0 ];

			if ( null == topNode || this.visibleNodes.Contains( topNode ) )
			{
				this.tree.InternalTopNode = topNode;
				return;
			}

			UltraTreeNode newTopNode = null;

			for ( UltraTreeNode ancestor = topNode.Parent; null != ancestor; ancestor = ancestor.Parent )
			{
				if ( this.visibleNodes.Contains( ancestor ) )
				{
					newTopNode = ancestor;
					break;
				}
			}

			if ( null == newTopNode && this.visibleNodes.Count > 0 )
				newTopNode = (UltraTreeNode)this.visibleNodes[ 0 ];

			this.tree.InternalTopNode = newTopNode;
		}

		#endregion // Reinitialize

		#region ProcessExpandedStateChanged

		/// <summary>
		/// Updates the list after the specified node was expanded or collapsed, without
		/// rebuilding the whole list.
		/// </summary>
		internal void ProcessExpandedStateChanged( UltraTreeNode node, bool expanded )
		{
			if ( this.isDirty || this.isInitializing )
			{
				this.IsDirty = true;
				return;
			}

			int index = this.visibleNodes.IndexOf( node );

			if ( index < 0 )
			{
				// The node itself is not displayed; its children are not affected.
				//
				return;
			}

			// Remove the descendants that are currently listed after the node.
			//
			int end = this.GetDescendantsEnd( index );
			for ( int i = index + 1; i < end; i++ )
				( (UltraTreeNode)this.visibleNodes[ i ] ).VisibleIndex = -1;

			this.visibleNodes.RemoveRange( index + 1, end - index - 1 );

			// The node's own state decides (CollapseAll reports its node as expanded too).
			//
			if ( node.Expanded && node.HasNodes )
			{
				ArrayList descendants = new ArrayList( );
				this.AddVisibleNodes( node.Nodes, descendants );
				this.visibleNodes.InsertRange( index + 1, descendants );
			}

			this.ReindexFrom( index );

			this.isScrollSizeDirty = true;
			this.maxTopNodeVisibleIndex = -1;
		}

		#endregion // ProcessExpandedStateChanged

		#region Remove

		/// <summary>
		/// Takes the specified node (and its descendants) out of the list, as the node is being removed from the tree.
		/// </summary>
		internal void Remove( UltraTreeNode node )
		{
			if ( null == node )
				return;

			if ( this.isDirty || this.isInitializing )
			{
				node.VisibleIndex = -1;
				this.IsDirty = true;
				return;
			}

			int index = this.visibleNodes.IndexOf( node );

			if ( index < 0 )
			{
				node.VisibleIndex = -1;
				return;
			}

			int end = this.GetDescendantsEnd( index );
			for ( int i = index; i < end; i++ )
				( (UltraTreeNode)this.visibleNodes[ i ] ).VisibleIndex = -1;

			this.visibleNodes.RemoveRange( index, end - index );

			this.ReindexFrom( index );

			this.isScrollSizeDirty = true;
			this.maxTopNodeVisibleIndex = -1;

			this.VerifyTopNodeIsVisible( );
		}

		#endregion // Remove

		#region VerifyTopNode

		/// <summary>
		/// Makes sure the top node is still a visible node after the list changed; the node at
		/// the previous top node's index is used if it is not.
		/// </summary>
		/// <param name="oldTopNodeVisibleIndex">The visible index the top node had before the change.</param>
		internal void VerifyTopNode( int oldTopNodeVisibleIndex )
		{
			ArrayList nodes = this.VisibleNodes;

			if ( 0 == nodes.Count )
			{
				this.tree.InternalTopNode = null;
				return;
			}

			UltraTreeNode topNode = this.tree.InternalTopNode;

			if ( null == topNode || ! nodes.Contains( topNode ) )
			{
				int index = Math.Max( 0, Math.Min( oldTopNodeVisibleIndex, nodes.Count - 1 ) );
				this.tree.InternalTopNode = (UltraTreeNode)nodes[ index ];
			}

			this.VerifyScrollBoundsForTopNode( );
		}

		#endregion // VerifyTopNode

		#region VerifyScrollBoundsForTopNode

		/// <summary>
		/// Makes sure the top node's visible index does not exceed <see cref="MaxTopNodeVisibleIndex"/>.
		/// </summary>
		internal void VerifyScrollBoundsForTopNode( )
		{
			this.VerifyScrollBoundsForTopNode( this.tree.ScrollBoundsResolved, false );
		}

		/// <summary>
		/// Makes sure the top node's visible index does not exceed the maximum for the specified scroll bounds.
		/// </summary>
		/// <param name="scrollBounds">The scroll bounds to honour.</param>
		/// <param name="internalOnly">True when called while the TopNode property is being set: the top node
		/// is then changed without going through the TopNode property again.</param>
		internal void VerifyScrollBoundsForTopNode( ScrollBounds scrollBounds, bool internalOnly )
		{
			if ( this.inVerifyScrollBounds )
				return;

			if ( ScrollBounds.ScrollToFill != scrollBounds )
				return;

			this.inVerifyScrollBounds = true;

			try
			{
				ArrayList nodes = this.VisibleNodes;
				UltraTreeNode topNode = this.tree.InternalTopNode;

				if ( null == topNode || 0 == nodes.Count )
					return;

				int maxIndex = Math.Min( this.MaxTopNodeVisibleIndex, nodes.Count - 1 );
				int topIndex = nodes.IndexOf( topNode );

				if ( topIndex > maxIndex )
				{
					UltraTreeNode newTopNode = (UltraTreeNode)nodes[ maxIndex ];

					if ( internalOnly )
						this.tree.InternalTopNode = newTopNode;
					else
						this.tree.TopNode = newTopNode;
				}
			}
			finally
			{
				this.inVerifyScrollBounds = false;
			}
		}

		#endregion // VerifyScrollBoundsForTopNode

		#region Helpers

		// Returns the index after the last descendant of the node at the specified index.
		//
		private int GetDescendantsEnd( int index )
		{
			UltraTreeNode node = (UltraTreeNode)this.visibleNodes[ index ];
			int count = this.visibleNodes.Count;
			int end = index + 1;

			while ( end < count && this.IsDescendant( (UltraTreeNode)this.visibleNodes[ end ], node ) )
				end++;

			return end;
		}

		private bool IsDescendant( UltraTreeNode node, UltraTreeNode ancestor )
		{
			for ( UltraTreeNode parent = node.Parent; null != parent; parent = parent.Parent )
			{
				if ( parent == ancestor )
					return true;
			}

			return false;
		}

		private void ReindexFrom( int index )
		{
			for ( int i = Math.Max( 0, index ); i < this.visibleNodes.Count; i++ )
				( (UltraTreeNode)this.visibleNodes[ i ] ).VisibleIndex = i;
		}

		private int GetNodeHeight( UltraTreeNode node )
		{
			return node.NodeSpacingBeforeResolved + node.ItemHeightResolved + node.NodeSpacingAfterResolved;
		}

		#endregion // Helpers

		#endregion // Methods
	}
}
