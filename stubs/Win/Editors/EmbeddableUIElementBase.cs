// Stand-in for the maker's shared library (Infragistics.Win): the UI element an embeddable editor places in its owner's element, and the editor mouse event data.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// The element through which an embeddable editor shows a value inside another element. It knows its editor,
	/// the owner and the owner context it stands for; on screen it is a plain element.
	/// </summary>
	public abstract class EmbeddableUIElementBase : UIElement
	{
		private EmbeddableEditorBase editor;
		private EmbeddableEditorOwnerBase owner;
		private object ownerContext;

		/// <summary>Creates the element for an editor, its owner and owner context.</summary>
		protected EmbeddableUIElementBase( UIElement parent, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext )
			: base( parent )
		{
			this.editor = editor;
			this.owner = owner;
			this.ownerContext = ownerContext;
		}

		/// <summary>Points a reused element at the owner and owner context.</summary>
		internal void Initialize( EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			this.owner = owner;
			this.ownerContext = ownerContext;
		}

		/// <summary>The editor that made the element.</summary>
		public EmbeddableEditorBase Editor { get { return this.editor; } }

		/// <summary>The owner the element stands for.</summary>
		public EmbeddableEditorOwnerBase Owner { get { return this.owner; } }

		/// <summary>The owner's context object (a node, a cell, its element...).</summary>
		public object OwnerContext { get { return this.ownerContext; } }

		/// <summary>Whether the editor is in edit mode on this element.</summary>
		public bool IsInEditMode
		{
			get { return null != this.editor && this.editor.IsInEditMode && this.editor.ElementBeingEdited == this; }
		}
	}

	/// <summary>
	/// The element the editors of this library place in their owner's element: it draws the value as the editor
	/// shows it (text, check box or image) and passes mouse messages to the owner.
	/// </summary>
	internal class EditorUIElement : EmbeddableUIElementBase
	{
		internal EditorUIElement( UIElement parent, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext )
			: base( parent, owner, editor, ownerContext )
		{
		}

		// Outside edit mode a click lands on the owner's cell; in edit mode, on the editor.
		private EmbeddableClickEventArgs.EmbeddableElementType ElementType
		{
			get { return this.IsInEditMode ? EmbeddableClickEventArgs.EmbeddableElementType.Editor : EmbeddableClickEventArgs.EmbeddableElementType.Cell; }
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( null == this.Owner )
				return;

			this.Owner.ResolveAppearance( this.OwnerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Text, false, null );
			this.Owner.ResolveAppearance( this.OwnerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Default, false, null );
			this.Owner.ResolveDefaultAppearance( this.OwnerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Default, false, null );
		}

		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				UIElementBorderStyle style;
				if ( null != this.Owner && this.Owner.GetBorderStyle( this.OwnerContext, out style ) )
					return style;

				return UIElementBorderStyle.None;
			}
		}

		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			EmbeddableEditorBase editor = this.Editor;
			EmbeddableEditorOwnerBase owner = this.Owner;
			if ( null == editor )
				return;

			Rectangle rect = this.RectInsideBorders;
			object value = this.IsInEditMode ? editor.Value : ( null != owner ? owner.GetValue( this.OwnerContext ) : null );

			if ( editor is CheckEditor )
			{
				Size glyph = new Size( 13, 13 );
				Rectangle box = new Rectangle( rect.X + Math.Max( 0, ( rect.Width - glyph.Width ) / 2 ), rect.Y + Math.Max( 0, ( rect.Height - glyph.Height ) / 2 ), glyph.Width, glyph.Height );
				ContentAlignment align = ( (CheckEditor)editor ).CheckAlign;
				if ( align == ContentAlignment.MiddleLeft || align == ContentAlignment.TopLeft || align == ContentAlignment.BottomLeft )
					box.X = rect.X + 1;

				CheckState state = CheckEditor.ToCheckState( value );
				ButtonState buttonState = state == CheckState.Checked ? ButtonState.Checked : ( state == CheckState.Indeterminate ? ButtonState.Checked | ButtonState.Inactive : ButtonState.Normal );
				if ( null != drawParams.Graphics )
					ControlPaint.DrawCheckBox( drawParams.Graphics, box, buttonState | ButtonState.Flat );
				return;
			}

			Image image = value as Image;
			if ( null != image )
			{
				drawParams.DrawImage( image, rect, image.Width > rect.Width || image.Height > rect.Height );
				return;
			}

			string text = this.IsInEditMode ? editor.CurrentEditText : editor.DataValueToText( value, owner, this.OwnerContext );
			AppearanceData appearance = drawParams.AppearanceData;
			Control control = this.Control;
			Font font = appearance.CreateFont( null != control ? control.Font : Control.DefaultFont );
			VAlign vAlign = appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) ? appearance.TextVAlign : VAlign.Middle;
			bool wrap = null != owner && owner.WrapText( this.OwnerContext );

			drawParams.DrawString( text, font, rect, appearance.TextHAlign, vAlign, wrap );

			if ( null != font )
				font.Dispose( );
		}

		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			EmbeddableEditorOwnerBase owner = this.Owner;
			EmbeddableEditorBase editor = this.Editor;
			if ( null == owner || null == editor )
				return false;

			EmbeddableMouseDownEventArgs args = new EmbeddableMouseDownEventArgs( this, e, this.ElementType, false );
			owner.OnEditorMouseDown( this, args );

			if ( !args.EatMessage && e.Button == MouseButtons.Left )
			{
				if ( !this.IsInEditMode && owner.EnterEditModeOnClick( this.OwnerContext ) )
					editor.EnterEditMode( this );
				else if ( this.IsInEditMode && editor is CheckEditor )
					( (CheckEditor)editor ).Toggle( );
			}

			return args.EatMessage || !args.NotifyParentElement;
		}

		protected override bool OnMouseUp( MouseEventArgs e )
		{
			if ( null != this.Owner )
				this.Owner.OnEditorMouseUp( this, new EmbeddableMouseEventArgs( this, e, this.ElementType, false ) );

			return false;
		}

		protected override void OnDoubleClick( bool adjustableArea )
		{
			if ( null != this.Owner )
				this.Owner.OnEditorDoubleClick( this, new EmbeddableClickEventArgs() );
		}
	}

	/// <summary>Event data of a click on an embeddable element.</summary>
	public class EmbeddableClickEventArgs : EventArgs
	{
		/// <summary>The part of the embeddable element that was clicked.</summary>
		public enum EmbeddableElementType
		{
			/// <summary>The editor's own area (its value).</summary>
			Editor,
			/// <summary>The area of the owner's cell around the editor.</summary>
			Cell,
		}
	}

	/// <summary>Event data of a mouse message on an embeddable element.</summary>
	public class EmbeddableMouseEventArgs : EventArgs
	{
		private EmbeddableUIElementBase embeddableElement;
		private MouseEventArgs mouseArgs;
		private EmbeddableClickEventArgs.EmbeddableElementType elementType;
		private bool isButton;
		private bool eatMessage;
		private bool notifyParentElement = true;

		/// <summary>Creates the event data.</summary>
		public EmbeddableMouseEventArgs( EmbeddableUIElementBase embeddableElement, MouseEventArgs mouseArgs,
			EmbeddableClickEventArgs.EmbeddableElementType elementType, bool isButton )
		{
			this.embeddableElement = embeddableElement;
			this.mouseArgs = mouseArgs;
			this.elementType = elementType;
			this.isButton = isButton;
		}

		/// <summary>The element under the mouse.</summary>
		public EmbeddableUIElementBase EmbeddableElement { get { return this.embeddableElement; } }

		/// <summary>The mouse message data.</summary>
		public MouseEventArgs MouseArgs { get { return this.mouseArgs; } }

		/// <summary>The part of the element under the mouse.</summary>
		public EmbeddableClickEventArgs.EmbeddableElementType ElementType { get { return this.elementType; } }

		/// <summary>Whether the mouse is on an editor button.</summary>
		public bool IsButton { get { return this.isButton; } }

		/// <summary>Set to true to keep the editor from processing the message.</summary>
		public bool EatMessage
		{
			get { return this.eatMessage; }
			set { this.eatMessage = value; }
		}

		/// <summary>Whether the parent element gets the message too.</summary>
		public bool NotifyParentElement
		{
			get { return this.notifyParentElement; }
			set { this.notifyParentElement = value; }
		}
	}

	/// <summary>Event data of a mouse down on an embeddable element.</summary>
	public class EmbeddableMouseDownEventArgs : EmbeddableMouseEventArgs
	{
		/// <summary>Creates the event data.</summary>
		public EmbeddableMouseDownEventArgs( EmbeddableUIElementBase embeddableElement, MouseEventArgs mouseArgs,
			EmbeddableClickEventArgs.EmbeddableElementType elementType, bool isButton )
			: base( embeddableElement, mouseArgs, elementType, isButton )
		{
		}
	}
}
