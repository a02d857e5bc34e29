// Stand-in for the maker's shared library (Infragistics.Win.UltraWinScrollBar): scroll bar state (working) and a plain scroll bar element (ScrollBarType and ScrollDragArea stand in stubs/Win/Core/Enums.cs).
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinScrollBar
{
	#region ScrollBarInfo

	/// <summary>
	/// The state of one scroll bar: range, steps and value. The value is kept within [Minimum, Maximum];
	/// scrolling by steps stops at the last full page (Maximum - LargeChange + 1). ValueChanged is raised when the
	/// value changes, Scroll when a scroll request was carried out.
	/// </summary>
	public class ScrollBarInfo
	{
		private int minimum;
		private int maximum = 100;
		private int smallChange = 1;
		private int largeChange = 10;
		private int value;
		private bool enabled = true;
		private bool visible = true;
		private ScrollBarLook scrollBarLook;

		/// <summary>Raised when <see cref="Value"/> changes.</summary>
		public event EventHandler ValueChanged;

		/// <summary>Raised after a scroll request was carried out.</summary>
		public event ScrollEventHandler Scroll;

		/// <summary>Raised when the user asks to scroll (a click on the scroll bar's element); the owner carries it out.</summary>
		public event ScrollEventHandler ScrollRequested;

		/// <summary>Creates a scroll bar with the range 0 to 100.</summary>
		public ScrollBarInfo()
		{
		}

		/// <summary>The smallest value.</summary>
		public int Minimum
		{
			get { return this.minimum; }
			set
			{
				this.minimum = value;

				if ( this.maximum < value )
					this.maximum = value;

				this.Value = this.value;
			}
		}

		/// <summary>The largest value.</summary>
		public int Maximum
		{
			get { return this.maximum; }
			set
			{
				this.maximum = value;

				if ( this.minimum > value )
					this.minimum = value;

				this.Value = this.value;
			}
		}

		/// <summary>The step of a large scroll (a page).</summary>
		public int LargeChange
		{
			get { return this.largeChange; }
			set { this.largeChange = Math.Max( 0, value ); }
		}

		/// <summary>The position, kept within [Minimum, Maximum].</summary>
		public int Value
		{
			get { return this.value; }
			set
			{
				int newValue = Math.Max( this.minimum, Math.Min( this.maximum, value ) );

				if ( newValue == this.value )
					return;

				this.value = newValue;

				EventHandler handler = this.ValueChanged;
				if ( null != handler )
					handler( this, EventArgs.Empty );
			}
		}

		/// <summary>Whether the scroll bar is enabled.</summary>
		public bool Enabled
		{
			get { return this.enabled; }
			set { this.enabled = value; }
		}

		/// <summary>Whether the scroll bar is shown.</summary>
		public bool Visible
		{
			get { return this.visible; }
			set { this.visible = value; }
		}

		/// <summary>True when the scroll bar is enabled, shown and has a range to scroll.</summary>
		public bool EnabledResolved
		{
			get { return this.enabled && this.visible && this.maximum > this.minimum; }
		}

		/// <summary>The look of the scroll bar (kept, not drawn).</summary>
		public ScrollBarLook ScrollBarLook
		{
			get { return this.scrollBarLook; }
			set { this.scrollBarLook = value; }
		}

		public int MaximumScrollValue
		{
			get { return Math.Max( this.minimum, this.maximum - Math.Max( 1, this.largeChange ) + 1 ); }
		}

		public void SetRange( int minimum, int maximum, int smallChange, int largeChange )
		{
			this.minimum = minimum;
			this.maximum = Math.Max( minimum, maximum );
			this.smallChange = Math.Max( 0, smallChange );
			this.largeChange = Math.Max( 0, largeChange );
			this.Value = this.value;
		}

		// The value a scroll of the type leads to.
		//
		public int GetScrollValue( ScrollEventType type )
		{
			int target = this.value;

			switch ( type )
			{
				case ScrollEventType.SmallDecrement: target -= this.smallChange; break;
				case ScrollEventType.SmallIncrement: target += this.smallChange; break;
				case ScrollEventType.LargeDecrement: target -= this.largeChange; break;
				case ScrollEventType.LargeIncrement: target += this.largeChange; break;
				case ScrollEventType.First: target = this.minimum; break;
				case ScrollEventType.Last: target = this.MaximumScrollValue; break;
			}

			return Math.Max( this.minimum, Math.Min( this.MaximumScrollValue, target ) );
		}

		public void RaiseScroll( ScrollEventArgs e )
		{
			ScrollEventHandler handler = this.Scroll;
			if ( null != handler )
				handler( this, e );
		}

		/// <summary>Asks the owner (through <see cref="ScrollRequested"/>) to scroll by the type's step.</summary>
		public void RequestScroll( ScrollEventType type )
		{
			ScrollEventHandler handler = this.ScrollRequested;
			if ( null != handler )
				handler( this, new ScrollEventArgs( type, this.value, this.GetScrollValue( type ) ) );
		}
	}

	#endregion // ScrollBarInfo

	#region ScrollBarLook

	/// <summary>
	/// The look of scroll bars (plain stand-in: nothing is set, so nothing is serialized; sizes are the system's).
	/// </summary>
	[Serializable]
	public class ScrollBarLook : SubObjectBase
	{
		[NonSerialized]
		private AppearancesCollection appearances;

		/// <summary>Creates a look whose appearances come from the collection.</summary>
		public ScrollBarLook( AppearancesCollection appearances )
		{
			this.appearances = appearances;
		}

		/// <summary>Sets the collection the look's appearances come from.</summary>
		public void InitializeAppearances( AppearancesCollection appearances )
		{
			this.appearances = appearances;
		}

		/// <summary>Returns true when a property was set (never: the stand-in has none).</summary>
		public bool ShouldSerialize()
		{
			return false;
		}

		/// <summary>Resets the look to its defaults.</summary>
		public void Reset()
		{
		}

		/// <summary>Width of a vertical scroll bar of the control.</summary>
		public static int GetVerticalScrollBarWidthResolved( Control control, ScrollBarLook scrollBarLook, ComponentRole componentRole )
		{
			return SystemInformation.VerticalScrollBarWidth;
		}

		/// <summary>Height of a horizontal scroll bar of the control.</summary>
		public static int GetHorizontalScrollBarHeightResolved( Control control, ScrollBarLook scrollBarLook, ComponentRole componentRole )
		{
			return SystemInformation.HorizontalScrollBarHeight;
		}
	}

	#endregion // ScrollBarLook

	#region ScrollBarUIElement

	/// <summary>
	/// The element of a scroll bar (plain stand-in: it keeps its <see cref="ScrollBarInfo"/> and draws a plain scroll bar; a click asks it to scroll).
	/// </summary>
	public class ScrollBarUIElement : UIElement
	{
		private ScrollBarInfo scrollBarInfo;

		/// <summary>Creates the element of the scroll bar.</summary>
		public ScrollBarUIElement( UIElement parent, ScrollBarInfo scrollBarInfo ) : base( parent )
		{
			this.scrollBarInfo = scrollBarInfo;
		}

		/// <summary>
		/// A left click asks the scroll bar to scroll: a line at the arrow ends (squares as wide as the bar), else a
		/// page towards the click from the thumb's position. The bar runs along the element's longer side.
		/// </summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			ScrollBarInfo info = this.scrollBarInfo;
			if ( e.Button != MouseButtons.Left || null == info || !info.EnabledResolved )
				return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

			Rectangle r = this.Rect;
			bool vertical;
			int length, button;
			this.GetBarLayout( out vertical, out length, out button );
			int pos = vertical ? e.Y - r.Top : e.X - r.Left;

			ScrollEventType type;
			if ( pos < button )
				type = ScrollEventType.SmallDecrement;
			else if ( pos >= length - button )
				type = ScrollEventType.SmallIncrement;
			else
			{
				int range = Math.Max( 1, info.MaximumScrollValue - info.Minimum );
				int thumb = button + (int)( (long)( length - 2 * button ) * ( info.Value - info.Minimum ) / range );
				type = pos < thumb ? ScrollEventType.LargeDecrement : ScrollEventType.LargeIncrement;
			}

			info.RequestScroll( type );
			return true;
		}

		// The bar runs along the element's longer side; the arrow buttons at its ends are squares as wide as the bar.
		private void GetBarLayout( out bool vertical, out int length, out int button )
		{
			Rectangle r = this.Rect;
			vertical = r.Height >= r.Width;
			length = vertical ? r.Height : r.Width;
			button = Math.Min( vertical ? r.Width : r.Height, length / 2 );
		}

		/// <summary>
		/// Draws the arrow buttons at the ends, the track and the thumb, placed and sized from the value, the range and
		/// the large change where <see cref="OnMouseDown"/> takes them.
		/// </summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			ScrollBarInfo info = this.scrollBarInfo;
			Graphics g = drawParams.Graphics;
			Rectangle r = this.Rect;
			if ( null == g || null == info )
				return;

			bool vertical;
			int length, button;
			this.GetBarLayout( out vertical, out length, out button );
			ButtonState state = info.EnabledResolved ? ButtonState.Normal : ButtonState.Inactive;

			g.FillRectangle( SystemBrushes.ScrollBar, r );
			ControlPaint.DrawScrollButton( g, vertical ? new Rectangle( r.X, r.Y, r.Width, button ) : new Rectangle( r.X, r.Y, button, r.Height ), vertical ? ScrollButton.Up : ScrollButton.Left, state );
			ControlPaint.DrawScrollButton( g, vertical ? new Rectangle( r.X, r.Bottom - button, r.Width, button ) : new Rectangle( r.Right - button, r.Y, button, r.Height ), vertical ? ScrollButton.Down : ScrollButton.Right, state );

			int track = length - 2 * button;
			if ( !info.EnabledResolved || track <= 0 )
				return;

			int thumbLength = Math.Min( track, Math.Max( 8, (int)( (long)track * info.LargeChange / ( info.Maximum - info.Minimum + 1 ) ) ) );
			int range = Math.Max( 1, info.MaximumScrollValue - info.Minimum );
			int thumb = button + (int)( (long)( track - thumbLength ) * ( Math.Min( info.Value, info.MaximumScrollValue ) - info.Minimum ) / range );
			ControlPaint.DrawButton( g, vertical ? new Rectangle( r.X, r.Y + thumb, r.Width, thumbLength ) : new Rectangle( r.X + thumb, r.Y, thumbLength, r.Height ), ButtonState.Normal );
		}

		/// <summary>Takes a new scroll bar (null keeps the current one) and marks the child elements dirty.</summary>
		public void Reset( ScrollBarInfo scrollBarInfo )
		{
			if ( null != scrollBarInfo )
				this.scrollBarInfo = scrollBarInfo;

			this.DirtyChildElements( false );
		}
	}

	#endregion // ScrollBarUIElement
}
