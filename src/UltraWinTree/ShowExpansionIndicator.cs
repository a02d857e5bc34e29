namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Used to specify when a node shows its expansion indicator (the plus/minus sign).
	/// </summary>
	public enum ShowExpansionIndicator
	{
		/// <summary>
		/// Default value. The setting is resolved from the next override; the ultimate default is
		/// <see cref="ShowExpansionIndicator.CheckOnDisplay"/> (<see cref="ShowExpansionIndicator.CheckOnExpand"/> for a bound tree).
		/// </summary>
		Default			= 0,

		/// <summary>
		/// The expansion indicator is always shown, whether or not the node has child nodes.
		/// </summary>
		Always			= 1,

		/// <summary>
		/// The expansion indicator is never shown.
		/// </summary>
		Never			= 2,

		/// <summary>
		/// When the node is displayed, the indicator is shown if the node has child nodes.
		/// </summary>
		CheckOnDisplay	= 3,

		/// <summary>
		/// The indicator is shown until the node is expanded; the node is then checked for child nodes and the
		/// indicator removed if it has none (useful when child nodes are loaded on demand).
		/// </summary>
		CheckOnExpand	= 4
	}
}
