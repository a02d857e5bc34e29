// Stand-in for the maker's shared library (Infragistics.Win): the base UI element (tree of elements, hit testing, plain painting).
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;
using System.Windows.Automation.Provider;

namespace Infragistics.Win
{
	/// <summary>
	/// A rectangular part of a control's surface. Elements form a tree: each has a parent, a rectangle in
	/// control client coordinates and child elements, which it positions lazily in <see cref="PositionChildElements"/>.
	/// </summary>
	public abstract class UIElement : IDisposable
	{
		#region Fields

		/// <summary>The element's children; derived elements set it to null to rebuild the list in PositionChildElements.</summary>
		protected UIElementsCollection childElementsCollection;

		/// <summary>The element's rectangle in control client coordinates.</summary>
		protected Rectangle rectValue;

		private UIElement parentElement;
		private object primaryContext;
		private bool childElementsDirty = true;
		private bool disposed;
		private bool verifying;
		private IRawElementProviderFragment uiaProvider;

		#endregion // Fields

		#region Constructor

		/// <summary>
		/// Creates an element whose parent is <paramref name="parent"/>.
		/// </summary>
		protected UIElement( UIElement parent )
		{
			this.parentElement = parent;
		}

		/// <summary>
		/// Creates an element with a parent and a primary context.
		/// </summary>
		protected UIElement( UIElement parent, object primaryContext )
		{
			this.parentElement = parent;
			this.primaryContext = primaryContext;
		}

		#endregion // Constructor

		#region Tree

		/// <summary>The parent element, or null for the root element.</summary>
		public UIElement Parent
		{
			get { return this.parentElement; }
		}

		internal void SetParentInternal( UIElement parent )
		{
			this.parentElement = parent;
		}

		/// <summary>The child elements (created on first use; positioned by <see cref="VerifyChildElements()"/>).</summary>
		public UIElementsCollection ChildElements
		{
			get
			{
				if ( this.childElementsCollection == null )
					this.childElementsCollection = new UIElementsCollection( this );

				return this.childElementsCollection;
			}
		}

		/// <summary>True if the element has a child elements collection with at least one element.</summary>
		public bool HasChildElements
		{
			get { return this.childElementsCollection != null && this.childElementsCollection.Count > 0; }
		}

		/// <summary>Marks the child elements as needing to be positioned again.</summary>
		public void DirtyChildElements()
		{
			this.DirtyChildElements( true );
		}

		/// <summary>
		/// Marks the child elements (and theirs, down the tree) as needing to be positioned again, optionally
		/// invalidating the element.
		/// </summary>
		public virtual void DirtyChildElements( bool invalidate )
		{
			this.MarkDirty();

			if ( invalidate )
				this.Invalidate();
		}

		private void MarkDirty()
		{
			this.childElementsDirty = true;

			if ( this.childElementsCollection != null )
			{
				for ( int i = 0; i < this.childElementsCollection.Count; i++ )
				{
					UIElement child = this.childElementsCollection[ i ];
					if ( child != null && child != this )
						child.MarkDirty();
				}
			}
		}

		/// <summary>Positions the child elements if they are dirty.</summary>
		public void VerifyChildElements()
		{
			this.VerifyChildElements( false );
		}

		/// <summary>Positions the child elements if they are dirty, and optionally the whole sub tree.</summary>
		public virtual void VerifyChildElements( bool recursive )
		{
			if ( this.childElementsDirty && !this.verifying && !this.disposed )
			{
				this.verifying = true;
				try
				{
					this.childElementsDirty = false;

					ControlUIElementBase controlElement = this.ControlElement;
					IUIElementCreationFilter creationFilter = controlElement != null ? controlElement.CreationFilter : null;

					if ( creationFilter == null || !creationFilter.BeforeCreateChildElements( this ) )
						this.PositionChildElements();

					if ( creationFilter != null )
						creationFilter.AfterCreateChildElements( this );

					if ( this.childElementsCollection != null )
					{
						this.childElementsCollection.CompactNulls();

						foreach ( UIElement child in this.childElementsCollection )
						{
							if ( child.parentElement != this )
								child.parentElement = this;
						}
					}
				}
				finally
				{
					this.verifying = false;
				}
			}

			if ( recursive && this.childElementsCollection != null )
			{
				foreach ( UIElement child in this.childElementsCollection )
					child.VerifyChildElements( true );
			}
		}

