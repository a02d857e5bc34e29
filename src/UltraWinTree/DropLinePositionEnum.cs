/*
 * Flag set of drop-line spots relative to a node; All combines the three single bits.
 */
using System;

namespace Infragistics.Win.UltraWinTree
{
	[Flags]
	internal enum DropLinePositionEnum
	{
		None		= 0,
		OnNode		= 1 << 0,
		AboveNode	= 1 << 1,
		BelowNode	= 1 << 2,
		All			= OnNode | AboveNode | BelowNode
	}
}
