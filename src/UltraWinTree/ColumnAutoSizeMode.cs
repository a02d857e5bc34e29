namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Specifies the mode used to automatically resize the column when a column header is double-clicked.
	/// </summary>
	public enum ColumnAutoSizeMode
	{
		/// <summary>
		/// Specifies that the value of the <b>ColumnSettings</b>.<b>AutoSizeMode</b> property is resolved using the <b>Override</b>.<b>ColumnAutoSizeMode</b> property.
		/// </summary>
		Default = 0,

		/// <summary>
		/// Specifies that no auto-sizing is performed. The column does not resize when the column header is double-clicked.
		/// </summary>
		None = 1,

		/// <summary>
		/// Specifies that the column is resized in response to a double-click of the column header according to the widths of the text in the visible cells. VisibleNodes are cells in nodes that have all of its ancestor node expanded.
		/// </summary>
		VisibleNodes = 2,

		/// <summary>
		/// Specifies that the column is resized in response to a double-click of the column header according to the widths of the text in the visible and hidden cells.
		/// </summary>
		AllNodes  = 3,

		/// <summary>
		/// Specifies that the column is resized in response to a double-click of the column header according to the widths of the text in the visible and hidden cells of this node as well as any relative node regardless of whether it has all of its ancestors expanded.
		/// </summary>
		AllNodesWithDescendants = 4

    }
}
