/*
 * Contract that lets shared scrolling code query a control per scrollbar type for range, large
 * change and visibility, read the area inside its borders, and mark it dirty. OnScroll passes
 * scroll events and may adjust the resulting position through its ref argument.
 */
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Layout;



namespace Infragistics.Win.UltraWinTree
{
	internal interface IScrollableControl
	{
		void DirtyControl();
		bool IsScrollShown(ScrollBarType scrollBarType);
		Rectangle RectInsideBorders { get;}

		Control Control { get;}

		int MaxSize( ScrollBarType scrollBarType );

		int MinSize( ScrollBarType scrollBarType );

		void OnScroll(ScrollBarType scrollBarType, ScrollEventArgs arg, ref int newPostion);

		int LargeChange( ScrollBarType scrollBarType );
	}
}
