/*
 * Numbers four cached Vista-style expansion indicator images; NextIndex, 4, is the first slot
 * after them.
 */
namespace Infragistics.Win.UltraWinTree
{
	internal enum CachedBitmapIndex
	{
		WindowsVistaExpansionIndicatorCollapsed = 0,
		WindowsVistaExpansionIndicatorCollapsedHotTracked = 1,
		WindowsVistaExpansionIndicatorExpanded = 2,
		WindowsVistaExpansionIndicatorExpandedHotTracked = 3,
		NextIndex = 4
	}
}
