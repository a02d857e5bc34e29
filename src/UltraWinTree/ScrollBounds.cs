namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Used to specify how far the tree can be scrolled vertically.
	/// </summary>
	/// <seealso cref="UltraTree.ScrollBounds"/>
	public enum ScrollBounds
	{
		/// <summary>
		/// Default value. Resolved from the display style: <see cref="ScrollBounds.ScrollToFill"/> for <see cref="UltraTreeDisplayStyle.WindowsVista"/>, <see cref="ScrollBounds.ScrollToLastItem"/> otherwise.
		/// </summary>
		Default				= 0,

		/// <summary>
		/// The tree can be scrolled until the last node is the top node.
		/// </summary>
		ScrollToLastItem	= 1,

		/// <summary>
		/// The tree can be scrolled only until the last node comes into view, so that the display stays filled.
		/// </summary>
		ScrollToFill		= 2
	}
}
