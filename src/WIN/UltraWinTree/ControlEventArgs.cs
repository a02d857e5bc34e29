using System;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinTree
{

	/// <summary>
	/// Provides data for the BeforeCellEnterEditMode event
	/// </summary>
	public class BeforeCellEnterEditModeEventArgs : CancelableCellEventArgs
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="BeforeCellEnterEditModeEventArgs"/> class.
		/// </summary>
		/// <param name="node">The node that owns the cell that is entering edit mode.</param>
		/// <param name="column">The <see cref="UltraTreeNodeColumn"/> associated with the cell that is entering edit mode.</param>
		public BeforeCellEnterEditModeEventArgs( UltraTreeNode node, UltraTreeNodeColumn column) : base( node, column )
		{
		}
	}

	/// <summary>
	/// Provides data for the AfterCellEnterEditMode event
	/// </summary>
	public class AfterCellEnterEditModeEventArgs : CellEventArgs
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="AfterCellEnterEditModeEventArgs"/> class.
		/// </summary>
		/// <param name="node">The node that owns the cell that is entering edit mode.</param>
		/// <param name="column">The <see cref="UltraTreeNodeColumn"/> associated with the cell that is entering edit mode.</param>
		public AfterCellEnterEditModeEventArgs( UltraTreeNode node, UltraTreeNodeColumn column) : base( node, column )
		{
		}
	}

	/// <summary>
	/// Provides data for the BeforeCellExitEditMode event
	/// </summary>
	public class BeforeCellExitEditModeEventArgs : CancelableCellEventArgs
	{
		/// <summary>
		/// The constructor always overwrites this default. A handler can clear ApplyChanges to have
		/// the edited value ignored when the cell leaves edit mode.
		/// </summary>
		private bool applyChanges = true;

		/// <summary>
		/// Initializes a new instance of the <see cref="BeforeCellExitEditModeEventArgs"/> class.
		/// </summary>
		/// <param name="node">The node that owns the cell that is in edit mode.</param>
		/// <param name="column">The <see cref="UltraTreeNodeColumn"/> associated with the cell that is in edit mode.</param>
		/// <param name="applyChanges">A boolean value indicating whether the current value is applied to the cell or ignored.</param>
		public BeforeCellExitEditModeEventArgs( UltraTreeNode node, UltraTreeNodeColumn column, bool applyChanges)
			: base( node, column )
		{
			this.applyChanges = applyChanges;
		}

		/// <summary>
		/// Returns or sets a value indicating whether the current editor value is applied to the cell.
		/// </summary>
		public bool ApplyChanges
		{
			get { return this.applyChanges; }
			set { this.applyChanges = value; }
		}
	}

	/// <summary>
	/// Provides data for the AfterCellExitEditMode event.
	/// </summary>
	public class AfterCellExitEditModeEventArgs : CellEventArgs
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="AfterCellExitEditModeEventArgs"/> class.
		/// </summary>
		/// <param name="node">The node that owns the cell that exited edit mode.</param>
		/// <param name="column">The <see cref="UltraTreeNodeColumn"/> associated with the cell that exited edit mode.</param>
		public AfterCellExitEditModeEventArgs( UltraTreeNode node, UltraTreeNodeColumn column) : base( node, column )
		{
		}
	}

	/// <summary>
	/// Provides data for the CellValueChanged event
	/// </summary>
	public class CellValueChangedEventArgs : CellEventArgs
	{
		private EmbeddableEditorBase editor;

		/// <summary>
		/// Initializes a new instance of the <see cref="CellValueChangedEventArgs"/> class.
		/// </summary>
		/// <param name="node">The node that owns the cell that was changed.</param>
		/// <param name="column">The <see cref="UltraTreeNodeColumn"/> associated with the cell that changed.</param>
		/// <param name="editor">The <see cref="EmbeddableEditorBase"/> buffering the value changed.</param>
		/// <remarks>Initializes a new instance of the <see cref="T:Infragistics.Win.UltraWinTree.CellValueChangedEventArgs"/> class</remarks>
		public CellValueChangedEventArgs( UltraTreeNode node, UltraTreeNodeColumn column, EmbeddableEditorBase editor)
			: base( node, column )
		{
			this.editor = editor;
		}

		/// <summary>
		/// Returns the editor providing the value that changed.
		/// </summary>
		public EmbeddableEditorBase Editor
		{
			get { return this.editor;  }
		}

		/// <summary>
		/// Returns a boolean value indicating whether the current value is valid.
		/// </summary>
		public bool IsValid
		{
			// Read from the editor on each access, so it reflects the editor's state at the time
			// of the read, not when the event was raised. A null editor makes this throw a
			// NullReferenceException.
			get { return this.editor.IsValid;  }
		}

		/// <summary>
		/// Returns the cell value as changed.
		/// </summary>
		public object CurrentValue
		{
			// Like IsValid, this is the editor's buffered value at the moment of the read, and it
			// may differ from the value stored in the cell.
			get { return this.editor.Value; }
		}

		/// <summary>
		/// Returns the original cell value.
		/// </summary>
		public object OriginalValue
		{
			// Read from the node rather than from the editor, so it is the value the cell holds,
			// not the value being edited.
			get 
			{
				// Pass false for calcAsDesignTime param
				return this.Node.GetCellValueHelper(this.Column, false); 
			}
		}
	}

	/// <summary>
	/// Provides data for DataError event.
	/// </summary>
	public class DataErrorEventArgs : CellEventArgs
	{
		#region Member Variables

		private System.Exception exception;
		private string errorText;
		private string editorErrorMessage;
		private object invalidValue;
		/// <summary>
		/// The constructors never assign this, so the message box is requested unless a handler
		/// turns it off.
		/// </summary>
		private bool displayMessageBox       = true;

		/// <summary>
		/// Every constructor passes a value through Initialize, so this default is always
		/// overwritten. The public constructors always pass true.
		/// </summary>
		private bool includePrefixInMessage  = true;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="DataErrorEventArgs"/> class.
		/// </summary>
		/// <param name="node">The node that owns the cell that had a validation error.</param>
		/// <param name="column">The <see cref="UltraTreeNodeColumn"/> associated with the cell that had a validation error.</param>
		/// <param name="exception">An exception corresponding to the error when validating the cell value.</param>
		/// <param name="invalidValue">The invalid data value.</param>
		/// <param name="editorErrorMessage">A string that can be used as the error message that would be displayed an a message box.</param>
		public DataErrorEventArgs( UltraTreeNode node, UltraTreeNodeColumn column, System.Exception exception, object invalidValue, string editorErrorMessage ) : base( node, column )
		{
			this.Initialize( exception, invalidValue, editorErrorMessage, true );
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DataErrorEventArgs"/> class.
		/// </summary>
		/// <param name="node">The node that owns the cell that had a validation error.</param>
		/// <param name="column">The <see cref="UltraTreeNodeColumn"/> associated with the cell that had a validation error.</param>
		/// <param name="exception">An exception corresponding to the error when validating the cell value.</param>
		/// <param name="invalidValue">The invalid data value.</param>
		public DataErrorEventArgs( UltraTreeNode node, UltraTreeNodeColumn column, System.Exception exception, object invalidValue ) : base( node, column )
		{
			// An empty editor message makes ErrorTextResolved fall back to the exception message
			// or to the generic resource text.
			this.Initialize( exception, invalidValue, string.Empty, true );
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="node">The node that owns the cell that had a validation error.</param>
		/// <param name="column">The <see cref="UltraTreeNodeColumn"/> associated with the cell that had a validation error.</param>
		/// <param name="exception">An exception corresponding to the error when validating the cell value.</param>
		/// <param name="invalidValue">The invalid data value.</param>
		/// <param name="editorErrorMessage">A string that can be used as the error message that would be displayed an a message box.</param>
		/// <param name="includePrefixInMessage">True to include the prefix in the error message.</param>
		internal DataErrorEventArgs( UltraTreeNode node, UltraTreeNodeColumn column, 
			System.Exception exception, object invalidValue, string editorErrorMessage, 
			bool includePrefixInMessage )
			: base( node, column )
		{
			this.Initialize( exception, invalidValue, editorErrorMessage, includePrefixInMessage );
		}

		/// <summary>
		/// This is shared by all constructors. errorText stays null here, so ErrorTextResolved
		/// builds the message until a handler sets ErrorText.
		/// </summary>
		private void Initialize( System.Exception exception, object invalidValue, string editorErrorMessage,
			bool includePrefixInMessage )
		{
			this.exception = exception;
			this.invalidValue = invalidValue;
			this.editorErrorMessage = editorErrorMessage;
			this.includePrefixInMessage = includePrefixInMessage;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// The invalid data value.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property indicates the invalid data value that caused an exception to be generated.</p>
		/// </remarks>
		public object InvalidValue
		{
			get { return this.invalidValue; }
		}

		/// <summary>
		/// An exception corresponding to the error when validating the cell value.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property indicates the exception that was thrown when validating the cell value.</p>
		/// </remarks>
		public System.Exception Exception
		{
			get { return this.exception; }
		}

		/// <summary>
		/// The text that should be used in message representation of this event or if exception is thrown the message in the exception. This property can also be set to clear the error text and suppress the message box.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property indicates the error text that should be used in message representation of this event or if exception is thrown the message in the exception. This property can also be set to clear the error text and suppress the message box.</p>
		/// </remarks>
		public string ErrorText
		{
			get 
			{ 
				// Null and empty look the same through this getter. ErrorTextResolved still tells
				// them apart: an empty string set by a handler is returned as is, which clears the
				// text, while null rebuilds the default message.
				if ( null == this.errorText )
					return string.Empty;

				return this.errorText; 
			}
			set { this.errorText = value; }
		}

		internal string ErrorTextResolved
		{
			get 
			{ 
				// Any non-null text a handler set, including an empty string, replaces the
				// composed message and its prefix.
				if ( null != this.errorText )
					return this.errorText;

				System.Text.StringBuilder sb = new System.Text.StringBuilder( 256 );

				if ( this.includePrefixInMessage )
					sb.Append( Infragistics.Shared.SR.GetString("InvalidEditorValue_Error_Message_Prefix") );

				string exceptionMessage = ( null != this.exception  && null != this.exception.Message )  ? this.exception.Message : string.Empty;
				string editorMessage    = ( null != this.editorErrorMessage ) ? this.editorErrorMessage : string.Empty;

				// Precedence is the exception message, then the editor message, then the generic
				// resource text. For example, a null exception with an empty editor message gives
				// the prefix (when enabled) plus the generic text.
				sb.Append( exceptionMessage.Length > 0 ? exceptionMessage : ( editorMessage.Length > 0 ? editorMessage : Infragistics.Shared.SR.GetString("InvalidEditorValue_Error_Message") ) );

				return sb.ToString( );
			}
		}

		/// <summary>
		/// Indicates whether DataManager should display an error message box to notify user of the error. Default is true.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property indicates whether DataManager should display an error message box to notify user of the error.</p>
		/// </remarks>
		public bool DisplayMessageBox
		{
			get { return this.displayMessageBox; }
			set { this.displayMessageBox = value; }
		}

		#endregion // Properties
	}

	/// <summary>
	/// Provides data for the CellValidationError event.
	/// </summary>
	public class CellValidationErrorEventArgs : CellEventArgs
	{
		#region Private Variables

		/// <summary>
		/// This defaults to false, so the invalid value is kept unless a handler asks to restore.
		/// The two flags below default to true.
		/// </summary>
		private bool restoreOriginalValue;
		private bool stayInEditMode               = true;
		private bool raiseDataErrorEvent          = true;

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="CellValidationErrorEventArgs"/> class.
		/// </summary>
		/// <param name="node">The node that owns the cell that had a validation error.</param>
		/// <param name="column">The <see cref="UltraTreeNodeColumn"/> associated with the cell that had a validation error.</param>
		public CellValidationErrorEventArgs( UltraTreeNode node, UltraTreeNodeColumn column ) : base( node, column )
		{
		}

		#endregion 

		#region Properties

		/// <summary>
		/// Specifies whether the original value of the cell should be restored or not.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property indicates whether the original cell value should be restored or if the invalid value should be retained.</p>
		/// </remarks>
		public bool RestoreOriginalValue
		{
			get { return this.restoreOriginalValue; }
			set { this.restoreOriginalValue = value; }
		}
		
		/// <summary>
		/// Specifies whether the cell should remain in edit mode. 
		/// </summary>
		/// <remarks>
		/// <p class="body">This property indicates whether the cell should remain in edit mode when the data error event is processed.</p>
		/// </remarks>
		public bool StayInEditMode
		{
			get { return this.stayInEditMode; }
			set { this.stayInEditMode = value; }
		}

		/// <summary>
		/// Specifies whether to raise the data error event or not. 
		/// </summary>
		/// <remarks>
		/// <p class="body">This property indicates whether a data error event will be raised when processing the cell validation error event.</p>
		/// </remarks>
		public bool RaiseDataErrorEvent
		{
			get { return this.raiseDataErrorEvent; }
			set { this.raiseDataErrorEvent = value; }
		}

		#endregion
	}

	/// <summary>
	/// Provides data for the <see cref="E:UltraTreeNode.AfterCheckSynchronizationComplete"/> event.
	/// </summary>
	public class AfterCheckSynchronizationCompleteEventArgs : EventArgs
	{
		private List<UltraTreeNode> affectedNodes;

		/// <summary>
		/// Initializes a new instance of the <see cref="AfterCheckSynchronizationCompleteEventArgs"/> class.
		/// </summary>
		/// <param name="affectedNodes">List of affected nodes.</param>
		public AfterCheckSynchronizationCompleteEventArgs( List<UltraTreeNode> affectedNodes )
		{
			// The caller's list is stored by reference, so later changes on either side are
			// visible through AffectedNodes.
			this.affectedNodes = affectedNodes;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AfterCheckSynchronizationCompleteEventArgs"/> class.
		/// </summary>
		/// <param name="affectedNodesSet">Affected nodes.</param>
		internal AfterCheckSynchronizationCompleteEventArgs( IEnumerable<UltraTreeNode> affectedNodesSet )
		{
			// The sequence is enumerated once into a new list. Later changes to the source do not
			// show up here, and a null source throws ArgumentNullException.
			this.affectedNodes = new List<UltraTreeNode>( affectedNodesSet );
		}

		/// <summary>
		/// Gets the list of affected nodes.
		/// </summary>
		public List<UltraTreeNode> AffectedNodes
		{
			get
			{
				return this.affectedNodes;
			}
		}
	}
}
