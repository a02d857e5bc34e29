// Stand-in for the maker's shared library (Infragistics.Win): UltraControlBase, the Control subclass the tree derives from, with its property-change notification and the routing of paint, mouse and key input to the control's UI element, selection strategy and key action mappings.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Reflection;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Touch;
using Infragistics.Win.UIAutomation;

namespace Infragistics.Win
{
	#region PropertyChangedEventArgs / PropertyChangedEventHandler

	/// <summary>Tells which property of a control changed: the change, with the chain of sub-object changes that caused it.</summary>
	public class PropertyChangedEventArgs : EventArgs
	{
		private readonly PropChangeInfo changeInfo;

		/// <summary>Creates the arguments.</summary>
		public PropertyChangedEventArgs( PropChangeInfo changeInfo )
		{
			this.changeInfo = changeInfo;
		}

		/// <summary>The change.</summary>
		public PropChangeInfo ChangeInfo { get { return this.changeInfo; } }
	}

	/// <summary>Handles <see cref="UltraControlBase.PropertyChanged"/>.</summary>
	public delegate void PropertyChangedEventHandler( object sender, PropertyChangedEventArgs e );

	#endregion // PropertyChangedEventArgs / PropertyChangedEventHandler

	/// <summary>
	/// Base of the maker's controls. It draws the control's main UI element (<see cref="ControlUIElement"/>), passes the
	/// mouse to it and, for a press on a selectable item, to the item's selection strategy (from
	/// <see cref="GetSelectionManager"/>); on a key press it performs the actions of the derived control's key action
	/// mappings; and it reports property changes (<see cref="NotifyPropChange(object, PropChangeInfo)"/>).
	/// </summary>
	[ToolboxItem( false )]
	public abstract class UltraControlBase : Control, IUltraControlElement
	{
		#region Fields

		private static bool gesturesEnabled = true;
		private static bool uiAutomationForCodedUITestingEnabled = true;

		private int updateCount;
		private bool designerChangeNotificationsDisabled;
		private float zoomFactor = 1f;
		private AlphaBlendMode alphaBlendMode = AlphaBlendMode.Default;
		private DefaultableBoolean useOsThemes = DefaultableBoolean.Default;
		private DefaultableBoolean useFlatMode = DefaultableBoolean.Default;
		private IUIElementDrawFilter drawFilter;
		private IUIElementCreationFilter creationFilter;
		private ComponentRole componentRole;
		private IRawElementProviderFragment uiAutomationProvider;
		private ControlUIElementBase hookedElement;
		private ISelectionStrategy mouseStrategy;

		#endregion // Fields

		#region Constructor

		/// <summary>Creates the control (double buffered, painted by itself).</summary>
		protected UltraControlBase( )
		{
			this.SetStyle( ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true );
		}

		#endregion // Constructor

		#region Events and property change

		/// <summary>The control's event handlers (keys are the derived control's event keys).</summary>
		protected EventHandlerList EventsOptimized
		{
			get { return this.Events; }
		}

		/// <summary>Raised after a property of the control, or of one of its sub-objects, changed.</summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>Reports that the property <paramref name="propId"/> changed.</summary>
		protected void NotifyPropChange( object propId )
		{
			this.NotifyPropChange( propId, null );
		}

		/// <summary>Reports that the property <paramref name="propId"/> changed because of <paramref name="trigger"/>.</summary>
		protected virtual void NotifyPropChange( object propId, PropChangeInfo trigger )
		{
			this.OnPropertyChanged( new PropertyChangedEventArgs( new PropChangeInfo( this, propId, trigger ) ) );
		}

		/// <summary>Called after a property changed; raises <see cref="PropertyChanged"/>.</summary>
		protected virtual void OnPropertyChanged( PropertyChangedEventArgs e )
		{
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if ( handler != null )
				handler( this, e );
		}

		/// <summary>Tells the designer (if the control is sited in one) that the control changed.</summary>
		protected void NotifyDesignEnvironmentOfChange( )
		{
			if ( this.designerChangeNotificationsDisabled || this.Site == null )
				return;
			IComponentChangeService service = this.Site.GetService( typeof( IComponentChangeService ) ) as IComponentChangeService;
			if ( service != null )
				service.OnComponentChanged( this, null, null, null );
		}

