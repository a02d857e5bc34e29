using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Event arguments for the <see cref="UltraTree.BeforeDataNodesCollectionPopulated"/> and <see cref="UltraTree.AfterDataNodesCollectionPopulated"/> event.
	/// </summary>
	public class DataNodesCollectionPopulatedEventArgs:EventArgs
	{
		private TreeNodesCollection nodesCollection;

		/// <summary>
		/// Returns true if the tree is printing.
		/// </summary>
		public bool IsPrinting
		{
			get
			{
				UltraTree tree = this.nodesCollection.Control;

				if ( tree == null )
					return false;

				return tree.IsPrint;
			}
		}


		/// <summary>
		/// Initializes an instance of the DataNodesCollectionPopulatedEventArgs class.
		/// </summary>
		/// <param name="nodesCollection">The nodes collection that is being populated.</param>
		public DataNodesCollectionPopulatedEventArgs( TreeNodesCollection nodesCollection )
		{
			this.nodesCollection = nodesCollection;
		}

		/// <summary>
		/// Returns the nodes collection that is being populated.
		/// </summary>
		public TreeNodesCollection Nodes
		{
			get{ return this.nodesCollection; }
		}
	}

	/// <summary>
	/// Event parameters for the <see cref="UltraTree.BeforeDataNodesCollectionPopulated"/> event.
	/// </summary>
	/// <seealso cref="UltraTree.BeforeDataNodesCollectionPopulated"/>
	public class BeforeDataNodesCollectionPopulatedEventArgs:Infragistics.Win.UltraWinTree.DataNodesCollectionPopulatedEventArgs
	{
		/// <summary>
		/// Initializes an instance of the BeforeDataNodesCollectionPopulatedEventArgs class.
		/// </summary>
		/// <param name="nodesCollection">The nodes collection that is being populated.</param>
		public BeforeDataNodesCollectionPopulatedEventArgs( TreeNodesCollection nodesCollection):base(nodesCollection){}
	}
	
	/// <summary>
	/// Event parameters for the <see cref="UltraTree.AfterDataNodesCollectionPopulated"/> event.
	/// </summary>
	/// <seealso cref="UltraTree.AfterDataNodesCollectionPopulated"/>
	public class AfterDataNodesCollectionPopulatedEventArgs:Infragistics.Win.UltraWinTree.DataNodesCollectionPopulatedEventArgs
	{
		/// <summary>
		/// Initializes an instance of the AfterDataNodesCollectionPopulatedEventArgs class.
		/// </summary>
		/// <param name="nodesCollection">The nodes collection that was populated.</param>
		public AfterDataNodesCollectionPopulatedEventArgs( TreeNodesCollection nodesCollection):base(nodesCollection){}
	}
}
