namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Used to specify when changes made to the cells of a bound node are committed to the data source.
	/// </summary>
	/// <seealso cref="UltraTree.UpdateMode"/>
	public enum UpdateMode
	{
		/// <summary>
		/// Changes are committed when another node is activated or the tree loses focus.
		/// </summary>
		OnActiveNodeChangeOrLostFocus	= 0,

		/// <summary>
		/// Changes are committed when another node is activated.
		/// </summary>
		OnActiveNodeChange				= 1,

		/// <summary>
		/// Changes are committed when another cell is activated or the tree loses focus.
		/// </summary>
		OnActiveCellChangeOrLostFocus	= 2,

		/// <summary>
		/// Changes are committed when another cell is activated.
		/// </summary>
		OnActiveCellChange				= 3
	}
}
