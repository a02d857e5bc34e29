namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Used to specify whether a tool tip shows the full text of a cell whose text is not fully visible.
	/// </summary>
	public enum TipStyleCell
	{
		/// <summary>
		/// Default value. The setting is resolved from the column set and the tree's column settings.
		/// </summary>
		Default		= 0,

		/// <summary>
		/// A tool tip is shown when the mouse hovers over a cell whose text is truncated.
		/// </summary>
		Show		= 1,

		/// <summary>
		/// No tool tip is shown for cells.
		/// </summary>
		Hide		= 2
	}
}
