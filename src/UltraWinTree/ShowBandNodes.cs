namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Used to specify when a bound tree shows band nodes (the nodes that stand for a child band/relation and
	/// group the child rows of that band).
	/// </summary>
	/// <seealso cref="UltraTreeColumnSettings.ShowBandNodes"/>
	public enum ShowBandNodes
	{
		/// <summary>
		/// Band nodes are shown only when a row has more than one child band, so that sibling bands can be told apart.
		/// </summary>
		OnlyForSiblingBands	= 0,

		/// <summary>
		/// Band nodes are always shown.
		/// </summary>
		Always				= 1
	}
}