		/// <summary>
		/// Called when the child elements must be created and positioned. The default creates none.
		/// </summary>
		protected virtual void PositionChildElements()
		{
		}

		/// <summary>
		/// Takes an element of exactly <paramref name="type"/> out of <paramref name="elements"/> (for reuse when
		/// rebuilding child elements). With <paramref name="remove"/> the slot is cleared.
		/// </summary>
		protected static UIElement ExtractExistingElement( UIElementsCollection elements, Type type, bool remove )
		{
			return ExtractExistingElement( elements, type, remove, null, false );
		}

		/// <summary>
		/// Takes an element of exactly <paramref name="type"/> whose primary context is <paramref name="primaryContext"/>
		/// out of <paramref name="elements"/>.
		/// </summary>
		protected static UIElement ExtractExistingElement( UIElementsCollection elements, Type type, bool remove, object primaryContext )
		{
			return ExtractExistingElement( elements, type, remove, primaryContext, true );
		}

		private static UIElement ExtractExistingElement( UIElementsCollection elements, Type type, bool remove, object primaryContext, bool matchContext )
		{
			if ( elements == null || type == null )
				return null;

			for ( int i = 0; i < elements.Count; i++ )
			{
				UIElement element = elements[ i ];

				if ( element == null || element.GetType() != type )
					continue;

				if ( matchContext && !object.Equals( element.PrimaryContext, primaryContext ) )
					continue;

				if ( remove )
					elements[ i ] = null;

				return element;
			}

			return null;
		}

		/// <summary>The root (control) element of the tree this element belongs to.</summary>
		public virtual ControlUIElementBase ControlElement
		{
			get
			{
				UIElement element = this;
				while ( element != null )
				{
					ControlUIElementBase controlElement = element as ControlUIElementBase;
					if ( controlElement != null )
						return controlElement;

					element = element.parentElement;
				}

				return null;
			}
		}

		/// <summary>The control this element is displayed on (that of the root element).</summary>
		public virtual Control Control
		{
			get { return this.parentElement != null ? this.parentElement.Control : null; }
		}

		/// <summary>Returns this element or its nearest ancestor of the type or a type derived from it.</summary>
		public UIElement GetAncestor( Type type )
		{
			for ( UIElement element = this; element != null; element = element.parentElement )
			{
				if ( type == null || type.IsInstanceOfType( element ) )
					return element;
			}

			return null;
		}

		/// <summary>Returns the first descendant of the type.</summary>
		public UIElement GetDescendant( Type type )
		{
			return this.GetDescendant( type, (object[])null );
		}

		/// <summary>Returns the first descendant of the type whose contexts include <paramref name="context"/>.</summary>
		public UIElement GetDescendant( Type type, object context )
		{
			return this.GetDescendant( type, context == null ? null : new object[] { context } );
		}

		/// <summary>Returns the first descendant (or this element) of the type whose contexts include all of <paramref name="contexts"/>.</summary>
		public virtual UIElement GetDescendant( Type type, object[] contexts )
		{
			if ( type == null )
				return null;

			this.VerifyChildElements();

			if ( this.childElementsCollection == null )
				return null;

			foreach ( UIElement child in this.childElementsCollection )
			{
				if ( type.IsInstanceOfType( child ) && child.MatchesContexts( contexts ) )
					return child;
			}

			foreach ( UIElement child in this.childElementsCollection )
			{
				if ( !child.ContinueDescendantSearch( type, contexts ) )
					continue;

				UIElement found = child.GetDescendant( type, contexts );
				if ( found != null )
					return found;
			}

			return null;
		}

