using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
	#region ScrollbarControl

	/// <summary>
	/// Keeps the vertical and horizontal scroll bars of the tree. It reads the ranges from the control's
	/// <see cref="IScrollableControl"/> and hands scroll requests to its OnScroll.
	/// </summary>
	internal class ScrollbarControl : IDisposable
	{
		private Control control;
		private IScrollableControl scrollable;
		private Infragistics.Win.UltraWinScrollBar.ScrollBarInfo verticalScroll;
		private Infragistics.Win.UltraWinScrollBar.ScrollBarInfo horizontalScroll;
		private bool verticalShown;
		private bool horizontalShown;
		private bool vScrollbarDirty = true;
		private bool hScrollbarDirty = true;
		private bool inRecalc;

		/// <summary>
		/// Creates the scroll bars of the control.
		/// </summary>
		internal ScrollbarControl( IScrollableControl scrollable )
		{
			this.control = scrollable.Control;
			this.scrollable = scrollable;
			this.verticalScroll = new Infragistics.Win.UltraWinScrollBar.ScrollBarInfo();
			this.horizontalScroll = new Infragistics.Win.UltraWinScrollBar.ScrollBarInfo();

			// Clicks on the scroll bar elements come in as scroll requests.
			//
			this.verticalScroll.ScrollRequested += new ScrollEventHandler( this.OnVerticalScroll );
			this.horizontalScroll.ScrollRequested += new ScrollEventHandler( this.OnHorizontalScroll );
		}

		#region Properties

		/// <summary>The vertical scroll bar.</summary>
		public Infragistics.Win.UltraWinScrollBar.ScrollBarInfo VerticalScroll
		{
			get { return this.verticalScroll; }
		}

		/// <summary>The horizontal scroll bar.</summary>
		public Infragistics.Win.UltraWinScrollBar.ScrollBarInfo HorizontalScroll
		{
			get { return this.horizontalScroll; }
		}

		/// <summary>Position of the vertical scroll bar (setting it does not scroll through OnScroll); a change dirties the control.</summary>
		public int VScrollPosition
		{
			get { return null != this.verticalScroll ? this.verticalScroll.Value : 0; }
			set
			{
				if ( null == this.verticalScroll )
					return;

				this.VerifyVScroll();

				int old = this.verticalScroll.Value;
				this.verticalScroll.Value = value;

				if ( old != this.verticalScroll.Value && null != this.scrollable )
					this.scrollable.DirtyControl();
			}
		}

		/// <summary>Position of the horizontal scroll bar; setting it moves the content and dirties the control.</summary>
		public int HScrollPosition
		{
			get { return null != this.horizontalScroll ? this.horizontalScroll.Value : 0; }
			set
			{
				if ( null == this.horizontalScroll )
					return;

				this.VerifyHScroll();

				int old = this.horizontalScroll.Value;
				this.horizontalScroll.Value = Math.Min( value, this.horizontalScroll.MaximumScrollValue );

				if ( old != this.horizontalScroll.Value && null != this.scrollable )
					this.scrollable.DirtyControl();
			}
		}

		/// <summary>The large change of the vertical scroll bar.</summary>
		public int LargeVerticalChange
		{
			get
			{
				this.VerifyVScroll();
				return null != this.verticalScroll ? this.verticalScroll.LargeChange : 0;
			}
		}

		/// <summary>Rectangle of the vertical scroll bar; empty while it is hidden.</summary>
		public Rectangle VScrollRect
		{
			get
			{
				this.VerifyVScroll();

				if ( !this.verticalShown )
					return Rectangle.Empty;

				Rectangle area = this.OwnerRect;
				int width = SystemInformation.VerticalScrollBarWidth;
				return new Rectangle( area.Right - width, area.Top, width, Math.Max( 0, area.Height - ( this.horizontalShown ? SystemInformation.HorizontalScrollBarHeight : 0 ) ) );
			}
		}

		/// <summary>Rectangle of the horizontal scroll bar; empty while it is hidden.</summary>
		public Rectangle HScrollRect
		{
			get
			{
				this.VerifyHScroll();

				if ( !this.horizontalShown )
					return Rectangle.Empty;

				Rectangle area = this.OwnerRect;
				int height = SystemInformation.HorizontalScrollBarHeight;
				return new Rectangle( area.Left, area.Bottom - height, Math.Max( 0, area.Width - ( this.verticalShown ? SystemInformation.VerticalScrollBarWidth : 0 ) ), height );
			}
		}

		private Rectangle OwnerRect
		{
			get
			{
				if ( null != this.scrollable )
					return this.scrollable.RectInsideBorders;

				return null != this.control ? this.control.ClientRectangle : Rectangle.Empty;
			}
		}

		#endregion // Properties

		#region Show / dirty / recalc

		/// <summary>Shows or hides the vertical scroll bar.</summary>
		public void ShowVerticalScroll( bool show )
		{
			this.verticalShown = show;

			if ( null != this.verticalScroll )
				this.verticalScroll.Visible = show;
		}

		/// <summary>Shows or hides the horizontal scroll bar.</summary>
		public void ShowHorizontalScroll( bool show )
		{
			this.horizontalShown = show;

			if ( null != this.horizontalScroll )
				this.horizontalScroll.Visible = show;
		}

		/// <summary>Marks the vertical scroll bar's range as out of date.</summary>
		public void SetVScrollbarDirty( bool dirty )
		{
			this.vScrollbarDirty = dirty;
		}

		/// <summary>Marks the horizontal scroll bar's range as out of date.</summary>
		public void SetHScrollbarDirty( bool dirty )
		{
			this.hScrollbarDirty = dirty;
		}

		/// <summary>Reads the vertical range and visibility from the control.</summary>
		public void RecalcVScroll()
		{
			// A recalculation asked for during the other bar's recalculation stays pending.
			//
			if ( this.inRecalc )
				return;

			this.vScrollbarDirty = false;

			if ( null == this.scrollable || null == this.verticalScroll )
				return;

			this.inRecalc = true;
			try
			{
				this.ShowVerticalScroll( this.scrollable.IsScrollShown( ScrollBarType.vertical ) );

				int max = Math.Max( 0, this.scrollable.MaxSize( ScrollBarType.vertical ) );
				int large = Math.Max( 1, this.scrollable.LargeChange( ScrollBarType.vertical ) );

				this.verticalScroll.SetRange( 0, max, 1, large );
				this.verticalScroll.Enabled = max > 0;
			}
			finally
			{
				this.inRecalc = false;
			}
		}

		/// <summary>Reads the horizontal range and visibility from the control.</summary>
		public void RecalcHScroll()
		{
			// A recalculation asked for during the other bar's recalculation stays pending.
			//
			if ( this.inRecalc )
				return;

			this.hScrollbarDirty = false;

			if ( null == this.scrollable || null == this.horizontalScroll )
				return;

			this.inRecalc = true;
			try
			{
				this.ShowHorizontalScroll( this.scrollable.IsScrollShown( ScrollBarType.horizontal ) );

				int max = Math.Max( 0, this.scrollable.MaxSize( ScrollBarType.horizontal ) );
				int small = Math.Max( 1, this.scrollable.MinSize( ScrollBarType.horizontal ) );
				int large = this.scrollable.LargeChange( ScrollBarType.horizontal );

				// With no large change given, a page is the visible width.
				//
				if ( large <= 0 )
				{
					Rectangle area = this.OwnerRect;
					large = Math.Max( 1, area.Width - ( this.verticalShown ? SystemInformation.VerticalScrollBarWidth : 0 ) );
				}

				this.horizontalScroll.SetRange( 0, max, small, large );
				this.horizontalScroll.Enabled = max >= large;
			}
			finally
			{
				this.inRecalc = false;
			}
		}

		private void VerifyVScroll()
		{
			if ( this.vScrollbarDirty )
				this.RecalcVScroll();
		}

		private void VerifyHScroll()
		{
			if ( this.hScrollbarDirty )
				this.RecalcHScroll();
		}

		#endregion // Show / dirty / recalc

		#region Scrolling

		/// <summary>
		/// Hands a vertical scroll to the control's OnScroll and takes the position it settles on.
		/// </summary>
		public void OnVerticalScroll( object sender, ScrollEventArgs e )
		{
			if ( null == e || null == this.verticalScroll )
				return;

			int newPosition = e.NewValue;

			if ( null != this.scrollable )
				this.scrollable.OnScroll( ScrollBarType.vertical, e, ref newPosition );

			this.verticalScroll.Value = newPosition;
			this.verticalScroll.RaiseScroll( e );
		}

		/// <summary>
		/// Hands a horizontal scroll to the control's OnScroll, moves the horizontal position and dirties the control.
		/// </summary>
		private void OnHorizontalScroll( object sender, ScrollEventArgs e )
		{
			if ( null == e || null == this.horizontalScroll )
				return;

			int newPosition = e.NewValue;

			if ( null != this.scrollable )
				this.scrollable.OnScroll( ScrollBarType.horizontal, e, ref newPosition );

			this.HScrollPosition = newPosition;
			this.horizontalScroll.RaiseScroll( e );
		}

		/// <summary>Scrolls vertically by a small/large step or to the first/last position.</summary>
		public void ScrollVertical( ScrollEventType type )
		{
			this.VerifyVScroll();

			if ( null != this.verticalScroll )
				this.OnVerticalScroll( this, new ScrollEventArgs( type, this.verticalScroll.Value, this.verticalScroll.GetScrollValue( type ) ) );
		}

		/// <summary>Scrolls horizontally by a small/large step or to the first/last position.</summary>
		public void ScrollHorizontal( ScrollEventType type )
		{
			this.VerifyHScroll();

			if ( null != this.horizontalScroll )
				this.OnHorizontalScroll( this, new ScrollEventArgs( type, this.horizontalScroll.Value, this.horizontalScroll.GetScrollValue( type ) ) );
		}

		#endregion // Scrolling

		/// <summary>Releases the control.</summary>
		public void Dispose()
		{
			this.control = null;
			this.scrollable = null;
		}
	}

	#endregion // ScrollbarControl
}
