namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Used to specify whether a tool tip shows the full text of a node whose text is not fully visible.
	/// </summary>
	public enum TipStyleNode
	{
		/// <summary>
		/// Default value. The setting is resolved from the next override; the ultimate default is <see cref="TipStyleNode.Show"/>.
		/// </summary>
		Default		= 0,

		/// <summary>
		/// A tool tip is shown when the mouse hovers over a node whose text is truncated.
		/// </summary>
		Show		= 1,

		/// <summary>
		/// No tool tip is shown for nodes.
		/// </summary>
		Hide		= 2
	}
}
