namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Used to specify how the <see cref="UltraTree"/> lays out its nodes and their columns.
	/// </summary>
	/// <seealso cref="UltraTree.ViewStyle"/>
	/// <seealso cref="UltraTree.ViewStyleResolved"/>
	public enum ViewStyle
	{
		/// <summary>
		/// Default value. The view style is resolved from the tree's settings: <see cref="ViewStyle.Grid"/> when the tree
		/// has column sets or bound nodes, <see cref="ViewStyle.Standard"/> otherwise.
		/// </summary>
		Default			= 0,

		/// <summary>
		/// Same as <see cref="ViewStyle.Default"/>: a single band of nodes whose layout is resolved from the tree's settings.
		/// </summary>
		SingleBand		= Default,

		/// <summary>
		/// The standard tree: each node shows its text, and its cells when it has a column set, indented under its parent.
		/// </summary>
		Standard		= 1,

		/// <summary>
		/// The nodes are displayed like the message list of Outlook Express: one set of column headers at the top of the
		/// tree and the cells of every node lined up under them.
		/// </summary>
		OutlookExpress	= 2,

		/// <summary>
		/// Each island of sibling nodes is displayed as a grid, with its own column headers.
		/// </summary>
		Grid			= 3,

		/// <summary>
		/// Like <see cref="ViewStyle.Grid"/>, but the cells of a node are laid out freely by the column set's layout
		/// rather than in a single row.
		/// </summary>
		FreeForm		= 4
	}
}
