/*
 * Distinguishes header layout items from cell layout items.
 */
namespace Infragistics.Win.UltraWinTree
{
	internal enum LayoutItemType
	{
		Header,
		Cell
	}
}
