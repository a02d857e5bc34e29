using System;
using System.Data;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Collections;
using System.Windows.Forms;
using System.Text;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.UltraMessageBox;
using System.Drawing;
using System.Reflection;
using System.Globalization;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Represents the display and behavioral characteristics of nodes of the UltraTree
	/// </summary>
	[ TypeConverter( typeof( UltraTreeNodeColumn.UltraTreeNodeColumnTypeConverter ) ) ]
	[ Serializable() ]
	public class UltraTreeNodeColumn : KeyedSubObjectBase, ISerializable, IDeserializationCallback, ISelectableItem, IAdjustableLayoutItem, IValueListsCollectionProvider
	{
		#region Member Variables

		private const bool defaultVisible = true;
		internal const SortType defaultSortType = SortType.None;
		private const int defaultMaxLength = 0;
		private const Nullable defaultNullable = Nullable.Automatic;

		/// <summary>
		/// These masks are tested against a RoleState cast to long. cellActiveStateFlag lies above
		/// bit 31, so the test must be done in 64 bits.
		/// </summary>
		private const long nodeHotTrackedStateFlag = 4L;
		private const long nodeActiveStateFlag = 16L;
		private const long cellActiveStateFlag = 549755813888L;

		private UltraTreeColumnSet columnSet;
		private DefaultableBoolean allowSorting;
		private GridBagLayoutAllowMoving allowMoving;
		private DefaultableBoolean canShowExpansionIndicator;
		private AppearanceHolder cellAppearanceHolder;
		private EmbeddableEditorBase editor;
		private System.Windows.Forms.Control editorControl;
		private string editorControlName;
		private IFormatProvider formatProvider;
		private AppearanceHolder headerAppearanceHolder;
		private IValueList valueList;
		private DefaultableBoolean cellWrapText;
		private DefaultableBoolean showSortIndicators;
		private System.Collections.IComparer sortComparer;
		private UltraTreeNodeLayoutInfo layoutInfo;
		private ColumnSettingsResolved settingsResolved;
		private HeaderLayoutItem headerLayoutItem;
		private CellLayoutItem cellLayoutItem;
		private ColumnMetrics metrics;
		private UltraTreeNodeColumnEditorOwner editorOwner;
		private UltraTreeNodeColumn clonedFromColumn;
		private bool isChaptered;
		private bool isSpanResizing;
		private ColumnAutoSizeMode autoSizeMode;
		private string valueListControlName;
		private AppearanceHolder activeCellAppearanceHolder;
		private AllowCellEdit allowCellEdit;
		private TipStyleCell tipStyleCell;
		private int maxLength;
		private Nullable nullable;
		private System.ComponentModel.Component editorComponent;
		private string editorComponentName;
		private ButtonDisplayStyle buttonDisplayStyle;
		private bool inherited;
		/// <summary>
		/// The static defaultDataType is initialized before any instance exists, so this field
		/// initializer sees typeof(object).
		/// </summary>
		private System.Type dataType = defaultDataType;
		private string format = string.Empty;
		private bool visible = true;
		private SortType sortType = SortType.None;
		private string nullText = string.Empty;
		private string text = string.Empty;
		private string mapToColumn = string.Empty;
		private bool enabled = true;
		/// <summary>
		/// -1 marks the index as not cached yet.
		/// </summary>
		private int cachedIndex = -1;

		#endregion //Member Variables

		#region Constructors

		/// <summary>
		/// Initializes a new <b>UltraTreeNodeColumn</b> instance.
		/// </summary>
		public UltraTreeNodeColumn() : base()
		{
		}

		internal UltraTreeNodeColumn( UltraTreeColumnSet columnSet, string key) : base( key )
		{
			this.columnSet = columnSet;			
		}


		internal UltraTreeNodeColumn( string key ) : base( key )
		{
		}


		#endregion //Constructors

		#region Properties

		#region ActiveCellAppearance

		/// <summary>
		/// Returns or sets an object that controls the display properties of a cell which is in an active state.
		/// </summary>
		[LocalizedDescription("LD_P_UltraTreeNodeColumn_ActiveCellAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase ActiveCellAppearance
		{
			// The holder is created lazily and subscribed once. Its shared appearance collection
			// is attached on the first get after Control becomes available; the setter does not
			// attach it.
			get
			{
				if ( null == this.activeCellAppearanceHolder )
				{
					this.activeCellAppearanceHolder = new Infragistics.Win.AppearanceHolder();

					// Listen for changes to the holder.
					//
					this.activeCellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// If Collection is null then we need to subscribe the shared appearance 
				// of the Control.Appearances (if the control is null then we are not
				// subscribed at all at which point we will subscribe in the Control's
				// setter.
				//
				if ( null == this.activeCellAppearanceHolder.Collection &&
					null != this.Control )
					this.activeCellAppearanceHolder.Collection = this.Control.Appearances;

				return this.activeCellAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.activeCellAppearanceHolder )
				{
					this.activeCellAppearanceHolder = new Infragistics.Win.AppearanceHolder();

					// Listen for changes to the holder.
					//
					this.activeCellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// Assigning the same appearance does not raise a notification.
				if ( value != this.activeCellAppearanceHolder.Appearance )
				{
					this.activeCellAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.ActiveCellAppearance );
				}
			}
		}

		/// <summary>
		/// This gets set if the <see cref="ActiveCellAppearance"/> property has been set. You can use this property to determine if the <see cref="ActiveCellAppearance"/> property has been set and if it hasn't then you can use the <see cref="ResetActiveCellAppearance"/> property to reset it to its default value.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasActiveCellAppearance
		{
			get
			{
				// False until an appearance has been created or assigned, so merely reading
				// HasActiveCellAppearance never allocates.
				return this.activeCellAppearanceHolder != null && this.activeCellAppearanceHolder.HasAppearance;
			}
		}


		/// <summary>
		/// This method returns true if properties should be serialized.
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeActiveCellAppearance()
		{
			return this.HasActiveCellAppearance && this.activeCellAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// This method is used to reset the property to its default value.
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetActiveCellAppearance()
		{
			if ( this.HasActiveCellAppearance )
			{
				this.activeCellAppearanceHolder.Reset( );

				// Notify the owner control of the change
				//
				this.NotifyPropChange( PropertyIds.ActiveCellAppearance );
			}
		}
		#endregion //ActiveCellAppearance	
	
		#region AllowCellEdit

		/// <summary>
		/// <b>AllowCellEdit</b> property determines whether the user can change to a cell is enabled, a cell
		/// is selected, or, if allowed, a cell is in edit mode.
		/// </summary>
		[LocalizedDescription("LD_P_UltraTreeNodeColumn_AllowCellEdit")]
		[LocalizedCategory("LC_Behavior")]
		public AllowCellEdit AllowCellEdit
		{
			get { return this.allowCellEdit; }
			set
			{
				if ( value != this.allowCellEdit )
				{
					this.VerifyCanBeModified( );

					this.allowCellEdit = value;

					this.NotifyPropChange( PropertyIds.AllowCellEdit );
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="AllowCellEdit"/> property is persisted.
		/// </summary>
		/// <returns>True is <see cref="AllowCellEdit"/> is not <see cref="Infragistics.Win.UltraWinTree.AllowCellEdit.Default"/>; false otherwise.</returns>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeAllowCellEdit()
 		{
			return AllowCellEdit.Default != this.allowCellEdit;
		}

		/// <summary>
		/// Resets the <see cref="AllowCellEdit"/> property to its default value.
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAllowCellEdit()
		{
			this.AllowCellEdit = AllowCellEdit.Default;
		}
		#endregion //AllowCellEdit

		#region AllowMoving

		/// <summary>
		/// <b>AllowMoving</b> property determines whether a user can move columns relative to
		/// other columns.
		/// </summary>
		[LocalizedDescription("LD_P_UltraTreeNodeColumn_AllowMoving")]
		[LocalizedCategory("LC_Behavior")]
		public GridBagLayoutAllowMoving AllowMoving
		{
			get { return this.allowMoving; }
			set
			{
				if ( value != this.allowMoving )
				{
					this.VerifyCanBeModified( );

					this.allowMoving = value;

					this.NotifyPropChange( PropertyIds.AllowMoving );
				}
			}
		}


		/// <summary>
		/// This method returns true if properties should be serialized
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeAllowMoving()
		{
			return GridBagLayoutAllowMoving.Default != this.allowMoving;
		}


		/// <summary>
		/// This method is used to reset the property to its default value
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAllowMoving()
		{
			this.AllowMoving = GridBagLayoutAllowMoving.Default;
		}
		#endregion //AllowMoving	

		#region AllowSorting

		/// <summary>
		/// Determines whether a user can sort the nodes by clicking on the column header.
		/// </summary>
		/// <remarks>
		/// <p class="body">You can use the <b>AllowSorting</b> property to allow or prevent the sorting of the nodes. Setting the property to <b>True</b> allows node sorting.</p>
		/// </remarks>
		[LocalizedDescription("LD_P_UltraTreeNodeColumn_AllowSorting")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean AllowSorting
		{
			get { return this.allowSorting; }
			set
			{
				if ( value != this.allowSorting )
				{
					this.VerifyCanBeModified( );

					this.allowSorting = value;

					this.NotifyPropChange( PropertyIds.AllowSorting );
				}
			}
		}
		
		/// <summary>
		/// This method returns true if properties should be serialized
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeAllowSorting()
		{
			return DefaultableBoolean.Default != this.allowSorting;
		}
		
		/// <summary>
		/// This method is used to reset the property to its default value
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAllowSorting()
		{
			this.AllowSorting = DefaultableBoolean.Default;
		}
		#endregion //AllowSorting

		#region AutoSizeMode

		/// <summary>
		/// <p class="body">Gets or sets the mode that will determine automatic sizing of the column.</p>
		/// </summary>
		[LocalizedDescription("LD_P_UltraTreeNodeColumn_AutoSizeMode")]
		[LocalizedCategory("LC_Behavior")]
		public ColumnAutoSizeMode AutoSizeMode
		{
			get { return this.autoSizeMode; }
			set
			{
				if ( value != this.autoSizeMode )
				{
					this.VerifyCanBeModified( );

					this.autoSizeMode = value;

					this.NotifyPropChange( PropertyIds.AutoSizeMode );
				}
			}
		}
		
		/// <summary>
		/// This method returns true if properties should be serialized
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeAutoSizeMode()
		{
			return ColumnAutoSizeMode.Default != this.AutoSizeMode;
		}
		
		/// <summary>
		/// This method is used to reset the property to its default value
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAutoSizeMode()
		{
			this.AutoSizeMode = ColumnAutoSizeMode.Default;
		}
		#endregion //AutoSizeMode

        #region ButtonDisplayStyle

        /// <summary>
        /// Indicates when a button is displayed in a cell.
        /// </summary>
        /// <seealso cref="UltraTreeNodeColumn"/>
        /// <seealso cref="UltraTreeNode"/>
        /// <seealso cref="UltraTreeColumnSet"/>
        /// <seealso cref="UltraTree"/>
        [LocalizedDescription("LD_P_UltraTreeNodeColumn_ButtonDisplayStyle")]
        [ LocalizedCategory( "LC_Behavior" ) ]
        public ButtonDisplayStyle ButtonDisplayStyle
        {
            get
            {
                return this.buttonDisplayStyle;
            }
            set
            {
                if (this.buttonDisplayStyle != value)
                {
                    // Values cast from integers that are not members of the enum are rejected
                    // rather than stored.
                    if (!Enum.IsDefined(typeof(ButtonDisplayStyle), value)) 
						throw new System.ComponentModel.InvalidEnumArgumentException( "ButtonDisplayStyle", (int)value, typeof( ButtonDisplayStyle ) );

                    this.buttonDisplayStyle = value;
                    this.NotifyPropChange( PropertyIds.ButtonDisplayStyle, null );
                }
            }
        }

        /// <summary>
        /// OnMouseEnter is treated as the default for persisting and resetting this property.
        /// </summary>
        protected bool ShouldSerializeButtonDisplayStyle()
        {
            return this.buttonDisplayStyle != ( ButtonDisplayStyle.OnMouseEnter );
        }

        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetButtonDisplayStyle()
        {
            this.ButtonDisplayStyle = ( ButtonDisplayStyle.OnMouseEnter );
        }

        /// <summary>
        /// The edit-mode check is skipped when settings have never been resolved. A column whose
        /// cells cannot enter edit mode never shows a button.
        /// </summary>
        internal bool ShowEditorButton(UltraTreeNode node, RoleState uiState)
        {
            if (this.settingsResolved != null && !this.settingsResolved.CanCellEnterEditMode(node))
            {
                return false;
            }

            // Each style is tested as a bit mask against the UI state. OnMouseEnter also shows the
            // button when the cell is active. Undefined styles show nothing.
            switch (this.buttonDisplayStyle)
            {
                case ButtonDisplayStyle.Always:
                    return true;

                case ButtonDisplayStyle.OnCellActivate:
                    return ((long)uiState & cellActiveStateFlag) == cellActiveStateFlag;

                case ButtonDisplayStyle.OnNodeActivate:
                    return ((long)uiState & nodeActiveStateFlag) == nodeActiveStateFlag;

                case ButtonDisplayStyle.OnMouseEnter:
                    return ((long)uiState & nodeHotTrackedStateFlag) == nodeHotTrackedStateFlag ||
                        ((long)uiState & cellActiveStateFlag) == cellActiveStateFlag;

                default:
                    return false;
            }
        }

        #endregion //ButtonDisplayStyle

        #region CanShowExpansionIndicator
		
		/// <summary>
		/// Indicates whether column's cells show expansion indicator.
		/// </summary>
		/// <seealso cref="UltraTreeColumnSet"/> 
		[LocalizedDescription("LD_P_UltraTreeNodeColumn_CanShowExpansionIndicator")]
		[ LocalizedCategory( "LC_Behavior" ) ]
		public DefaultableBoolean CanShowExpansionIndicator
		{
			get { return this.canShowExpansionIndicator; }
			set
			{
				if ( value != this.canShowExpansionIndicator )
				{
					this.VerifyCanBeModified( );

					this.canShowExpansionIndicator = value;
					this.NotifyPropChange( PropertyIds.CanShowExpansionIndicator );
				}
			}
		}

        [EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeCanShowExpansionIndicator()
		{
			return DefaultableBoolean.Default != this.canShowExpansionIndicator;
		}
		
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetCanShowExpansionIndicator()
		{
			this.CanShowExpansionIndicator = DefaultableBoolean.Default;
		}


		#endregion //CanShowExpansionIndicator

		#region CellAppearance

		/// <summary>
		/// Returns or sets an <see cref="AppearanceBase"/> object which controls the overall appearance settings applied to cells belonging to this column.
		/// </summary>
		[LocalizedDescription("LD_P_UltraTreeNodeColumn_CellAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase CellAppearance
		{
			get
			{
				if ( null == this.cellAppearanceHolder )
				{
					this.cellAppearanceHolder = new Infragistics.Win.AppearanceHolder();

					// Listen for changes to the holder.
					//
					this.cellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// If Collection is null then we need to subscribe the shared appearance 
				// of the Control.Appearances (if the control is null then we are not
				// subscribed at all at which point we will subscribe in the Control's
				// setter.
				//
				if ( null == this.cellAppearanceHolder.Collection &&
					null != this.Control )
					this.cellAppearanceHolder.Collection = this.Control.Appearances;

				return cellAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.cellAppearanceHolder )
				{
					this.cellAppearanceHolder = new Infragistics.Win.AppearanceHolder();

					// Listen for changes to the holder.
					//
					this.cellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( value != this.cellAppearanceHolder.Appearance )
				{
					this.cellAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.CellAppearance );
				}
			}
		}

		/// <summary>
		/// This gets set if the <see cref="CellAppearance"/> property has been set. You can use this property to determine if the <see cref="CellAppearance"/> property has been set and if it hasn't then you can use the <see cref="ResetCellAppearance"/> property to reset it to its default value.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasCellAppearance
		{
			get
			{
				return null != this.cellAppearanceHolder && this.cellAppearanceHolder.HasAppearance;
			}
		}


		/// <summary>
		/// This method returns true if properties should be serialized
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeCellAppearance()
		{
			return this.HasCellAppearance && this.cellAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// This method is used to reset the property to its default value
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetCellAppearance()
		{
			if ( this.HasCellAppearance )
			{
				this.cellAppearanceHolder.Reset( );

				// Notify the owner control of the change
				//
				this.NotifyPropChange( PropertyIds.CellAppearance );
			}
		}
		#endregion //CellAppearance	
	
		#region CellWrapText

		/// <summary>
		/// Specifies whether the column's cells wrap the word which is displayed in or not.
		/// </summary>
		[LocalizedDescription("LD_P_UltraTreeNodeColumn_CellWrapText")]
		[ LocalizedCategory( "LC_Behavior" ) ]
		public DefaultableBoolean CellWrapText
		{
			get { return this.cellWrapText; }
			set
			{
				if ( value != this.cellWrapText )
				{
					this.VerifyCanBeModified( );

					this.cellWrapText = value;
					this.NotifyPropChange( PropertyIds.CellWrapText );
				}
			}
		}
		
		/// <summary>
		/// This method returns true if properties should be serialized
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeCellWrapText()
		{
			return DefaultableBoolean.Default != this.cellWrapText;
		}
		
		/// <summary>
		/// This method is used to reset the property to its default value
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetCellWrapText()
		{
			this.CellWrapText = DefaultableBoolean.Default;
		}
		#endregion //CellWrapText

		#region ColumnSet
		/// <summary>
		/// Returns a reference to the <see cref="UltraTreeColumnSet"/> which contains the column.
		/// </summary>
		/// <seealso cref="UltraTreeNodeColumn.ParentColumnsCollection"/>
		/// <seealso cref="UltraTreeNode.ParentNodesCollection"/>
		/// <seealso cref="UltraTreeNodeColumn.Control"/>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraTreeColumnSet ColumnSet
		{
			get
			{
				return this.columnSet;
			}
		}
		#endregion ColumnSet

		#region Control

		/// <summary>
		/// Returns the <see cref="UltraTree"/> control that the column belongs to.
		/// </summary>
		/// <value>UltraTree reference or null if the column is not associated with the control.</value>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraTree Control
		{
			get
			{
				if ( null != this.columnSet )
					return this.columnSet.Control;

				return null;
			}
		}

		#endregion Control

		#region DataType
		/// <summary>
		/// Determines the System.Type of the data contained in the column.
		/// </summary>
		/// <remarks>
		/// <p class="body">Set the <b>DataType</b> if you need the typecasting of the data set to be a particular type.</p>
		/// </remarks>
		/// <seealso cref="ValueList"/>
		[Editor( typeof( Infragistics.Win.Design.DataTypeUITypeEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		[LocalizedDescription("LD_P_UltraTreeNodeColumn_DataType")]
		[LocalizedCategory("LC_Behavior")]
		public System.Type DataType
		{
			get { return this.dataType; }

			set
			{
				if ( this.dataType != value )
				{
					this.VerifyCanBeModified( );

					this.dataType = value;
					this.NotifyPropChange( PropertyIds.DataType );
				}
			}
		}

        [EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeDataType()
		{
			return defaultDataType != this.dataType;
		}
		
		/// <summary>
		/// Resets the <see cref="DataType"/> property to its default value.
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDataType()
		{
			this.DataType = defaultDataType;
		}
		#endregion DataType

		#region Editor
		/// <summary>
		/// Returns or sets an <see cref="EmbeddableEditorBase"/> object.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		[LocalizedDescription("LD_P_UltraTreeNodeColumn_Editor")]
		[LocalizedCategory("LC_Behavior")]
		public EmbeddableEditorBase Editor
		{
			get { return this.editor; }
			set
			{
				if ( value != this.editor )
				{
					this.VerifyCanBeModified( );

					this.editor = value;

					this.NotifyPropChange( PropertyIds.Editor );
				}
			}
		}

		/// <summary>
		/// This method returns true if properties should be serialized.
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeEditor()
		{
			return null != this.editor;
		}

		/// <summary>
		/// This method is used to reset the property to its default value.
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetEditor()
		{
			this.Editor = null;
		}
		#endregion Editor

		#region EditorResolved
		/// <summary>
		/// This property allows to get the resolved editor which is based on the value
		/// of the <see cref="Editor"/> and <see cref="ValueList"/> properties.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public EmbeddableEditorBase EditorResolved
		{
			get { return this.SettingsResolved.Editor; }
		}
		#endregion EditorResolved	
	
		#region EditorControl
		/// <summary>
		/// Sets/Gets a reference to the control's <b>EditorControl</b> whose properties 
		/// would be used to edit cells in this column.
		/// </summary>
		[LocalizedDescription("LD_P_UltraTreeNodeColumn_EditorControl")]
		[LocalizedCategory("LC_Behavior")]
		[TypeConverter( typeof (EmbeddableEditorBase.EmbeddableEditorControlConverter))]
		[Obsolete( "This property has been deprecated; use the EditorComponent property instead.")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public System.Windows.Forms.Control EditorControl
		{
			get { return this.EditorComponent as System.Windows.Forms.Control; }
			set 
			{ 
				this.VerifyCanBeModified( );

				this.EditorComponent = value;
			}
		}
		
		/// <summary>
		/// This method returns true if properties should be serialized
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeEditorControl()
		{
			return null != this.editorControl;
		}
		
		/// <summary>
		/// This method is used to reset the property to its default value
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetEditorControl()
		{
			this.EditorControl = null;
		}
		#endregion EditorControl

		#region Format
		/// <summary>
		/// Determines how cell values in the column get displayed.
		/// </summary>
		/// <remarks>
		/// <p class="body">If the format has been set for a column, the cells of that column will
		/// display the data associated with the cell in the format given.</p>
		/// </remarks>
		[LocalizedDescription("LD_P_UltraTreeNodeColumn_Format")]
		[LocalizedCategory("LC_Behavior")]
		public string Format
		{
			get
			{
				// Null is normalized to an empty string on read. ResetFormat stores null, and null
				// and empty are both treated as not set for serialization.
				if (this.format == null)
				{
					this.format = string.Empty;
				}
				return this.format;
			}
			set
			{
				if (value != this.format)
				{
					this.VerifyCanBeModified( );

					this.format = value;

					this.NotifyPropChange( PropertyIds.Format );
				}
			}
		}
		
		/// <summary>
		/// This method returns true if properties should be serialized
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeFormat()
		{
			return (this.format != null && this.format.Length > 0);
		}
		
		/// <summary>
		/// This method is used to reset the property to its default value
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetFormat()
		{
			this.Format = null;
		}
		#endregion Format

        #region FormatProvider

        /// <summary>
        /// Used with input masking. Determines how text values gets displayed.
        /// </summary>
        /// <remarks>
        /// <p class="body">The characteristics depend upon the <see cref="UltraTreeNodeColumn.DataType"/> and <see cref="UltraTreeNodeColumn.Format"/> settings.</p>
        /// <p class="body">If the FormatProvider has been set for a column, the cells of that column will display the data associated with the cell in the format given.</p>
        /// </remarks>
        /// <seealso cref="UltraTreeNodeColumn.Format"/>
        [ Editor( typeof(FormatProviderEditor), typeof( System.Drawing.Design.UITypeEditor ) ) ]
        [ TypeConverter( typeof( FormatProviderTypeConverter ) ) ]
        [LocalizedDescription("LD_P_UltraTreeNodeColumn_FormatProvider")]
        [ LocalizedCategory( "LC_Behavior" ) ]
        public IFormatProvider FormatProvider
        {
            get
            {
                return this.formatProvider;
            }
            set
            {
                if ( value != this.formatProvider )
                {
                    this.VerifyCanBeModified( );

                    this.formatProvider = value;

                    this.NotifyPropChange( PropertyIds.FormatProvider );
                }
            }
        }
        /// <summary>
        /// This method returns true if properties should be serialized
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeFormatProvider()
        {
            return ( null != this.formatProvider );
        }

        /// <summary>
        /// This method is used to reset the property to its default value
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetFormatProvider()
        {
            this.FormatProvider = null;
        }
        #endregion //FormatProvider

        #region HeaderAppearance

        /// <summary>
		/// Returns or sets an <see cref="AppearanceBase"/> object which controls the overall appearance settings applied to column's header.
		/// </summary>
		[LocalizedDescription("LD_P_UltraTreeNodeColumn_HeaderAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase HeaderAppearance
		{
			get
			{
				if ( null == this.headerAppearanceHolder )
				{
					this.headerAppearanceHolder = new Infragistics.Win.AppearanceHolder();

					// Listen for changes to the holder.
					//
					this.headerAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// If Collection is null then we need to subscribe the shared appearance 
				// of the Control.Appearances (if the control is null then we are not
				// subscribed at all at which point we will subscribe in the Control's
				// setter.
				//
				if ( null == this.headerAppearanceHolder.Collection &&
					null != this.Control )
					this.headerAppearanceHolder.Collection = this.Control.Appearances;

				return headerAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.headerAppearanceHolder )
				{
					this.headerAppearanceHolder = new Infragistics.Win.AppearanceHolder();

					// Listen for changes to the holder.
					//
					this.headerAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( value != this.headerAppearanceHolder.Appearance )
				{
					this.headerAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.HeaderAppearance );
				}
			}
		}

		/// <summary>
		/// This gets set if the <see cref="HeaderAppearance"/> property has been set. You can use this property to determine if the <see cref="HeaderAppearance"/> property has been set and if it hasn't then you can use the <see cref="ResetHeaderAppearance"/> property to reset it to its default value.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasHeaderAppearance
		{
			get
			{
				return null != this.headerAppearanceHolder && this.headerAppearanceHolder.HasAppearance;
			}
		}


		/// <summary>
		/// This method returns true if properties should be serialized.
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeHeaderAppearance()
		{
			return this.HasHeaderAppearance && this.headerAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// This method is used to reset the property to its default value.
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetHeaderAppearance()
		{
			if ( this.HasHeaderAppearance )
			{
				this.headerAppearanceHolder.Reset( );

				// Notify the owner control of the change
				//
				this.NotifyPropChange( PropertyIds.HeaderAppearance );
			}
		}
		#endregion HeaderAppearance

		#region Index

		/// <summary>
		/// Returns the column's relative position (index) within the columns
		/// collection.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[ MergableProperty( false ) ]
		[LocalizedDescription("LD_P_UltraTreeNodeColumn_Index")]
		[ LocalizedCategory( "LC_Behavior" ) ]
		public int Index
		{
			get
			{
				// Returns -1 when the column belongs to no columns collection.
				TreeColumnsCollection columns = this.ParentColumnsCollection;

				if ( null == columns )
					return -1;

				// The cached index is used only while it is in range and still points at this
				// column. After an insert or removal, IndexOf runs once and the result is cached
				// again.
				if ( this.cachedIndex < 0 ||
					 this.cachedIndex >= columns.Count ||
					 columns[this.cachedIndex] != this )
					this.cachedIndex = columns.IndexOf( this );

				return this.cachedIndex;
			}
		}
		#endregion Index

		#region IsChaptered

		/// <summary>
		/// Indicates whether a column is identified as chapterable.
		/// </summary>
		[ LocalizedDescription("LD_P_UltraTreeNodeColumn_IsChaptered") ]
		[ LocalizedCategory( "LC_Behavior" ) ]
		public bool IsChaptered
		{
			get { return this.isChaptered; }
			set
			{
				if ( this.isChaptered == value )
					return;

				this.isChaptered = value;
				this.NotifyPropChange( PropertyIds.IsChaptered );
			}
		}

        [EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeIsChaptered()
		{
			return this.IsChaptered;
		}
		
		/// <summary>
		/// This method is used to reset the property to its default value
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetIsChaptered()
		{
			this.IsChaptered = false;
		}
		#endregion IsChaptered	
	
		#region LayoutInfo
		/// <summary>
		/// Gets the object that contains layout information for the
		/// column.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedDescription("LD_P_UltraTreeNodeColumn_LayoutInfo")]
		[ LocalizedCategory( "LC_Behavior" ) ]
		public UltraTreeNodeLayoutInfo LayoutInfo
		{
			get
			{
				if ( null == this.layoutInfo )
				{
					this.layoutInfo = new UltraTreeNodeLayoutInfo( this	);

					// Subscribe to that object's change notifications.
					//
					this.layoutInfo.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
            
				return this.layoutInfo;
			}
		}

		/// <summary>
		/// This method returns true if properties should be serialized
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeLayoutInfo()
		{
			return null != this.layoutInfo && this.layoutInfo.ShouldSerialize();
		}

		/// <summary>
		/// This method is used to reset the property to its default value
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetLayoutInfo()
		{
			if ( null != this.layoutInfo )
				this.layoutInfo.Reset();
		}
		#endregion LayoutInfo	
	
		#region MapToColumn
		/// <summary>
		/// Identifies the name of the column of the data source that is bound to this column.
		/// </summary>
		[ MergableProperty( false ) ]
		[LocalizedDescription("LD_P_UltraTreeNodeColumn_MapToColumn")]
		[ LocalizedCategory( "LC_Behavior" ) ]
		public string MapToColumn
		{
			get
			{
				if (this.mapToColumn == null)
				{
					this.mapToColumn = string.Empty;
				}
				return this.mapToColumn;
			}
			set
			{
				if ( value != this.mapToColumn )
				{
					this.VerifyCanBeModified( );

					this.mapToColumn = value;
					this.NotifyPropChange( PropertyIds.MapToColumn );
				}
			}
		}

        [EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeMapToColumn()
		{
            return (this.mapToColumn != null && this.mapToColumn.Length > 0);
		}
		
		/// <summary>
		/// This method is used to reset the property to its default value
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetMapToColumn()
		{
			this.MapToColumn = string.Empty;
		}
		#endregion MapToColumn

		#region MaxLength

		/// <summary>
		/// Gets or sets the maximum length in characters for UltraTreeNodes of this column that can be entered through the user interface.
		/// </summary>
		[LocalizedDescription("LD_P_UltraTreeNodeColumn_MaxLength")]
		[LocalizedCategory("LC_Behavior")]
		public int MaxLength
		{
			get { return this.maxLength; }
			set
			{
				if ( value != this.maxLength )
				{
					// Negative lengths throw before the design-time check. 0 is the default and is
					// not persisted.
					if ( value < 0 )
						throw new Exception( SR.GetString("UltraTreeNodeColumn_Exception_MaxLength") );

					this.VerifyCanBeModified( );

					this.maxLength = value;

					this.NotifyPropChange( PropertyIds.MaxLength );
				}
			}
		}

		/// <summary>
		/// This method returns true if properties should be serialized.
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeMaxLength()
        {
            return defaultMaxLength != this.maxLength;
        }

        /// <summary>
        /// This method is used to reset the property to its default value.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetMaxLength()
		{
			this.MaxLength = defaultMaxLength;
		}
		#endregion MaxLength

		#region Nullable
		/// <summary>
		/// Determines whether UltraTreeNodes can be added to the column with a null value.
		/// </summary>
		/// <seealso cref="UltraTreeNode"/>
		[LocalizedDescription("LD_P_UltraTreeNodeColumn_Nullable")]
		[ LocalizedCategory( "LC_Behavior" ) ]
		public Nullable Nullable
		{
			get 
			{ 
				return this.nullable;
			}
			set
			{
				if ( value != this.nullable )
				{
					this.VerifyCanBeModified( );
					
					this.nullable = value;

					this.NotifyPropChange( PropertyIds.Nullable );
				}
			}
		}

		/// <summary>
		/// This method returns true if properties should be serialized
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeNullable()
		{
			return UltraTreeNodeColumn.defaultNullable != this.Nullable;
		}

		/// <summary>
		/// This method is used to reset the property to its default value
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetNullable()
		{
			this.Nullable = UltraTreeNodeColumn.defaultNullable;
		}
		#endregion Nullable	
	
		#region NullText
		/// <summary>
		/// Gets or sets the value to be displayed in UltraTreeNodes belonging to this column if the UltraTreeNode Value is DBNull.Value.
		/// </summary>
		[LocalizedDescription("LD_P_UltraTreeNodeColumn_NullText")]
		[ LocalizedCategory( "LC_Behavior" ) ]
		public string NullText
		{
			get
			{
				if (this.nullText == null)
				{
					this.nullText = string.Empty;
				}
				return this.nullText;
			}
			set
			{
				if ( value != this.nullText )
				{
					this.VerifyCanBeModified( );

					this.nullText = value;

					this.NotifyPropChange(PropertyIds.NullText );
				}
			}
		}
		
		/// <summary>
		/// This method returns true if properties should be serialized
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeNullText()
		{
            return (this.nullText != null && this.nullText.Length > 0);
        }
		
		/// <summary>
		/// This method is used to reset the property to its default value
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetNullText()
		{
			this.NullText = string.Empty;
		}
		#endregion NullText

		#region ParentColumnsCollection
		
		/// <summary>
		/// Returns a reference to the <see cref="TreeColumnsCollection"/> which contains the column.
		/// </summary>
		/// <value>ColumnsCollection or null if the column is not associated with a columns collection.</value>
		/// <seealso cref="UltraTreeNodeColumn.Control"/>
		/// <seealso cref="UltraTreeNodeColumn.ColumnSet"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public TreeColumnsCollection ParentColumnsCollection
		{
			get
			{
				// Null both when the column is unattached and when the column set has no columns
				// yet.
				if ( null == this.columnSet || !this.columnSet.HasColumns )
					return null;

				return this.columnSet.Columns;
			}
		}

		#endregion ParentColumnsCollection

		#region ShowSortIndicators

		/// <summary>
		/// Determines whether a sort indicator is shown or not in a column's header.
		/// </summary>
		[ LocalizedDescription("LD_P_UltraTreeNodeColumn_ShowSortIndicators") ]
		[ LocalizedCategory( "LC_Behavior" ) ]
		public DefaultableBoolean ShowSortIndicators
		{
			get { return this.showSortIndicators; }
			set
			{
				if ( value != this.showSortIndicators )
				{
					this.VerifyCanBeModified( );

					this.showSortIndicators = value;
					this.NotifyPropChange( PropertyIds.ShowSortIndicators );
				}
			}
		}

        [EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeShowSortIndicators()
		{
			return DefaultableBoolean.Default != this.showSortIndicators;
		}
		
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetShowSortIndicators()
		{
			this.ShowSortIndicators = DefaultableBoolean.Default;
		}
		#endregion ShowSortIndicators		
	
		#region SortComparer
		/// <summary>
		/// Determines the sort algorithm that is to be used by the column.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		[LocalizedDescription("LD_P_UltraTreeNodeColumn_SortComparer")]
		[LocalizedCategory("LC_Behavior")]
		public System.Collections.IComparer SortComparer
		{
			get { return this.sortComparer; }

			set
			{
				if ( this.sortComparer != value )
				{
					this.sortComparer = value;
					this.NotifyPropChange( PropertyIds.SortComparer, null );
				}
			}
		}

        [EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeSortComparer()
		{
			return null != this.sortComparer;
		}
		
		/// <summary>
		/// Resets the <see cref="SortComparer"/> property to its default value.
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetSortComparer()
		{
			this.SortComparer = null;
		}
		#endregion SortComparer	
	
		#region SortType
		/// <summary>
		/// Determines whether the nodes are sorted by this column and if so, the sort order.
		/// </summary>
		/// <seealso cref="SortComparer"/>
		/// <seealso cref="UltraTreeNodeColumn.AllowSorting"/>
		[LocalizedDescription("LD_P_UltraTreeNodeColumn_SortType")]
		[ LocalizedCategory( "LC_Behavior" ) ]
		public SortType SortType
		{
			get { return this.sortType; }
			set
			{
				if ( value != this.sortType )
				{
					this.VerifyCanBeModified( );

					bool notifyFlag = true;
					// When attached to a tree, the column set's Sort is called, and this setter
					// itself neither stores the value nor raises the notification. When there is a
					// column set but no tree, the column is registered in SortedColumns and the
					// value is stored here.
					if ( null != this.columnSet )
					{
						UltraTree tree = this.Control;
						
						if ( null != tree )
						{
							this.columnSet.Sort( this, value, tree, false );
							notifyFlag = false;
						}
						else
							this.columnSet.SortedColumns.AddHelper( this, false );
					}

					if ( notifyFlag )
						this.SetSortType( value, true );
				}
			}
		}

        [EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeSortType()
		{
			return SortType.None != this.sortType;
		}
		
		/// <summary>
		/// Resets the <see cref="SortType"/> property to its default value.
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetSortType()
		{
			this.SortType = SortType.None;
		}

		/// <summary>
		/// Stores the sort type without VerifyCanBeModified and without re-sorting. Use it when the
		/// sort has already been applied by other means.
		/// </summary>
		internal void SetSortType( SortType newValue, bool notify )
		{
			this.sortType = newValue;

			if ( notify )
				this.NotifyPropChange( PropertyIds.SortType );
		}
		#endregion SortType	
	
		#region Text
		/// <summary>
		/// Gets or sets the text displayed as the column header label.
		/// </summary>
		[LocalizedDescription("LD_P_UltraTreeNodeColumn_Text")]
		[ LocalizedCategory( "LC_Behavior" ) ]
		[ Localizable( true ) ]
		public string Text
		{
			get
			{
				if (this.text == null)
				{
					this.text = string.Empty;
				}
				return this.text;
			}
			set
			{
				if ( value != this.text )
				{
					this.VerifyCanBeModified( );

					this.text = value;

					this.NotifyPropChange( PropertyIds.Text );
				}
			}
		}

		/// <summary>
		/// This method returns true if properties should be serialized
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeText()
		{
            return (this.text != null && this.text.Length > 0);
        }

		/// <summary>
		/// This method is used to reset the property to its default value
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetText()
		{
			this.Text = string.Empty;
		}
		#endregion Text

		#region TextResolved
		/// <summary>
		/// Returns the resolved <see cref="Text"/> value.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public string TextResolved
		{
			get { return this.SettingsResolved.Text; }
		}
		#endregion TextResolved	
	
		#region TipStyleCell
		/// <summary>
		/// Determines whether a tooltip appears in the column cells.
		/// </summary>
		[ LocalizedDescription("LD_P_UltraTreeNodeColumn_TipStyleCell") ]
		[ LocalizedCategory( "LC_Behavior" ) ]
		public TipStyleCell TipStyleCell
		{
			get { return this.tipStyleCell; }
			set
			{
				if ( value != this.tipStyleCell )
				{
					this.VerifyCanBeModified( );

					this.tipStyleCell = value;
					this.NotifyPropChange( PropertyIds.TipStyleCell );
				}
			}
		}

        [EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeTipStyleCell()
		{
			return TipStyleCell.Default != this.tipStyleCell;
		}
		
		/// <summary>
		/// This method is used to reset the property to its default value
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetTipStyleCell()
		{
			this.TipStyleCell = TipStyleCell.Default;
		}
		#endregion TipStyleCell	
	
		#region ValueList

		/// <summary>
		/// Indicates the list of values from which a UltraTreeNode can be selected.
		/// </summary>
		/// <remarks>
		/// <p class="body">ValueLists can be used whether or not the control has an editor assigned to it.</p>
		/// </remarks>
		[ Editor( "Infragistics.Win.ValueListEditor", typeof( System.Drawing.Design.UITypeEditor ) ) ]
		[ TypeConverter( typeof( IValueListTypeConverter  ) ) ]
		[LocalizedDescription("LD_P_UltraTreeNodeColumn_ValueList")]
		[ LocalizedCategory( "LC_Behavior" ) ]
		public IValueList ValueList
		{
			get
			{
				// A value list stored by name is looked up only once the control exists and is
				// neither initializing nor disposing, so that forms still loading can have their
				// controls found.
				if ( null == this.valueList && null != this.valueListControlName &&
					null != this.Control && ! this.Control.Initializing && ! this.Control.Disposing && ! this.Control.IsDisposed )
				{
					// The UI permission is asserted only where assertion is possible, so the
					// search for controls can cross windows.
					try
					{
						UIPermission perm = new UIPermission( UIPermissionWindow.AllWindows );
						if ( Utilities.CanAssert )
							perm.Assert( );

						System.Windows.Forms.Control container = this.Control.EditorControlContainer;
						System.Windows.Forms.Control ctrl = null;
						if ( null != container )
							ctrl = Utilities.FindContainedControlByName( container, this.valueListControlName );

						// A control that is found but does not implement IValueList is not taken.
						if ( ctrl is IValueList )
							this.valueList = ctrl as IValueList;

						// The stored name is dropped after one lookup attempt even when nothing
						// was found, unless the control asks to keep names. If a SecurityException
						// occurs, the name is kept and the lookup is tried again on the next get.
						if ( ! this.Control.DoNotClearStoredComponentNames )
							this.valueListControlName = null;
					}
					catch ( System.Security.SecurityException )
					{
						// Couldn't resolve the control because we don't have permission
						// to access other app controls. 
					}
				}

				// A disposed value list control is dropped, so the getter never returns a disposed
				// control.
				if ( this.valueList is System.Windows.Forms.Control && ( (System.Windows.Forms.Control)this.valueList).IsDisposed )
					this.valueList = null;

				return this.valueList;
			}
			set
			{
				// Any stored name is cleared even if the value does not change, so an explicit
				// assignment always wins over a pending name lookup.
				this.valueListControlName = null;

				if ( value != this.valueList )
				{
					this.VerifyCanBeModified();

					this.valueList = value;

					this.NotifyPropChange( PropertyIds.ValueList );
				}
			}
		}

		/// <summary>
		/// This method returns true if properties should be serialized.
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeValueList()
		{
			return this.HasValueList;
		}

		/// <summary>
		/// Resets the <see cref="ValueList"/> property to its default value.
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetValueList()
		{
			this.ValueList = null;
		}

        internal bool HasValueList
		{
			get
			{
					// True while only a name is stored and has not yet been resolved, so that name
					// still gets serialized.
					return null != this.valueList || null != this.valueListControlName;
			}
		}
		#endregion ValueList	
	
		#region Visible

		/// <summary>
		/// Controls whether a UltraTreeNodeColumn is visible at runtime as well as whether it
		/// appears in the <see cref="UltraTreeColumnSet.VisibleColumns"/> collection.
		/// </summary>
		/// <remarks>
		/// <p class="body">Allows hiding the columns without removing them from the <b>Columns</b>
		/// collection.</p>
		/// </remarks>
		[LocalizedDescription("LD_P_UltraTreeNodeColumn_Visible")]
		[ LocalizedCategory( "LC_Behavior" ) ]
		public bool Visible
		{
			get { return this.visible; }
			set
			{
				if ( value != this.visible )
				{
					this.VerifyCanBeModified( );

					this.visible = value;

					this.NotifyPropChange(PropertyIds.Visible );
				}
			}
		}

		/// <summary>
		/// This method returns true if properties should be serialized
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeVisible()
		{
			// Only a hidden column is persisted, because true is the default.
			return !this.visible;
		}
		
		/// <summary>
		/// This method is used to reset the property to its default value
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetVisible()
		{
			this.Visible = true;
		}
		#endregion Visible
		
		#region VisibleResolved

		/// <summary>
		/// Returns <b>Visible</b> property value of the column.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public bool VisibleResolved
		{
			get { return this.SettingsResolved.Visible; }
		}
		#endregion VisibleResolved

		#region Inherited
		internal bool Inherited
		{
			get { return this.inherited; }
			set
			{
				this.inherited = value;
			}
		}
		#endregion // Inherited

		#region CanBeModified
		internal bool CanBeModified
		{
			get
			{ 
				return ! this.Inherited;
			}
		}
		#endregion // CanBeModified

		#region VerifyCanBeModified

		/// <summary>
		/// The check applies only at design time. An inherited column then throws
		/// NotSupportedException from any setter that calls this.
		/// </summary>
		internal void VerifyCanBeModified()
		{
			if ( ! this.DesignMode )
				return;

			if ( ! this.CanBeModified )
				throw new NotSupportedException( SR.GetString( "LE_CannotModifyInheritedObject" ) );
		}

		#endregion // VerifyCanBeModified
	
		#region DesignMode

		internal bool DesignMode
		{
			get
			{
				// A column that is not attached to a column set with a control is never in design
				// mode, so its setters never throw.
				if ( null == this.columnSet || null == this.columnSet.Control )
					return false;
				
				return this.columnSet.Control.IsDesignMode;
			}
		}

		#endregion // DesignMode

		#region SettingsResolved

		// Holds all the resolved settings so they are calculated lazily.
		// 
		internal ColumnSettingsResolved SettingsResolved
		{
			get 
			{ 
				if ( null == this.settingsResolved )
					this.settingsResolved = new ColumnSettingsResolved( this );

				return this.settingsResolved;
			}
		}

		#endregion // SettingsResolved

		#region HeaderLayoutItem

		internal HeaderLayoutItem HeaderLayoutItem
		{
			get 
			{ 
				if ( null == this.headerLayoutItem )
					this.headerLayoutItem = new HeaderLayoutItem( this );

				return this.headerLayoutItem;
			}
		}

		#endregion // HeaderLayoutItem

		#region CellLayoutItem

		internal CellLayoutItem CellLayoutItem
		{
			get
			{
				if ( null == this.cellLayoutItem )
					this.cellLayoutItem = new CellLayoutItem( this );

				return this.cellLayoutItem;
			}
		}

		#endregion // CellLayoutItem	
	
		#region Metrics

		internal ColumnMetrics Metrics
		{
			get
			{
				if ( null == this.metrics )
					this.metrics = new ColumnMetrics( this );

				return this.metrics;
			}
		}

		#endregion // Metrics	
	
		#region EditorOwner

		internal UltraTreeNodeColumnEditorOwner EditorOwner
		{
			get
			{
				if ( null == this.editorOwner )
					this.editorOwner = new UltraTreeNodeColumnEditorOwner( this );

				return this.editorOwner;
			}
		}

		#endregion // EditorOwner

		#region IsFirstVisibleItem
		internal bool IsFirstVisibleItem
		{
			get
			{
				if ( null == this.ColumnSet )
					return false;

				// Null ColumnSet gives false. Otherwise the column is compared by reference
				// against the first and last visible columns.
				return this.ColumnSet.VisibleColumns.First == this;
			}
		}
		#endregion //IsFirstVisibleItem

		#region IsLastVisibleItem
		internal bool IsLastVisibleItem
		{
			get
			{
				if ( null == this.ColumnSet )
					return false;

				return this.ColumnSet.VisibleColumns.Last == this;
			}
		}
		#endregion //IsLastVisibleItem

		#region IsExpansionIndicatorColumn

		internal bool IsExpansionIndicatorColumn
		{
			get { return this.columnSet.ExpansionIndicatorColumn == this; }
		}

		#endregion // IsExpansionIndicatorColumn

		#region ClonedFromColumn

		internal UltraTreeNodeColumn ClonedFromColumn
		{
			get { return this.clonedFromColumn; }
		}

		internal void SetClonedFromColumn( UltraTreeNodeColumn column )
		{
			this.clonedFromColumn = column;
		}

		#endregion // ClonedFromColumn

		#region HasAllowCellEditPropertyBeenSet

		/// <summary>
		/// The column's own AllowCellEdit has priority over the column set's, which in turn has
		/// priority over the column set's ColumnSettings.
		/// </summary>
		internal bool HasAllowCellEditPropertyBeenSet
		{
			get
			{
				// If the AllowCellEdit is set on this column, then we should honor that value
				// because it is the highest priority.
				// 
				if ( this.ShouldSerializeAllowCellEdit( ) )
					return true;

				// If allow cell edit property is set at the column set level (ColumnSet.AllowCellEdit or ColumnSet.ColumnSettings.AllowCellEdit), 
				// then that becomes the allow cell edit value.
				// 
				if ( this.columnSet != null && AllowCellEdit.Default != this.columnSet.AllowCellEdit )
					return true;

				if ( this.columnSet != null && null != this.columnSet.ColumnSettings
					&& AllowCellEdit.Default != this.columnSet.ColumnSettings.AllowCellEdit )
					return true;

				return false;
			}
		}

		#endregion // HasAllowCellEditPropertyBeenSet

		#endregion //Properties

		#region Methods

		#region Public

		#region Reset

		/// <summary>
		/// Resets all properties to their default values. 
		/// </summary>
		public void Reset()
		{
            // Each reset goes through its property setter, so at design time an inherited column
            // throws here. Resetting SortType on an attached column can trigger a re-sort.
            this.ResetActiveCellAppearance();
			this.ResetAllowCellEdit();
			this.ResetAllowMoving();
			this.ResetAllowSorting();
			this.ResetAutoSizeMode();
			this.ResetCanShowExpansionIndicator();
			this.ResetCellAppearance();
			this.ResetCellWrapText();
			this.ResetDataType();
			this.ResetEditor();
			this.ResetEditorControl();
			this.ResetEditorComponent();
			this.ResetFormat();
			this.ResetFormatProvider();
			this.ResetHeaderAppearance();
			this.ResetIsChaptered();
			this.ResetKey();
			this.ResetLayoutInfo();
			this.ResetMapToColumn();
			this.ResetMaxLength();
			this.ResetNullable();
			this.ResetNullText();
			this.ResetShowSortIndicators();
			this.ResetSortComparer();
			this.ResetSortType();
			this.ResetText();
			this.ResetTipStyleCell();
			this.ResetValueList();
			this.ResetVisible();
			this.ResetTag();
		}

		#endregion Reset

		#region ShouldSerialize

        /// <summary>
		/// Returns true if any properties need persisting.
		/// </summary>
		public bool ShouldSerialize()
		{
			// The checks short-circuit, so the first property that needs persisting ends the
			// evaluation.
			return  this.ShouldSerializeActiveCellAppearance()
			|| this.ShouldSerializeAllowCellEdit()
			|| this.ShouldSerializeAllowMoving()
			|| this.ShouldSerializeAllowSorting()
			|| this.ShouldSerializeAutoSizeMode()
			|| this.ShouldSerializeCanShowExpansionIndicator()
			|| this.ShouldSerializeCellAppearance()
			|| this.ShouldSerializeCellWrapText()
			|| this.ShouldSerializeDataType()
			|| this.ShouldSerializeEditor()
			|| this.ShouldSerializeEditorControl()
			|| this.ShouldSerializeEditorComponent()
			|| this.ShouldSerializeFormat()
			|| this.ShouldSerializeFormatProvider()
			|| this.ShouldSerializeHeaderAppearance()
			|| this.ShouldSerializeKey()
			|| this.ShouldSerializeLayoutInfo()
			|| this.ShouldSerializeMapToColumn()
			|| this.ShouldSerializeMaxLength()
			|| this.ShouldSerializeNullable()
			|| this.ShouldSerializeNullText()
			|| this.ShouldSerializeShowSortIndicators()
			|| this.ShouldSerializeSortComparer()
			|| this.ShouldSerializeSortType()
			|| this.ShouldSerializeText()
			|| this.ShouldSerializeTipStyleCell()
			|| this.ShouldSerializeValueList()
			|| this.ShouldSerializeVisible()
			|| this.ShouldSerializeTag();
		}

		#endregion ShouldSerialize

		/// <summary>
		/// Adjusts the width of the column to fit the 'longest' cells.
		/// </summary>
		[ Obsolete( "This method is deprecated; use the PerformAutoResize( ColumnAutoSizeMode ) method instead." ) ]
		public void PerformAutoResize( ) 
		{
			this.PerformAutoResize( ColumnAutoSizeMode.VisibleNodes );
		}

		/// <summary>
		/// Adjusts the width of the column to fit the 'longest' cells
		/// </summary>
		public void PerformAutoResize( ColumnAutoSizeMode autoSizeMode )
		{
			this.PerformAutoResizeHelper( null, autoSizeMode );
		}

		#endregion Public

		#region Base Class Overrides

		/// <summary>
		/// Returns a string representation of the object.
		/// </summary>
		public override string ToString()
		{
			// A column without a key is shown by index, such as "Column #3", or "Column #-1" when
			// unattached. Otherwise it is shown as Key: "Name".
			StringBuilder sb = new StringBuilder();
			
			if ( null == this.Key || 0 == this.Key.Length )
			{
				sb.AppendFormat("Column #{0}", this.Index );
			}
			else
			{
				sb.AppendFormat("Key: \"{0}\"", this.Key );
			}

			return sb.ToString();
		}
		#endregion Base Class Overrides

		#region Internal

		#region PerformAutoResizeHelper

		internal void PerformAutoResizeHelper( UIElement element, ColumnAutoSizeMode autoSizeMode )
		{
			// Requires an attached column set; an unattached column throws here.
			this.columnSet.LayoutManager.PerformAutoResize( this, element, autoSizeMode );
		}

		#endregion // PerformAutoResizeHelper

		#region InitColumnSet
		/// <summary>
		/// A column that already had a SortType before it was attached, for example after
		/// deserialization, is added to SortedColumns here. The Contains check keeps it from being
		/// added twice.
		/// </summary>
		internal void InitColumnSet( UltraTreeColumnSet columnSet )
		{
			this.columnSet = columnSet;

			if ( SortType != SortType.None && null != this.columnSet )
			{
				if ( ! this.columnSet.SortedColumns.Contains( this ) )
					this.columnSet.SortedColumns.AddHelper( this, false );
			}
		}
		#endregion // InitColumnSet

		#region OnSubObjectPropChanged

		/// <summary>
		/// Maps a change from an owned sub-object to this column's property id. Appearances are
		/// matched on RootAppearance, and the holders are checked in a fixed order before layout
		/// info.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Any other source whose PropId is a PropertyIds is forwarded as it is. Sources of any
			// other kind are not re-notified, but they still reach the base class.
			PropertyIds propId = PropertyIds.Invalid;

			if ( propChange.Source is AppearanceBase &&
				this.HasActiveCellAppearance && 
				propChange.Source == this.activeCellAppearanceHolder.RootAppearance )
				propId = PropertyIds.ActiveCellAppearance;			
			else if ( propChange.Source is AppearanceBase &&
				this.HasCellAppearance && 
				propChange.Source == this.cellAppearanceHolder.RootAppearance )
				propId = PropertyIds.CellAppearance;
			else if ( propChange.Source is AppearanceBase &&
				this.HasHeaderAppearance && 
				propChange.Source == this.headerAppearanceHolder.RootAppearance )
				propId = PropertyIds.HeaderAppearance;
			else if ( null != this.layoutInfo && 
				propChange.Source == this.layoutInfo )
				propId = PropertyIds.LayoutInfo;
			else if ( propChange.PropId is PropertyIds )
				propId = (PropertyIds)propChange.PropId;

			if ( PropertyIds.Invalid != propId )
				this.NotifyPropChange( propId, propChange );

			base.OnSubObjectPropChanged( propChange );
		}

		#endregion OnSubObjectPropChanged

		#region Clone

		internal UltraTreeNodeColumn Clone( )
		{
			// MemberwiseClone copies references, so the clone shares its appearance holders,
			// layout info, editor and resolved settings with this column.
			UltraTreeNodeColumn clone = this.MemberwiseClone( ) as UltraTreeNodeColumn;

			clone.SetClonedFromColumn( this );

			return clone;
		}

		#endregion // Clone

		#region GetDataColumn

		// Retrieves the bound data column for a node/column
		internal DataColumn GetDataColumn( UltraTreeNode node )
		{
			// first get the property descriptor
			if ( node != null)
			{
				// The data column is found only when the node's list is a DataView whose table
				// contains a column named like the bound property. In every other case this
				// returns null.
				PropertyDescriptor pd = node.GetBoundPropertyDescriptor(this);

				// if we have a property descriptor then look in the dataview
				// to get the table and if it finds one check for the column
				if ( pd != null )
				{
					TreeNodesCollection nodes = node.ParentNodesCollection;
					object list = nodes != null ? nodes.DataList : null;
					IBindingList bindingList = list != null ? list as IBindingList : null;
					DataView dataView = bindingList != null ? bindingList as DataView : null;
					DataTable table = dataView != null ? dataView.Table : null;
					if (table != null && table.Columns.Contains(pd.Name))
					{
						return table.Columns[pd.Name];
					}
				}
			}

			// default to null
			return null;
		}

		#endregion GetDataColumn

		#region IsNullable

		// Determines if the column is Nullable
		internal bool IsNullable( UltraTreeNode node )
		{
			// Disallow returns false and Allow returns true. Automatic asks the bound data source
			// and needs a non-null node. It returns true when no source answers.
			switch ( this.Nullable )
			{
				case Nullable.Disallow :
					return false;
				case Nullable.Automatic:
				{
					// first get the property descriptor
					PropertyDescriptor pd = node.GetBoundPropertyDescriptor( this );

					// if the property descriptor is an ultra data column then
					// return its AllowDBNull
					if ( pd != null &&
						pd is IUltraDataColumn )
						return ((IUltraDataColumn)pd).AllowDBNull;
					else
					{
						// get the bound datacolumn for this column and return
						// whether it allows nulls
						DataColumn dcr = this.GetDataColumn( node );

						if ( dcr != null )
							return dcr.AllowDBNull;
					}
				}
					break;
			}

			// default to return true
			return true;
		}

		#endregion IsNullable

		private static readonly System.Type defaultDataType = typeof(System.Object );

		#region SerializeObject

		[ SecurityPermission(SecurityAction.LinkDemand,SerializationFormatter=true) ]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			if ( this.ShouldSerializeActiveCellAppearance() )
				Utils.SerializeProperty(info, "ActiveCellAppearance", this.activeCellAppearanceHolder);

			if ( this.ShouldSerializeAllowCellEdit() )
				Utils.SerializeProperty( info, "AllowCellEdit", this.AllowCellEdit );

			if ( this.ShouldSerializeAllowMoving() )
				Utils.SerializeProperty( info, "AllowMoving", this.AllowMoving );

			if ( this.ShouldSerializeAllowSorting() )
				Utils.SerializeProperty( info, "AllowSorting", this.AllowSorting );

			if ( this.ShouldSerializeAutoSizeMode() )
				Utils.SerializeProperty( info, "AutoSizeMode", this.AutoSizeMode );

			if ( this.ShouldSerializeCanShowExpansionIndicator() )
				Utils.SerializeProperty( info, "CanShowExpansionIndicator", this.CanShowExpansionIndicator );

			if ( this.ShouldSerializeCellAppearance() )
				Utils.SerializeProperty(info, "CellAppearance", this.cellAppearanceHolder);

			if ( this.ShouldSerializeCellWrapText() )
				Utils.SerializeProperty( info, "CellWrapText", this.CellWrapText );

			if ( this.ShouldSerializeDataType() )
				Utils.SerializeProperty( info, "DataType", this.DataType );

			if ( this.ShouldSerializeEditor() )
				Utils.SerializeProperty(	info, "Editor", this.Editor );

			// Reading EditorComponent below may resolve a stored name, which is why serialization
			// can change this object's state.
			if ( this.ShouldSerializeEditorControl() )
				Utils.SerializeProperty( info, "EditorControlName",
					this.EditorControl.Name );
			else if ( null != this.editorControlName && this.editorControlName.Length > 0 )
				Utils.SerializeProperty( info, "EditorControlName", this.editorControlName );

			// The editor component is serialized by name. The "EditorControlName" entry is
			// kept for backward compatibility.
			//
			Component comp = this.EditorComponent;
			// A Control's Name is written first, then an INamedComponent's Name, then the
			// unresolved stored name. A component of neither kind with no stored name is not
			// written.
			INamedComponent namedComp = comp as INamedComponent;
			System.Windows.Forms.Control ctrl = comp as System.Windows.Forms.Control;
			if ( null != ctrl )
				Utils.SerializeProperty( info, "EditorComponentName", ctrl.Name );
			else if ( null != namedComp )
				Utils.SerializeProperty( info, "EditorComponentName", namedComp.Name );
			else if ( null != this.editorComponentName )
				Utils.SerializeProperty( info, "EditorComponentName", this.editorComponentName );

			if ( this.ShouldSerializeFormat() )
				Utils.SerializeProperty( info, "Format", this.Format );

			// Don't serialize the format provider unless it's serializable.
			// 
			if ( this.ShouldSerializeFormatProvider( ) && this.FormatProvider.GetType( ).IsSerializable )
				Utils.SerializeProperty( info, "FormatProvider", this.FormatProvider );

			if ( this.ShouldSerializeHeaderAppearance() )
				Utils.SerializeProperty(info, "HeaderAppearance", this.headerAppearanceHolder);

			if ( this.ShouldSerializeIsChaptered() )
				Utils.SerializeProperty( info, "IsChaptered", this.IsChaptered );

			if ( this.ShouldSerializeKey() )
				Utils.SerializeProperty( info, "Key", this.Key );

			if ( this.ShouldSerializeLayoutInfo() )
				Utils.SerializeProperty(	info, "LayoutInfo", this.LayoutInfo );

			if ( this.ShouldSerializeMapToColumn() )
				Utils.SerializeProperty( info, "MapToColumn", this.MapToColumn );

			if ( this.ShouldSerializeMaxLength() )
				Utils.SerializeProperty( info, "MaxLength", this.MaxLength );

			if ( this.ShouldSerializeNullable() )
				Utils.SerializeProperty( info, "Nullable", this.Nullable );

			if ( this.ShouldSerializeNullText() )
				Utils.SerializeProperty( info, "NullText", this.NullText );

			if ( this.ShouldSerializeShowSortIndicators() )
				Utils.SerializeProperty( info, "ShowSortIndicators", this.ShowSortIndicators );

			if ( this.ShouldSerializeSortComparer() )
				Utils.SerializeProperty( info, "SortComparer", this.SortComparer );
				
			if ( this.ShouldSerializeSortType() )
				Utils.SerializeProperty( info, "SortType", this.SortType );

			if ( this.ShouldSerializeText() )
				Utils.SerializeProperty( info, "Text", this.Text );

			if ( this.ShouldSerializeTipStyleCell() )
				Utils.SerializeProperty( info, "TipStyleCell", this.TipStyleCell );

			if ( this.ShouldSerializeValueList( ) )
			{
				// Value lists are persisted only by name. An IValueList that is not a Control and
				// has no stored name writes nothing.
				if ( ValueList is System.Windows.Forms.Control )
					Utils.SerializeProperty( info, "ValueListControlName", ( (System.Windows.Forms.Control)ValueList).Name );
				else if ( null != this.valueListControlName )
					Utils.SerializeProperty( info, "ValueListControlName", this.valueListControlName );
			}

			if ( this.ShouldSerializeVisible() )
				Utils.SerializeProperty( info, "Visible", this.Visible );

			if ( this.ShouldSerializeTag() )
				this.SerializeTag( info, "Tag" );

			// The virtual hook runs last, so subclasses can add entries after the base entries.
			this.GetObjectData(info, context);
		}

		#endregion SerializeObject	

		#region DeserializeObject

		/// <summary>
		/// Reset runs first so that entries missing from the stream keep their defaults. Here no
		/// column set exists, so DesignMode is false and the setters called by Reset do not throw.
		/// </summary>
		protected UltraTreeNodeColumn( SerializationInfo info, StreamingContext context )
		{
			// Reset the object first
			//
			this.Reset();

			// Get the serialized data.
			//
			SerializationInfoEnumerator enumerator = info.GetEnumerator();
			// Entries are written straight to fields, so no property change notifications fire and
			// no setter validation runs. Unknown entry names are ignored.
			while ( enumerator.MoveNext() )
			{
				SerializationEntry entry = enumerator.Current; 

				switch ( entry.Name )
				{
					case "ActiveCellAppearance":
						this.activeCellAppearanceHolder = (AppearanceHolder)
							Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;
					case "AllowCellEdit":
						this.allowCellEdit = (AllowCellEdit)
							Utils.DeserializeProperty( entry, typeof( AllowCellEdit ), this.allowCellEdit );
						break;
					case "AllowMoving":
						this.allowMoving = (GridBagLayoutAllowMoving)
							Utils.DeserializeProperty( entry, typeof( GridBagLayoutAllowMoving ), this.allowMoving );
						break;
					case "AllowSorting":
						this.allowSorting = (DefaultableBoolean)
							Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.allowSorting );
						break;
					case "AutoSizeMode":
						this.autoSizeMode = (ColumnAutoSizeMode)
							Utils.DeserializeProperty( entry, typeof( ColumnAutoSizeMode ), this.autoSizeMode );
						break;
					case "CanShowExpansionIndicator":
						this.canShowExpansionIndicator = (DefaultableBoolean)
							Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.canShowExpansionIndicator );
						break;
					case "CellAppearance":
						this.cellAppearanceHolder = (AppearanceHolder)
							Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;
					case "CellWrapText":
						this.cellWrapText = (DefaultableBoolean)
							Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.cellWrapText );
						break;
					case "DataType":
						this.dataType = (System.Type)
							Utils.DeserializeProperty( entry, typeof( System.Type ), this.dataType );
						break;
					case "Editor":
						this.editor = (EmbeddableEditorBase)
							Utils.DeserializeProperty( entry, typeof( EmbeddableEditorBase ), this.editor );
						break;
					case "EditorControlName":
						this.editorControlName = (string)
							Utils.DeserializeProperty( entry, typeof( string ), this.editorControlName );
						break;
					case "EditorComponentName":
						this.editorComponentName = (string)
							Utils.DeserializeProperty( entry, typeof( string ), this.editorComponentName );
						break;

					case "Enabled":
						this.enabled = (bool)
							Utils.DeserializeProperty( entry, typeof( bool ), this.enabled );
						break;
					case "Format":
						this.format = (string)
							Utils.DeserializeProperty( entry, typeof( string ), this.format );
						break;
					case "FormatProvider":
						this.formatProvider = (IFormatProvider)
							Utils.DeserializeProperty( entry, typeof( IFormatProvider ), this.formatProvider );
						break;
					case "HeaderAppearance":
						this.headerAppearanceHolder = (AppearanceHolder)
							Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;
					case "IsChaptered":
						// The fallback values match what Reset sets: false for IsChaptered, and
						// null for the value list name.
						this.isChaptered = (bool)Utils.DeserializeProperty( entry, typeof(bool), false );
						break;
					case "Key":
						this.Key = (string)Utils.DeserializeProperty( entry, typeof(string), this.Key );
						break;
					case "LayoutInfo":
						this.layoutInfo = (UltraTreeNodeLayoutInfo)
							Utils.DeserializeProperty( entry, typeof( UltraTreeNodeLayoutInfo ), this.layoutInfo );
						break;
					case "MapToColumn":
						this.mapToColumn = (string)Utils.DeserializeProperty( entry, typeof(string), this.mapToColumn );
						break;
					case "MaxLength":
						this.maxLength = (int)Utils.DeserializeProperty( entry, typeof(int), this.maxLength );
						break;
					case "Nullable":
						this.nullable = (Nullable)
							Utils.DeserializeProperty( entry, typeof( Nullable ), this.nullable );
						break;
					case "NullText":
						this.nullText = (string)Utils.DeserializeProperty( entry, typeof(string), this.nullText );
						break;
					case "ShowSortIndicators":
						this.showSortIndicators = (DefaultableBoolean)
							Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.showSortIndicators );
						break;
					case "SortComparer":
						this.sortComparer = (System.Collections.IComparer)
							Utils.DeserializeProperty( entry, typeof( System.Collections.IComparer ), this.sortComparer );
						break;
					case "SortType":
						this.sortType = (SortType)
							Utils.DeserializeProperty( entry, typeof( SortType ), this.sortType );
						break;
					case "Text":
						this.text = (string)Utils.DeserializeProperty( entry, typeof(string), this.text );
						break;
					case "TipStyleCell":
						this.tipStyleCell = (TipStyleCell)
							Utils.DeserializeProperty( entry, typeof( TipStyleCell ), this.tipStyleCell );
						break;
					case "ValueListControlName":
						this.valueListControlName = (string)Utils.DeserializeProperty( entry, typeof(string), null );
						break;
					case "Visible":
						this.visible = (bool)Utils.DeserializeProperty( entry, typeof(bool), this.visible );
						break;
					case "Tag":
						this.DeserializeTag( info, "Tag" );
						break;
				}
			}

			// Fall back to the older "EditorControlName" entry when no
			// "EditorComponentName" entry was found.
			//
			if ( null == this.editorComponentName || 0 == this.editorComponentName.Length )
			{
				// Streams that contain only the older EditorControlName entry are moved to
				// editorComponentName, so EditorComponent can resolve them by name.
				this.editorComponentName = this.editorControlName;
				this.editorControlName = null;
			}
		}

		#endregion DeserializeObject

		#region GetObjectData

		/// <summary>
		/// The method to call to persist this object.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> to use for serializing this object</param>
		/// <param name="context">The <see cref="StreamingContext"/> to use for serializing this object</param>
		[ SecurityPermission(SecurityAction.LinkDemand,SerializationFormatter=true) ]
		protected virtual void	GetObjectData( SerializationInfo info, StreamingContext context )
		{
		}

		#endregion GetObjectData			

		#region OnDeserialization

		/// <summary>
		/// Deserialized holders and layout info arrive without subscriptions. They are hooked up
		/// here so their changes reach the control. Holders get their shared Collection later, in
		/// the appearance getters, once Control is available.
		/// </summary>
		void IDeserializationCallback.OnDeserialization( object sender )
		{
			// If the layoutInfo isn't null, call OnDeserialization
			//
			if ( null != this.layoutInfo )
			{
				// Init the Column
				//
				this.layoutInfo.InitColumn( this );

				//hook this object to the new layoutInfo so that changes
				//can be passed to the owning control
				//
				this.layoutInfo.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if ( null != this.activeCellAppearanceHolder )
				this.activeCellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.cellAppearanceHolder )
				this.cellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.headerAppearanceHolder )
				this.headerAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			// The virtual hook runs after all subscriptions are restored.
			this.OnDeserialization();
		}

		/// <summary>
		/// Called when the column is being deserialized
		/// </summary>
		protected virtual void	OnDeserialization() {}

		#endregion OnDeserialization

		#endregion Internal

		#endregion Methods

		#region ISelectableItem interface
		//
		bool Infragistics.Shared.ISelectableItem.IsSelected
		{
			get { return true; }
		}

		/// <summary>
		/// Selection and dragging are both tied to the resolved AllowMoving, so a column that
		/// cannot move cannot be dragged.
		/// </summary>
		bool Infragistics.Shared.ISelectableItem.IsSelectable
		{
			get { return this.SettingsResolved.AllowMoving; }
		}

		bool Infragistics.Shared.ISelectableItem.IsDraggable
		{
			get { return this.SettingsResolved.AllowMoving; }
		}

		bool Infragistics.Shared.ISelectableItem.IsTabStop
		{
			get { return false; }
		}
		#endregion // ISelectableItem interface

		#region IAdjustableLayoutItem interface

		/// <summary>
		/// Span-resize mode checks the span-resize capabilities, and normal mode checks the
		/// ordinary resize capabilities. Headers and cells are checked separately.
		/// </summary>
		bool IAdjustableLayoutItem.SupportsLeftRightAdjustmentsFromPoint( Point point, bool header )
		{
			UltraTree tree = this.Control;

			if ( null != tree && tree.GridBagLayoutDragManager.IsInSpanResizeMode )
			{
				if ( header && ! this.SettingsResolved.CanSpanResizeHeaderHorizontal )
					return false;

				if ( ! header && ! this.SettingsResolved.CanSpanResizeCellHorizontal )
					return false;
			}
			else
			{
				if ( header && ! this.SettingsResolved.CanResizeHeaderHorizontal )
					return false;

				if ( ! header && ! this.SettingsResolved.CanResizeCellHorizontal )
					return false;
			}

			return true;
		}

		bool IAdjustableLayoutItem.SupportsUpDownAdjustmentsFromPoint( Point point, bool header )
		{
			UltraTree tree = this.Control;

			if ( null != tree && tree.GridBagLayoutDragManager.IsInSpanResizeMode )
			{
				if ( header && ! this.SettingsResolved.CanSpanResizeHeaderVertical )
					return false;

				if ( ! header && ! this.SettingsResolved.CanSpanResizeCellVertical )
					return false;
			}
			else
			{
				if ( header && ! this.SettingsResolved.CanResizeHeaderVertical )
					return false;

				if ( ! header && ! this.SettingsResolved.CanResizeCellVertical )
					return false;
			}

			return true;
		}

		void IAdjustableLayoutItem.ApplyAdjustment( Point delta, UIElement dragElement )
		{
			// A span resize ends here using the current mouse position rather than the delta. The
			// flag is cleared first, so later calls take the plain resize path.
			if ( this.isSpanResizing )
			{
				this.isSpanResizing = false;

				UltraTree tree = this.Control;

				Point mousePosition = tree.PointToClient( System.Windows.Forms.Control.MousePosition );

				tree.GridBagLayoutDragManager.ColumnSpanResizeDragEnd( mousePosition, dragElement,
					this.HeaderLayoutItem, this.CellLayoutItem );
			}
			else
			{
				this.ColumnSet.LayoutManager.ResizeColumn( dragElement, delta );
			}
		}

		void IAdjustableLayoutItem.GetAdjustmentRange( Point point, out UIElementAdjustmentRangeParams range, 
			UIElement element, LayoutItemResizeDirection resizeDirection )
		{
			this.LayoutInfo.GetAdjustmentRange( element, point, resizeDirection, out range );

			// While span resizing, both adjustment bars are hidden.
			if ( this.isSpanResizing )
			{
				range.leftRightAdjustmentBar = Rectangle.Empty;
				range.upDownAdjustmentBar = Rectangle.Empty;

				// The minimum-height rule applies only during span resizing. For example, Top 10,
				// Bottom 40 and a minimum height of 20 give Min(0, 10 + 20 - 40) = -10, so the top
				// edge can move up at most 10 pixels. An element already below its minimum gets 0.
				ILayoutItem itemBeingResized = null;
				if ( element is UltraTreeNodeCellUIElement )
					itemBeingResized = this.CellLayoutItem;
				else
					itemBeingResized = this.HeaderLayoutItem;
				
				// Make sure the item being resized doesn't go below the minimum height.
				//
				if ( null != itemBeingResized )
					range.maxDeltaUp = Math.Min( 0, element.Rect.Top + itemBeingResized.MinimumSize.Height - element.Rect.Bottom );
			}
		}

		/// <summary>
		/// Called to determine whether a resizing can be started.
		/// </summary>
		/// <param name="allowSpanResize">True if span resizing is allowed.</param>
		/// <param name="resizeDirection">Resizing direction such as horizontal or vertical.</param>
		/// <param name="element">UE that corresponds to this layout item.</param>
		/// <returns>Returns true if resizing can be performed.</returns>
		bool IAdjustableLayoutItem.CanStartAdjustment( MouseEventArgs e, bool allowSpanResize,
			Orientation resizeDirection, UIElement element )
		{
			// Resizing is refused while a cell is in edit mode. Outside span-resize mode this
			// always returns true; inside it, span resizing must be allowed.
			UltraTree tree = this.Control;

			// Not allowed resizing while in edit mode.
			//
			if ( null != tree && tree.IsCellInEditMode )
				return false;

			if ( null != tree && tree.GridBagLayoutDragManager.IsInSpanResizeMode )
			{
				if ( allowSpanResize )
				{
					// Sets the flag that makes OnNewDeltaX/Y, ApplyAdjustment and
					// GetAdjustmentRange take the span-resize path until the drag ends or is
					// aborted.
					this.isSpanResizing = true;

					bool horizontal = resizeDirection == Orientation.Horizontal;
					Control.GridBagLayoutDragManager.ColumnSpanResizeDragStart( this, horizontal, element );
				}
				else
					return false;
			}

			return true;
		}

		void IAdjustableLayoutItem.OnNewDeltaX( int newDeltaX, UIElement element )
		{
			UltraTree tree = this.Control;

			if ( this.isSpanResizing )
			{
				Point mousePosition = tree.PointToClient( System.Windows.Forms.Control.MousePosition );
				tree.GridBagLayoutDragManager.ColumnSpanResizeDragMove( mousePosition, 
					element, this.HeaderLayoutItem, this.CellLayoutItem );
			}
		}

		void IAdjustableLayoutItem.OnNewDeltaY( int newDeltaY, UIElement element )
		{
			UltraTree tree = this.Control;

			if ( this.isSpanResizing )
			{
				Point mousePosition = tree.PointToClient( System.Windows.Forms.Control.MousePosition );
				tree.GridBagLayoutDragManager.ColumnSpanResizeDragMove( mousePosition, 
					element, this.HeaderLayoutItem, this.CellLayoutItem );
			}
		}

		Cursor IAdjustableLayoutItem.GetAdjustableCursor( Point point, bool allowSpanResize, LayoutItemResizeDirection resizeDirection )
		{
			UltraTree tree = this.Control;

			// A null cursor leaves the default cursor in place. Diagonal span resizing has no
			// dedicated cursor.
			if ( allowSpanResize && null != tree && tree.GridBagLayoutDragManager.IsInSpanResizeMode )
			{
				if ( resizeDirection == LayoutItemResizeDirection.Diagnonal )
					return null;
				else if ( LayoutItemResizeDirection.Vertical == resizeDirection )
					return tree.SpanResizeCursorVert;
				else
					return tree.SpanResizeCursorHorz;
			}
			
			return null;
		}

		/// <summary>
		/// Called after a resizing has ended and the user has pressed Escape to cancel the resizing.
		/// </summary>
		void IAdjustableLayoutItem.OnElementAdjustmentAborted( )
		{
			// Aborting is handled only for span resizing. A plain resize has nothing to undo here.
			if ( this.isSpanResizing )
			{
				this.isSpanResizing = false;
				this.Control.GridBagLayoutDragManager.ColumnSpanResizeDragAbort( );
			}
		}

		#endregion // IAdjustableLayoutItem interface

		#region IValueListsCollectionProvider interface

		System.Windows.Forms.Control IValueListsCollectionProvider.Control 
		{ 
			get { return this.Control; }
		}

		ValueListsCollection IValueListsCollectionProvider.ValueLists 
		{ 
			// Null means this column provides no value lists of its own.
			get { return null; }
		}

		#endregion // IValueListsCollectionProvider interface

		#region OnDispose
		/// <summary>
		/// Called when the object is being disposed.
		/// </summary>
		protected override void OnDispose()
		{
			// Handlers are removed before references are dropped, so the disposed column no longer
			// receives notifications from these sub-objects.
			if ( null != this.layoutInfo )
			{
				this.layoutInfo.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.layoutInfo.Dispose( );
				this.layoutInfo = null;
			}

			if ( null != this.cellAppearanceHolder )
			{
				this.cellAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.cellAppearanceHolder = null;
			}

			if ( null != this.headerAppearanceHolder )
			{
				this.headerAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.headerAppearanceHolder = null;
			}
		}
		#endregion //OnDispose

		#region HookEditorEvents

		/// <summary>
		/// Hooks the editor's events we're interested in.
		/// </summary>
		internal void HookEditorEvents( EmbeddableEditorBase editor, bool hook )
		{
			// A null editor is ignored.
			if ( null == editor )
				return;

			// Each call with hook true adds one more handler per event. Calls must be paired with
			// an unhook, or a single key press would be processed twice.
			if ( hook )
			{
				editor.BeforeEnterEditMode += new CancelEventHandler( this.OnEditor_BeforeEnterEditMode );
				editor.AfterEnterEditMode += new EventHandler( this.OnEditor_AfterEnterEditMode );
				editor.BeforeExitEditMode += new BeforeExitEditModeEventHandler( this.OnEditor_BeforeExitEditMode );
				editor.AfterExitEditMode += new EventHandler( this.OnEditor_AfterExitEditMode );
				editor.KeyDown += new KeyEventHandler( this.OnEditor_KeyDown );
				editor.KeyPress += new KeyPressEventHandler( this.OnEditor_KeyPress );
				editor.KeyUp += new KeyEventHandler( this.OnEditor_KeyUp );

				editor.ValueChanged += new EventHandler( this.OnEditor_ValueChanged );
			}
			else
			{
				// Removal works with new delegate instances because delegates compare equal by
				// target and method.
				editor.BeforeEnterEditMode -= new CancelEventHandler( this.OnEditor_BeforeEnterEditMode );
				editor.AfterEnterEditMode -= new EventHandler( this.OnEditor_AfterEnterEditMode );
				editor.BeforeExitEditMode -= new BeforeExitEditModeEventHandler( this.OnEditor_BeforeExitEditMode );
				editor.AfterExitEditMode -= new EventHandler( this.OnEditor_AfterExitEditMode );
				editor.KeyDown -= new KeyEventHandler( this.OnEditor_KeyDown );
				editor.KeyPress -= new KeyPressEventHandler( this.OnEditor_KeyPress );
				editor.KeyUp -= new KeyEventHandler( this.OnEditor_KeyUp );

				editor.ValueChanged -= new EventHandler( this.OnEditor_ValueChanged );
			}
		}
		internal void OnEditor_KeyDown( object sender, KeyEventArgs e )
		{
			UltraTree control = this.Control;
			if ( null != control )
				control.ProcessKeyMessage( KeyMessageType.Cell | KeyMessageType.KeyDown, e );
		}

		internal void OnEditor_KeyPress( object sender, KeyPressEventArgs e )
		{
			UltraTree control = this.Control;
			if ( null != control )
				control.ProcessKeyMessage( KeyMessageType.Cell | KeyMessageType.KeyPress, e );
		}

		internal void OnEditor_KeyUp( object sender, KeyEventArgs e )
		{
			UltraTree control = this.Control;
			if ( null != control )
				control.ProcessKeyMessage( KeyMessageType.Cell | KeyMessageType.KeyUp, e );
		}
		
		/// <summary>
		/// Handles the editor control's ValueChanged event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnEditor_ValueChanged( object sender, EventArgs e )
		{
			EmbeddableEditorBase editor = sender as EmbeddableEditorBase;

			UltraTree tree = this.Control;

			if ( null != editor && null != tree )
			{
				UltraTreeNode node = tree.ActiveNode;
				UltraTreeNodeColumn column = tree.ActiveCellColumn;

				// Setting this flag is what makes OnEditor_BeforeExitEditMode validate and commit
				// on exit.
				tree.ActiveCellEditValueChanged = true;

				CellValueChangedEventArgs args = new CellValueChangedEventArgs( node, column, editor );
				tree.FireEvent( TreeEventIds.CellValueChanged, args );
			}
		}		

		/// <summary>
		/// Handles the editor control events.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void OnEditor_BeforeEnterEditMode( object sender, CancelEventArgs e )
		{
			// Fires BeforeCellEnterEditMode for the active node and cell column and copies its
			// Cancel back to the editor.
			EmbeddableEditorBase editor = sender as EmbeddableEditorBase;

			UltraTree control = this.Control;
			if ( null != editor && null != control )
			{
				UltraTreeNode node = control.ActiveNode;
				UltraTreeNodeColumn column = control.ActiveCellColumn;

				BeforeCellEnterEditModeEventArgs args = new BeforeCellEnterEditModeEventArgs( node, column );
				control.FireEvent( TreeEventIds.BeforeCellEnterEditMode, args );

				e.Cancel = args.Cancel;

				// A cancelled entry unhooks this column from the editor, because
				// AfterExitEditMode, which normally unhooks, does not run for it. A successful
				// entry clears ActiveCellEditValueChanged so that exit validation is skipped
				// unless ValueChanged fires during the session.
				if ( e.Cancel )
				{
					this.HookEditorEvents( editor, false );
				}
				else
				{
					// Reset the Control.ActiveCellEditValueChanged flag to false until the editor's 
					// value gets changed.
					// 
					control.ActiveCellEditValueChanged = false;
				}
			}
		}

		internal void OnEditor_AfterEnterEditMode( object sender, EventArgs e )
		{
			EmbeddableEditorBase editor = sender as EmbeddableEditorBase;

			UltraTree control = this.Control;
			if ( null != editor && null != control )
			{
				UltraTreeNode node = control.ActiveNode;
				UltraTreeNodeColumn column = control.ActiveCellColumn;

				// Once we have entered edit mode, select all the text when the
				// cell click action asks for it.
				// 
				if ( CellClickAction.EditCellSelectText == node.CellClickActionResolved
					&& editor.SupportsSelectableText )
				{
					// With EditCellSelectText, all the text is selected after entry. Empty or null
					// text selects nothing.
					string text = editor.CurrentEditText;
					int len = null == text ? 0 : text.Length;
					if ( len > 0 )
					{
						editor.SelectionStart = 0;
						editor.SelectionLength = len;
					}
				}

				AfterCellEnterEditModeEventArgs args = new AfterCellEnterEditModeEventArgs( node, column );
				control.FireEvent( TreeEventIds.AfterCellEnterEditMode, args );
			}
		}

		/// <summary>
		/// Steps run in this order: fire BeforeCellExitEditMode, copy its Cancel, then stop if the
		/// node has lost its control or the value never changed. Validation runs only when the
		/// handler neither cancelled nor turned off ApplyChanges.
		/// </summary>
		internal void OnEditor_BeforeExitEditMode( object sender, BeforeExitEditModeEventArgs e )
		{
			EmbeddableEditorBase editor = sender as EmbeddableEditorBase;

			UltraTree control = this.Control;
			if ( null != editor && null != control )
			{
				UltraTreeNode node = control.ActiveNode;
				UltraTreeNodeColumn column = control.ActiveCellColumn;

				// If the node or column is null then most likely we are tearing down in which case
				// return. 
				// 
				if ( null == node || null == column )
					return;
				
				// No event fires when there is no active node or cell column.
				BeforeCellExitEditModeEventArgs args = new BeforeCellExitEditModeEventArgs( 
					node, column, e.ApplyChanges );
				control.FireEvent( TreeEventIds.BeforeCellExitEditMode, args );

				// Copy the properties of the event args from cells.
				//
				e.Cancel = args.Cancel;

				// If Control has been disposed then most likely some user event handler
				// closed the parent form or something and don't continue.
				// 
				if ( null == node.Control )
					return;

				// When the cell exits edit mode and no changes were made, we don't do any validation.
				// 
				if ( ! control.ActiveCellEditValueChanged )
					return;

				// Don't commit if user canceled the event from his BeforeCellExitEditMode handler.
				//
				if ( ! e.Cancel && args.ApplyChanges )
				{
					// Validate the contents.
					//
					e.Cancel = this.BeforeCellExitEditModeHelper( node, column, editor );
				}
			}
		}

		/// <summary>
		/// Validates the editor's contents and stores them as the node's pending cell value.
		/// Returns true when the editor must stay in edit mode; the caller copies this result into
		/// BeforeExitEditModeEventArgs.Cancel.
		/// </summary>
		internal bool BeforeCellExitEditModeHelper( UltraTreeNode node, UltraTreeNodeColumn column,
			EmbeddableEditorBase editor )
		{
			// When the Nodes collection is being disposed, don't bother trying to
			// commit the edit. 
			// 
			TreeNodesCollection parentNodesColl = node.ParentNodesCollection;
			// Returns true without validating or committing when a bound node's data source is
			// being disposed.
			if ( null != node.ListObject && null != parentNodesColl && parentNodesColl.IsDataSourceDisposing )
				return true;

			UltraTree control = node.Control;
			bool stayInEditMode = false;

			string message = string.Empty;
			Exception exception = null;
			// A valid editor supplies its typed Value. An invalid one supplies the raw edit text,
			// which is then what the DataError event reports.
			object valueToSet = editor.IsValid ? editor.Value : editor.CurrentEditText;
			// This check produces the exception and message that are later passed to
			// DataErrorEventArgs.
			bool isValidValue = this.ValidateCellContents( editor, out exception, out message );
			// The null rule is checked only for contents that already passed validation. A
			// violation also clears isValidValue so that it takes the error path below.
			bool dbNullViolation = isValidValue && ! node.VerifyNullCellValue( this, valueToSet );

			if (dbNullViolation)
			{
				isValidValue = false;
			}

			// if the contents are valid then set the value
			//
			if ( isValidValue )
			{
				// valueToSet is reassigned through the out parameter before it is stored.
				node.VerifyNullCellValue(this, valueToSet, out valueToSet);

				// Any exception from storing the pending value is treated as a validation failure
				// and is reported through the DataError event.
				try
				{
					node.SetPendingCellValue(column, valueToSet);
				}
					// if we get an exception raise the CellValidationError event
					//
				catch ( Exception ex )
				{
					isValidValue = false;

					exception = ex;
				}
			}

			// Error path: CellValidationError fires first. Its args then decide whether DataError
			// fires, whether the editor's original value is restored, and whether the editor stays
			// in edit mode.
			if ( ! isValidValue )
			{
				// raise the CellValidationError event.
				//
				CellValidationErrorEventArgs dataErrorArgs =
					new CellValidationErrorEventArgs( node, column );

				control.FireEvent( TreeEventIds.CellValidationError, dataErrorArgs );

				if ( dataErrorArgs.RaiseDataErrorEvent )
				{
					object cellValue = valueToSet;

					if (dbNullViolation)
					{
						// A null violation replaces the message with one that names the column.
						// When the resolved text is empty, the column index is used instead, such
						// as "2" (or "-1" if the column is not in a collection).
						string cellText = this.TextResolved;

						// if no text to specify the column, use the index of the column
						//
						if ( cellText.Length == 0 ) cellText = this.Index.ToString();

						message = SR.GetString( "ViolatesNullable_Error_Message", cellText );
					}

					DataErrorEventArgs deArgs =
						new DataErrorEventArgs( node, column, exception, cellValue, message );

					control.FireEvent( TreeEventIds.DataError, deArgs );

					if ( deArgs.DisplayMessageBox )
						Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show(
							deArgs.ErrorTextResolved,
							SR.GetString( "DataError_MessageBox_Title" ), MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
				}

				// if the event handler set RestoreOriginalValue then reset the 
				// cell's Editor back to the starting value
				//
				if ( dataErrorArgs.RestoreOriginalValue )
				{
					// The original value comes from the node, not from the editor, so any text
					// typed during this edit session is discarded.
					object restoreValue = node.GetCellValueHelper( column, false );

					editor.Value = restoreValue;
				}

				// Select all text in the edit after the exception was raised.
				//
				if ( dataErrorArgs.StayInEditMode && editor.SupportsSelectableText )
				{
					// Selecting all the text lets the user type over the rejected value right
					// away.
					editor.SelectionStart = 0;
					editor.SelectionLength = editor.CurrentEditText.Length;
				}

				// we're going to stay in current location
				//
				if ( dataErrorArgs.StayInEditMode )
				{
					// Edit mode is kept only when the handler asks for it. Otherwise this returns
					// false and the edit ends even though the value was not stored.
					stayInEditMode = true;

					if ( editor.CanFocus )
						editor.Focus();

					if ( null != node && null != control && null != control.UIElement )
					{
						// Child elements are rebuilt and the control is repainted so the restored
						// value and selection are shown.
						control.UIElement.DirtyChildElements( false );
						control.UIElement.VerifyChildElements( );
						control.Refresh( );
					}
				}
			}

			return stayInEditMode;
		}


		/// <summary>
		/// Unhooks before firing AfterCellExitEditMode. The editor's event subscriptions therefore
		/// last exactly one edit session and must be hooked again before the next one.
		/// </summary>
		internal void OnEditor_AfterExitEditMode( object sender, EventArgs e )
		{
			EmbeddableEditorBase editor = sender as EmbeddableEditorBase;

			UltraTree control = this.Control;
			if ( null != editor && null != control )
			{
				UltraTreeNode node = control.ActiveNode;
				UltraTreeNodeColumn column = control.ActiveCellColumn;

				// Unhook from the editor being owned by a particular node and column.
				// 
				this.HookEditorEvents( editor, false );

				AfterCellExitEditModeEventArgs args = new AfterCellExitEditModeEventArgs( node, column );
				control.FireEvent( TreeEventIds.AfterCellExitEditMode, args );
			}
		}

		/// <summary>
		/// Determines whether the editor currently has contents which can be committed.
		/// </summary>
		/// <returns></returns>
		private bool ValidateCellContents( EmbeddableEditorBase editor, out Exception exception, out string message )
		{
			// Returns false when the editor reports invalid contents, when reading its value
			// throws, or when the value cannot be converted to the column's type.
			message = string.Empty;
			exception = null;

			object cellValue = null;
			bool isValid = true;

			try
			{
				string errorMessage;

				if ( editor.IsValidValue( out errorMessage ) )
				{
					cellValue = editor.Value;
					// A null editor value is checked as DBNull.Value.
					cellValue = null == cellValue ? DBNull.Value : cellValue;
				}
				else
				{
					message = errorMessage;
					cellValue = editor.CurrentEditText;
					isValid = false;
				}
			}
			catch ( DataFilterException )
			{
				// DataFilterException is rethrown so it reaches the caller. Every other exception
				// only marks the contents invalid.
				throw;
			}
			catch ( Exception ex )
			{
				// A DataError Occured raise the DataError event
				//
				exception = ex;
				isValid = false;
			}

			// The cell value in edit mode doesn't get committed until the edit mode completes,
			// so verify that the value can be converted to the column's data type.
			// 
			UltraTree tree = this.Control;
			UltraTreeNode node = null != tree ? tree.ActiveNode : null;
			// Conversion is checked against the active node's binding, if there is one. This
			// overwrites the message produced above.
			if ( null == this.ConvertValueToDataType( node, cellValue, out message ) )
			{
				isValid = false;
			}

			return isValid;
		}

		#endregion HookEditorEvents

		#region ConvertValueToDataType

		/// <summary>
		/// Returns the value converted for storage in this column, or null when every conversion
		/// attempt failed, so callers treat a null result as failure. When DataType is object, no
		/// conversion is attempted and only null is mapped to DBNull.Value.
		/// </summary>
		internal object ConvertValueToDataType( UltraTreeNode node, object valueToConvert, out string message )
		{
			message = string.Empty;
			if ( this.DataType == typeof( object ) )
				return null == valueToConvert ? DBNull.Value : valueToConvert;

			bool appendErrorMessage = false;
			object cellValueToSet = null;
			PropertyDescriptor propDesc = null != node ? node.GetBoundPropertyDescriptor( this ) : null;

			// DBNull passes through unchanged on both the bound and unbound paths, so a null cell
			// never reaches the converters.
			if ( valueToConvert is DBNull )
				cellValueToSet = valueToConvert;
			else if ( null == propDesc )
			{
				// Unbound column: an exact type match is kept as it is. Otherwise
				// Convert.ChangeType is tried first with FormatProvider and then without it.
				if ( null != valueToConvert && valueToConvert.GetType( ) == this.DataType )
					cellValueToSet = valueToConvert;
												
				if ( null == cellValueToSet )
				{
					try
					{
						cellValueToSet = System.Convert.ChangeType( valueToConvert, this.DataType, this.FormatProvider );
					}
					catch ( Exception )
					{
						appendErrorMessage = true;
					}
				}

				if ( null == cellValueToSet )
				{
					try
					{
						cellValueToSet = System.Convert.ChangeType( valueToConvert, this.DataType );						
					}
					catch( Exception )
					{
						appendErrorMessage = true;
					}
				}
			}
			else
			{
				// Bound column: the target is the bound property's type, not DataType. Values
				// already of that type or a derived type are kept. Otherwise the property's
				// converter runs first with FormatProvider as a CultureInfo.
				if ( null != valueToConvert && valueToConvert.GetType( ) == propDesc.PropertyType )
					cellValueToSet = valueToConvert;
				else if ( null != valueToConvert && null != propDesc.PropertyType && propDesc.PropertyType.IsInstanceOfType( valueToConvert ) )
					// Derived types are accepted as they are without converting the value.
					// 
					cellValueToSet = valueToConvert;
				else if ( valueToConvert is string || this.DataType == typeof( string )
					|| ( null != valueToConvert && propDesc.Converter.CanConvertFrom( valueToConvert.GetType( ) ) ) )
				{
					try
					{
						// A FormatProvider that is not a CultureInfo becomes null here, so the
						// converter falls back to its own culture handling.
						cellValueToSet = propDesc.Converter.ConvertFrom( null, this.FormatProvider as CultureInfo, valueToConvert );
					} 
					catch ( Exception ) { appendErrorMessage = true; }
				}

				// Each later attempt runs only while no earlier attempt has produced a value. The
				// order is: ChangeType with provider, then the converter with no culture, then
				// plain ChangeType.
				if ( null == cellValueToSet )
				{
					try
					{
						cellValueToSet = System.Convert.ChangeType( valueToConvert, this.DataType, this.FormatProvider );
					}
					catch( Exception )
					{
						appendErrorMessage = true;
					}
				}

				if ( null == cellValueToSet )
				{
					try 
					{
						cellValueToSet = propDesc.Converter.ConvertFrom( valueToConvert );
					}
					catch ( Exception )	{ appendErrorMessage = true; }
				}

				if ( null == cellValueToSet )
				{
					try
					{
						cellValueToSet = System.Convert.ChangeType( valueToConvert, this.DataType );						
					}
					catch( Exception )
					{
						appendErrorMessage = true;
					}
				}
			}
				
			// This flag is set whenever any attempt above threw, even if a later attempt
			// succeeded. Judge success by a non-null return value, not by an empty message.
			if ( appendErrorMessage )
			{
				// For example, converting the string "abc" to an int column gives a message built
				// from "System.String" and System.Int32. A null input is reported as "(null)".
				string valueToConvertType = null != valueToConvert ? valueToConvert.GetType( ).ToString( ) : "(null)";
				Type typeToConvertTo = null != propDesc ? propDesc.PropertyType : this.DataType;
				message = SR.GetString("DataErrorUnableToConvert", valueToConvertType, typeToConvertTo );
			}

			return cellValueToSet;
		}

		#endregion //ConvertValueToDataType



		#region EditorComponent
		/// <summary>
		/// Sets/Gets a reference to the component whose properties 
		/// would be used to edit cells in this column.
		/// </summary>
		/// <remarks>
		/// <p class="body">To set the DropDown and DropDownList of a cell, use this property.
		/// You can set this property to a component that implements <see cref="IProvidesEmbeddableEditor"/>.</p>
		/// </remarks>
		/// <seealso cref="EditorControl"/>
		[ LocalizedDescription("LD_P_UltraTreeNodeColumn_EditorComponent") ]
		[ LocalizedCategory( "LC_Behavior" ) ]
		[TypeConverter( typeof ( EmbeddableEditorBase.EmbeddableEditorComponentConverter ) ) ]
		public System.ComponentModel.Component EditorComponent
		{
			get 
			{
				UltraTree tree = this.Control;

				// This resolves the stored name the same way ValueList does, but only components
				// that implement IProvidesEmbeddableEditor are kept.
				if ( null == this.editorComponent && null != this.editorComponentName &&
					null != tree && ! tree.Initializing && !tree.Disposing && !tree.IsDisposed )
				{
					try
					{
						UIPermission perm = new UIPermission( UIPermissionWindow.AllWindows );
						if ( Utilities.CanAssert )
							perm.Assert( );

						System.Windows.Forms.Control container = tree.EditorControlContainer;
						System.ComponentModel.Component comp = null;
						if ( null != container )
							comp = Utilities.FindContainedComponentByName( container, this.editorComponentName );

						if ( comp is IProvidesEmbeddableEditor )
							this.editorComponent = comp;

						if ( ! tree.DoNotClearStoredComponentNames )
							this.editorComponentName = null;
					}
					catch ( System.Security.SecurityException )
					{
						// Couldn't resolve the control because we don't have permission
						// to access other app controls. 
					}
				}

				return this.editorComponent; 
			}
			set 
			{
				if ( value != this.editorComponent )
				{
					// Null clears the component. Any other value must implement
					// IProvidesEmbeddableEditor or an ArgumentException is thrown.
					if ( null != value && ! ( value is IProvidesEmbeddableEditor ) )
						throw new ArgumentException( SR.GetString( "LER_Exception_ComponentMustImplementIProvidesEmbeddableEditor" ) );

					this.editorComponent = value; 
					// Assigning a component discards any name that is still waiting to be
					// resolved.
					this.editorComponentName = null;
					this.NotifyPropChange( PropertyIds.EditorComponent );
				}
			}
		}

		/// <summary>
		/// This method returns true if properties should be serialized.
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeEditorComponent()
		{
			return null != this.editorComponent;
		}

		/// <summary>
		/// This method is used to reset the property to its default value.
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetEditorComponent()
		{
			this.EditorComponent = null;
		}
		#endregion EditorComponent


		#region UltraTreeNodeColumnTypeConverter class

		/// <summary>
		/// Type converter for <see cref="UltraTreeNodeColumn"/> objects.
		/// </summary>
		public sealed class UltraTreeNodeColumnTypeConverter : System.ComponentModel.ExpandableObjectConverter
		{
			/// <summary>
			/// Returns whether this converter can convert an object to the given destination type using the context.
			/// </summary>
			/// <param name="context">The <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
			/// <param name="destinationType">A <b>Type</b> that represents the type you wish to convert to.</param>
			/// <returns>True if a conversion is supported; false otherwise</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType)
			{
				if ( destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) )
					return true;

				return base.CanConvertTo (context, destinationType);
			}

			/// <summary>
			/// Converts the given value object to the specified destination type using the context and culture information.
			/// </summary>
			/// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
			/// <param name="culture">An optional <see cref="CultureInfo"/> that represents the current culture.</param>
			/// <param name="value">The object to convert.</param>
			/// <param name="destinationType">The <b>Type</b> to convert the <B>value</B> parameter to.</param>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture,
				object value, System.Type destinationType)
			{
				if (destinationType == null)
				{
					throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_17") );
				}

				if( destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) && 
					value is UltraTreeNodeColumn )
				{
					// The designer emits a parameterless constructor call. A type without one
					// falls back to the base conversion.
					ConstructorInfo ci = value.GetType().GetConstructor(new System.Type[0]);

					if (ci != null)
					{
						return new System.ComponentModel.Design.Serialization.InstanceDescriptor( ci, new object[0], false );
					}
				}

				return base.ConvertTo (context, culture, value, destinationType);
			}
		}


		#endregion UltraTreeNodeColumnTypeConverter class
	}
}
