namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Represents the method that handles the <see cref="UltraTree.BeforeNodeLayoutItemSpanResize"/> event.
	/// </summary>
	/// <seealso cref="BeforeNodeLayoutItemSpanResizeEventArgs"/>
	public delegate void BeforeNodeLayoutItemSpanResizeEventHandler( object sender, BeforeNodeLayoutItemSpanResizeEventArgs e );
}