		/// <summary>Whether changes are kept from the designer.</summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		protected bool DesignerChangeNotificationsDisabled
		{
			get { return this.designerChangeNotificationsDisabled; }
			set { this.designerChangeNotificationsDisabled = value; }
		}

		#endregion // Events and property change

		#region Update locking

		/// <summary>Suspends painting until <see cref="EndUpdate()"/>.</summary>
		public virtual void BeginUpdate( )
		{
			this.updateCount++;
		}

		/// <summary>Ends a <see cref="BeginUpdate"/> lock and repaints.</summary>
		public void EndUpdate( )
		{
			this.EndUpdate( true );
		}

		/// <summary>Ends a <see cref="BeginUpdate"/> lock; repaints when <paramref name="invalidate"/>.</summary>
		public virtual void EndUpdate( bool invalidate )
		{
			if ( this.updateCount > 0 )
				this.updateCount--;
			if ( this.updateCount == 0 && invalidate && this.IsHandleCreated )
				this.Invalidate( );
		}

		/// <summary>True between <see cref="BeginUpdate"/> and the matching <see cref="EndUpdate()"/>.</summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool IsUpdating
		{
			get { return this.updateCount > 0; }
		}

		#endregion // Update locking

		#region Display settings

		/// <summary>The zoom factor the control is drawn with (1: none).</summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public float ZoomFactor
		{
			get { return this.zoomFactor; }
			set
			{
				if ( value <= 0 )
					throw new ArgumentOutOfRangeException( "value" );
				if ( value == this.zoomFactor )
					return;
				this.zoomFactor = value;
				if ( this.IsHandleCreated )
					this.Invalidate( );
			}
		}

		/// <summary>How alpha blending is done.</summary>
		public AlphaBlendMode AlphaBlendMode
		{
			get { return this.alphaBlendMode; }
			set { if ( value != this.alphaBlendMode ) { this.alphaBlendMode = value; if ( this.IsHandleCreated ) this.Invalidate( ); } }
		}

		/// <summary>Whether operating system themes are used.</summary>
		public DefaultableBoolean UseOsThemes
		{
			get { return this.useOsThemes; }
			set { if ( value != this.useOsThemes ) { this.useOsThemes = value; if ( this.IsHandleCreated ) this.Invalidate( ); } }
		}

		/// <summary>Whether operating system themes are used (unless turned off).</summary>
		[Browsable( false )]
		public bool UseOsThemesResolved
		{
			get { return this.useOsThemes != DefaultableBoolean.False; }
		}

		/// <summary>Whether the control is drawn flat.</summary>
		public DefaultableBoolean UseFlatMode
		{
			get { return this.useFlatMode; }
			set { if ( value != this.useFlatMode ) { this.useFlatMode = value; if ( this.IsHandleCreated ) this.Invalidate( ); } }
		}

		/// <summary>Whether the control is drawn flat (only when turned on).</summary>
		[Browsable( false )]
		public bool UseFlatModeResolved
		{
			get { return this.useFlatMode == DefaultableBoolean.True; }
		}

		/// <summary>The draw filter handed to the control's UI element.</summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IUIElementDrawFilter DrawFilter
		{
			get { return this.drawFilter; }
			set
			{
				this.drawFilter = value;
				ControlUIElementBase element = this.ControlUIElement;
				if ( element != null )
				{
					element.DrawFilter = value;
					if ( this.IsHandleCreated )
						this.Invalidate( );
				}
			}
		}

		/// <summary>The creation filter handed to the control's UI element.</summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IUIElementCreationFilter CreationFilter
		{
			get { return this.creationFilter; }
			set
			{
				this.creationFilter = value;
				ControlUIElementBase element = this.ControlUIElement;
				if ( element != null )
				{
					element.CreationFilter = value;
					element.DirtyChildElements( );
				}
			}
		}

		/// <summary>Whether a formatted link editor may be used (not by default).</summary>
		protected virtual bool SupportsFormattedLinkEditor
		{
			get { return false; }
		}

		#endregion // Display settings

		#region UI element

