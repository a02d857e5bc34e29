#region Using directives
using System;
using System.Collections;
#endregion // Using directives

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Enumerator over the <see cref="UltraTreeNode"/> objects of a <see cref="TreeNodesCollection"/>
	/// or a <see cref="SelectedNodesCollection"/>.
	/// </summary>
	/// <remarks>
	/// <p class="body">The enumerator walks the collection by index, so the nodes are returned in the
	/// (sorted) order of the collection.</p>
	/// </remarks>
	public class NodeEnumerator : IEnumerator, IDisposable
	{
		#region Private Members

		private TreeNodesCollection nodes = null;
		private SelectedNodesCollection selectedNodes = null;
		private int currentIndex = -1;
		private UltraTreeNode current = null;
		private bool disposed = false;

		#endregion // Private Members

		#region Constructors

		/// <summary>
		/// Creates an enumerator over the nodes of the specified nodes collection.
		/// </summary>
		/// <param name="nodes">The collection to enumerate.</param>
		public NodeEnumerator( TreeNodesCollection nodes )
		{
			this.nodes = nodes;
		}

		/// <summary>
		/// Creates an enumerator over the nodes of the specified selected nodes collection.
		/// </summary>
		/// <param name="selectedNodes">The collection to enumerate.</param>
		public NodeEnumerator( SelectedNodesCollection selectedNodes )
		{
			this.selectedNodes = selectedNodes;
		}

		#endregion // Constructors

		#region Count

		private int Count
		{
			get
			{
				if ( this.disposed )
					return 0;

				if ( null != this.nodes )
					return this.nodes.Count;

				if ( null != this.selectedNodes )
					return this.selectedNodes.Count;

				return 0;
			}
		}

		#endregion // Count

		#region Current

		/// <summary>
		/// Returns the node at the current position of the enumerator.
		/// </summary>
		public UltraTreeNode Current
		{
			get
			{
				if ( this.currentIndex < 0 || null == this.current )
					throw new InvalidOperationException( );

				return this.current;
			}
		}

		object IEnumerator.Current
		{
			get { return this.Current; }
		}

		#endregion // Current

		#region MoveNext

		/// <summary>
		/// Advances the enumerator to the next node of the collection.
		/// </summary>
		/// <returns>True if the enumerator was advanced to a node; false if it passed the end of the collection.</returns>
		public bool MoveNext( )
		{
			int count = this.Count;

			if ( this.currentIndex + 1 >= count )
			{
				this.currentIndex = count;
				this.current = null;
				return false;
			}

			this.currentIndex++;

			this.current = null != this.nodes
				? this.nodes[ this.currentIndex ]
				: this.selectedNodes[ this.currentIndex ];

			return true;
		}

		#endregion // MoveNext

		#region Reset

		/// <summary>
		/// Sets the enumerator to its initial position, which is before the first node.
		/// </summary>
		public void Reset( )
		{
			this.currentIndex = -1;
			this.current = null;
		}

		#endregion // Reset

		#region Dispose

		/// <summary>
		/// Releases the collection held by the enumerator.
		/// </summary>
		public void Dispose( )
		{
			this.disposed = true;
			this.nodes = null;
			this.selectedNodes = null;
			this.current = null;
		}

		#endregion // Dispose
	}
}
