// Stand-in for the maker's shared library (Infragistics.Win): the owner an embeddable editor asks for the value, data type, format and settings of the thing it shows.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinMaskedEdit;

namespace Infragistics.Win
{
	/// <summary>
	/// Base class of the objects that host embeddable editors. An editor asks its owner, for a given owner context,
	/// for the value to show, its data type, format, null text, value list and the like; every answer here is the
	/// neutral default, which the owner overrides where it knows better.
	/// </summary>
	public abstract class EmbeddableEditorOwnerBase
	{
		// The editor that is in edit mode on behalf of this owner, if any (key messages are routed to it).
		private EmbeddableEditorBase editorInEditMode;

		/// <summary>Initializes a new owner.</summary>
		protected EmbeddableEditorOwnerBase() { }

		internal EmbeddableEditorBase EditorInEditMode
		{
			get { return this.editorInEditMode; }
			set { this.editorInEditMode = value; }
		}

		#region Value and data type

		/// <summary>Returns the value the element of the context represents.</summary>
		public virtual object GetValue( object ownerContext ) { return null; }

		/// <summary>Returns the data type of the value; by default the type of the current value, or string when there is none.</summary>
		public virtual Type GetDataType( object ownerContext )
		{
			object value = this.GetValue( ownerContext );
			return null != value && !( value is DBNull ) ? value.GetType( ) : typeof( string );
		}

		/// <summary>Returns the format and format provider used to show the value.</summary>
		public virtual void GetFormatInfo( object ownerContext, out string format, out IFormatProvider provider )
		{
			format = null;
			provider = null;
		}

		/// <summary>Returns true and the text to show for a null value when the owner has one.</summary>
		public virtual bool GetNullText( object ownerContext, out string nullText )
		{
			nullText = null;
			return false;
		}

		/// <summary>Returns the value list that maps values to display text, or null.</summary>
		public virtual IValueList GetValueList( object ownerContext ) { return null; }

		/// <summary>Returns the type converter to use between text and value, or null to use the data type's own.</summary>
		public virtual TypeConverter GetTypeConverter( object ownerContext, out bool ignoreTypeConverters )
		{
			ignoreTypeConverters = false;
			return null;
		}

		/// <summary>Returns true and the maximum text length when the owner limits it.</summary>
		public virtual bool GetMaxLength( object ownerContext, out int maxLength )
		{
			maxLength = 0;
			return false;
		}

		/// <summary>Returns true and the input mask with its modes when the owner has a mask.</summary>
		public virtual bool GetMaskInfo( object ownerContext, out string mask, out MaskMode dataMode, out MaskMode displayMode, out MaskMode clipMode )
		{
			mask = null;
			dataMode = MaskMode.Raw;
			displayMode = MaskMode.Raw;
			clipMode = MaskMode.Raw;
			return false;
		}

		/// <summary>Returns whether the value may be set to null.</summary>
		public virtual bool IsNullable( object ownerContext ) { return true; }

		/// <summary>Returns the editor context object stored for the owner context.</summary>
		public virtual object GetEditorContext( object ownerContext ) { return null; }

		/// <summary>Stores an editor context object for the owner context.</summary>
		public virtual void SetEditorContext( object ownerContext, object editorContext ) { }

		/// <summary>Returns the object used as the external context of the editor.</summary>
		public virtual object GetExternalContext( object ownerContext ) { return null; }

		#endregion // Value and data type

		#region Editor and element

		/// <summary>Returns the editor used for the owner context.</summary>
		public virtual EmbeddableEditorBase GetEditor( object ownerContext ) { return null; }

		/// <summary>Returns the embeddable element shown for the owner context.</summary>
		public virtual EmbeddableUIElementBase GetEditorElement( object ownerContext ) { return null; }

		/// <summary>Returns the control that hosts the element.</summary>
		public virtual Control GetControl( object ownerContext ) { return null; }

		/// <summary>Returns whether the owner is in design mode.</summary>
		public virtual bool DesignMode { get { return false; } }

		#endregion // Editor and element

		#region State

		/// <summary>Returns whether the element is enabled.</summary>
		public virtual bool IsEnabled( object ownerContext ) { return true; }

		/// <summary>Returns whether the value may not be changed.</summary>
		public virtual bool IsReadOnly( object ownerContext ) { return false; }

		/// <summary>Returns whether the editor should allow several lines.</summary>
		public virtual bool IsMultiLine( object ownerContext ) { return false; }

		/// <summary>Returns whether the text should wrap.</summary>
		public virtual bool WrapText( object ownerContext ) { return false; }

		/// <summary>Returns whether an ampersand marks a hot key.</summary>
		public virtual bool ShowHotkeyPrefix( object ownerContext ) { return false; }

		/// <summary>Returns whether the element is drawn as active.</summary>
		public virtual DefaultableBoolean DrawAsActive( object ownerContext ) { return default( DefaultableBoolean ); }

