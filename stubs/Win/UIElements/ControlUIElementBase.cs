// Stand-in for the maker's shared library (Infragistics.Win): the root element of a control, with mouse routing to its elements.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Arguments naming the element an element event concerns.
	/// </summary>
	public class UIElementEventArgs : EventArgs
	{
		private readonly UIElement element;

		/// <summary>Creates the arguments for the element.</summary>
		public UIElementEventArgs( UIElement element )
		{
			this.element = element;
		}

		/// <summary>The element concerned.</summary>
		public UIElement Element { get { return this.element; } }
	}

	/// <summary>Handler of element events.</summary>
	public delegate void UIElementEventHandler( object sender, UIElementEventArgs e );

	/// <summary>
	/// The root element of a control: its rectangle follows the control's client area, and it routes the
	/// control's mouse input to the element under the mouse.
	/// </summary>
	public class ControlUIElementBase : UIElement
	{
		#region Fields

		private readonly Control control;
		private UIElement lastElementEntered;
		private UIElement elementWithMouseCapture;
		private UIElement mouseDownElement;
		private UIElement adjustingElement;
		private Point adjustmentStart;
		private Point lastDelta;
		private IUIElementDrawFilter drawFilter;
		private IUIElementCreationFilter creationFilter;

		#endregion // Fields

		#region Constructor

		/// <summary>Creates the root element of <paramref name="control"/> for the given owner.</summary>
		public ControlUIElementBase( Control control, object owner ) : base( null, owner )
		{
			this.control = control;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>The control this element belongs to.</summary>
		public override Control Control
		{
			get { return this.control; }
		}

		/// <summary>This element.</summary>
		public override ControlUIElementBase ControlElement
		{
			get { return this; }
		}

		/// <summary>The deepest element the mouse last entered.</summary>
		public UIElement LastElementEntered
		{
			get { return this.lastElementEntered; }
		}

		/// <summary>True if the element's rectangle is smaller than the control's client area (it is not here).</summary>
		public bool ControlElementRectIsScaledDown
		{
			get { return false; }
		}

		/// <summary>True if the control applies touch metrics (no touch device here).</summary>
		public override bool AreTouchMetricsEnabled
		{
			get { return false; }
		}

		/// <summary>The draw filter consulted while drawing the control's elements.</summary>
		public virtual IUIElementDrawFilter DrawFilter
		{
			get { return this.drawFilter; }
			set { this.drawFilter = value; }
		}

		/// <summary>The creation filter consulted while the control's elements are positioned.</summary>
		public virtual IUIElementCreationFilter CreationFilter
		{
			get { return this.creationFilter; }
			set { this.creationFilter = value; }
		}

		/// <summary>Fired when the mouse enters an element.</summary>
		public event UIElementEventHandler MouseEnterElement;

		/// <summary>Fired when the mouse leaves an element.</summary>
		public event UIElementEventHandler MouseLeaveElement;

		#endregion // Properties

		#region Touch

		/// <summary>Returns the extent (plus padding) adjusted for touch mode; without touch metrics it is unchanged.</summary>
		public int AdjustForTouchMode( int extent, bool adjustByWidth, int padding )
		{
			return extent + padding;
		}

		/// <summary>Returns the size adjusted for touch mode; without touch metrics it is unchanged.</summary>
		public Size AdjustForTouchMode( Size size )
		{
			return size;
		}

		/// <summary>The ink provider for the control (none here).</summary>
		public object GetInkProvider()
		{
			return null;
		}

		#endregion // Touch

		#region Rect

		private void SyncRectWithControl()
		{
			if ( this.control == null || this.control.IsDisposed )
				return;

			Rectangle clientRect = this.control.ClientRectangle;
			if ( this.Rect != clientRect )
				this.Rect = clientRect;
		}

		/// <summary>Positions the child elements (after matching the control's client area).</summary>
		public override void VerifyChildElements( bool recursive )
		{
			this.SyncRectWithControl();
			base.VerifyChildElements( recursive );
		}

		/// <summary>Returns the deepest element under the point.</summary>
		public override UIElement ElementFromPoint( Point point, bool ignoreClipping )
		{
			this.SyncRectWithControl();
			return base.ElementFromPoint( point, ignoreClipping );
		}

		#endregion // Rect

		#region Draw

		/// <summary>Draws the control's elements that meet <paramref name="invalidRect"/>.</summary>
		public void Draw( Graphics graphics, Rectangle invalidRect )
		{
			this.SyncRectWithControl();
			this.Draw( graphics, invalidRect, false, default( AlphaBlendMode ) );
		}

		#endregion // Draw

		#region Mouse routing

		/// <summary>Routes a mouse down of the control to the element under the mouse (bubbling to its parents).</summary>
		public bool ProcessMouseDown( MouseEventArgs e )
		{
			Point point = new Point( e.X, e.Y );
			this.UpdateMouseOver( point );

			UIElement element = this.ElementFromPoint( point );
			this.mouseDownElement = element;
			this.elementWithMouseCapture = null;
			this.adjustingElement = null;

			if ( element == null )
				return false;

			UIElement adjustable = e.Button == MouseButtons.Left ? this.AdjustableElementFromPoint( point ) : null;

			for ( UIElement target = element; target != null; target = target.Parent )
			{
				if ( !target.Enabled )
					continue;

				bool adjustableArea = adjustable == target;
				UIElement capture = null;
				bool handled = target.RaiseMouseDown( e, adjustableArea, ref capture );

				if ( capture != null )
					this.elementWithMouseCapture = capture;

				if ( adjustableArea && target.RaiseCanStartAdjustment( e ) )
				{
					this.adjustingElement = target;
					this.adjustmentStart = point;
					this.lastDelta = Point.Empty;
					return true;
				}

				if ( handled )
					return true;
			}

			return false;
		}

		/// <summary>Routes a mouse move of the control: drag adjustments, capture, enter/leave.</summary>
		public void ProcessMouseMove( MouseEventArgs e )
		{
			Point point = new Point( e.X, e.Y );

			if ( this.adjustingElement != null )
			{
				Point delta = new Point( point.X - this.adjustmentStart.X, point.Y - this.adjustmentStart.Y );
				if ( delta.X != this.lastDelta.X )
					this.adjustingElement.RaiseNewDeltaX( delta.X );
				if ( delta.Y != this.lastDelta.Y )
					this.adjustingElement.RaiseNewDeltaY( delta.Y );

				this.lastDelta = delta;
				return;
			}

			if ( this.elementWithMouseCapture != null )
			{
				this.elementWithMouseCapture.RaiseMouseMove( e );
				return;
			}

			this.UpdateMouseOver( point );

			if ( this.lastElementEntered != null )
				this.lastElementEntered.RaiseMouseMove( e );
		}

		/// <summary>Routes a mouse up of the control; raises a click on the pressed element if the mouse is still over it.</summary>
		public bool ProcessMouseUp( MouseEventArgs e )
		{
			Point point = new Point( e.X, e.Y );

			if ( this.adjustingElement != null )
			{
				UIElement adjusting = this.adjustingElement;
				this.adjustingElement = null;
				Point delta = new Point( point.X - this.adjustmentStart.X, point.Y - this.adjustmentStart.Y );

				if ( delta.X != 0 || delta.Y != 0 )
					adjusting.ApplyAdjustment( delta );
				else
					adjusting.OnElementAdjustmentAborted();

				this.mouseDownElement = null;
				return true;
			}

			UIElement pressed = this.mouseDownElement;
			UIElement capture = this.elementWithMouseCapture;
			this.mouseDownElement = null;
			this.elementWithMouseCapture = null;

			UIElement element = capture ?? this.ElementFromPoint( point );
			bool handled = false;

			for ( UIElement target = element; target != null && !handled; target = target.Parent )
				handled = target.RaiseMouseUp( e );

			if ( pressed != null && !pressed.Disposed && pressed.Enabled && pressed.Contains( point ) )
				pressed.RaiseClick();

			this.UpdateMouseOver( point );
			return handled;
		}

		/// <summary>Routes a double click of the control to the element under the mouse.</summary>
		public void ProcessDoubleClick( MouseEventArgs e )
		{
			Point point = new Point( e.X, e.Y );
			UIElement element = this.ElementFromPoint( point );
			if ( element == null )
				return;

			UIElement adjustable = this.AdjustableElementFromPoint( point );
			element.RaiseDoubleClick( adjustable != null && adjustable == element );
		}

		/// <summary>Routes a mouse hover of the control to the element under the mouse.</summary>
		public void ProcessMouseHover()
		{
			if ( this.lastElementEntered != null )
				this.lastElementEntered.RaiseMouseHover();
		}

		/// <summary>Called when the mouse leaves the control: every entered element is left.</summary>
		public void ProcessMouseLeave()
		{
			this.SetLastElementEntered( null );
		}

		private void UpdateMouseOver( Point point )
		{
			this.SetLastElementEntered( this.ElementFromPoint( point ) );
		}

		private void SetLastElementEntered( UIElement newElement )
		{
			UIElement oldElement = this.lastElementEntered;
			if ( oldElement == newElement )
				return;

			this.lastElementEntered = newElement;

			// leave the old elements that are not ancestors of the new one
			for ( UIElement element = oldElement; element != null; element = element.Parent )
			{
				if ( IsSelfOrAncestor( element, newElement ) )
					break;

				element.RaiseMouseLeave();

				UIElementEventHandler handler = this.MouseLeaveElement;
				if ( handler != null )
					handler( this, new UIElementEventArgs( element ) );
			}

			// enter the new elements that were not entered before, outermost first
			System.Collections.Generic.List<UIElement> entered = new System.Collections.Generic.List<UIElement>();
			for ( UIElement element = newElement; element != null; element = element.Parent )
			{
				if ( IsSelfOrAncestor( element, oldElement ) )
					break;

				entered.Add( element );
			}

			for ( int i = entered.Count - 1; i >= 0; i-- )
			{
				entered[ i ].RaiseMouseEnter();

				UIElementEventHandler handler = this.MouseEnterElement;
				if ( handler != null )
					handler( this, new UIElementEventArgs( entered[ i ] ) );
			}
		}

		private static bool IsSelfOrAncestor( UIElement candidate, UIElement element )
		{
			for ( ; element != null; element = element.Parent )
			{
				if ( element == candidate )
					return true;
			}

			return false;
		}

		#endregion // Mouse routing
	}
}
