namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Used to specify which scroll bars the tree shows.
	/// </summary>
	/// <seealso cref="UltraTree.Scrollable"/>
	public enum Scrollbar
	{
		/// <summary>
		/// Default value. Resolved from the display style and the view style (<see cref="Scrollbar.ShowIfNeeded"/> for the standard display style).
		/// </summary>
		Default					= 0,

		/// <summary>
		/// Both scroll bars are always shown.
		/// </summary>
		Show					= 1,

		/// <summary>
		/// Both scroll bars are shown when the nodes do not fit in the control.
		/// </summary>
		ShowIfNeeded			= 2,

		/// <summary>
		/// Only the vertical scroll bar is shown, always.
		/// </summary>
		ShowVertical			= 3,

		/// <summary>
		/// Only the vertical scroll bar is shown, when the nodes do not fit vertically.
		/// </summary>
		ShowVerticalIfNeeded	= 4,

		/// <summary>
		/// No scroll bar is shown.
		/// </summary>
		Hide					= 5
	}
}