		/// <summary>The control's main UI element (the derived control supplies it).</summary>
		protected virtual ControlUIElementBase ControlUIElement
		{
			get { return null; }
		}

		ControlUIElementBase IUltraControlElement.MainUIElement
		{
			get { return this.ControlUIElement; }
		}

		/// <summary>The client area inside the main element's borders.</summary>
		protected Rectangle RectInsideBorders
		{
			get
			{
				ControlUIElementBase element = this.ControlUIElement;
				Rectangle rect = element != null ? element.RectInsideBorders : Rectangle.Empty;
				return rect.Width > 0 && rect.Height > 0 ? rect : this.ClientRectangle;
			}
		}

		/// <summary>True if a designer should pass a mouse press at the point to the control (none here).</summary>
		protected virtual bool IsPointDesignTimeActive( Point pt )
		{
			return false;
		}

		/// <summary>
		/// Scrolls part of the client area by (<paramref name="dx"/>, <paramref name="dy"/>). The stand-in repaints the
		/// area instead of moving its pixels: <paramref name="rectInvalidated"/> receives the area to redraw.
		/// </summary>
		protected void ScrollControl( int dx, int dy, Rectangle scrollRect, Rectangle clipRect, ref Rectangle rectInvalidated,
			bool invalidate, bool eraseBackground, bool scrollChildren, int flags )
		{
			rectInvalidated = scrollRect;
			if ( invalidate && this.IsHandleCreated )
				this.Invalidate( scrollRect, scrollChildren );
		}

		private ControlUIElementBase GetHookedElement( )
		{
			ControlUIElementBase element = this.ControlUIElement;
			if ( element != this.hookedElement )
			{
				if ( this.hookedElement != null )
				{
					this.hookedElement.MouseEnterElement -= this.OnElementEntered;
					this.hookedElement.MouseLeaveElement -= this.OnElementLeft;
				}
				this.hookedElement = element;
				if ( element != null )
				{
					element.MouseEnterElement += this.OnElementEntered;
					element.MouseLeaveElement += this.OnElementLeft;
					if ( this.drawFilter != null ) element.DrawFilter = this.drawFilter;
					if ( this.creationFilter != null ) element.CreationFilter = this.creationFilter;
				}
			}
			return element;
		}

		private void OnElementEntered( object sender, UIElementEventArgs e ) { this.OnMouseEnterElement( e ); }
		private void OnElementLeft( object sender, UIElementEventArgs e ) { this.OnMouseLeaveElement( e ); }

		/// <summary>Called when the mouse enters an element of the control.</summary>
		protected virtual void OnMouseEnterElement( UIElementEventArgs e ) { }

		/// <summary>Called when the mouse leaves an element of the control.</summary>
		protected virtual void OnMouseLeaveElement( UIElementEventArgs e ) { }

		#endregion // UI element

		#region Paint

		/// <summary>Draws the main UI element, then raises Paint.</summary>
		protected override void OnPaint( PaintEventArgs pe )
		{
			ControlUIElementBase element = this.GetHookedElement( );
			if ( element != null && !this.IsUpdating )
				element.Draw( pe.Graphics, pe.ClipRectangle );
			base.OnPaint( pe );
		}

		#endregion // Paint

		#region Mouse

		/// <summary>
		/// Raises MouseDown, passes the press to the element under the mouse and, if no element handles it and the
		/// element stands for a selectable item, to that item's selection strategy, which then follows the mouse
		/// until the button goes up.
		/// </summary>
		protected override void OnMouseDown( MouseEventArgs e )
		{
			base.OnMouseDown( e );

			ControlUIElementBase element = this.GetHookedElement( );
			if ( element == null )
				return;

			this.mouseStrategy = null;
			if ( element.ProcessMouseDown( e ) )
				return;

			UIElement hit = element.ElementFromPoint( new Point( e.X, e.Y ) );
			ISelectableItem item = hit != null ? hit.SelectableItem : null;
			ISelectionManager manager = item != null ? this.GetSelectionManager( ) : null;
			ISelectionStrategy strategy = manager != null ? manager.GetSelectionStrategy( item ) : null;
			if ( strategy == null )
				return;

			MouseMessageInfo msg = new MouseMessageInfo( e );
			if ( strategy.OnMouseDown( item, ref msg ) )
			{
				this.mouseStrategy = strategy;
				this.Capture = true;
			}
		}

