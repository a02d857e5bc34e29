/*
 * Axis along which a layout item is resized, including both axes at once.
 */
namespace Infragistics.Win.UltraWinTree
{
	internal enum LayoutItemResizeDirection
	{
		Horizontal,
		Vertical,
		Diagnonal
	}
}
