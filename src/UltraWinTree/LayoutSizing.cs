namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Specifies whether the layout items backed by the node can be sized.
	/// </summary>
	public enum LayoutSizing
	{
		/// <summary>
		/// Specifies that the default value is used.
		/// </summary>
		Default			= 0,

		/// <summary>
		/// Disables resizing for this item.
		/// </summary>
		None			= 1,

		/// <summary>
		/// Enables horizontal resizing for this item.
		/// </summary>
		Horizontal 		= 2,

		/// <summary>
		/// Enables vertical resizing for this item.
		/// </summary>
		Vertical		= 3,

		/// <summary>
		/// Enables both horizontal and vertical resizing for this item.
		/// </summary>
		Both			= 4
	}
}