		/// <summary>Passes the move to the selection strategy that follows the mouse, or to the elements; raises MouseMove.</summary>
		protected override void OnMouseMove( MouseEventArgs e )
		{
			ControlUIElementBase element = this.GetHookedElement( );
			if ( this.mouseStrategy != null && this.mouseStrategy.IsMouseDown )
			{
				MouseMessageInfo msg = new MouseMessageInfo( e );
				this.mouseStrategy.OnMouseMove( ref msg );
			}
			else if ( element != null )
				element.ProcessMouseMove( e );

			base.OnMouseMove( e );
		}

		/// <summary>Ends the selection strategy's tracking, passes the release to the elements and raises MouseUp.</summary>
		protected override void OnMouseUp( MouseEventArgs e )
		{
			ISelectionStrategy strategy = this.mouseStrategy;
			this.mouseStrategy = null;
			if ( strategy != null )
			{
				MouseMessageInfo msg = new MouseMessageInfo( e );
				strategy.OnMouseUp( ref msg );
			}

			ControlUIElementBase element = this.GetHookedElement( );
			if ( element != null )
				element.ProcessMouseUp( e );

			base.OnMouseUp( e );
		}

		/// <summary>Passes the double click to the element under the mouse and raises MouseDoubleClick.</summary>
		protected override void OnMouseDoubleClick( MouseEventArgs e )
		{
			ControlUIElementBase element = this.GetHookedElement( );
			if ( element != null )
				element.ProcessDoubleClick( e );
			base.OnMouseDoubleClick( e );
		}

		/// <summary>Passes the hover to the element under the mouse and raises MouseHover.</summary>
		protected override void OnMouseHover( EventArgs e )
		{
			ControlUIElementBase element = this.GetHookedElement( );
			if ( element != null )
				element.ProcessMouseHover( );
			base.OnMouseHover( e );
		}

		/// <summary>Leaves every entered element and raises MouseLeave.</summary>
		protected override void OnMouseLeave( EventArgs e )
		{
			ControlUIElementBase element = this.GetHookedElement( );
			if ( element != null )
				element.ProcessMouseLeave( );
			base.OnMouseLeave( e );
		}

		/// <summary>Stops following the mouse if the capture is lost.</summary>
		protected override void OnMouseCaptureChanged( EventArgs e )
		{
			if ( !this.Capture && this.mouseStrategy != null && Control.MouseButtons == MouseButtons.None )
			{
				ISelectionStrategy strategy = this.mouseStrategy;
				this.mouseStrategy = null;
				Point pt = this.PointToClient( Control.MousePosition );
				MouseMessageInfo msg = new MouseMessageInfo( pt.X, pt.Y, MouseButtons.Left );
				strategy.OnMouseUp( ref msg );
			}
			base.OnMouseCaptureChanged( e );
		}

		/// <summary>Hands the mouse wheel to OnMouseWheel as a HandledMouseEventArgs, as .NET does (Mono hands a plain MouseEventArgs); passes it on if not handled.</summary>
		protected override void WndProc( ref Message m )
		{
			if ( m.Msg != 0x020A ) // WM_MOUSEWHEEL
			{
				base.WndProc( ref m );
				return;
			}
			int pos = (int)(long)m.LParam;
			HandledMouseEventArgs e = new HandledMouseEventArgs( MouseButtons.None, 0, (short)pos, (short)( pos >> 16 ), (short)( (long)m.WParam >> 16 ) );
			this.OnMouseWheel( e );
			if ( !e.Handled )
				this.DefWndProc( ref m );
		}

		/// <summary>The selection manager of the control's items: the control itself if it is one.</summary>
		protected virtual ISelectionManager GetSelectionManager( )
		{
			return this as ISelectionManager;
		}

		#endregion // Mouse

		#region Keys

		// The derived control's key action hooks, found by name:
		//   KeyActionMappingsBase GetKeyActionMappings(), long GetCurrentState(), bool PerformKeyAction(Enum, bool, bool).
		private sealed class KeyActionHooks
		{
			internal MethodInfo GetMappings, GetState, Perform;
		}

