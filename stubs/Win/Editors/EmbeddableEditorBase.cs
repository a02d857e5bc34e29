// Stand-in for the maker's shared library (Infragistics.Win): the embeddable editor base class, which holds, converts and edits the value its owner gives it.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Base class of the editors that show and edit a value inside another control's element. The editor gets the
	/// value, data type, format and value list from an <see cref="EmbeddableEditorOwnerBase"/>, turns the value into
	/// display text and parses edited text back into the owner's data type. Its on-screen part is a plain element.
	/// </summary>
	public abstract class EmbeddableEditorBase : IDisposable
	{
		#region Private Vars

		private EmbeddableEditorOwnerBase defaultOwner;
		private bool disposed;

		// Edit mode state.
		private bool isInEditMode;
		private bool inExitEditMode;
		private EmbeddableUIElementBase elementBeingEdited;
		private EmbeddableEditorOwnerBase editOwner;
		private object editOwnerContext;
		private object originalValue;
		private object value;
		private string currentEditText = string.Empty;
		private int selectionStart;
		private int selectionLength;

		#endregion // Private Vars

		#region Constructors

		/// <summary>Creates an editor without a default owner.</summary>
		protected EmbeddableEditorBase( ) { }

		/// <summary>Creates an editor whose default owner answers when an element brings none.</summary>
		protected EmbeddableEditorBase( EmbeddableEditorOwnerBase defaultOwner )
		{
			this.defaultOwner = defaultOwner;
		}

		#endregion // Constructors

		#region Events

		/// <summary>Fires before the editor enters edit mode; cancelable.</summary>
		public event CancelEventHandler BeforeEnterEditMode;
		/// <summary>Fires after the editor entered edit mode.</summary>
		public event EventHandler AfterEnterEditMode;
		/// <summary>Fires before the editor leaves edit mode; cancelable unless the exit is forced.</summary>
		public event BeforeExitEditModeEventHandler BeforeExitEditMode;
		/// <summary>Fires after the editor left edit mode.</summary>
		public event EventHandler AfterExitEditMode;
		/// <summary>Fires when the edited value changes.</summary>
		public event EventHandler ValueChanged;
		/// <summary>Fires for a key down while in edit mode.</summary>
		public event KeyEventHandler KeyDown;
		/// <summary>Fires for a key press while in edit mode.</summary>
		public event KeyPressEventHandler KeyPress;
		/// <summary>Fires for a key up while in edit mode.</summary>
		public event KeyEventHandler KeyUp;

		#endregion // Events

		#region Value

		/// <summary>
		/// The value of the editor. In edit mode it is the edited text parsed into the owner's data type (the last
		/// valid one while the text does not parse); setting it replaces the edit text.
		/// </summary>
		public object Value
		{
			get
			{
				if ( this.isInEditMode )
				{
					object parsed;
					string error;
					if ( this.TryParseEditText( out parsed, out error ) )
						return parsed;
				}

				return this.value;
			}
			set
			{
				object oldValue = this.Value;
				this.value = value;

				if ( this.isInEditMode )
				{
					this.currentEditText = this.ValueToEditText( value, this.editOwner, this.editOwnerContext );
					this.selectionStart = this.currentEditText.Length;
					this.selectionLength = 0;
				}

				if ( !object.Equals( oldValue, value ) )
					this.OnValueChanged( );
			}
		}

		/// <summary>The text being edited (in edit mode), else the current value as text.</summary>
		public string CurrentEditText
		{
			get
			{
				if ( this.isInEditMode )
					return this.currentEditText;

				return this.ValueToEditText( this.value, this.defaultOwner, null );
			}
		}

		/// <summary>Whether the edit text parses into a valid value of the owner's data type.</summary>
		public bool IsValid
		{
			get
			{
				string error;
				return this.IsValidValue( out error );
			}
		}

		/// <summary>Returns whether the edit text parses into a valid value; else gives the reason.</summary>
		public virtual bool IsValidValue( out string errorMessage )
		{
			errorMessage = null;
			if ( !this.isInEditMode )
				return true;

			object parsed;
			return this.TryParseEditText( out parsed, out errorMessage );
		}

		/// <summary>
		/// Returns the display text of a value as the owner would show it: the null text for null, the value list's
		/// display text, the formatted value, or the value converted with the owner's type converter.
		/// </summary>
		public virtual string DataValueToText( object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			return this.ValueToText( valueToConvert, owner ?? this.defaultOwner, ownerContext, false );
		}

		/// <summary>Returns whether the editor can edit values of the type.</summary>
		public virtual bool CanEditType( Type type ) { return true; }

		/// <summary>Returns whether the editor can show values of the type.</summary>
		public virtual bool CanRenderType( Type type ) { return this.CanEditType( type ); }

		#endregion // Value

		#region Edit mode

		/// <summary>Whether the editor is in edit mode.</summary>
		public bool IsInEditMode { get { return this.isInEditMode; } }

		/// <summary>The element being edited, or null outside edit mode.</summary>
		public EmbeddableUIElementBase ElementBeingEdited { get { return this.elementBeingEdited; } }

		/// <summary>
		/// Puts the editor in edit mode on the element: asks the owner, fires BeforeEnterEditMode, takes the owner's
		/// value and its edit text, fires AfterEnterEditMode. Returns whether the editor is in edit mode on it.
		/// </summary>
		public virtual bool EnterEditMode( EmbeddableUIElementBase element )
		{
			if ( null == element || this.disposed )
				return false;

			if ( this.isInEditMode )
			{
				if ( this.elementBeingEdited == element )
					return true;

				if ( !this.ExitEditMode( false, true ) )
					return false;
			}

			EmbeddableEditorOwnerBase owner = element.Owner ?? this.defaultOwner;
			object ownerContext = element.OwnerContext;

			if ( null != owner )
			{
				if ( !owner.IsEnabled( ownerContext ) )
					return false;

				if ( !this.CanEditType( owner.GetDataType( ownerContext ) ) )
					return false;

				if ( !owner.OnEditorBeforeEnterEditMode( this, element ) )
					return false;
			}

			// The owner's notification may already have put the editor in edit mode on this element.
			//
			if ( this.isInEditMode )
				return this.elementBeingEdited == element;

			CancelEventArgs args = new CancelEventArgs( );
			if ( null != this.BeforeEnterEditMode )
				this.BeforeEnterEditMode( this, args );

			if ( args.Cancel )
				return false;

			object startValue = null != owner ? owner.GetValue( ownerContext ) : this.value;

			this.elementBeingEdited = element;
			this.editOwner = owner;
			this.editOwnerContext = ownerContext;
			this.originalValue = startValue;
			this.value = startValue;
			this.currentEditText = this.ValueToEditText( startValue, owner, ownerContext );
			this.selectionStart = this.currentEditText.Length;
			this.selectionLength = 0;
			this.isInEditMode = true;

			if ( null != owner )
				owner.EditorInEditMode = this;

			if ( null != this.AfterEnterEditMode )
				this.AfterEnterEditMode( this, EventArgs.Empty );

			return this.isInEditMode;
		}

		/// <summary>
		/// Leaves edit mode: fires BeforeExitEditMode (whose Cancel holds the editor in edit mode unless
		/// <paramref name="forceExit"/>), keeps the edited value when changes apply or restores the original one,
		/// fires AfterExitEditMode. Returns whether the editor is out of edit mode.
		/// </summary>
		public virtual bool ExitEditMode( bool forceExit, bool applyChanges )
		{
			if ( !this.isInEditMode )
				return true;

			if ( this.inExitEditMode )
				return false;

			this.inExitEditMode = true;
			try
			{
				BeforeExitEditModeEventArgs args = new BeforeExitEditModeEventArgs( applyChanges );
				if ( null != this.BeforeExitEditMode )
					this.BeforeExitEditMode( this, args );

				if ( args.Cancel && !forceExit )
					return false;

				if ( !this.isInEditMode )
					return true;

				object parsed;
				string error;
				if ( args.ApplyChanges && this.TryParseEditText( out parsed, out error ) )
					this.value = parsed;
				else
					this.value = this.originalValue;

				EmbeddableEditorOwnerBase owner = this.editOwner;
				if ( null != owner && owner.EditorInEditMode == this )
					owner.EditorInEditMode = null;

				this.isInEditMode = false;
				this.elementBeingEdited = null;
				this.editOwner = null;
				this.editOwnerContext = null;
				this.currentEditText = string.Empty;
				this.selectionStart = 0;
				this.selectionLength = 0;

				if ( null != this.AfterExitEditMode )
					this.AfterExitEditMode( this, EventArgs.Empty );

				return true;
			}
			finally
			{
				this.inExitEditMode = false;
			}
		}

		/// <summary>The owner of the element being edited.</summary>
		internal EmbeddableEditorOwnerBase EditOwner { get { return this.editOwner; } }

		/// <summary>The owner context of the element being edited.</summary>
		internal object EditOwnerContext { get { return this.editOwnerContext; } }

		#endregion // Edit mode

		#region Text selection

		/// <summary>Whether the editor has text the user can select.</summary>
		public virtual bool SupportsSelectableText { get { return false; } }

		/// <summary>Start of the selected edit text.</summary>
		public int SelectionStart
		{
			get { return this.selectionStart; }
			set
			{
				this.selectionStart = Math.Max( 0, Math.Min( value, this.currentEditText.Length ) );
				this.selectionLength = Math.Min( this.selectionLength, this.currentEditText.Length - this.selectionStart );
			}
		}

		/// <summary>Length of the selected edit text.</summary>
		public int SelectionLength
		{
			get { return this.selectionLength; }
			set { this.selectionLength = Math.Max( 0, Math.Min( value, this.currentEditText.Length - this.selectionStart ) ); }
		}

		/// <summary>Replaces the edit text (in edit mode) and places the caret; fires ValueChanged.</summary>
		internal void SetEditText( string text, int caret )
		{
			if ( !this.isInEditMode )
				return;

			text = null == text ? string.Empty : text;
			if ( text == this.currentEditText )
				return;

			this.currentEditText = text;
			this.selectionStart = Math.Max( 0, Math.Min( caret, text.Length ) );
			this.selectionLength = 0;

			object parsed;
			string error;
			if ( this.TryParseEditText( out parsed, out error ) )
				this.value = parsed;

			this.OnValueChanged( );
		}

		#endregion // Text selection

		#region Focus and keys

		/// <summary>Whether the editor has its own control that can take the focus (it has none).</summary>
		public virtual bool CanFocus { get { return false; } }

		/// <summary>Whether the editor's own control has the focus.</summary>
		public virtual bool Focused { get { return false; } }

		/// <summary>Gives the focus to the editor's own control; returns whether it took it.</summary>
		public virtual bool Focus( ) { return false; }

		/// <summary>Returns whether the editor in edit mode uses the key itself.</summary>
		public virtual bool IsInputKey( Keys keyData )
		{
			if ( !this.isInEditMode )
				return false;

			Keys key = keyData & Keys.KeyCode;
			if ( null != this.editOwner && this.editOwner.IsKeyMapped( keyData, this.elementBeingEdited ) )
				return false;

			switch ( key )
			{
				case Keys.Left:
				case Keys.Right:
				case Keys.Home:
				case Keys.End:
				case Keys.Back:
				case Keys.Delete:
					return this.SupportsSelectableText;
				case Keys.Enter:
				case Keys.Escape:
				case Keys.Tab:
				case Keys.Up:
				case Keys.Down:
				case Keys.PageUp:
				case Keys.PageDown:
					return false;
			}

			return ( keyData & ( Keys.Control | Keys.Alt ) ) == 0;
		}

		/// <summary>Handles a key down routed to the editor: fires KeyDown, then edits.</summary>
		internal void ProcessKeyDown( KeyEventArgs e )
		{
			if ( null != this.KeyDown )
				this.KeyDown( this, e );

			if ( !e.Handled && this.isInEditMode )
				this.OnEditKeyDown( e );
		}

		/// <summary>Handles a key press routed to the editor: fires KeyPress, then edits.</summary>
		internal void ProcessKeyPress( KeyPressEventArgs e )
		{
			if ( null != this.KeyPress )
				this.KeyPress( this, e );

			if ( !e.Handled && this.isInEditMode )
				this.OnEditKeyPress( e );
		}

		/// <summary>Handles a key up routed to the editor: fires KeyUp.</summary>
		internal void ProcessKeyUp( KeyEventArgs e )
		{
			if ( null != this.KeyUp )
				this.KeyUp( this, e );
		}

		/// <summary>Applies a key down to the edit text of a text editor: caret moves and Delete.</summary>
		internal virtual void OnEditKeyDown( KeyEventArgs e )
		{
			if ( !this.SupportsSelectableText )
				return;

			string text = this.currentEditText;
			switch ( e.KeyCode )
			{
				case Keys.Left:
					this.selectionStart = this.selectionLength > 0 ? this.selectionStart : Math.Max( 0, this.selectionStart - 1 );
					this.selectionLength = 0;
					e.Handled = true;
					break;
				case Keys.Right:
					this.selectionStart = Math.Min( text.Length, this.selectionStart + ( this.selectionLength > 0 ? this.selectionLength : 1 ) );
					this.selectionLength = 0;
					e.Handled = true;
					break;
				case Keys.Home:
					this.selectionStart = 0;
					this.selectionLength = 0;
					e.Handled = true;
					break;
				case Keys.End:
					this.selectionStart = text.Length;
					this.selectionLength = 0;
					e.Handled = true;
					break;
				case Keys.Delete:
					if ( this.CanChangeValue )
					{
						int count = this.selectionLength > 0 ? this.selectionLength : ( this.selectionStart < text.Length ? 1 : 0 );
						if ( count > 0 )
							this.SetEditText( text.Remove( this.selectionStart, count ), this.selectionStart );
					}
					e.Handled = true;
					break;
			}
		}

		/// <summary>Applies a typed character to the edit text of a text editor: Backspace, or the character replacing the selection.</summary>
		internal virtual void OnEditKeyPress( KeyPressEventArgs e )
		{
			if ( !this.SupportsSelectableText || !this.CanChangeValue )
				return;

			string text = this.currentEditText;
			char c = e.KeyChar;

			if ( c == '\b' )
			{
				if ( this.selectionLength > 0 )
					this.SetEditText( text.Remove( this.selectionStart, this.selectionLength ), this.selectionStart );
				else if ( this.selectionStart > 0 )
					this.SetEditText( text.Remove( this.selectionStart - 1, 1 ), this.selectionStart - 1 );

				e.Handled = true;
				return;
			}

			bool newLine = ( c == '\r' || c == '\n' ) && null != this.editOwner && this.editOwner.IsMultiLine( this.editOwnerContext );
			if ( char.IsControl( c ) && !newLine )
				return;

			string insert = newLine ? Environment.NewLine : c.ToString( );
			string newText = text.Remove( this.selectionStart, this.selectionLength ).Insert( this.selectionStart, insert );

			int maxLength;
			if ( null != this.editOwner && this.editOwner.GetMaxLength( this.editOwnerContext, out maxLength )
				&& maxLength > 0 && newText.Length > maxLength )
			{
				e.Handled = true;
				return;
			}

			this.SetEditText( newText, this.selectionStart + insert.Length );
			e.Handled = true;
		}

		/// <summary>Whether the owner lets the value of the element being edited change.</summary>
		internal bool CanChangeValue
		{
			get { return this.isInEditMode && ( null == this.editOwner || !this.editOwner.IsReadOnly( this.editOwnerContext ) ); }
		}

		#endregion // Focus and keys

		#region Conversion

		/// <summary>The data type the owner wants, or object when it gives none.</summary>
		internal static Type GetOwnerDataType( EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			Type type = null != owner ? owner.GetDataType( ownerContext ) : null;
			return null != type ? type : typeof( object );
		}

		/// <summary>The text shown for null values: the owner's null text, else an empty string.</summary>
		internal string GetNullText( EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			string text;
			if ( null != owner && owner.GetNullText( ownerContext, out text ) && null != text )
				return text;

			return string.Empty;
		}

		/// <summary>Converts a value to text; <paramref name="forEditing"/> leaves out the display format.</summary>
		internal virtual string ValueToText( object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext, bool forEditing )
		{
			if ( null == valueToConvert || valueToConvert is DBNull )
				return forEditing ? string.Empty : this.GetNullText( owner, ownerContext );

			IValueList valueList = null != owner ? owner.GetValueList( ownerContext ) : null;
			if ( null != valueList )
			{
				int index = -1;
				string text = valueList.GetText( valueToConvert, ref index );
				if ( null != text && index >= 0 )
					return text;
			}

			string format = null;
			IFormatProvider provider = null;
			if ( null != owner )
				owner.GetFormatInfo( ownerContext, out format, out provider );

			if ( !forEditing && !string.IsNullOrEmpty( format ) && valueToConvert is IFormattable )
			{
				try { return ( (IFormattable)valueToConvert ).ToString( format, provider ); }
				catch ( FormatException ) { }
			}

			CultureInfo culture = provider as CultureInfo ?? CultureInfo.CurrentCulture;

			if ( null != owner && !( valueToConvert is string ) )
			{
				bool ignoreTypeConverters;
				TypeConverter converter = owner.GetTypeConverter( ownerContext, out ignoreTypeConverters );
				if ( null != converter && !ignoreTypeConverters && converter.CanConvertTo( typeof( string ) ) )
				{
					try { return converter.ConvertToString( null, culture, valueToConvert ); }
					catch ( Exception ) { }
				}
			}

			if ( valueToConvert is IFormattable )
				return ( (IFormattable)valueToConvert ).ToString( null, null != provider ? provider : culture );

			return Convert.ToString( valueToConvert, culture );
		}

		/// <summary>The text put in the editor when it enters edit mode.</summary>
		internal string ValueToEditText( object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			string text = this.ValueToText( valueToConvert, owner, ownerContext, true );
			return null == text ? string.Empty : text;
		}

		/// <summary>Parses text into the owner's data type: value list first, then type converter, then the type itself.</summary>
		internal virtual bool TryParseText( string text, EmbeddableEditorOwnerBase owner, object ownerContext, out object result, out string errorMessage )
		{
			errorMessage = null;
			result = null;
			text = null == text ? string.Empty : text;

			Type dataType = GetOwnerDataType( owner, ownerContext );

			IValueList valueList = null != owner ? owner.GetValueList( ownerContext ) : null;
			if ( null != valueList )
			{
				int index = -1;
				object listValue = valueList.GetValue( text, ref index );
				if ( index >= 0 )
				{
					result = listValue;
					return true;
				}
			}

			string format = null;
			IFormatProvider provider = null;
			TypeConverter converter = null;
			if ( null != owner )
			{
				owner.GetFormatInfo( ownerContext, out format, out provider );
				bool ignoreTypeConverters;
				converter = owner.GetTypeConverter( ownerContext, out ignoreTypeConverters );
				if ( ignoreTypeConverters )
					converter = null;
			}

			return ConvertText( text, dataType, provider, converter, out result, out errorMessage );
		}

		/// <summary>Converts text to a value of the type; empty text is null for every type but string.</summary>
		internal static bool ConvertText( string text, Type dataType, IFormatProvider provider, TypeConverter converter, out object result, out string errorMessage )
		{
			errorMessage = null;
			result = null;

			Type type = Nullable.GetUnderlyingType( dataType ) ?? dataType;
			if ( type == typeof( string ) || type == typeof( object ) )
			{
				result = text;
				return true;
			}

			if ( text.Trim( ).Length == 0 )
				return true;

			CultureInfo culture = provider as CultureInfo ?? CultureInfo.CurrentCulture;
			IFormatProvider formatProvider = null != provider ? provider : culture;

			try
			{
				if ( null != converter && converter.CanConvertFrom( typeof( string ) ) )
					result = converter.ConvertFrom( null, culture, text );
				else if ( type.IsEnum )
					result = Enum.Parse( type, text.Trim( ), true );
				else if ( type == typeof( DateTime ) )
					result = DateTime.Parse( text, formatProvider );
				else if ( type == typeof( Guid ) )
					result = new Guid( text.Trim( ) );
				else if ( type == typeof( TimeSpan ) )
					result = TimeSpan.Parse( text.Trim( ) );
				else if ( typeof( IConvertible ).IsAssignableFrom( type ) )
					result = Convert.ChangeType( text.Trim( ), type, formatProvider );
				else
				{
					TypeConverter typeConverter = TypeDescriptor.GetConverter( type );
					if ( null == typeConverter || !typeConverter.CanConvertFrom( typeof( string ) ) )
					{
						errorMessage = string.Format( "Text cannot be converted to {0}.", type.Name );
						return false;
					}

					result = typeConverter.ConvertFrom( null, culture, text );
				}

				return true;
			}
			catch ( Exception ex )
			{
				if ( ex is OutOfMemoryException || ex is StackOverflowException )
					throw;

				result = null;
				errorMessage = string.Format( "'{0}' is not a valid {1} value.", text, type.Name );
				return false;
			}
		}

		private bool TryParseEditText( out object result, out string errorMessage )
		{
			return this.TryParseText( this.currentEditText, this.editOwner, this.editOwnerContext, out result, out errorMessage );
		}

		#endregion // Conversion

		#region Size, element and accessibility

		/// <summary>
		/// Returns the size the editor needs to show the owner's value for the context: the display text measured in
		/// the owner control's font, plus a small padding.
		/// </summary>
		public virtual Size GetSize( EmbeddableEditorOwnerBase owner, object ownerContext, bool valueOnly, bool fullSize, bool includeBorders )
		{
			owner = owner ?? this.defaultOwner;
			object ownerValue = null != owner ? owner.GetValue( ownerContext ) : this.value;
			string text = this.DataValueToText( ownerValue, owner, ownerContext );
			Control control = null != owner ? owner.GetControl( ownerContext ) : null;
			Size size = MeasureText( text, null != control ? control.Font : null );

			size.Width += valueOnly ? 2 : 6;
			size.Height += valueOnly ? 0 : 4;
			if ( includeBorders )
			{
				size.Width += 2;
				size.Height += 2;
			}

			return size;
		}

		/// <summary>Measures a single line of text; an estimate when no graphics are available.</summary>
		internal static Size MeasureText( string text, Font font )
		{
			text = null == text ? string.Empty : text;
			try
			{
				Font f = null != font ? font : Control.DefaultFont;
				Size size = TextRenderer.MeasureText( text.Length > 0 ? text : " ", f );
				if ( text.Length == 0 )
					size.Width = 0;
				return size;
			}
			catch ( Exception )
			{
				return new Size( 7 * text.Length, 16 );
			}
		}

		/// <summary>
		/// Returns the element that shows the editor inside <paramref name="parent"/> for the owner context, reusing
		/// <paramref name="previousElement"/> when it was made by this editor for the same owner.
		/// </summary>
		public virtual EmbeddableUIElementBase GetEmbeddableElement( UIElement parent, EmbeddableEditorOwnerBase owner, object ownerContext, EmbeddableUIElementBase previousElement )
		{
			if ( null != previousElement && previousElement.Editor == this && previousElement.Owner == owner )
			{
				previousElement.Initialize( owner, ownerContext );
				return previousElement;
			}

			return new EditorUIElement( parent, owner, this, ownerContext );
		}

		/// <summary>Returns an accessible object that presents the editor's value for the owner context.</summary>
		public virtual AccessibleObject CreateAccessibilityInstance( AccessibleObject parent, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			return new EditorAccessibleObject( this, parent, owner ?? this.defaultOwner, ownerContext );
		}

		#endregion // Size, element and accessibility

		#region Dispose

		/// <summary>Whether the editor has been disposed.</summary>
		public bool Disposed { get { return this.disposed; } }

		/// <summary>Leaves edit mode and releases the editor.</summary>
		public void Dispose( )
		{
			if ( this.disposed )
				return;

			if ( this.isInEditMode )
				this.ExitEditMode( true, false );

			this.disposed = true;
			GC.SuppressFinalize( this );
		}

		#endregion // Dispose

		/// <summary>Fires ValueChanged.</summary>
		protected virtual void OnValueChanged( )
		{
			if ( null != this.ValueChanged )
				this.ValueChanged( this, EventArgs.Empty );
		}

		/// <summary>The owner used when an element brings none.</summary>
		internal EmbeddableEditorOwnerBase DefaultOwner { get { return this.defaultOwner; } }

		#region Nested converters

		/// <summary>Type converter that lists the controls that provide an embeddable editor.</summary>
		public class EmbeddableEditorControlConverter : ReferenceConverter
		{
			/// <summary>Creates the converter.</summary>
			public EmbeddableEditorControlConverter( ) : base( typeof( Control ) ) { }

			/// <summary>Only controls that provide an editor are offered.</summary>
			protected override bool IsValueAllowed( ITypeDescriptorContext context, object value )
			{
				return value is IProvidesEmbeddableEditor;
			}
		}

		/// <summary>Type converter that lists the components that provide an embeddable editor.</summary>
		public class EmbeddableEditorComponentConverter : ReferenceConverter
		{
			/// <summary>Creates the converter.</summary>
			public EmbeddableEditorComponentConverter( ) : base( typeof( Component ) ) { }

			/// <summary>Only components that provide an editor are offered.</summary>
			protected override bool IsValueAllowed( ITypeDescriptorContext context, object value )
			{
				return value is IProvidesEmbeddableEditor;
			}
		}

		#endregion // Nested converters

		#region EditorAccessibleObject

		/// <summary>Accessible object naming the editor's value.</summary>
		private class EditorAccessibleObject : AccessibleObject
		{
			private EmbeddableEditorBase editor;
			private AccessibleObject parent;
			private EmbeddableEditorOwnerBase owner;
			private object ownerContext;

			internal EditorAccessibleObject( EmbeddableEditorBase editor, AccessibleObject parent, EmbeddableEditorOwnerBase owner, object ownerContext )
			{
				this.editor = editor;
				this.parent = parent;
				this.owner = owner;
				this.ownerContext = ownerContext;
			}

			public override AccessibleObject Parent { get { return this.parent; } }

			public override AccessibleRole Role { get { return AccessibleRole.Text; } }

			public override string Name
			{
				get { return null != this.parent ? this.parent.Name : null; }
				set { }
			}

			public override string Value
			{
				get
				{
					if ( this.editor.IsInEditMode && this.editor.EditOwnerContext == this.ownerContext )
						return this.editor.CurrentEditText;

					object v = null != this.owner ? this.owner.GetValue( this.ownerContext ) : null;
					return this.editor.DataValueToText( v, this.owner, this.ownerContext );
				}
				set { }
			}
		}

		#endregion // EditorAccessibleObject
	}

	/// <summary>Implemented by components that provide an embeddable editor.</summary>
	public interface IProvidesEmbeddableEditor
	{
		/// <summary>The editor the component provides.</summary>
		EmbeddableEditorBase Editor { get; }
	}

	/// <summary>The areas of an embeddable editor whose appearance an owner resolves.</summary>
	public enum EmbeddableEditorArea
	{
		/// <summary>The editor as a whole.</summary>
		Default = 0,
		/// <summary>The embeddable element.</summary>
		Embeddable,
		/// <summary>The text.</summary>
		Text,
		/// <summary>The horizontal alignment given as text.</summary>
		HAlignAsString,
	}

	/// <summary>Event data of <see cref="EmbeddableEditorBase.BeforeExitEditMode"/>.</summary>
	public class BeforeExitEditModeEventArgs : CancelEventArgs
	{
		private bool applyChanges;

		/// <summary>Creates the event data.</summary>
		public BeforeExitEditModeEventArgs( bool applyChanges )
		{
			this.applyChanges = applyChanges;
		}

		/// <summary>Whether the edited value is kept; a handler may change it.</summary>
		public bool ApplyChanges
		{
			get { return this.applyChanges; }
			set { this.applyChanges = value; }
		}
	}

	/// <summary>Handles <see cref="EmbeddableEditorBase.BeforeExitEditMode"/>.</summary>
	public delegate void BeforeExitEditModeEventHandler( object sender, BeforeExitEditModeEventArgs e );

	/// <summary>Raised by an editor's data filter when it can't convert a value; callers let it pass unchanged.</summary>
	[Serializable]
	public class DataFilterException : Exception
	{
	}
}
