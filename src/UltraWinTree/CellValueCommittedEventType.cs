/*
 * Names what ended cell editing: cell or node deactivation, lost focus, or None.
 */
namespace Infragistics.Win.UltraWinTree
{
	internal enum CellValueCommittedEventType
	{
		None			= 0,
		CellDeactivated	= 1,
		NodeDeactivated	= 2,
		LostFocus	    = 3
	}
}