		private static readonly Dictionary<Type, KeyActionHooks> keyActionHooks = new Dictionary<Type, KeyActionHooks>( );

		private static KeyActionHooks GetKeyActionHooks( Type type )
		{
			lock ( keyActionHooks )
			{
				KeyActionHooks hooks;
				if ( keyActionHooks.TryGetValue( type, out hooks ) )
					return hooks;

				const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
				MethodInfo getMappings = type.GetMethod( "GetKeyActionMappings", flags, null, Type.EmptyTypes, null );
				MethodInfo getState = type.GetMethod( "GetCurrentState", flags, null, Type.EmptyTypes, null );
				MethodInfo perform = type.GetMethod( "PerformKeyAction", flags, null, new Type[] { typeof( Enum ), typeof( bool ), typeof( bool ) }, null );

				if ( getMappings != null && typeof( KeyActionMappingsBase ).IsAssignableFrom( getMappings.ReturnType )
					&& getState != null && getState.ReturnType == typeof( long )
					&& perform != null && perform.ReturnType == typeof( bool ) )
				{
					hooks = new KeyActionHooks( );
					hooks.GetMappings = getMappings;
					hooks.GetState = getState;
					hooks.Perform = perform;
				}

				keyActionHooks[type] = hooks;
				return hooks;
			}
		}

		/// <summary>
		/// Raises KeyDown; if no handler handled the key, performs the actions the derived control's key action
		/// mappings give for the key in the control's current state, and marks the key handled if any was performed.
		/// </summary>
		protected override void OnKeyDown( KeyEventArgs e )
		{
			base.OnKeyDown( e );

			if ( e.Handled )
				return;

			if ( this.PerformKeyActions( e.KeyData ) )
				e.Handled = true;
		}

		private bool PerformKeyActions( Keys keyData )
		{
			KeyActionHooks hooks = GetKeyActionHooks( this.GetType( ) );
			if ( hooks == null )
				return false;

			KeyActionMappingsBase mappings = (KeyActionMappingsBase)Invoke( hooks.GetMappings, this, null );
			if ( mappings == null )
				return false;

			return mappings.PerformKeyActions( keyData,
				delegate { return (long)Invoke( hooks.GetState, this, null ); },
				delegate( Enum action, bool shift, bool ctrl ) { return (bool)Invoke( hooks.Perform, this, new object[] { action, shift, ctrl } ); } );
		}

		private static object Invoke( MethodInfo method, object target, object[] args )
		{
			try
			{
				return method.Invoke( target, args );
			}
			catch ( TargetInvocationException ex )
			{
				// Let the control's own exception through, not the reflection wrapper.
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture( ex.InnerException ?? ex ).Throw( );
				throw;
			}
		}

		#endregion // Keys

		#region Application styling

		/// <summary>The control's application styling role (created on first access).</summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public ComponentRole ComponentRole
		{
			get
			{
				if ( this.componentRole == null )
					this.componentRole = this.CreateComponentRole( );
				return this.componentRole;
			}
		}

		/// <summary>Creates the control's application styling role.</summary>
		protected virtual ComponentRole CreateComponentRole( )
		{
			return null;
		}

		#endregion // Application styling

		#region Touch

		/// <summary>Whether gestures are processed by the maker's controls.</summary>
		public static bool GesturesEnabled
		{
			get { return gesturesEnabled; }
			set { gesturesEnabled = value; }
		}

		/// <summary>Called when a touch provider starts or stops providing touch mode (no touch device here).</summary>
		protected virtual void OnTouchProviderRegistrationChanged( ITouchProvider touchProvider, int touchProviderListVersion )
		{
		}

		/// <summary>Called when the touch state changes; repaints when <paramref name="invalidate"/>.</summary>
		protected virtual void OnTouchProviderStateChange( bool invalidate )
		{
			if ( invalidate && this.IsHandleCreated )
				this.Invalidate( );
		}

