namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Represents the method that handles the <see cref="UltraTree.AfterNodeLayoutItemResize"/> event.
	/// </summary>
	/// <seealso cref="AfterNodeLayoutItemResizeEventArgs"/>
	public delegate void AfterNodeLayoutItemResizeEventHandler( object sender, AfterNodeLayoutItemResizeEventArgs e );
}
