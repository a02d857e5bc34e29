using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.Revisions;
using System.Collections.Generic;
using Infragistics.Win.UIAutomation;
using System.Windows.Automation.Provider;
using Infragistics.Win.UIAutomation.Events;
using System.Windows.Automation;
using Infragistics.Win.AppStyling;
using System.ComponentModel;
using Infragistics.Win.UIAutomation.Stubs;
using Infragistics.Win.Notifications;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Summary description for InternalUltraWinTreeClasses.
	/// </summary>
	#region Class ColumnSettingsSettingsResolved
	internal class ColumnSettingsSettingsResolved
	{
		private UltraTreeColumnSettings columnSettings;
		
		#region Constructor
		internal ColumnSettingsSettingsResolved(UltraTreeColumnSettings columnSettings)
		{
			this.columnSettings = columnSettings;
		}
		#endregion Constructor

		#region ColumnSettings
		internal UltraTreeColumnSettings ColumnSettings
		{
			get
			{
				return this.columnSettings;
			}
		}
		#endregion ColumnSettings

		#region AutoFitColumns
		internal bool AutoFitColumns
		{
			get
			{
				if ( false == this.columnSettings.Control.IsViewStyleOutlookExpress )
					return false;

				return Infragistics.Win.UltraWinTree.AutoFitColumns.None != this.columnSettings.AutoFitColumns;
			}
		} 
		#endregion AutoFitColumns

		#region HasSeparateHeaderAreaInOutlookExpressViewStyle
		internal bool HasSeparateHeaderAreaInOutlookExpressViewStyle
		{
			get
			{
				UltraTree control = this.columnSettings.Control;

				if ( control == null || !control.IsViewStyleOutlookExpress )
					return false;

				UltraTreeColumnSet displayColumnSetOutlook =
					this.columnSettings.OutlookExpressDisplayColumnSet;

				return displayColumnSetOutlook != null
					&& NodeLayoutLabelStyle.Separate == displayColumnSetOutlook.SettingsResolved.LabelStyle
					&& NodeLayoutLabelPosition.None != displayColumnSetOutlook.SettingsResolved.LabelPosition;
			}
		}
		#endregion HasSeparateHeaderAreaInOutlookExpressViewStyle

		#region TabNavigation
		internal TabNavigation TabNavigation
		{
			get
			{
				if ( this.columnSettings.TabNavigation != TabNavigation.Default )
					return this.columnSettings.TabNavigation;

				return TabNavigation.NextControl;
			}
		}
		#endregion TabNavigation
	}
	#endregion Class ColumnSettingsSettingsResolved

	#region Class ColumnSettingsUltimateDefaults
	internal class ColumnSettingsUltimateDefaults
	{
		#region AllowCellSizing

		internal const LayoutSizing AllowCellSizing = LayoutSizing.None;

		#endregion // AllowCellSizing

		#region AllowCellSpanSizing

		internal const GridBagLayoutAllowSpanSizing AllowCellSpanSizing = GridBagLayoutAllowSpanSizing.AllowAll;

		#endregion // AllowCellSpanSizing

		#region AllowColMoving

		internal const GridBagLayoutAllowMoving AllowColMoving = GridBagLayoutAllowMoving.AllowAll;

		#endregion // AllowColMoving

		#region AllowLabelSizing

		internal const LayoutSizing AllowLabelSizing = LayoutSizing.Horizontal;

		#endregion // AllowLabelSizing

		#region AllowLabelSpanSizing

		internal const GridBagLayoutAllowSpanSizing AllowLabelSpanSizing = GridBagLayoutAllowSpanSizing.AllowAll;

		#endregion // AllowLabelSpanSizing

		#region AllowSorting

		internal const bool AllowSorting = true;

		#endregion // AllowSorting

		#region CellWrapText

		internal const bool CellWrapText = false;

		#endregion CellWrapText

		#region ColumnHeaderImageSize

		internal static readonly System.Drawing.Size ColumnHeaderImageSize = new System.Drawing.Size(16, 16);

		#endregion // ColumnHeaderImageSize

		#region ColumnHeaderWrapText

		internal const bool ColumnHeaderWrapText = false;

		#endregion ColumnHeaderWrapText

		#region LabelPosition

		internal const NodeLayoutLabelPosition LabelPosition = NodeLayoutLabelPosition.Top;

		#endregion // LabelPosition

		#region LabelStyle

		internal const NodeLayoutLabelStyle LabelStyle = NodeLayoutLabelStyle.Separate;

		#endregion // LabelStyle

		#region ShowBandNodes

		internal const ShowBandNodes ShowBandNodes = Infragistics.Win.UltraWinTree.ShowBandNodes.OnlyForSiblingBands;

		#endregion // ShowBandNodes

		#region ShowSortIndicators

		internal const bool ShowSortIndicators = true;

		#endregion // ShowSortIndicators

		#region AutoFitColumns

		internal const Infragistics.Win.UltraWinTree.AutoFitColumns AutoFitColumns = Infragistics.Win.UltraWinTree.AutoFitColumns.None;

		#endregion // AutoFitColumns
		
		#region BorderStyleCell

		internal const UIElementBorderStyle BorderStyleCell = UIElementBorderStyle.Raised;

		#endregion BorderStyleCell

		#region BorderStyleColumnHeader

		internal const UIElementBorderStyle BorderStyleColumnHeader = UIElementBorderStyle.RaisedSoft;

		#endregion BorderStyleColumnHeader

		#region HeaderStyleStandard

		internal const HeaderStyle HeaderStyleStandard = HeaderStyle.XPThemed;

		#endregion // HeaderStyleStandard

		#region HeaderStyleWindowsVista

		internal const HeaderStyle HeaderStyleWindowsVista = HeaderStyle.WindowsVista;

		#endregion // HeaderStyleWindowsVista

		#region ColumnAutoSizeMode

		internal const Infragistics.Win.UltraWinTree.ColumnAutoSizeMode ColumnAutoSizeMode = Infragistics.Win.UltraWinTree.ColumnAutoSizeMode.VisibleNodes;

		#endregion // ColumnAutoSizeMode

		#region CellClickAction

		internal const Infragistics.Win.UltraWinTree.CellClickAction CellClickAction = Infragistics.Win.UltraWinTree.CellClickAction.SelectNodeOnly;

		#endregion // CellClickAction

		#region AllowCellEdit

		internal const Infragistics.Win.UltraWinTree.AllowCellEdit AllowCellEdit = Infragistics.Win.UltraWinTree.AllowCellEdit.ActivateOnly;

		#endregion // AllowCellEdit

		#region TipStyleCell

		internal const Infragistics.Win.UltraWinTree.TipStyleCell TipStyleCell = Infragistics.Win.UltraWinTree.TipStyleCell.Hide;

		#endregion // TipStyleCell
	}
	#endregion Class ColumnSettingsUltimateDefaults

	#region EmbeddableEditorManager class.

	/// <summary>
	/// Manages lightweight editors used for loose elements.
	/// </summary>
	internal class EmbeddableEditorManager
	{
		private UltraTreeColumnSettings columnSettings = null;

		// Editors created by demand.
		//
		private EditorWithText editorWithText = null;
		private EditorWithCombo editorWithCombo = null;
		private DateTimeEditor dateTimeEditor = null;
		private CheckEditor checkEditor = null;
		private ColorPickerEditor colorPickerEditor = null;
		private EmbeddableImageRenderer imageRenderer = null;

		#region Constructor

		internal EmbeddableEditorManager(UltraTreeColumnSettings columnSettings)
		{
			this.columnSettings = columnSettings;
		}

		#endregion Constructor
		
		#region OnDispose

		internal void OnDispose()
		{
			if (this.editorWithText != null)
			{
				this.editorWithText.Dispose();
				this.editorWithText = null;
			}

			if (this.editorWithCombo != null)
			{
				this.editorWithCombo.Dispose();
				this.editorWithCombo = null;
			}

			if (this.dateTimeEditor != null)
			{
				dateTimeEditor.Dispose();
				this.dateTimeEditor = null;
			}

			if (this.checkEditor != null)
			{
				this.checkEditor.Dispose();
				this.checkEditor = null;
			}

			if (this.colorPickerEditor != null)
			{
				this.colorPickerEditor.Dispose();
				this.colorPickerEditor = null;
			}

			if (this.imageRenderer != null)
			{
				this.imageRenderer.Dispose();
				this.imageRenderer = null;
			}
		}

		#endregion OnDispose

		#region GetEditor

		
			/// <summary>
			/// Returns edit object base on the column required.
			/// </summary>
			/// <param name="column">Column for which looking for a suitable editor.</param>
			/// <returns>Editor found.</returns>
			public EmbeddableEditorBase GetEditor(UltraTreeNodeColumn column)
			{
				if (column == null)
					throw new ArgumentNullException("column");

				// Get a lightweight editor, assuming that the text editor is the default
				// which is good for most columns.
				//
				if (!column.HasAllowCellEditPropertyBeenSet)
					return this.EditorWithText;

				EmbeddableEditorBase editorBase = null;

				Type cellValueType = column.DataType;

				if (cellValueType == typeof(System.DateTime) )
					editorBase = this.DateTimeEditor;
				else if (cellValueType == typeof( System.Drawing.Color ) )
					editorBase = this.ColorPickerEditor;
				else if (cellValueType == typeof(bool) || cellValueType == typeof(CheckState))
					editorBase = this.CheckEditor;
				else if (cellValueType == typeof(Image) || cellValueType.IsSubclassOf(typeof(Image)))
					editorBase = this.ImageRenderer;

				if (editorBase == null)
				{
					if (column.ValueList != null)
						editorBase = this.EditorWithCombo;
					else
						editorBase = this.EditorWithText;
				}

				return editorBase;
			}
		#endregion GetEditor

		#region EditorWithText

		public EditorWithText EditorWithText
		{
			get
			{
				if (this.editorWithText == null)
					this.editorWithText = new EditorWithText();

				return this.editorWithText;
			}
		}

		#endregion EditorWithText

		#region EditorWithCombo

		public EditorWithCombo EditorWithCombo
		{
			get
			{
				if (this.editorWithCombo == null)
					this.editorWithCombo = new EditorWithCombo();

				return this.editorWithCombo;
			}
		}

		#endregion EditorWithCombo

		#region DateTimeEditor

		public DateTimeEditor DateTimeEditor
		{
			get
			{
				if (this.dateTimeEditor == null)
					this.dateTimeEditor = new DateTimeEditor();

				return this.dateTimeEditor;
			}
		}

		#endregion DateTimeEditor

		#region CheckEditor

		public CheckEditor CheckEditor
		{
			get
			{
				if (this.checkEditor == null)
				{
					this.checkEditor = new CheckEditor();
					// for multi cell operations to compare
					this.checkEditor.CheckAlign = ContentAlignment.MiddleCenter;
				}

				return this.checkEditor;
			}
		}

		#endregion CheckEditor

		#region ColorPickerEditor

		public ColorPickerEditor ColorPickerEditor
		{
			get
			{
				if (this.colorPickerEditor == null)
					this.colorPickerEditor = new ColorPickerEditor();

				return this.colorPickerEditor;
			}
		}

		#endregion ColorPickerEditor

		#region ImageRenderer

		public EmbeddableImageRenderer ImageRenderer
		{
			get
			{
				if (this.imageRenderer == null)
					this.imageRenderer = new EmbeddableImageRenderer();

				return this.imageRenderer;
			}
		}

		#endregion ImageRenderer
	}
	#endregion EmbeddableEditorManager class.

	#region LabelEditNode

	/// <summary>
	/// Used as an edit textbox for the node.
	/// </summary>
	internal class LabelEditNode : LabelEditNodeBase,
		Infragistics.Win.UIAutomation.IProvideUIAutomation
	{
		#region Class Members

		private LabelEditNodeUIAProviderStub uiAutomationProviderStub;

		#endregion Class Members

		#region IProvideUIAutomation

		/// <summary>
		/// Returns a <see cref="UIAProviderStub"/> that provides an IRawElementProviderFragment implementation that represents this node for exposure
		/// to UIAutomation and accessibility aids.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		public IRawElementProviderFragment UIAutomationProvider
		{
			get
			{
				if (!UltraControlBase.UIAutomationForCodedUITestingEnabled)
					return null;

				if (this.uiAutomationProviderStub == null)
					this.uiAutomationProviderStub = this.CreateUIAutomationProvider(this);

				return this.uiAutomationProviderStub.Provider;
			}
		}

		#endregion //IProvideUIAutomation

		#region OnParentChanged

		/// <summary>
		/// Raises the <see cref="Control.ParentChanged"/> event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);

			if (this.Parent != null)
				this.Name = string.Format("{0}_LabelEditNode", this.Parent.Name);
		}

		#endregion //OnParentChanged

		#region CreateUIAutomationProvider
		/// <summary>
		/// Factory method to create the appropriate UIAProviderStub. Do not call directly. Derived controls should override this method to
		/// use their own derived UIAProviderStub classes, if necessary.
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		public virtual LabelEditNodeUIAProviderStub CreateUIAutomationProvider(object context)
		{
			return new LabelEditNodeUIAProviderStub(this);
		}
		#endregion //CreateUIAutomationProvider	
    
		#region LabelEditNodeUIAProviderStub Class

		/// <summary>
		/// Implements a <see cref="UIAProviderStub"/> to provide an <see cref="IRawElementProviderFragment"/> that represents the labeledit control.
		/// </summary>
		/// <seealso cref="LabelEditNode"/>
		/// <seealso cref="LabelEditNode.UIAutomationProvider"/>
		public class LabelEditNodeUIAProviderStub : Infragistics.Win.UIAutomation.Stubs.FragmentRootUIAProviderStub,
			System.Windows.Automation.Provider.IValueProvider
		{
			#region Constructor

			/// <summary>
			/// Constructor. Do not call directly.
			/// </summary>
			/// <param name="textBox"></param>
			public LabelEditNodeUIAProviderStub(LabelEditNode textBox) : base(textBox)
			{
				if (textBox == null)
					throw new ArgumentNullException("textBox");

				this.HookTextBoxEvents(true);
			}

			#endregion //Constructor

			#region Base overrides

			// Properties
			//
			/// <summary>
			/// Returns the LabelEditNode to which this provider pertains.
			/// </summary>
			public LabelEditNode TextBox
			{
				get { return this.Context as LabelEditNode; }
			}

			#region HookTextBoxEvents

			private void HookTextBoxEvents(bool hook)
			{
				if (hook)
				{
					this.TextBox.TextChanged += new EventHandler(TextBox_TextChanged);
					this.TextBox.Disposed += new EventHandler(TextBox_Disposed);
				}
				else
				{
					this.TextBox.TextChanged -= new EventHandler(TextBox_TextChanged);
					this.TextBox.Disposed -= new EventHandler(TextBox_Disposed);
				}
			}

			#endregion //HookTextBoxEvents	
    
			#endregion //Base overrides

			#region IRawElementProviderFragment interface Implementations

			#region ElementProviderFromPoint
			/// <summary>
			/// Used by UI Automation to get the IRawElementProviderFragment for the fragment (or any child fragment) that is at the specified client point.
			/// </summary>
			/// <param name="clientPoint">Specifies the location within the container where the search is made.</param>
			/// <returns>An IRawElementProviderFragment reference if a fragment is found at the specified location; otherwise, nothing.</returns>
			/// <remarks>The point is assumed to be in client coordinates i.e. relative to the origin of the fragment. </remarks>
			/// <seealso cref="IRawElementProviderFragment.ElementProviderFromPoint"/>
			public override IRawElementProviderFragment ElementProviderFromPoint(Point clientPoint)
			{
				return null;
			}

			#endregion //ElementProviderFromPoint	
    
			#region GetBoundingRectangle
			/// <summary>
			/// Retrieves a System.Windows.Rect structure that specifies the element the control. Do not call directly.
			/// </summary>
			/// <returns>A System.Windows.Rect structure.</returns>
			/// <remarks>
			/// <p class="body">A RawElementProviderFragment-based automation peer returns a System.Windows.Rect structure that specifies the element's bounding rectangle. 
			/// If the peer represents an element that might be partially or completely occluded by overlapping elements, that 
			/// peer's bounding rectangle coordinates will not account for any overlapping elements. It is important 
			/// that an automation peer provides meaningful coordinates for its bounding rectangle. For example, coordinates 
			/// such as -1 should be returned only by elements that do not have a visual representation, such as UIA_GroupControlTypeId.</p>
			/// </remarks>
			/// <seealso cref="IRawElementProviderFragment.BoundingRectangle"/>
			public override Rectangle GetBoundingRectangle()
			{
				var control = this.TextBox;

				if (control != null && !control.Disposing && !control.IsDisposed)
					return control.Parent.RectangleToScreen(control.Bounds);
				else				
					return Rectangle.Empty;
			}

			#endregion //GetBoundingRectangle	
    
			#region GetControlType

			/// <summary>
			/// Used by UI Automation to get the programmatic name of the control.
			/// </summary>
			/// <returns>The programmatic name of the control. The associated property identifier is AutomationElementIdentifiers.ControlTypeProperty.</returns>
			/// <seealso cref="IRawElementProviderFragment.GetPropertyValue"/>
			public override ControlType GetControlType()
			{
				return ControlType.Edit;
			}

			#endregion //GetControlType	
    
			#region GetFragmentRoot

			/// <summary>
			/// Used by UI Automation to get the root element of this fragment. Do not call directly.
			/// </summary>
			/// <returns>Returns an <see cref="IRawElementProviderFragmentRoot"/> that represents the root of this fragment.</returns>
			/// <seealso cref="IRawElementProviderFragment.FragmentRoot"/>
			public override IRawElementProviderFragmentRoot GetFragmentRoot()
			{
				return (IRawElementProviderFragmentRoot)this.Provider;
			}

			#endregion //GetFragmentRoot	

			#region GetIsContentElement
			/// <summary>
			/// Used by UI Automation to determine if the provider represents a content element that is relevant to the UIA client. Do not call directly.
			/// </summary>
			/// <returns>True if the control is relevant to the UIA client.</returns>
			/// <seealso cref="IRawElementProviderFragment.GetPropertyValue"/>
			protected override bool GetIsContentElement()
			{
				return true;
			}

			#endregion //GetIsContentElement	
    
			#region GetIsControlElement
			/// <summary>
			/// Used by UI Automation to determine if the provider represents a control element that is meaningful for the UIA client.
			/// </summary>
			/// <returns>True if the control is meaningful to the UIA client.</returns>
			/// <seealso cref="IRawElementProviderFragment.GetPropertyValue"/>
			protected override bool GetIsControlElement()
			{
				return true;
			}

			#endregion //GetIsControlElement
    
			#region GetIsEnabled
			/// <summary>
			/// Returns a Boolean value that indicates whether the element can accept user interaction. Do not call directly.
			/// </summary>
			/// <returns>True if the element is enabled, false otherwise.</returns>
			protected override bool GetIsEnabled()
			{
				return this.TextBox.Enabled;
			}

			#endregion //GetIsEnabled
    
			#region GetIsKeyboardFocusable

			/// <summary>
			/// Used by UI Automation to determine if the provider represents a control that can accept keyboard focus.
			/// </summary>
			/// <returns>True if the control can accept keyboard focus.</returns>
			protected override bool GetIsKeyboardFocusable()
			{
				return this.TextBox.CanFocus;
			}

			#endregion //GetIsKeyboardFocusable
			
			#region GetIsPassword
			/// <summary>
			/// Returns a Boolean value that specifies whether the element contains sensitive content.
			/// </summary>
			/// <returns>True if the element contains sensitive content, false otherwise.</returns>
			/// <remarks>If an element is a password control, UI Automation prevents remote users and assistive technology products from accessing the value of the element.</remarks>
			/// <seealso cref="IRawElementProviderFragment.IsPassword"/>
			public override bool GetIsPassword()
			{
				var textBox = this.TextBox;
				return 0 != textBox.PasswordChar;
			}

			#endregion //GetIsPassword	
    
			#region GetMarshallingControl
			/// <summary>
			/// Returns the control that should be used as the marshalling object. Do not call directly.
			/// </summary>
			/// <returns></returns>
			protected override Control GetMarshallingControl()
			{
				return this.TextBox;
			}

			#endregion //GetMarshallingControl	
    
			#region GetParent
			/// <summary>
			/// Used by UI Automation to get the parent of this fragment. Do not call directly.
			/// </summary>
			/// <returns>An IRawElementProviderFragment interface that represents the parent of this fragment, or nothing if there is no parent.</returns>
			/// <seealso cref="IRawElementProviderFragment.FragmentRoot"/>
			public override IRawElementProviderFragment GetParent()
			{
				// this peer does not have a parent
				return null;
			}

			#endregion //GetParent	

			#endregion //IRawElementProviderFragment interface Implementations

			#region Events

			#region TextBox_Disposed
			private void TextBox_Disposed(object sender, EventArgs e)
			{
				// Unhook from any events to avoid problems with the object being GC'ed
				// after the peer maintains the only reference to it since the peers stick around after the
				// control is disposed and is re-attached to another control if another control with the same ID is created
				// after its disposal.
				//
				this.HookTextBoxEvents(false);
			}
			#endregion //TextBox_Disposed	
    
			#region TextBox_TextChanged
			private void TextBox_TextChanged(object sender, EventArgs e)
			{
				// raise the ValuePropery Changed
				Infragistics.Win.UIAutomation.Utilities.RaiseAutomationPropertyChangedEvent(
					this.Provider,
					AutomationPropertyIds.AutomationPropertyId_ValueValue,
					null,
					this.TextBox.Text );
			}
			#endregion //TextBox_TextChanged	
    
			#endregion //Events

			#region IValueProvider Implementation

			bool System.Windows.Automation.Provider.IValueProvider.IsReadOnly
			{
				get { return this.TextBox.ReadOnly; }
			}

			void System.Windows.Automation.Provider.IValueProvider.SetValue(string value)
			{
				this.TextBox.Text = value;
			}

			string System.Windows.Automation.Provider.IValueProvider.Value
			{
				get { return this.TextBox.Text; }
			}

			#endregion //IValueProvider Implementation
		}

		#endregion //LabelEditNodeUIAProviderStub Class	
    
		#region Private/Internal Methods

		const int VK_ESCAPE = 0x1b;
		const int VK_ENTER = 0x0d;


		const int WM_KEYDOWN = 0x0100;
		const int WM_KEYUP = 0x0101;
		const int WM_CHAR = 0x0102;

		const int WM_GETOBJECT = 0x003D;
		const long UiaRootObjectId = -25;

		char lastProcessedDialogKeyChar;

		#endregion //Private/Internal Methods

		#region Constructor

		internal LabelEditNode(UltraTree control)
			: base(control)
		{
		}

		#endregion Constructor

		#region ProcessDialogKey

		protected override bool ProcessDialogKey(Keys keyData)
		{
			if (this.Active)
			{
				if (keyData == Keys.Tab || keyData == (Keys.Shift | Keys.Tab))
				{
					UltraTreeNode node = this.Node;
					if (node != null)
					{
						node.EndEdit(false);
						if (node.IsEditing)
						{
							return true;
						}
					}
				}

			}

			return base.ProcessDialogKey(keyData);
		}

		#endregion //ProcessDialogKey

		#region ProcessKeyMessage

		protected override bool ProcessKeyMessage(ref Message msg)
		{
			bool processed = false;
			switch (msg.Msg)
			{
				case LabelEditNode.WM_KEYDOWN:
				case LabelEditNode.WM_KEYUP:
				case LabelEditNode.WM_CHAR:
					if (msg.Msg == LabelEditNode.WM_KEYDOWN)
					{
						this.lastProcessedDialogKeyChar = '\0';
						Keys keyData = Keys.None;

						if (!this.GetKeyDataFromIntPtr(msg.WParam, out keyData))
						{
							return base.ProcessKeyMessage(ref msg);
						}

						if (this.ShouldProcessDialogKey(keyData) &&
							this.ProcessDialogKey(keyData))
						{
							this.lastProcessedDialogKeyChar = (char)(int)msg.WParam;
							return true;
						}

						processed = ProcessKeyPreview(ref msg);
						if (!processed)
						{
							OnKeyDown(CreateKeyEventArgs(keyData));
						}
						return true;
					}
					else if (msg.Msg == LabelEditNode.WM_CHAR)
					{
						char keyChar = '\0';

						if (!this.GetCharFromIntPtr(msg.WParam, out keyChar))
						{
							return base.ProcessKeyMessage(ref msg);
						}

						if (this.lastProcessedDialogKeyChar == keyChar)
						{
							this.lastProcessedDialogKeyChar = '\0';
							// once we've processed the key down we need to
							// swallow the keypress or it will be resent to us
							return true;
						}

						this.lastProcessedDialogKeyChar = '\0';
						processed = this.ProcessKeyPreview(ref msg);
						if (!processed)
						{
							OnKeyPress(new KeyPressEventArgs(keyChar));
						}
						return true;
					}
					else if (msg.Msg == LabelEditNode.WM_KEYUP)
					{
						this.lastProcessedDialogKeyChar = '\0';
						Keys keyData = Keys.None;

						if (!this.GetKeyDataFromIntPtr(msg.WParam, out keyData))
						{
							return base.ProcessKeyMessage(ref msg);
						}

						processed = this.ProcessKeyPreview(ref msg);
						if (!processed)
						{
							OnKeyUp(this.CreateKeyEventArgs(keyData));
						}
						return true;

					}
					break;
			}
			return base.ProcessKeyMessage(ref msg);
		}

		#endregion //ProcessKeyMessage	

		#region GetKeyDataFromIntPtr
		private bool GetKeyDataFromIntPtr(IntPtr val, out Keys keyData)
		{
			if (val == new IntPtr(LabelEditNode.VK_ESCAPE))
			{
				keyData = Keys.Escape;

				return this.UsesInputKey(keyData);
			}
			else if (val == new IntPtr(LabelEditNode.VK_ENTER))
			{
				keyData = Keys.Enter;

				return this.UsesInputKey(keyData);
			}

			keyData = Keys.None;
			return false;
		}
		#endregion //GetKeyDataFromIntPtr

		#region GetCharFromIntPtr
		private bool GetCharFromIntPtr(IntPtr val, out char keyChar)
		{
			if (val == new IntPtr(LabelEditNode.VK_ESCAPE) ||
				val == new IntPtr(LabelEditNode.VK_ENTER))
			{

				Keys keyData = Keys.None;

				if (!GetKeyDataFromIntPtr(val, out keyData))
				{
					keyChar = '\0';
					return false;
				}

				keyChar = (char)(int)val;
				return true;
			}


			keyChar = '\0';
			return false;
		}
		#endregion //GetCharFromIntPtr

		#region CreateKeyEventArgs
		private KeyEventArgs CreateKeyEventArgs(Keys keyData)
		{
			keyData |= Control.ModifierKeys & Keys.Control;
			keyData |= Control.ModifierKeys & Keys.Shift;
			keyData |= Control.ModifierKeys & Keys.Alt;

			return new KeyEventArgs(keyData);
		}
		#endregion //CreateKeyEventArgs

		#region IsKeyPressOrNavigationalKey
		private bool IsNavigationalKey(Keys keyData)
		{
			if (keyData == Keys.Tab ||
				keyData == Keys.None ||
				keyData == Keys.Right ||
				keyData == Keys.Left)
				return true;
			return false;
		}
		#endregion //IsKeyPressOrNavigationalKey

		#region ShouldProcessDialogKey
		private bool ShouldProcessDialogKey(Keys keyData)
		{
			if (this.owner == null)
				return !IsNavigationalKey(keyData);

			return owner.ShouldProcessDialogKey(keyData);
		}
		#endregion //ShouldProcessDialogKey

		#region Overrides

		#region WndProc
		/// <summary>
		/// <see cref="Control.WndProc"/>
		/// </summary>
		/// <param name="m">The Windows Message to process</param>
		protected override void WndProc(ref Message m)
		{

			int msg = m.Msg;
			if (msg == LabelEditNode.WM_GETOBJECT)
			{
				if (m.LParam.ToInt64() == LabelEditNode.UiaRootObjectId)
				{
                    IRawElementProviderFragment wrapper = this.UIAutomationProvider;

                    if (wrapper != null)
					{
						// Should call this first to ensure that automation structure is built at the right moment.
						Infragistics.Win.UIAutomation.Utilities.VerifyAutomationCache();

						m.Result = AutomationInteropProvider.ReturnRawElementProvider(m.HWnd, m.WParam, m.LParam, wrapper as IRawElementProviderSimple);
						return;
					}
				}
			}
			base.WndProc(ref m);
		}
		#endregion // WndProc 
    
		#endregion //Overrides
	
	}
	#endregion LabelEditNode

	#region NodeNotificationBadgeSettingsResolved
	internal class NodeNotificationBadgeSettingsResolved : NotificationBadgeSettingsResolved
	{
		UltraTreeNode node;

		internal NodeNotificationBadgeSettingsResolved(UltraTreeNode node)
			: base(node)
		{
			this.node = node;
		}

		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				foreach (INotificationBadgeSettingsOwner o in GetOverrides())
				{
					if (o.HasNotificationBadgeSettings && o.NotificationBadgeSettings.BorderStyle != UIElementBorderStyle.Default)
					{
						return o.NotificationBadgeSettings.BorderStyle;
					}
				}

				return DefaultBorderStyle;
			}
		}

		public override DefaultableBoolean DisplayShadow
		{
			get
			{
				foreach (INotificationBadgeSettingsOwner o in GetOverrides())
				{
					if (o.HasNotificationBadgeSettings && o.NotificationBadgeSettings.DisplayShadow != DefaultableBoolean.Default)
					{
						return o.NotificationBadgeSettings.DisplayShadow;
					}
				}

				return DefaultDisplayShadow;
			}
		}

		public override DisplayArea PreferredDisplayArea
		{
			get
			{
				foreach (INotificationBadgeSettingsOwner o in GetOverrides())
				{
					if (o.HasNotificationBadgeSettings && o.NotificationBadgeSettings.PreferredDisplayArea != DisplayArea.Default)
					{
						return o.NotificationBadgeSettings.PreferredDisplayArea;
					}
				}

				return DefaultPreferredDisplayArea;
			}
		}

		public override DisplayPosition PreferredDisplayPosition
		{
			get
			{
				foreach (INotificationBadgeSettingsOwner o in GetOverrides())
				{
					if (o.HasNotificationBadgeSettings && o.NotificationBadgeSettings.PreferredDisplayPosition != DisplayPosition.Default)
					{
						return o.NotificationBadgeSettings.PreferredDisplayPosition;
					}
				}

				return DefaultPreferredDisplayPosition;
			}
		}

		public override NotificationBadgeVisibility Visibility
		{
			get
			{
				foreach (INotificationBadgeSettingsOwner o in GetOverrides())
				{
					if (o.HasNotificationBadgeSettings && o.NotificationBadgeSettings.Visibility != NotificationBadgeVisibility.Default)
					{
						return o.NotificationBadgeSettings.Visibility;
					}
				}

				return DefaultVisibility;
			}
		}

		public override void ResolveAppearance(ref AppearanceData target, ref AppearancePropFlags flags)
		{
			UIRole role = UIRole;
			if (this.node.Control == null)
				return;

			ComponentRole componentRole = this.node.Control.ComponentRole;
			ResolutionOrderInfo order = componentRole.GetResolutionOrderInfo();

			// Apply the state specific role appearance first if the control 
			// implements ISupportStyleAfterControlInfo and is before control info.
			// since at this point we are resolving the ControlInfo but the control info 
			// consists of the NotificationBadgeSettings and the Override from this control.
			if (order.UseStyleBefore)
				role.ResolveAppearance(ref target, ref flags, RoleState.Normal);

			if (order.UseControlInfo && flags != AppearancePropFlags.None)
			{
				foreach (Override o in GetOverrides())
				{
					ResolveAppearanceForOwner(o, ref target, ref flags);
					if (flags == AppearancePropFlags.None)
						return;
				}
			}
			
			if ( order.UseStyleAfter && flags != AppearancePropFlags.None )
				role.ResolveAppearance(ref target, ref flags, RoleState.Normal);

			if (flags != AppearancePropFlags.None)
				MergeDefaultAppearance(ref target, ref flags);
		}

		private List<Override> GetOverrides()
		{
			List<Override> list = new List<Override>();

			if (node.HasOverride)
				list.Add(node.Override);

			TreeNodesCollection parentNodesCollection = node.ParentNodesCollection;
			if (parentNodesCollection != null && parentNodesCollection.HasOverride)
				list.Add(parentNodesCollection.Override);

			UltraTree tree = node.Control;
			if (tree != null)
			{
				if (tree.HasNodeLevelOverride(node.Level))
					list.Add(tree.NodeLevelOverrides[node.Level]);

				if (tree.HasOverride)
					list.Add(tree.Override);
			}

			return list;
		}
	}
	#endregion NodeNotificationBadgeSettingsResolved
}