		private bool MatchesContexts( object[] contexts )
		{
			if ( contexts == null )
				return true;

			for ( int i = 0; i < contexts.Length; i++ )
			{
				object context = contexts[ i ];
				if ( context == null )
					continue;

				object own = this.GetContext( context.GetType(), true );
				if ( !object.Equals( own, context ) )
					return false;
			}

			return true;
		}

		/// <summary>
		/// Called while searching descendants: returning false skips this element's sub tree.
		/// </summary>
		protected virtual bool ContinueDescendantSearch( Type type, object[] contexts )
		{
			return true;
		}

		#endregion // Tree

		#region Context

		/// <summary>The main object this element represents.</summary>
		public object PrimaryContext
		{
			get { return this.primaryContext; }
			set { this.primaryContext = value; }
		}

		/// <summary>Returns the context of the type, looking in the parent elements too.</summary>
		public object GetContext( Type type )
		{
			return this.GetContext( type, true );
		}

		/// <summary>Returns the context of the type (this element's primary context, or optionally a parent's).</summary>
		public virtual object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( type == null )
				return this.primaryContext;

			if ( this.primaryContext != null && type.IsInstanceOfType( this.primaryContext ) )
				return this.primaryContext;

			if ( checkParentElementContexts && this.parentElement != null )
				return this.parentElement.GetContext( type, true );

			return null;
		}

		#endregion // Context

		#region Rectangles

		/// <summary>The element's rectangle in control client coordinates.</summary>
		public Rectangle Rect
		{
			get { return this.rectValue; }
			set
			{
				if ( this.rectValue == value )
					return;

				bool sizeChanged = this.rectValue.Size != value.Size;
				Point offset = new Point( value.X - this.rectValue.X, value.Y - this.rectValue.Y );
				this.rectValue = value;

				if ( sizeChanged )
					this.childElementsDirty = true;
				else if ( this.childElementsCollection != null && !this.childElementsDirty )
				{
					foreach ( UIElement child in this.childElementsCollection )
						child.Offset( offset.X, offset.Y );
				}
			}
		}

		/// <summary>Moves the element and its children.</summary>
		public virtual void Offset( int deltaX, int deltaY )
		{
			this.Offset( deltaX, deltaY, true );
		}

		/// <summary>Moves the element and, optionally, its children.</summary>
		public virtual void Offset( int deltaX, int deltaY, bool recursive )
		{
			this.rectValue.Offset( deltaX, deltaY );

			if ( recursive && this.childElementsCollection != null )
			{
				foreach ( UIElement child in this.childElementsCollection )
					child.Offset( deltaX, deltaY, true );
			}
		}

		/// <summary>Returns the part of the virtual desktop that the screen rectangle lies on (the whole virtual screen).</summary>
		public static Rectangle GetDeskTopWorkArea( Rectangle screenRect )
		{
			Rectangle virtualScreen = SystemInformation.VirtualScreen;
			return virtualScreen.IsEmpty ? screenRect : virtualScreen;
		}

		/// <summary>The rectangle the element draws in (its <see cref="Rect"/>).</summary>
		public virtual Rectangle DrawingRect
		{
			get { return this.rectValue; }
		}

		/// <summary>The element's rectangle less its borders.</summary>
		public virtual Rectangle RectInsideBorders
		{
			get
			{
				Rectangle rect = this.rectValue;
				UIElementBorderWidths widths = this.BorderWidths;
				rect.X += widths.Left;
				rect.Y += widths.Top;
				rect.Width -= widths.Left + widths.Right;
				rect.Height -= widths.Top + widths.Bottom;

				if ( rect.Width < 0 )
					rect.Width = 0;
				if ( rect.Height < 0 )
					rect.Height = 0;

				return rect;
			}
		}

		/// <summary>The widths of the element's borders, from <see cref="BorderStyle"/> and <see cref="BorderSides"/>.</summary>
		public virtual UIElementBorderWidths BorderWidths
		{
			get { return DrawUtility.CalculateBorderWidths( this.BorderStyle, this.BorderSides ); }
		}

