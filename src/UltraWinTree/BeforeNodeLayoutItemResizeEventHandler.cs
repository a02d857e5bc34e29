namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Represents the method that handles the <see cref="UltraTree.BeforeNodeLayoutItemResize"/> event.
	/// </summary>
	/// <seealso cref="BeforeNodeLayoutItemResizeEventArgs"/>
	public delegate void BeforeNodeLayoutItemResizeEventHandler( object sender, BeforeNodeLayoutItemResizeEventArgs e );
}
