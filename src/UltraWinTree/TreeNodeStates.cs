using System;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The states of a tree node for which application styling can supply an appearance.
	/// </summary>
	[Flags]
	public enum TreeNodeStates
	{
		/// <summary>
		/// No state.
		/// </summary>
		None			= 0,

		/// <summary>
		/// The mouse is over the node.
		/// </summary>
		HotTracking		= 1 << 0,

		/// <summary>
		/// The node is the active node.
		/// </summary>
		Active			= 1 << 1,

		/// <summary>
		/// The node is selected.
		/// </summary>
		Selected		= 1 << 2,

		/// <summary>
		/// The node is expanded.
		/// </summary>
		Expanded		= 1 << 3
	}
}
