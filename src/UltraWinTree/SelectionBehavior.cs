namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Used to specify how nodes are selected at the tree level.
	/// </summary>
	/// <seealso cref="UltraTree.SelectionBehavior"/>
	public enum SelectionBehavior
	{
		/// <summary>
		/// The selection type of each node is resolved from the overrides (<see cref="Override.SelectionType"/>).
		/// </summary>
		UseOverride							= 0,

		/// <summary>
		/// Same as <see cref="SelectionBehavior.UseOverride"/>.
		/// </summary>
		Default								= UseOverride,

		/// <summary>
		/// Nodes cannot be selected; setting this value clears the selection.
		/// </summary>
		None								= 1,

		/// <summary>
		/// Extended selection that may contain nodes of different collections and levels.
		/// </summary>
		ExtendedAcrossCollections			= 2,

		/// <summary>
		/// Like <see cref="SelectionBehavior.ExtendedAcrossCollections"/>, and dragging selected nodes starts a drag operation.
		/// </summary>
		ExtendedAutoDragAcrossCollections	= 3
	}
}
