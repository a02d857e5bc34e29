/*
 * Distinct bit values for the logical grid edges a cell lies on, so they can be OR-combined.
 */
namespace Infragistics.Win.UltraWinTree
{
	internal enum CellPosition
	{
		Undefined		= 0,
		InFirstLogicalColumn	= 1 << 0,
		InLastLogicalColumn		= 1 << 1,
		OnFirstLogicalRow		= 1 << 2,
		OnLastLogicalRow		= 1 << 3
	}
}
