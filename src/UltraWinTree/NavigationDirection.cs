/*
 * Direction of a navigation request, with None as the zero default.
 */
namespace Infragistics.Win.UltraWinTree
{
	internal enum NavigationDirection
	{
		None		= 0,
		Next		= 1,
		Previous	= 2,
		Above		= 3,
		Below		= 4,
		First		= 5,
		Last		= 6		
	}
}
