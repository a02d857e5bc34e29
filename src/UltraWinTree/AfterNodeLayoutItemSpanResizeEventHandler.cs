namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Represents the method that handles the <see cref="UltraTree.AfterNodeLayoutItemSpanResize"/> event.
	/// </summary>
	/// <seealso cref="AfterNodeLayoutItemSpanResizeEventArgs"/>
	public delegate void AfterNodeLayoutItemSpanResizeEventHandler( object sender, AfterNodeLayoutItemSpanResizeEventArgs e );
}