		/// <summary>A gesture asks whether it is wanted.</summary>
		protected virtual void OnGestureQueryStatus( GestureQueryStatusEventArgs e ) { }
		/// <summary>A gesture starts.</summary>
		protected virtual void OnGestureStarting( GestureStartingEventArgs e ) { }
		/// <summary>A gesture completed.</summary>
		protected virtual void OnGestureCompleted( GestureCompletedEventArgs e ) { }
		/// <summary>A pan gesture.</summary>
		protected virtual void OnPanGesture( PanGestureEventArgs e ) { }
		/// <summary>A zoom gesture.</summary>
		protected virtual void OnZoomGesture( ZoomGestureEventArgs e ) { }
		/// <summary>A rotate gesture.</summary>
		protected virtual void OnRotateGesture( RotateGestureEventArgs e ) { }
		/// <summary>A press-and-tap gesture.</summary>
		protected virtual void OnPressAndTapGesture( PressAndTapGestureEventArgs e ) { }
		/// <summary>A two-finger tap gesture.</summary>
		protected virtual void OnTwoFingerTapGesture( TwoFingerTapGestureEventArgs e ) { }
		/// <summary>A press-and-hold gesture.</summary>
		protected virtual void OnPressAndHoldGesture( PressAndHoldGestureEventArgs e ) { }

		#endregion // Touch

		#region UI Automation

		/// <summary>Whether UI automation serves coded UI tests.</summary>
		public static bool UIAutomationForCodedUITestingEnabled
		{
			get { return uiAutomationForCodedUITestingEnabled; }
			set { uiAutomationForCodedUITestingEnabled = value; }
		}

		/// <summary>The control's UI automation provider (created on first access).</summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IRawElementProviderFragment UIAutomationProvider
		{
			get
			{
				if ( this.uiAutomationProvider == null )
					this.uiAutomationProvider = this.CreateUIAutomationProvider( this );
				return this.uiAutomationProvider;
			}
		}

		/// <summary>Creates the UI automation provider for a context (the control: the fragment root).</summary>
		protected virtual IRawElementProviderFragment CreateUIAutomationProvider( object context )
		{
			if ( context == this )
				return new UltraControlUIAProviderStub( this ).Provider;
			return null;
		}

		/// <summary>Raises an automation event for a provider (the control's own by default).</summary>
		protected void RaiseUIAutomationEvent( AutomationEventIds automationEventId, IRawElementProviderFragment provider )
		{
			// No automation client listens in this stand-in; nothing to raise.
		}

		/// <summary>Raises an automation property change for a provider (the control's own by default).</summary>
		protected void RaiseUIAutomationPropertyChangedEvent( AutomationPropertyIds propertyId, object oldValue, object newValue, IRawElementProviderFragment provider )
		{
			Infragistics.Win.UIAutomation.Utilities.RaiseAutomationPropertyChangedEvent( provider ?? this.UIAutomationProvider, propertyId, oldValue, newValue );
		}

		#endregion // UI Automation

		#region Accessibility

		/// <summary>The accessible object of the control, with helpers for the child controls it hosts.</summary>
		public class UltraControlAccessibleObject : Control.ControlAccessibleObject
		{
			/// <summary>Creates the accessible object of a control.</summary>
			public UltraControlAccessibleObject( UltraControlBase control ) : base( control ) { }

			/// <summary>The accessible object of the hosted child control that has the focus, or null.</summary>
			protected AccessibleObject GetFocusedChildControl( )
			{
				foreach ( Control child in this.Owner.Controls )
				{
					if ( child.ContainsFocus )
						return child.AccessibilityObject;
				}
				return null;
			}

			/// <summary>The accessible object of the visible hosted child control at a screen point, or null.</summary>
			protected AccessibleObject GetChildControlAccessibleObject( int x, int y )
			{
				Control owner = this.Owner;
				Point client = owner.PointToClient( new Point( x, y ) );
				foreach ( Control child in owner.Controls )
				{
					if ( child.Visible && child.Bounds.Contains( client ) )
						return child.AccessibilityObject;
				}
				return null;
			}
		}

		#endregion // Accessibility

		#region Dispose

		/// <summary>Lets go of the element events.</summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && this.hookedElement != null )
			{
				this.hookedElement.MouseEnterElement -= this.OnElementEntered;
				this.hookedElement.MouseLeaveElement -= this.OnElementLeft;
				this.hookedElement = null;
			}
			base.Dispose( disposing );
		}

		#endregion // Dispose
	}
}
