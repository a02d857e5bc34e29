// Stand-in for the maker's shared library (Infragistics.Win.Touch): touch gestures. No touch device is present, so no gesture ever arrives and touch metrics add nothing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.Touch
{
	/// <summary>The gestures a point of a control accepts.</summary>
	[Flags]
	public enum GestureModes
	{
		None = 0,
		Pinch = 0x1,
		Stretch = 0x2,
		Rotate = 0x4,
		PanHorizontal = 0x8,
		PanVertical = 0x10,
		PressAndHold = 0x20,
	}

	/// <summary>The panning actions a point of a control supports.</summary>
	[Flags]
	public enum SupportedPanningActions
	{
		None = 0,
		PanHorizontal = 0x1,
		PanVertical = 0x2,
		BannerPage = 0x4,
	}

	/// <summary>Identifies the gesture events a consumer is asked to raise.</summary>
	public enum GestureEventIds
	{
		GestureQueryStatus,
		GestureStarting,
		GestureCompleted,
		Pan,
		Zoom,
		Rotate,
		PressAndTap,
		TwoFingerTap,
		PressAndHold,
	}

	/// <summary>Kinds of touch-sized elements.</summary>
	public enum TouchElementSizes
	{
		None,
	}

	/// <summary>A gesture in progress (none arrives: no touch device is present).</summary>
	public class Gesture
	{
	}

	/// <summary>What a consumer allows at a point: the scroll bars a pan moves, the gestures allowed and the element under the point (no gesture reads it here).</summary>
	public class GestureInfo
	{
		public GestureInfo( ScrollBarInfo horizontalScrollBar, ScrollBarInfo verticalScrollBar, GestureModes allowedGestures, UIElement element )
		{
		}
	}

	/// <summary>Base class of the gesture event arguments.</summary>
	public class GestureEventArgs : EventArgs
	{
	}

	public class GestureQueryStatusEventArgs : GestureEventArgs
	{
	}

	public class GestureStartingEventArgs : GestureEventArgs
	{
	}

	public class GestureCompletedEventArgs : GestureEventArgs
	{
	}

	public class PanGestureEventArgs : GestureEventArgs
	{
	}

	public class ZoomGestureEventArgs : GestureEventArgs
	{
	}

	public class RotateGestureEventArgs : GestureEventArgs
	{
	}

	public class PressAndTapGestureEventArgs : GestureEventArgs
	{
	}

	public class TwoFingerTapGestureEventArgs : GestureEventArgs
	{
	}

	public class PressAndHoldGestureEventArgs : GestureEventArgs
	{
	}

	/// <summary>Implemented by controls that take part in touch gestures.</summary>
	public interface IGestureConsumer
	{
		int ConvertItemsToScrollUnits( UIElement containerElement, Orientation orientation, int items );
		int ConvertPixelsToScrollUnits( UIElement containerElement, Orientation orientation, int pixels );
		GestureInfo GetGestureInfo( Point clientPos );
		bool StartDragSelection( UIElement containerElement, Keys modifierKeys, out IEnumerable<Infragistics.Shared.ISelectableItem> initialSelection, out Type selectableItemType );
		bool GesturesEnabled { get; }
		bool SupportsPressAndHold( Point clientPos );
		SupportedPanningActions GetSupportedPanningActions( UIElement containerElement, Point clientPos );
		bool PerformDefaultAction( GestureEventArgs eventArgs );
		void StartGesture( Gesture gesture );
		void RaiseEvent( GestureEventIds eventId, EventArgs eventArgs );
	}

	/// <summary>A source of touch mode (e.g. a touch device manager). None is registered here.</summary>
	public interface ITouchProvider
	{
	}

	/// <summary>Touch metric helpers.</summary>
	public static class TouchUtilities
	{
		/// <summary>The touch-friendly size of an element of the given kind; no touch mode is active, so it is empty.</summary>
		public static Size GetTouchElementSize( Control control, TouchElementSizes elementSize )
		{
			return Size.Empty;
		}
	}
}
