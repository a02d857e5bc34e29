namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Specifies how the double-click event is handled for the node. 
	/// </summary>
	public enum NodeDoubleClickAction
	{
		/// <summary>
		/// Specifies that the default value of the associated property will be used.
		/// </summary>
		Default = 0,

		/// <summary>
		/// Specifies that the node is expanded or collapsed when the node is double-clicked.
		/// </summary>
		ToggleExpansion = 1,

		/// <summary>
		/// Specifies that the double-click event has no effect for this node.
		/// </summary>
		None = 2,

		/// <summary>
		/// Specifies that the node is expanded or collapsed when the node is double-clicked, but only if the node is configured to show an expansion indicator.
		/// </summary>
		ToggleExpansionWhenExpansionIndicatorVisible = 3,
	}
}