		/// <summary>Returns whether hot tracking applies to the element.</summary>
		public virtual bool IsHotTrackingEnabled( object ownerContext ) { return true; }

		/// <summary>Returns whether a focus rectangle is drawn.</summary>
		public virtual bool ShouldDrawFocus( object ownerContext ) { return false; }

		/// <summary>Returns whether the editor's cursor is used over the element.</summary>
		public virtual bool UseDefaultEditorCursor( object ownerContext ) { return true; }

		/// <summary>Returns whether a click on the element puts the editor in edit mode.</summary>
		public virtual bool EnterEditModeOnClick( object ownerContext ) { return true; }

		/// <summary>Returns whether the key is mapped to an action of the owner (so the editor leaves it alone).</summary>
		public virtual bool IsKeyMapped( Keys keyData, EmbeddableUIElementBase element ) { return false; }

		/// <summary>Returns whether an overflow indicator (and its tool tip) is shown when the text does not fit.</summary>
		public virtual void ShouldShowOverflowIndicator( object ownerContext, out bool showOverflowIndicator, out bool showToolTip, out Image indicatorImage )
		{
			showOverflowIndicator = false;
			showToolTip = false;
			indicatorImage = null;
		}

		#endregion // State

		#region Appearance

		/// <summary>Resolves the owner's appearance for an area of the editor; returns true when anything was resolved.</summary>
		public virtual bool ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
			EmbeddableEditorArea area, bool hotTracking, string customArea )
		{
			return false;
		}

		/// <summary>Resolves the default appearance for an area of the editor; returns true when anything was resolved.</summary>
		public virtual bool ResolveDefaultAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
			EmbeddableEditorArea area, bool hotTracking, string customArea )
		{
			return false;
		}

		/// <summary>Returns true and the border style when the owner sets one.</summary>
		public virtual bool GetBorderStyle( object ownerContext, out UIElementBorderStyle borderStyle )
		{
			borderStyle = default( UIElementBorderStyle );
			return false;
		}

		/// <summary>Returns the image list for images named by index.</summary>
		public virtual ImageList GetImageList( object ownerContext ) { return null; }

		/// <summary>Returns the colour drawn transparent in images.</summary>
		public virtual Color GetImageTransparentColor( object ownerContext ) { return Color.Transparent; }

		/// <summary>Returns the look of scroll bars inside the element, or null for the default.</summary>
		public virtual Infragistics.Win.UltraWinScrollBar.ScrollBarLook GetScrollBarLook( object ownerContext ) { return null; }

		#endregion // Appearance

		#region Notifications from the editor

		/// <summary>Called before the editor enters edit mode on the element; returns false to keep it out of edit mode.</summary>
		protected internal virtual bool OnEditorBeforeEnterEditMode( EmbeddableEditorBase editor, EmbeddableUIElementBase element ) { return true; }

		/// <summary>Called when the embeddable element receives a mouse down.</summary>
		public virtual void OnEditorMouseDown( EmbeddableUIElementBase embeddableElem, EmbeddableMouseDownEventArgs e ) { }

		/// <summary>Called when the embeddable element receives a mouse up.</summary>
		public virtual void OnEditorMouseUp( EmbeddableUIElementBase embeddableElem, EmbeddableMouseEventArgs e ) { }

		/// <summary>Called when the embeddable element is double-clicked.</summary>
		public virtual void OnEditorDoubleClick( EmbeddableUIElementBase embeddableElem, EmbeddableClickEventArgs e ) { }

		/// <summary>Called when the editor signals that editing is over.</summary>
		public virtual void OnLeaveEditor( EmbeddableEditorBase editor ) { }

		/// <summary>Called when the editor loses the input focus.</summary>
		public virtual void OnEditorLostFocus( EmbeddableEditorBase editor ) { }

		#endregion // Notifications from the editor

		#region Key messages

		/// <summary>Passes a key down to the editor in edit mode for this owner.</summary>
		public void RaiseKeyDown( KeyEventArgs e )
		{
			EmbeddableEditorBase editor = this.editorInEditMode;
			if ( null != editor && editor.IsInEditMode )
				editor.ProcessKeyDown( e );
		}

		/// <summary>Passes a key press to the editor in edit mode for this owner.</summary>
		public void RaiseKeyPress( KeyPressEventArgs e )
		{
			EmbeddableEditorBase editor = this.editorInEditMode;
			if ( null != editor && editor.IsInEditMode )
				editor.ProcessKeyPress( e );
		}

		/// <summary>Passes a key up to the editor in edit mode for this owner.</summary>
		public void RaiseKeyUp( KeyEventArgs e )
		{
			EmbeddableEditorBase editor = this.editorInEditMode;
			if ( null != editor && editor.IsInEditMode )
				editor.ProcessKeyUp( e );
		}

		#endregion // Key messages
	}
}
