namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Used to specify how nodes, or the nodes of a column, are sorted.
	/// </summary>
	public enum SortType
	{
		/// <summary>
		/// Default value. The setting is resolved from the next override in the resolution order.
		/// </summary>
		Default		= 0,

		/// <summary>
		/// The items are not sorted.
		/// </summary>
		None		= 1,

		/// <summary>
		/// The items are sorted in ascending order.
		/// </summary>
		Ascending	= 2,

		/// <summary>
		/// The items are sorted in descending order.
		/// </summary>
		Descending	= 3
	}
}
