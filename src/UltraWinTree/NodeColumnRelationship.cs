namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Specifies the column relationship of the node.
	/// </summary>
	internal enum NodeColumnRelationship
	{
		/// <summary>
		/// Specifies that this node shares a relationship with the DisplayText column.
		/// </summary>
		Display,

		/// <summary>
		/// Specifies that the node shares a relationship with a data column.
		/// </summary>
		Data,
	}
}
