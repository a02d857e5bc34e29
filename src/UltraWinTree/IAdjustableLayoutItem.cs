using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Contract for a layout item that the user resizes by dragging. The two hit tests choose the
	/// horizontal or vertical axis, and each mouse move reports a delta through OnNewDeltaX or
	/// OnNewDeltaY. A finished drag goes to ApplyAdjustment and an abandoned one to
	/// OnElementAdjustmentAborted, so per-drag state must be cleared on both paths.
	/// </summary>
	internal interface IAdjustableLayoutItem
	{
		// returns true if this element can resize from the specified point 
		//in the x direction. Pass true for header if the point is in the header.
		bool SupportsLeftRightAdjustmentsFromPoint( Point point, bool header );

		// returns true if this element can resize from the specified point 
		//in the y direction. Pass true for header if the point is in the header.
		bool SupportsUpDownAdjustmentsFromPoint( Point point, bool header );

		// applies the sizing delta and set the rect size
		void ApplyAdjustment( Point delta, UIElement dragElement );

		// gets the min/max x and y
		void GetAdjustmentRange( Point point, out UIElementAdjustmentRangeParams range, UIElement element, LayoutItemResizeDirection resizeDirection );

		// returns true if this is a valid point/mouse button to do adjusting
		bool CanStartAdjustment( MouseEventArgs e, bool allowSpanResizing, Orientation resizeDirection, UIElement element );

		// gets called on each move for the new delta x
		void OnNewDeltaX( int newDeltaX, UIElement element );

		// gets called on each move for the new delta y
		void OnNewDeltaY( int newDeltaY, UIElement element );

		// returns the appropriate adjustment cursor based on the point.
		Cursor GetAdjustableCursor( Point point, bool allowSpanResizing, LayoutItemResizeDirection resizeDirection );

		// called when the user aborts the adjustment
		void OnElementAdjustmentAborted();
	}
}
