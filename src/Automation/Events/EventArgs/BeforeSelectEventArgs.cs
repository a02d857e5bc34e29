using System.ComponentModel;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Event arguments for the <see cref="UltraTree.BeforeSelect"/> event. Contains a reference to the <see cref="UltraTreeNode"/>s being selected.
	/// </summary>
	/// <seealso cref="BeforeSelectEventHandler"/>
	/// <seealso cref="UltraTree.BeforeSelect"/>
	public class BeforeSelectEventArgs : System.ComponentModel.CancelEventArgs
	{
		private SelectedNodesCollection newSelections;
		private bool includeCollapsedDescendantsOnRangeSelection;


		/// <summary>
		/// Initializes an instance of the BeforeSelectEventArgs class.
		/// </summary>
		/// <param name="newSelections">The newSelections being selected.</param>
		public BeforeSelectEventArgs( SelectedNodesCollection newSelections )
		{
			this.newSelections = newSelections;
		}

		/// <summary>
		/// Initializes an instance of the BeforeSelectEventArgs class.
		/// </summary>
		/// <param name="newSelections">The newSelections being selected.</param>
		/// <param name="includeCollapsedDescendantsOnRangeSelection">Initial value of the <see cref="BeforeSelectEventArgs.IncludeCollapsedDescendantsOnRangeSelection"/> property.</param>
		public BeforeSelectEventArgs( SelectedNodesCollection newSelections, bool includeCollapsedDescendantsOnRangeSelection ) : this( newSelections )
		{
			this.includeCollapsedDescendantsOnRangeSelection = includeCollapsedDescendantsOnRangeSelection;
		}


		/// <summary>
        /// Gets the collection of <see cref="UltraTreeNode"/>s that are going to be selected. This value differs from the tree's <see cref="UltraTree.SelectedNodes"/> collection in that the SelectedNodes collection is the cumulative total of this collection (both selected and unselected nodes) plus the previously selected nodes. For example, the first time the event is fired, this collection (NewSelections) is [n1,n2], and the SelectedNodes collection is [n1,n2].  If the user holds the Ctrl key and selects [n3], the  NewSelections collection is [n3] , but the SelectedNodes collection is [n1,n2,n3].
		/// </summary>
		public SelectedNodesCollection NewSelections
		{
			get{ return this.newSelections; }
		}


		/// <summary>
		/// Returns or sets a value indicating whether the ranges of selected nodes should also include collapsed descendants. This property applies when <see cref="UltraTree.SelectType"/>=<b>Extended</b> and the user performs a shift+click/shift+key to select a range of <see cref="UltraTreeNode"/>s. To just select <see cref="UltraTreeNode"/>s that are visible, set <b>IncludeCollapsedDescendantsOnRangeSelection</b> to false, otherwise the entire range will be selected. 
		/// </summary>
		public bool IncludeCollapsedDescendantsOnRangeSelection
		{
			get{ return this.includeCollapsedDescendantsOnRangeSelection; }
			set{ this.includeCollapsedDescendantsOnRangeSelection = value; }
		}
	}
}
