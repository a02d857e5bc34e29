#region Using directives
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;
#endregion // Using directives

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The cell of an <see cref="UltraTreeNode"/> for an <see cref="UltraTreeNodeColumn"/>. Its value is
	/// held by the node (see <see cref="UltraTreeNode.GetCellValue"/>); the cell holds the cell-specific
	/// settings (appearance, editor, whether it can be edited).
	/// </summary>
	[Serializable()]
	public class UltraTreeNodeCell : SubObjectBase, ISerializable, IDeserializationCallback
	{
		#region Private Members

		private UltraTreeNode node = null;
		private UltraTreeNodeColumn column = null;

		private AppearanceHolder appearanceHolder = null;
		private AllowCellEdit allowEdit = AllowCellEdit.Default;
		private EmbeddableEditorBase editor = null;
		private Component editorComponent = null;
		private object editorContext = null;

		private AccessibleObject accessibilityObject = null;
		private CellUiaProviderStub uiaProviderStub = null;
		private CellHeaderUiaProviderStub headerUiaProviderStub = null;

		#endregion // Private Members

		#region Constructors

		/// <summary>
		/// Creates the cell of the specified node for the specified column.
		/// </summary>
		internal UltraTreeNodeCell( UltraTreeNode node, UltraTreeNodeColumn column )
		{
			this.node = node;
			this.column = column;
		}

		/// <summary>
		/// Constructor used for deserialization.
		/// </summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">Serialization context</param>
		protected UltraTreeNodeCell( SerializationInfo info, StreamingContext context )
		{
			SerializationInfoEnumerator e = info.GetEnumerator( );

			while ( e.MoveNext( ) )
			{
				SerializationEntry entry = e.Current;

				switch ( entry.Name )
				{
					case "Column":
						this.column = (UltraTreeNodeColumn)Utils.DeserializeProperty( entry, typeof( UltraTreeNodeColumn ), null );
						break;
					case "Appearance":
						this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;
					case "AllowEdit":
						this.allowEdit = (AllowCellEdit)Utils.DeserializeProperty( entry, typeof( AllowCellEdit ), this.allowEdit );
						break;
					case "Tag":
						this.DeserializeTag( info, "Tag" );
						break;
				}
			}
		}

		#endregion // Constructors

		#region Properties

		#region Node / Column / Control

		/// <summary>
		/// Returns the node the cell belongs to.
		/// </summary>
		[Browsable( false )]
		public UltraTreeNode Node
		{
			get { return this.node; }
		}

		/// <summary>
		/// Returns the column of the cell.
		/// </summary>
		[Browsable( false )]
		public UltraTreeNodeColumn Column
		{
			get { return this.column; }
		}

		/// <summary>
		/// Returns the tree the cell's node belongs to.
		/// </summary>
		[Browsable( false )]
		public UltraTree Control
		{
			get { return null != this.node ? this.node.Control : null; }
		}

		#endregion // Node / Column / Control

		#region Value / Text

		/// <summary>
		/// Returns or sets the value of the cell. The value is stored by the node (or the bound list object).
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public object Value
		{
			get { return this.node.GetCellValue( this.column ); }
			set { this.node.SetCellValue( this.column, value ); }
		}

		/// <summary>
		/// Returns the text displayed in the cell.
		/// </summary>
		[Browsable( false )]
		public string Text
		{
			get { return this.node.GetCellText( this.column ); }
		}

		#endregion // Value / Text

		#region Appearance

		/// <summary>
		/// Returns or sets the appearance of the cell.
		/// </summary>
		[LocalizedCategory( "LC_Appearance" )]
		public AppearanceBase Appearance
		{
			get
			{
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder( );
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				UltraTree tree = this.Control;
				if ( null == this.appearanceHolder.Collection && null != tree )
					this.appearanceHolder.Collection = tree.Appearances;

				return this.appearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder( );
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( value != this.appearanceHolder.Appearance )
				{
					this.appearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.Appearance );
				}
			}
		}

		/// <summary>
		/// Returns true if an appearance has been set on the cell.
		/// </summary>
		[Browsable( false )]
		public bool HasAppearance
		{
			get { return null != this.appearanceHolder && this.appearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns true if the appearance should be serialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeAppearance( )
		{
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Clears the appearance of the cell.
		/// </summary>
		public void ResetAppearance( )
		{
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.Appearance );
			}
		}

		#endregion // Appearance

		#region AllowEdit

		/// <summary>
		/// Determines whether the cell can be edited. Default resolves through the column, column set and control.
		/// </summary>
		[LocalizedCategory( "LC_Behavior" )]
		public AllowCellEdit AllowEdit
		{
			get { return this.allowEdit; }
			set
			{
				if ( value != this.allowEdit )
				{
					if ( ! Enum.IsDefined( typeof( AllowCellEdit ), value ) )
						throw new InvalidEnumArgumentException( "AllowEdit", (int)value, typeof( AllowCellEdit ) );

					this.allowEdit = value;
					this.NotifyPropChange( PropertyIds.AllowEdit );
				}
			}
		}

		/// <summary>
		/// Returns true if the AllowEdit property is set.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeAllowEdit( )
		{
			return AllowCellEdit.Default != this.allowEdit;
		}

		/// <summary>
		/// Resets the AllowEdit property to Default.
		/// </summary>
		public void ResetAllowEdit( )
		{
			this.AllowEdit = AllowCellEdit.Default;
		}

		#endregion // AllowEdit

		#region Editor / EditorComponent / EditorResolved

		/// <summary>
		/// Returns or sets the editor used by this cell. When null, the column's editor is used.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public EmbeddableEditorBase Editor
		{
			get { return this.editor; }
			set
			{
				if ( value != this.editor )
				{
					this.editor = value;
					this.NotifyPropChange( PropertyIds.Editor );
				}
			}
		}

		/// <summary>
		/// Returns or sets a component that provides the editor of this cell.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Component EditorComponent
		{
			get { return this.editorComponent; }
			set
			{
				if ( value != this.editorComponent )
				{
					if ( null != value && ! ( value is IProvidesEmbeddableEditor ) )
						throw new ArgumentException( SR.GetString( "LER_Exception_ComponentMustImplementIProvidesEmbeddableEditor" ) );

					this.editorComponent = value;
					this.NotifyPropChange( PropertyIds.EditorComponent );
				}
			}
		}

		/// <summary>
		/// Returns the editor actually used by the cell.
		/// </summary>
		[Browsable( false )]
		public EmbeddableEditorBase EditorResolved
		{
			get { return this.column.SettingsResolved.GetEditor( this ); }
		}

		/// <summary>
		/// Information the editor stores for the cell between uses.
		/// </summary>
		internal object EditorContext
		{
			get { return this.editorContext; }
			set { this.editorContext = value; }
		}

		#endregion // Editor / EditorComponent / EditorResolved

		#region IsActive / IsInEditMode

		/// <summary>
		/// Returns true if this is the active cell of the tree.
		/// </summary>
		[Browsable( false )]
		public bool IsActive
		{
			get
			{
				UltraTree tree = this.Control;
				return null != tree && tree.IsActiveCell( this.node, this.column );
			}
		}

		/// <summary>
		/// Returns true if the cell is being edited.
		/// </summary>
		[Browsable( false )]
		public bool IsInEditMode
		{
			get
			{
				UltraTree tree = this.Control;
				return null != tree && this.IsActive && tree.IsCellInEditMode;
			}
		}

		#endregion // IsActive / IsInEditMode

		#region AccessibilityObject

		/// <summary>
		/// Returns the accessible object of the cell.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public AccessibleObject AccessibilityObject
		{
			get
			{
				if ( null == this.accessibilityObject )
				{
					UltraTree tree = this.Control;

					if ( null != tree )
						this.accessibilityObject = tree.CreateCellAccessibilityInstance( this );
				}

				return this.accessibilityObject;
			}
		}

		#endregion // AccessibilityObject

		#endregion // Properties

		#region Methods

		#region Activate / BeginEdit / EndEdit

		/// <summary>
		/// Makes this cell the active cell of the tree.
		/// </summary>
		/// <returns>True if the cell became the active cell.</returns>
		public bool Activate( )
		{
			return this.node.ActivateCell( this.column );
		}

		/// <summary>
		/// Activates the cell and puts it into edit mode.
		/// </summary>
		/// <returns>True if the cell entered edit mode.</returns>
		public bool BeginEdit( )
		{
			return this.node.BeginCellEdit( this.column );
		}

		/// <summary>
		/// Ends the editing of the cell.
		/// </summary>
		/// <param name="cancel">True to discard the edited value.</param>
		/// <returns>True if the cell left edit mode.</returns>
		public bool EndEdit( bool cancel )
		{
			if ( ! this.IsInEditMode )
				return true;

			return this.node.EndCellEdit( cancel );
		}

		#endregion // Activate / BeginEdit / EndEdit

		#region ShouldSerialize / Reset

		/// <summary>
		/// Returns true if any property of the cell needs to be serialized.
		/// </summary>
		public bool ShouldSerialize( )
		{
			return this.ShouldSerializeAppearance( ) || this.ShouldSerializeAllowEdit( ) || this.ShouldSerializeTag( );
		}

		/// <summary>
		/// Resets the properties of the cell to their defaults.
		/// </summary>
		public void Reset( )
		{
			this.ResetAppearance( );
			this.ResetAllowEdit( );
			this.ResetTag( );
		}

		#endregion // ShouldSerialize / Reset

		#region ToString

		/// <summary>
		/// Returns the text of the cell.
		/// </summary>
		public override string ToString( )
		{
			if ( null == this.node || null == this.column )
				return string.Empty;

			object value = this.node.GetCellValue( this.column );
			return null != value ? value.ToString( ) : string.Empty;
		}

		#endregion // ToString

		#region Internal

		internal void InitNode( UltraTreeNode node )
		{
			this.node = node;
		}

		internal void InitColumn( UltraTreeNodeColumn column )
		{
			this.column = column;
		}

		internal CellUiaProviderStub GetUiaProviderStub( )
		{
			if ( null == this.uiaProviderStub )
				this.uiaProviderStub = new CellUiaProviderStub( this );

			return this.uiaProviderStub;
		}

		internal FragmentUIAProviderStub GetColumnHeaderUiaProviderStub( bool createIfNeeded )
		{
			if ( null == this.headerUiaProviderStub && createIfNeeded )
				this.headerUiaProviderStub = new CellHeaderUiaProviderStub( this );

			return this.headerUiaProviderStub;
		}

		#endregion // Internal

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when the cell's appearance changes.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if ( null != this.appearanceHolder && propChange.Source == (object)this.appearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.Appearance, propChange );
			else
				this.NotifyPropChange( propChange.PropId, propChange );
		}

		#endregion // OnSubObjectPropChanged

		#region OnDispose

		/// <summary>
		/// Unhooks from the appearance.
		/// </summary>
		protected override void OnDispose( )
		{
			if ( null != this.appearanceHolder )
			{
				this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearanceHolder = null;
			}

			this.accessibilityObject = null;
			this.uiaProviderStub = null;
			this.headerUiaProviderStub = null;
		}

		#endregion // OnDispose

		#endregion // Methods

		#region ISerializable Members

		[SecurityPermissionAttribute( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			Utils.SerializeProperty( info, "Column", this.column );

			if ( this.ShouldSerializeAppearance( ) )
				Utils.SerializeProperty( info, "Appearance", this.appearanceHolder );

			if ( this.ShouldSerializeAllowEdit( ) )
				Utils.SerializeProperty( info, "AllowEdit", this.allowEdit );

			if ( this.ShouldSerializeTag( ) )
				this.SerializeTag( info, "Tag" );

			this.GetObjectData( info, context );
		}

		/// <summary>
		/// Called during serialization so derived classes can add their own data.
		/// </summary>
		[SecurityPermissionAttribute( SecurityAction.LinkDemand, SerializationFormatter = true )]
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
		}

		#endregion // ISerializable Members

		#region IDeserializationCallback Members

		void IDeserializationCallback.OnDeserialization( object sender )
		{
			if ( null != this.appearanceHolder )
				this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		#endregion // IDeserializationCallback Members

		#region CellAccessibleObject

		/// <summary>
		/// Represents the accessibility information of an <see cref="UltraTreeNodeCell"/>.
		/// </summary>
		public class CellAccessibleObject : AccessibleObjectWrapper
		{
			#region Member Variables

			private UltraTreeNodeCell cell;

			#endregion // Member Variables

			#region Constructor

			/// <summary>
			/// Initializes a new <b>CellAccessibleObject</b> for the specified cell.
			/// </summary>
			/// <param name="cell">The cell associated with this accessible object.</param>
			public CellAccessibleObject( UltraTreeNodeCell cell )
			{
				if ( null == cell )
					throw new ArgumentNullException( "cell" );

				this.cell = cell;
			}

			#endregion // Constructor

			#region Cell

			/// <summary>
			/// Returns the cell associated with this accessible object.
			/// </summary>
			public UltraTreeNodeCell Cell
			{
				get { return this.cell; }
			}

			#endregion // Cell

			#region CellElement

			private UIElement CellElement
			{
				get
				{
					UltraTreeNode node = this.cell.Node;
					UIElement nodeElement = null != node ? node.UIElement : null;

					if ( null == nodeElement )
						return null;

					UltraTreeNodeColumn displayColumn = node.GetDisplayColumnFromDataColumn( this.cell.Column );

					return nodeElement.GetDescendant( typeof( UltraTreeNodeCellUIElement ), null != displayColumn ? displayColumn : this.cell.Column );
				}
			}

			#endregion // CellElement

			#region Bounds

			/// <summary>
			/// Returns the bounds of the cell in screen coordinates.
			/// </summary>
			public override Rectangle Bounds
			{
				get
				{
					UIElement element = this.CellElement;

					if ( null == element )
						return Rectangle.Empty;

					Control control = element.Control;

					if ( null == control )
						return Rectangle.Empty;

					return control.RectangleToScreen( element.ClipRect );
				}
			}

			#endregion // Bounds

			#region DefaultAction / DoDefaultAction

			/// <summary>
			/// Returns the description of the default action (activating the cell).
			/// </summary>
			public override string DefaultAction
			{
				get { return SR.GetString( "DefaultAction_EnterEditMode" ); }
			}

			/// <summary>
			/// Activates the cell and enters edit mode.
			/// </summary>
			public override void DoDefaultAction( )
			{
				this.cell.BeginEdit( );
			}

			#endregion // DefaultAction / DoDefaultAction

			#region Children

			/// <summary>
			/// A cell has no accessible children.
			/// </summary>
			public override AccessibleObject GetChild( int index )
			{
				return null;
			}

			/// <summary>
			/// A cell has no accessible children.
			/// </summary>
			public override int GetChildCount( )
			{
				return 0;
			}

			#endregion // Children

			#region GetMarshallingControl

			/// <summary>
			/// Returns the control used to marshal calls onto the UI thread.
			/// </summary>
			protected override Control GetMarshallingControl( )
			{
				return this.cell.Control;
			}

			#endregion // GetMarshallingControl

			#region Name

			/// <summary>
			/// Returns the name of the cell: the column's header text.
			/// </summary>
			public override string Name
			{
				get
				{
					string name = base.Name;

					if ( null != name && name.Length > 0 )
						return name;

					return this.cell.Column.Text;
				}
				set
				{
					base.Name = value;
				}
			}

			#endregion // Name

			#region Navigate

			/// <summary>
			/// Navigates to the sibling cells of the same node.
			/// </summary>
			public override AccessibleObject Navigate( AccessibleNavigation navdir )
			{
				UltraTreeNode node = this.cell.Node;
				UltraTreeColumnSet columnSet = null != node ? node.DisplayColumnSetResolved : null;

				if ( null == columnSet )
					return null;

				VisibleColumnsCollection columns = columnSet.VisibleColumns;
				UltraTreeNodeColumn displayColumn = node.GetDisplayColumnFromDataColumn( this.cell.Column );
				int index = null != displayColumn ? columns.IndexOf( displayColumn ) : -1;

				switch ( navdir )
				{
					case AccessibleNavigation.Left:
					case AccessibleNavigation.Previous:
						index--;
						break;
					case AccessibleNavigation.Right:
					case AccessibleNavigation.Next:
						index++;
						break;
					case AccessibleNavigation.Up:
					case AccessibleNavigation.Down:
						return this.Parent;
					default:
						return null;
				}

				if ( index < 0 || index >= columns.Count )
					return null;

				UltraTreeNodeColumn dataColumn = node.GetDataColumnFromDisplayColumn( columns[ index ], true );

				return null != dataColumn ? node.Cells[ dataColumn ].AccessibilityObject : null;
			}

			#endregion // Navigate

			#region Parent / Role / State / Value

			/// <summary>
			/// Returns the accessible object of the cell's node.
			/// </summary>
			public override AccessibleObject Parent
			{
				get { return this.cell.Node.AccessibilityObject; }
			}

			/// <summary>
			/// Returns the role of the cell.
			/// </summary>
			public override AccessibleRole Role
			{
				get { return AccessibleRole.Cell; }
			}

			/// <summary>
			/// Returns the state of the cell.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates state = AccessibleStates.Focusable | AccessibleStates.Selectable;

					if ( this.cell.IsActive )
						state |= AccessibleStates.Focused;

					if ( this.Bounds.IsEmpty )
						state |= AccessibleStates.Offscreen;

					return state;
				}
			}

			/// <summary>
			/// Returns or sets the value of the cell as text.
			/// </summary>
			public override string Value
			{
				get { return this.cell.Text; }
				set { ( (IValueProvider)this.cell.GetUiaProviderStub( ) ).SetValue( value ); }
			}

			#endregion // Parent / Role / State / Value
		}

		#endregion // CellAccessibleObject

		#region CellUiaProviderStub

		/// <summary>
		/// UI automation provider of a cell.
		/// </summary>
		internal class CellUiaProviderStub : FragmentUIAProviderStub, IValueProvider
		{
			private CellEditorUiaProviderStub editorUiaProviderStub;

			internal CellUiaProviderStub( UltraTreeNodeCell cell )
				: base( cell )
			{
			}

			public UltraTreeNodeCell Cell
			{
				get { return this.Context as UltraTreeNodeCell; }
			}

			/// <summary>
			/// The provider of the elements of the cell's editor.
			/// </summary>
			internal CellEditorUiaProviderStub EditorUIAProviderStub
			{
				get
				{
					if ( null == this.editorUiaProviderStub )
						this.editorUiaProviderStub = new CellEditorUiaProviderStub( this.Cell );

					return this.editorUiaProviderStub;
				}
			}

			protected override string CreateAutomationId( )
			{
				UltraTreeNodeCell cell = this.Cell;
				return string.Format( "[Cell] {0}, {1}", cell.Node.Index, cell.Column.Key );
			}

			protected override string GetDefaultName( )
			{
				return this.Cell.Column.Text;
			}

			public override Rectangle GetBoundingRectangle( )
			{
				CellAccessibleObject accessible = this.Cell.AccessibilityObject as CellAccessibleObject;
				return null != accessible ? accessible.Bounds : Rectangle.Empty;
			}

			public override ControlType GetControlType( )
			{
				return ControlType.DataItem;
			}

			public override IRawElementProviderFragment GetFirstChild( )
			{
				return null;
			}

			public override IRawElementProviderFragment GetLastChild( )
			{
				return null;
			}

			public override IRawElementProviderFragmentRoot GetFragmentRoot( )
			{
				UltraTree tree = this.Cell.Control;

				if ( null == tree )
					return null;

				return (IRawElementProviderFragmentRoot)tree.UIAutomationProvider;
			}

			protected override bool GetIsEnabled( )
			{
				return this.Cell.Node.EnabledResolved;
			}

			protected override bool GetIsKeyboardFocusable( )
			{
				return true;
			}

			protected override System.Windows.Forms.Control GetMarshallingControl( )
			{
				return this.Cell.Control;
			}

			public override IRawElementProviderFragment GetParent( )
			{
				return this.Cell.Node.Cells.GetUiaProviderStub( ).Provider;
			}

			public override object GetPatternProvider( AutomationPatternIds patternId )
			{
				if ( patternId == AutomationPatternIds.ValuePatternId )
					return this;

				return base.GetPatternProvider( patternId );
			}

			bool IValueProvider.IsReadOnly
			{
				get { return ! this.Cell.Node.CanCellEnterEditMode( this.Cell.Column ) || this.Cell.Node.IsCellReadOnly( this.Cell.Column ); }
			}

			void IValueProvider.SetValue( string value )
			{
				if ( ( (IValueProvider)this ).IsReadOnly )
					throw new InvalidOperationException( );

				this.Cell.Value = value;
			}

			string IValueProvider.Value
			{
				get { return this.Cell.Text; }
			}
		}

		#endregion // CellUiaProviderStub

		#region CellEditorUiaProviderStub

		/// <summary>
		/// Finds the automation provider of an element of the cell's editor at a point.
		/// </summary>
		internal class CellEditorUiaProviderStub
		{
			private UltraTreeNodeCell cell;

			internal CellEditorUiaProviderStub( UltraTreeNodeCell cell )
			{
				this.cell = cell;
			}

			/// <summary>
			/// Returns the provider of the editor element at the specified point (client coordinates),
			/// or null if the cell's editor exposes no element of its own there.
			/// </summary>
			internal IRawElementProviderFragment ElementProviderFromPoint( Point clientPoint )
			{
				if ( null == this.cell || ! this.cell.IsInEditMode )
					return null;

				return null;
			}
		}

		#endregion // CellEditorUiaProviderStub

		#region CellHeaderUiaProviderStub

		/// <summary>
		/// UI automation provider of the column header displayed for a cell in the node's header area.
		/// </summary>
		internal class CellHeaderUiaProviderStub : FragmentUIAProviderStub
		{
			internal CellHeaderUiaProviderStub( UltraTreeNodeCell cell )
				: base( cell )
			{
			}

			public UltraTreeNodeCell Cell
			{
				get { return this.Context as UltraTreeNodeCell; }
			}

			/// <summary>
			/// Returns the header layout item of the cell's column.
			/// </summary>
			internal ILayoutItem GetLayoutItem( )
			{
				UltraTreeNodeCell cell = this.Cell;
				UltraTreeNodeColumn displayColumn = cell.Node.GetDisplayColumnFromDataColumn( cell.Column );

				if ( null == displayColumn )
					displayColumn = cell.Column;

				return displayColumn.HeaderLayoutItem;
			}

			protected override string CreateAutomationId( )
			{
				UltraTreeNodeCell cell = this.Cell;
				return string.Format( "[Header] {0}, {1}", cell.Node.Index, cell.Column.Key );
			}

			protected override string GetDefaultName( )
			{
				return this.Cell.Column.Text;
			}

			public override Rectangle GetBoundingRectangle( )
			{
				return Rectangle.Empty;
			}

			public override ControlType GetControlType( )
			{
				return ControlType.HeaderItem;
			}

			public override IRawElementProviderFragment GetFirstChild( )
			{
				return null;
			}

			public override IRawElementProviderFragment GetLastChild( )
			{
				return null;
			}

			public override IRawElementProviderFragmentRoot GetFragmentRoot( )
			{
				UltraTree tree = this.Cell.Control;

				if ( null == tree )
					return null;

				return (IRawElementProviderFragmentRoot)tree.UIAutomationProvider;
			}

			protected override bool GetIsEnabled( )
			{
				return true;
			}

			protected override bool GetIsKeyboardFocusable( )
			{
				return false;
			}

			protected override System.Windows.Forms.Control GetMarshallingControl( )
			{
				return this.Cell.Control;
			}

			public override IRawElementProviderFragment GetParent( )
			{
				UltraTreeNode.ColumnHeaderAreaUiaProviderStub areaStub = this.Cell.Node.GetColumnHeaderAreaUiaProviderStub( );
				return null != areaStub ? areaStub.Provider : null;
			}
		}

		#endregion // CellHeaderUiaProviderStub
	}
}
