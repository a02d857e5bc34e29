namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Identifies the application styling roles (UI roles) of the <see cref="UltraTree"/>.
	/// </summary>
	/// <remarks>
	/// <p class="body">The values are consecutive from 0: the role collection of the tree is indexed by them.</p>
	/// </remarks>
	public enum UltraTreeApplicationStylingRole
	{
		/// <summary>
		/// The role of the tree nodes.
		/// </summary>
		TreeNode						= 0,

		/// <summary>
		/// The role of the cells of nodes that show columns.
		/// </summary>
		TreeCell						= 1,

		/// <summary>
		/// The role of the column headers.
		/// </summary>
		TreeColumnHeader				= 2,

		/// <summary>
		/// The role of the control area (the background of the tree).
		/// </summary>
		TreeControlArea					= 3,

		/// <summary>
		/// The role of the expansion indicators of the nodes.
		/// </summary>
		TreeNodeExpansionIndicator		= 4,

		/// <summary>
		/// The role of the sort indicators of the column headers.
		/// </summary>
		TreeSortIndicator				= 5,

		/// <summary>
		/// The role of the sort indicator of a column sorted in ascending order.
		/// </summary>
		TreeSortIndicatorAscending		= 6,

		/// <summary>
		/// The role of the sort indicator of a column sorted in descending order.
		/// </summary>
		TreeSortIndicatorDescending		= 7,

		/// <summary>
		/// The role of the notification badges of the nodes.
		/// </summary>
		TreeNodeNotificationBadge		= 8
	}
}