		/// <summary>The visible part of the element: its rectangle clipped by the ancestors that clip their children.</summary>
		public Rectangle ClipRect
		{
			get
			{
				Rectangle rect = this.rectValue;

				for ( UIElement element = this.parentElement; element != null; element = element.parentElement )
				{
					if ( element.ClipChildren )
						rect.Intersect( element.ClipRectChildren );
					else if ( element.ClipSelf )
						rect.Intersect( element.rectValue );
				}

				return rect;
			}
		}

		/// <summary>True if the element clips its own drawing to its rectangle.</summary>
		protected virtual bool ClipSelf
		{
			get { return false; }
		}

		/// <summary>True if the element clips its children to <see cref="ClipRectChildren"/>.</summary>
		protected virtual bool ClipChildren
		{
			get { return false; }
		}

		/// <summary>The rectangle children are clipped to (the element's rectangle inside its borders).</summary>
		protected virtual Rectangle ClipRectChildren
		{
			get { return this.RectInsideBorders; }
		}

		/// <summary>The sides on which the element draws borders.</summary>
		public virtual Border3DSide BorderSides
		{
			get { return Border3DSide.All; }
		}

		/// <summary>The element's border style (none by default).</summary>
		public virtual UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.None; }
		}

		#endregion // Rectangles

		#region State

		/// <summary>True if the element responds to input (follows its parent).</summary>
		public virtual bool Enabled
		{
			get { return this.parentElement == null || this.parentElement.Enabled; }
		}

		/// <summary>True once the element has been disposed.</summary>
		public bool Disposed
		{
			get { return this.disposed; }
		}

		/// <summary>True while the mouse is over this element.</summary>
		public bool IsMouseOver
		{
			get
			{
				ControlUIElementBase controlElement = this.ControlElement;
				if ( controlElement == null )
					return false;

				for ( UIElement element = controlElement.LastElementEntered; element != null; element = element.parentElement )
				{
					if ( element == this )
						return true;
				}

				return false;
			}
		}

		/// <summary>True if the control element applies touch metrics.</summary>
		public virtual bool AreTouchMetricsEnabled
		{
			get
			{
				ControlUIElementBase controlElement = this.ControlElement;
				return controlElement != null && controlElement != this && controlElement.AreTouchMetricsEnabled;
			}
		}

		/// <summary>True if the element tracks the mouse to show hot tracked themes.</summary>
		protected virtual bool ActiveThemeMouseTracking
		{
			get { return false; }
		}

		/// <summary>The role used by application styling to resolve the element's appearance (none here).</summary>
		public virtual UIRole UIRole
		{
			get { return null; }
		}

		/// <summary>The selectable item the element represents (none by default).</summary>
		public virtual Infragistics.Shared.ISelectableItem SelectableItem
		{
			get { return this.parentElement != null ? this.parentElement.SelectableItem : null; }
		}

		/// <summary>Disposes the element and its children.</summary>
		public void Dispose()
		{
			if ( this.disposed )
				return;

			this.disposed = true;
			this.OnDispose();

			if ( this.childElementsCollection != null )
			{
				foreach ( UIElement child in this.childElementsCollection )
					child.Dispose();

				this.childElementsCollection = null;
			}
		}

		/// <summary>Called when the element is disposed.</summary>
		protected virtual void OnDispose()
		{
		}

		#endregion // State

		#region Hit testing

		/// <summary>True if the point lies in the element's visible rectangle.</summary>
		public bool Contains( Point point )
		{
			return this.Contains( point, false );
		}

		/// <summary>True if the point lies in the element's rectangle (or visible rectangle unless <paramref name="ignoreClipping"/>).</summary>
		public virtual bool Contains( Point point, bool ignoreClipping )
		{
			Rectangle rect = ignoreClipping ? this.rectValue : this.ClipRect;
			return rect.Contains( point );
		}

		/// <summary>Returns the deepest element under the point, or null if the point is outside this element.</summary>
		public UIElement ElementFromPoint( Point point )
		{
			return this.ElementFromPoint( point, false );
		}

		/// <summary>Returns the deepest element under the point, or null if the point is outside this element.</summary>
		public virtual UIElement ElementFromPoint( Point point, bool ignoreClipping )
		{
			if ( this.disposed || !this.Contains( point, ignoreClipping ) )
				return null;

			this.VerifyChildElements();

			if ( this.childElementsCollection != null )
			{
				// later children lie on top
				for ( int i = this.childElementsCollection.Count - 1; i >= 0; i-- )
				{
					UIElement child = this.childElementsCollection[ i ];
					if ( child == null )
						continue;

					UIElement found = child.ElementFromPoint( point, ignoreClipping );
					if ( found != null )
						return found;
				}
			}

			return this;
		}

		/// <summary>Returns the adjustable element (one that can be resized by dragging) under the point.</summary>
		public UIElement AdjustableElementFromPoint( Point point )
		{
			return this.AdjustableElementFromPoint( point, UIElementInputType.Mouse );
		}

		/// <summary>Returns the adjustable element (one that can be resized by dragging) under the point.</summary>
		public UIElement AdjustableElementFromPoint( Point point, UIElementInputType inputType )
		{
			for ( UIElement element = this.ElementFromPoint( point ); element != null; element = element.parentElement )
			{
				if ( element.Adjustable && element.IsPointInAdjustableArea( point ) )
					return element;
			}

			return null;
		}

		private bool IsPointInAdjustableArea( Point point )
		{
			return this.SupportsLeftRightAdjustmentsFromPoint( point ) || this.SupportsUpDownAdjustmentsFromPoint( point );
		}

		#endregion // Hit testing

		#region Adjustment

		/// <summary>True if the element can be resized by dragging its edges.</summary>
		public virtual bool Adjustable
		{
			get { return false; }
		}

		/// <summary>True if the point lies on the element's right edge (within the system drag tolerance).</summary>
		public virtual bool SupportsLeftRightAdjustmentsFromPoint( Point point )
		{
			if ( !this.Adjustable )
				return false;

			int tolerance = Math.Max( 2, SystemInformation.DragSize.Width );
			Rectangle rect = this.rectValue;
			return point.Y >= rect.Top && point.Y < rect.Bottom && Math.Abs( point.X - rect.Right ) <= tolerance;
		}

		/// <summary>True if the point lies on the element's bottom edge (within the system drag tolerance).</summary>
		public virtual bool SupportsUpDownAdjustmentsFromPoint( Point point )
		{
			if ( !this.Adjustable )
				return false;

			int tolerance = Math.Max( 2, SystemInformation.DragSize.Height );
			Rectangle rect = this.rectValue;
			return point.X >= rect.Left && point.X < rect.Right && Math.Abs( point.Y - rect.Bottom ) <= tolerance;
		}

		/// <summary>Applies the size change the user dragged.</summary>
		public virtual void ApplyAdjustment( Point delta )
		{
		}

		/// <summary>Returns the range an adjustment may cover (unbounded by default).</summary>
		public virtual void GetAdjustmentRange( Point point, out UIElementAdjustmentRangeParams range )
		{
			range = new UIElementAdjustmentRangeParams();
			range.maxDeltaLeft = int.MaxValue;
			range.maxDeltaRight = int.MaxValue;
			range.maxDeltaUp = int.MaxValue;
			range.maxDeltaDown = int.MaxValue;
		}

		/// <summary>True if a drag adjustment may start for the mouse event.</summary>
		protected virtual bool CanStartAdjustment( MouseEventArgs e )
		{
			return this.Adjustable;
		}

		/// <summary>Called while dragging with the new horizontal offset.</summary>
		protected virtual void OnNewDeltaX( int newDeltaX )
		{
		}

		/// <summary>Called while dragging with the new vertical offset.</summary>
		protected virtual void OnNewDeltaY( int newDeltaY )
		{
		}

		/// <summary>The cursor shown over the adjustable area at the point.</summary>
		public virtual Cursor GetAdjustableCursor( Point point )
		{
			if ( this.SupportsLeftRightAdjustmentsFromPoint( point ) )
				return Cursors.SizeWE;

			if ( this.SupportsUpDownAdjustmentsFromPoint( point ) )
				return Cursors.SizeNS;

			return null;
		}

		/// <summary>Called when a drag adjustment was cancelled.</summary>
		public virtual void OnElementAdjustmentAborted()
		{
		}

		#endregion // Adjustment

		#region Mouse

		/// <summary>Called when a mouse button is pressed over the element. Returns true if handled.</summary>
		protected virtual bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			return false;
		}

		/// <summary>Called when a mouse button is released. Returns true if handled.</summary>
		protected virtual bool OnMouseUp( MouseEventArgs e )
		{
			return false;
		}

		/// <summary>Called when the mouse moves over the element.</summary>
		protected virtual void OnMouseMove( MouseEventArgs e )
		{
		}

		/// <summary>Called when the mouse enters the element.</summary>
		protected virtual void OnMouseEnter()
		{
		}

		/// <summary>Called when the mouse leaves the element.</summary>
		protected virtual void OnMouseLeave()
		{
		}

		/// <summary>Called when the mouse rests over the element.</summary>
		protected virtual void OnMouseHover()
		{
		}

		/// <summary>Called on a click over the element; by default passed on to the parent.</summary>
		protected virtual void OnClick()
		{
			if ( this.parentElement != null )
				this.parentElement.OnClick();
		}

		/// <summary>Called on a double click over the element; by default passed on to the parent.</summary>
		protected virtual void OnDoubleClick( bool adjustableArea )
		{
			if ( this.parentElement != null )
				this.parentElement.OnDoubleClick( false );
		}

		internal bool RaiseMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			return this.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		internal bool RaiseMouseUp( MouseEventArgs e ) { return this.OnMouseUp( e ); }

		internal void RaiseMouseMove( MouseEventArgs e ) { this.OnMouseMove( e ); }

		internal void RaiseMouseEnter() { this.OnMouseEnter(); }

		internal void RaiseMouseLeave() { this.OnMouseLeave(); }

		internal void RaiseMouseHover() { this.OnMouseHover(); }

		internal void RaiseClick() { this.OnClick(); }

		internal void RaiseDoubleClick( bool adjustableArea ) { this.OnDoubleClick( adjustableArea ); }

		internal bool RaiseCanStartAdjustment( MouseEventArgs e ) { return this.CanStartAdjustment( e ); }

		internal void RaiseNewDeltaX( int delta ) { this.OnNewDeltaX( delta ); }

		internal void RaiseNewDeltaY( int delta ) { this.OnNewDeltaY( delta ); }

		#endregion // Mouse

		#region Invalidate

		/// <summary>Repaints the element's area of the control.</summary>
		public void Invalidate()
		{
			this.Invalidate( false );
		}

		/// <summary>Repaints the element's area of the control, optionally right away.</summary>
		public virtual void Invalidate( bool updateNow )
		{
			Control control = this.Control;
			if ( control == null || control.IsDisposed || !control.IsHandleCreated )
				return;

			Rectangle rect = this.ClipRect;
			if ( rect.Width <= 0 || rect.Height <= 0 )
				return;

			control.Invalidate( rect, false );

			if ( updateNow )
				control.Update();
		}

		#endregion // Invalidate

		#region Drawing

		/// <summary>
		/// Draws the element and its children on <paramref name="graphics"/> where they meet <paramref name="invalidRectangle"/>.
		/// </summary>
		public void Draw( Graphics graphics, Rectangle invalidRectangle, bool doubleBuffer, AlphaBlendMode alphaBlendMode )
		{
			if ( graphics == null || this.disposed )
				return;

			this.DrawElement( graphics, invalidRectangle );
		}

		internal void DrawElement( Graphics graphics, Rectangle invalidRectangle )
		{
			this.VerifyChildElements();

			Rectangle rect = this.rectValue;
			if ( rect.Width <= 0 || rect.Height <= 0 || !rect.IntersectsWith( invalidRectangle ) )
				return;

			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requestedProps = unchecked( (AppearancePropFlags)( -1 ) );
			this.InitAppearance( ref appearance, ref requestedProps );

			UIElementDrawParams drawParams = new UIElementDrawParams( this, graphics, invalidRectangle, appearance );

			System.Drawing.Drawing2D.GraphicsState state = graphics.Save();
			try
			{
				if ( this.ClipSelf )
					graphics.SetClip( rect, System.Drawing.Drawing2D.CombineMode.Intersect );

				this.RunDrawFilter( DrawPhase.BeforeDrawElement, ref drawParams );

				if ( !this.DrawTheme( ref drawParams ) )
				{
					this.DrawBackColor( ref drawParams );
					this.DrawImageBackground( ref drawParams );
					this.DrawBorders( ref drawParams );
				}

				this.DrawForeground( ref drawParams );

				if ( this.DrawsFocusRect )
					this.DrawFocus( ref drawParams );

				if ( this.childElementsCollection != null && this.childElementsCollection.Count > 0 )
				{
					if ( this.ClipChildren )
						graphics.SetClip( this.ClipRectChildren, System.Drawing.Drawing2D.CombineMode.Intersect );

					foreach ( UIElement child in this.childElementsCollection )
						child.DrawElement( graphics, invalidRectangle );
				}

				this.RunDrawFilter( DrawPhase.AfterDrawElement, ref drawParams );
			}
			finally
			{
				graphics.Restore( state );
			}
		}

		private void RunDrawFilter( DrawPhase phase, ref UIElementDrawParams drawParams )
		{
			ControlUIElementBase controlElement = this.ControlElement;
			IUIElementDrawFilter filter = controlElement != null ? controlElement.DrawFilter : null;
			if ( filter == null )
				return;

			if ( ( filter.GetPhasesToFilter( ref drawParams ) & phase ) != 0 )
				filter.DrawElement( phase, ref drawParams );
		}

		/// <summary>Resolves the element's appearance (nothing by default).</summary>
		protected virtual void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
		}

		/// <summary>Draws the element with the operating system theme; returns false when the element is drawn plainly.</summary>
		protected virtual bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			return false;
		}

		/// <summary>Fills the element with its back color.</summary>
		protected virtual void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			drawParams.DrawBackColor( drawParams.ElementDrawingRect );
		}

		/// <summary>Draws the background image (not drawn by this stand-in).</summary>
		protected virtual void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
		}

		/// <summary>Draws the element's borders.</summary>
		protected virtual void DrawBorders( ref UIElementDrawParams drawParams )
		{
			UIElementBorderStyle style = this.BorderStyle;
			if ( style == UIElementBorderStyle.None )
				return;

			Color color = drawParams.AppearanceData.BorderColor;
			drawParams.DrawBorders( style, this.BorderSides, color, this.rectValue, drawParams.InvalidRect );
		}

		/// <summary>Draws the element's foreground (image and text); nothing by default.</summary>
		protected virtual void DrawForeground( ref UIElementDrawParams drawParams )
		{
		}

		/// <summary>Draws the focus rectangle.</summary>
		protected virtual void DrawFocus( ref UIElementDrawParams drawParams )
		{
			if ( drawParams.Graphics != null && this.rectValue.Width > 2 && this.rectValue.Height > 2 )
			{
				Rectangle rect = this.rectValue;
				rect.Inflate( -1, -1 );
				ControlPaint.DrawFocusRectangle( drawParams.Graphics, rect );
			}
		}

		/// <summary>True if the element draws a focus rectangle.</summary>
		protected virtual bool DrawsFocusRect
		{
			get { return false; }
		}

		#endregion // Drawing

		#region Accessibility

		/// <summary>True if the element exposes an accessible object.</summary>
		public virtual bool IsAccessibleElement
		{
			get { return false; }
		}

		/// <summary>The accessible object for the element (none by default).</summary>
		public virtual AccessibleObject AccessibilityInstance
		{
			get { return null; }
		}

		/// <summary>
		/// Returns the accessible object of the innermost accessible element at the screen point, or null.
		/// </summary>
		public AccessibleObject HitTest( int x, int y )
		{
			Control control = this.Control;
			if ( control == null || control.IsDisposed )
				return null;

			Point clientPoint = control.IsHandleCreated ? control.PointToClient( new Point( x, y ) ) : new Point( x, y );

			for ( UIElement element = this.ElementFromPoint( clientPoint ); element != null; element = element.parentElement )
			{
				if ( element.IsAccessibleElement )
					return element.AccessibilityInstance;

				if ( element == this )
					break;
			}

			return null;
		}

		/// <summary>
		/// Returns the accessible object of the element that lies next to this one in the direction, among
		/// the elements of the given types under the same control element.
		/// </summary>
		public AccessibleObject Navigate( AccessibleNavigation navdir, Type[] types )
		{
			UIElement root = this.ControlElement;
			if ( root == null )
				return null;

			System.Collections.Generic.List<UIElement> candidates = new System.Collections.Generic.List<UIElement>();
			CollectElements( root, types, candidates );

			Rectangle me = this.rectValue;
			UIElement best = null;
			int bestDistance = int.MaxValue;

			foreach ( UIElement element in candidates )
			{
				if ( element == this )
					continue;

				Rectangle r = element.rectValue;
				int distance;

				switch ( navdir )
				{
					case AccessibleNavigation.Right:
					case AccessibleNavigation.Next:
						if ( r.Left < me.Right || r.Bottom <= me.Top || r.Top >= me.Bottom ) continue;
						distance = r.Left - me.Right;
						break;
					case AccessibleNavigation.Left:
					case AccessibleNavigation.Previous:
						if ( r.Right > me.Left || r.Bottom <= me.Top || r.Top >= me.Bottom ) continue;
						distance = me.Left - r.Right;
						break;
					case AccessibleNavigation.Down:
						if ( r.Top < me.Bottom || r.Right <= me.Left || r.Left >= me.Right ) continue;
						distance = r.Top - me.Bottom;
						break;
					case AccessibleNavigation.Up:
						if ( r.Bottom > me.Top || r.Right <= me.Left || r.Left >= me.Right ) continue;
						distance = me.Top - r.Bottom;
						break;
					default:
						continue;
				}

				if ( distance < bestDistance )
				{
					bestDistance = distance;
					best = element;
				}
			}

			return best != null ? best.AccessibilityInstance : null;
		}

		private static void CollectElements( UIElement element, Type[] types, System.Collections.Generic.List<UIElement> list )
		{
			if ( element.childElementsCollection == null )
				return;

			foreach ( UIElement child in element.childElementsCollection )
			{
				if ( types == null )
					list.Add( child );
				else
				{
					for ( int i = 0; i < types.Length; i++ )
					{
						if ( types[ i ] != null && types[ i ].IsInstanceOfType( child ) )
						{
							list.Add( child );
							break;
						}
					}
				}

				CollectElements( child, types, list );
			}
		}

		#endregion // Accessibility

		#region UI Automation

		/// <summary>True if this element is exposed to UI automation.</summary>
		public virtual bool IsUiaElement
		{
			get { return false; }
		}

		/// <summary>The UI automation provider of the element, created on first use by <see cref="CreateUIAutomationProvider"/>.</summary>
		public virtual IRawElementProviderFragment UIAutomationProvider
		{
			get
			{
				if ( this.uiaProvider == null )
					this.uiaProvider = this.CreateUIAutomationProvider();

				return this.uiaProvider;
			}
		}

		/// <summary>Creates the element's UI automation provider.</summary>
		protected virtual IRawElementProviderFragment CreateUIAutomationProvider()
		{
			return new UIElementUIAProviderStub( this ).Provider;
		}

		/// <summary>
		/// UI automation stub that represents a <see cref="UIElement"/> (the element's own stubs derive from it).
		/// </summary>
		public class UIElementUIAProviderStub : Infragistics.Win.UIAutomation.Stubs.UIElementUIAProviderStub
		{
			/// <summary>Creates a stub for the element.</summary>
			public UIElementUIAProviderStub( UIElement element ) : base( element )
			{
			}
		}

		#endregion // UI Automation
	}
}
