namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Used to specify the appearance of the 'lines' in the tree of nodes.
	/// </summary>
	public enum NodeConnectorStyle
	{
		/// <summary>
		/// Default value that indicates that the value of the <see cref="UltraTree.NodeConnectorStyle"/> property will be used.
		/// </summary>
		Default		= 0,

		/// <summary>
		/// Specifies that no lines will be drawn between the nodes.
		/// </summary>
		None		= 1,
		
		/// <summary>
		/// Specifies that small, dotted lines will be drawn between the nodes.
		/// </summary>
		Dotted		= 2,

		/// <summary>
		/// Specifies that small, dashed lines will be drawn between the nodes.
		/// </summary>
		Dashed		= 3,

		/// <summary>
		/// Specifies that small, solid lines will be drawn between the nodes.
		/// </summary>
		Solid		= 4,

		/// <summary>
		/// Specifies that small, sunken-style lines will be drawn between the nodes.
		/// </summary>
		Inset		= 5,

		/// <summary>
		/// Specifies that small, raised-style lines will be drawn between the nodes.
		/// </summary>
		Raised		= 6
	}
}
