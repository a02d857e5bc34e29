/*
 * Flags that pair a target (node or cell, in high bits) with a key message kind (in low bits).
 */
using System;

namespace Infragistics.Win.UltraWinTree
{
	[Flags]
	internal enum KeyMessageType
	{
		None		= 0,

		Node			= 1 << 12,
		Cell			= 1 << 13,

		KeyDown			= 1 << 0,
		KeyPress		= 1 << 1,
		KeyUp			= 1 << 2
	}
}
