namespace Infragistics.Win.UltraWinTree
{
    #region Using Directives

    using System;
    using Infragistics.Shared;
    using Infragistics.Win;
    using Infragistics.Win.Layout;
    using System.ComponentModel;
    using System.Security.Permissions;
    using System.Windows.Forms;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;

    using Infragistics.Shared.Serialization;
    using PropChangeEventHandler = Infragistics.Shared.SubObjectPropChangeEventHandler;

    #endregion // Using Directives

    /// <summary>UltraTreeColumnSettings</summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
    public class UltraTreeColumnSettings : SubObjectBase, System.Runtime.Serialization.ISerializable, System.Runtime.Serialization.IDeserializationCallback
    {
        #region Member Variables

        // Appearances are lazily instantiated.
        // 
        private AppearanceHolder cellAppearanceHolder;
		private AppearanceHolder columnHeaderAppearanceHolder;
		private AppearanceHolder activeCellAppearanceHolder;

		private DefaultableBoolean allowSorting;
		private LayoutSizing allowCellSizing;
		private LayoutSizing allowLabelSizing;
		private DefaultableBoolean cellWrapText;
		private DefaultableBoolean columnHeaderWrapText;
		private NodeLayoutLabelPosition labelPosition;
		private NodeLayoutLabelStyle labelStyle;
		private UltraTreeColumnSet rootColumnSet;
		private ShowBandNodes showBandNodes;
		private DefaultableBoolean showSortIndicators;
		private ColumnSetsCollection columnSets;
		private AutoFitColumns autoFitColumns;
		private AllowCellEdit allowCellEdit;
		private TabNavigation tabNavigation;
		private EmbeddableEditorManager embeddableEditorManager;
		private TipStyleCell tipStyleCell;

		private string nullText = string.Empty;
		private int rootColumnSetIndex = -1;

		// Added ColumnHeaderImageSize to UltraTreeColumnSettings mainly for the designer
		// team to set it from the designer instead of having to create one at runtime.
		//
		private System.Drawing.Size columnHeaderImageSize = ColumnSettingsUltimateDefaults.ColumnHeaderImageSize;

		// Added BorderStyleCell and BorderStyleColumnHeader properties.
		//
		private UIElementBorderStyle borderStyleCell = UIElementBorderStyle.Default;
		private UIElementBorderStyle borderStyleColumnHeader = UIElementBorderStyle.Default;

        private const bool defaultAutoGenerateColumnSets = true;
        private bool autoGenerateColumnSets = true;

		// Added methods and properties to support layout of cells.
		//
		private const NodeLayoutLabelStyle defaultLabelStyle = NodeLayoutLabelStyle.Separate;
		private const ShowBandNodes defaultShowBandNodes = Infragistics.Win.UltraWinTree.ShowBandNodes.OnlyForSiblingBands;

		// Added ability to set sorting on multiple columns via shift+clicking column header.
		//
		private const Keys defaultMultiSortModifierKey = Keys.Shift;
		private Keys multiSortModifierKey = Keys.Shift;

		// Added AllowColMoving property so people can control whether the user is allowed to interactively
		// move columns by dragging header.
		//
		private Infragistics.Win.Layout.GridBagLayoutAllowMoving allowColMoving = GridBagLayoutAllowMoving.Default;

		private Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing allowCellSpanSizing = GridBagLayoutAllowSpanSizing.Default;
		private Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing allowLabelSpanSizing = GridBagLayoutAllowSpanSizing.Default;

		// Added SettingsResolved property.
		//
		ColumnSettingsSettingsResolved settingsResolved = null;

		HeaderStyle headerStyle = HeaderStyle.Default;

		// Added ColumnAutoSizeMode property.
		//
		private ColumnAutoSizeMode columnAutoSizeMode = ColumnAutoSizeMode.Default;

		#region BR09759

		int borderStyleVersionNumber = Int32.MinValue;

		#endregion // BR09759

        #endregion // Member Variables

        #region Constructors

		/// <summary>Initializes a new instance of the <c>UltraTreeColumnSettings</c> class.</summary>
		public UltraTreeColumnSettings( )
		{
		}

		internal UltraTreeColumnSettings( UltraTree owningControl )
		{
			this.owningControl = owningControl;
		}

		#endregion // Constructors

		#region Properties

		private UltraTree owningControl; 

        #region ActiveCellAppearance

		/// <summary>
		/// Provides access to appearance properties
		/// </summary>
		[LocalizedDescription("LD_P_UltraTreeColumnSettings_ActiveCellAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase ActiveCellAppearance
		{
			get
			{
				if ( null == this.activeCellAppearanceHolder )
				{
					this.activeCellAppearanceHolder = new AppearanceHolder( );
					this.activeCellAppearanceHolder.SubObjectPropChanged += new PropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null == activeCellAppearanceHolder.Collection && null != this.Control )
					this.activeCellAppearanceHolder.Collection = this.Control.Appearances;

				return this.activeCellAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.activeCellAppearanceHolder )
				{
					this.activeCellAppearanceHolder = new AppearanceHolder( );
					this.activeCellAppearanceHolder.SubObjectPropChanged += new PropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( value != this.activeCellAppearanceHolder.Appearance )
				{
					this.activeCellAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.ActiveCellAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if an instance of Infragistics.Win.AppearanceBase has been allocated for ActiveCellAppearance
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool HasActiveCellAppearance
		{
			get
			{
				return null != this.activeCellAppearanceHolder && this.activeCellAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns whether the Appearance should be Serialized
		/// or not. Called by the WInDesigner ( methods are implemented via Reflection ).
		/// </summary>
		/// <returns></returns>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeActiveCellAppearance()
		{
			return this.HasActiveCellAppearance && this.activeCellAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// This resets the Appearance to a null reference ( nothing in VB.Net  ).
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetActiveCellAppearance()
		{
			if ( this.HasActiveCellAppearance )
			{
				this.activeCellAppearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.ActiveCellAppearance );
			}
		}

        #endregion // ActiveCellAppearance

        #region AllowCellEdit

		/// <summary>
		/// Gets or sets whether the cells are editable in the ultaratree.
		/// </summary>
		[LocalizedDescription("LD_P_UltraTreeColumnSettings_AllowCellEdit")]
		[LocalizedCategory("LC_Behavior")]
		public AllowCellEdit AllowCellEdit
		{
			get
			{
				return this.allowCellEdit;
			}
			set
			{
				if ( value != this.allowCellEdit )
				{
					this.allowCellEdit = value;
					this.NotifyPropChange( PropertyIds.AllowCellEdit );
				}
			}
		}

		/// <summary>
		/// Returns whether the object has changed from its default values.
		/// </summary>
		/// <returns></returns>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeAllowCellEdit( )
		{
			return AllowCellEdit.Default != this.allowCellEdit;
		}

		/// <summary>
		/// Resets the object's properties to their default values.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetAllowCellEdit( )
		{
			this.AllowCellEdit = AllowCellEdit.Default;
		}

        #endregion // AllowCellEdit

        #region AllowCellSizing

		/// <summary>
		/// Gets or sets whether the cells within UltraTree  may be sized by the end-user.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property determines the how the cells be sized by the end-user. Reference the <see cref="Infragistics.Win.Layout.LayoutSizing"/> enumeration for a list of valid values.</p>
		/// </remarks>
		[LocalizedDescription("LD_P_UltraTreeColumnSettings_AllowCellSizing")]
		[LocalizedCategory("LC_Behavior")]
		public LayoutSizing AllowCellSizing
		{
			get
			{
				return this.allowCellSizing;
			}

			set
			{
				if ( value != this.allowCellSizing )
				{
					this.allowCellSizing = value;
					this.NotifyPropChange( PropertyIds.AllowCellSizing );
				}
			}
		}

		/// <summary>
		/// Returns true if the AllowCellSizing property should be serialized.
		/// </summary>
		/// <returns>True if the AllowCellSizing property has changed its default value, false otherwise.</returns>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeAllowCellSizing()
		{
			return LayoutSizing.Default != allowCellSizing;
		}

		/// <summary>
		/// Resets the value of the AllowCellSizing property to its default.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetAllowCellSizing()
		{
			this.AllowCellSizing = LayoutSizing.Default;
		}

        #endregion // AllowCellSizing

        #region AllowCellSpanSizing

		/// <summary>
        /// Gets or sets whether column spans can be resized for cell elements in the UltraTree.
		/// </summary>
		[LocalizedDescription("LD_P_UltraTreeColumnSettings_AllowCellSpanSizing")]
		[LocalizedCategory("LC_Behavior")]
		public Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing AllowCellSpanSizing
		{
			get
			{
				return this.allowCellSpanSizing;
			}
			set
			{
				if ( value != this.allowCellSpanSizing )
				{
					this.allowCellSpanSizing = value;
					this.NotifyPropChange( PropertyIds.AllowCellSpanSizing );
				}
			}
		}

		/// <summary>
		/// Returns whether the object has changed from its default values.
		/// </summary>
		/// <returns></returns>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeAllowCellSpanSizing( )
		{
			return Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing.Default != this.allowCellSpanSizing;
		}

		/// <summary>
		/// Resets the object's properties to their default values.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetAllowCellSpanSizing( )
		{
			this.AllowCellSpanSizing = Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing.Default;
		}

        #endregion // AllowCellSpanSizing

        #region AllowColMoving

		/// <summary>
		/// Gets or sets whether header may be interactively moved by the user.
		/// </summary>
		/// <remarks>
		/// <seealso cref="Infragistics.Win.Layout.GridBagLayoutAllowMoving"/>
		/// </remarks>
		[LocalizedDescription("LD_P_UltraTreeColumnSettings_AllowColMoving")]
		[LocalizedCategory("LC_Behavior")]
		public Infragistics.Win.Layout.GridBagLayoutAllowMoving AllowColMoving
		{
			get
			{
				return this.allowColMoving;
			}
			set
			{
				if ( value != this.allowColMoving )
				{
					this.allowColMoving = value;
					
					this.NotifyPropChange( PropertyIds.AllowColMoving );
				}
			}
		}

		/// <summary>
		/// Returns whether the object has changed from its default values.
		/// </summary>
		/// <returns></returns>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeAllowColMoving( )
		{
            return GridBagLayoutAllowMoving.Default != this.allowColMoving;
		}

		/// <summary>
		/// Resets the object's properties to their default values.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetAllowColMoving( )
		{
            this.AllowColMoving = GridBagLayoutAllowMoving.Default;
		}

        #endregion // AllowColMoving

        #region AllowLabelSizing

		/// <summary>
		/// Gets or sets whether the labels of the the nodes within UltraTree  may be sized by the end-user.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property determines the how the labels should be sized by the end-user. Reference the <see cref="Infragistics.Win.Layout.LayoutSizing"/> enumeration for a list of valid values.</p>
		/// </remarks>
		[LocalizedDescription("LD_P_UltraTreeColumnSettings_AllowLabelSizing")]
		[LocalizedCategory("LC_Behavior")]
		public LayoutSizing AllowLabelSizing
		{
			get
			{
				return this.allowLabelSizing;
			}

			set
			{
				if ( value != this.allowLabelSizing )
				{
					this.allowLabelSizing = value;
					this.NotifyPropChange( PropertyIds.AllowLabelSizing );
				}
			}
		}

		/// <summary>
		/// Returns true if the AllowLabelSizing property should be serialized.
		/// </summary>
		/// <returns>True if the AllowLabelSizing property has changed its default value, false otherwise.</returns>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeAllowLabelSizing()
		{
            return LayoutSizing.Default != allowLabelSizing;
		}

		/// <summary>
		/// Resets the value of the AllowLabelSizing property to its default.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetAllowLabelSizing()
		{
            this.AllowLabelSizing = LayoutSizing.Default;
		}

        #endregion // AllowLabelSizing

        #region AllowLabelSpanSizing

		/// <summary>
        /// Gets or sets whether column spans can be resized for label elements of nodes in the UltraTree.
		/// </summary>
		[LocalizedDescription("LD_P_UltraTreeColumnSettings_AllowLabelSpanSizing")]
		[LocalizedCategory("LC_Behavior")]
		public Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing AllowLabelSpanSizing
		{
			get
			{
				return this.allowLabelSpanSizing;
			}
			set
			{
				if ( value != this.allowLabelSpanSizing )
				{
					this.allowLabelSpanSizing = value;
					this.NotifyPropChange( PropertyIds.AllowLabelSpanSizing );
				}
			}
		}

		/// <summary>
		/// Returns whether the object has changed from its default values.
		/// </summary>
		/// <returns></returns>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeAllowLabelSpanSizing( )
		{
			return Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing.Default != this.allowLabelSpanSizing;
		}

		/// <summary>
		/// Resets the object's properties to their default values.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetAllowLabelSpanSizing( )
		{
			this.AllowLabelSpanSizing = Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing.Default;
		}

        #endregion // AllowLabelSpanSizing

        #region AllowSorting

		/// <summary>
		/// Determines whether sorting is allowed for UltraTree.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property determines whether sorting is enabled in the UltraTerm.  For instance, you can turn off sorting by setting the AllowSorting property to False.  This property is a member of the UltraTreeSettings class because it can be either applied globally or to each individual column.  Reference the <see cref="DefaultableBoolean"/> enumeration for a list of valid values.</p>
		/// </remarks>
		[LocalizedDescription("LD_P_UltraTreeColumnSettings_AllowSorting")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean AllowSorting
		{
			get
			{
				return this.allowSorting;
			}
			set
			{
				if ( value != this.allowSorting )
				{
					this.allowSorting = value;
					this.NotifyPropChange( PropertyIds.AllowSorting );
				}
			}
		}

		/// <summary>
		/// Returns true if the AllowSorting property should be serialized.
		/// </summary>
		/// <returns>True if the AllowSorting property has changed its default value, false otherwise.</returns>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeAllowSorting()
		{
			return DefaultableBoolean.Default != allowSorting;
		}

		/// <summary>
		/// Resets the value of the AllowSorting property to its default.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetAllowSorting()
		{
			this.AllowSorting = DefaultableBoolean.Default;
		}

        #endregion // AllowSorting
        
        #region AutoFitColumns

		/// <summary>
		/// Specifies the behavior used by the UltraWinTree when automatically sizing a column.
		/// </summary>
		/// <remarks>
		/// <p class="body">Reference the <see cref="Infragistics.Win.UltraWinTree.AutoFitColumns"/> enumeration for a list of valid values.</p>
		/// </remarks>
		[LocalizedDescription("LD_P_UltraTreeColumnSettings_AutoFitColumns")]
		[LocalizedCategory("LC_Behavior")]
		public AutoFitColumns AutoFitColumns
		{
			get
			{
				return this.autoFitColumns;
			}

			set
			{
				if ( value != this.autoFitColumns )
				{
					this.autoFitColumns = value;
					this.NotifyPropChange( PropertyIds.AutoFitColumns );
				}
			}
		}

		/// <summary>
		/// Returns true if the AutoFitColumns property should be serialized.
		/// </summary>
		/// <returns>True if the AutoFitColumns property has changed its default value, false otherwise.</returns>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeAutoFitColumns()
		{
			return AutoFitColumns.None !=  this.autoFitColumns;
		}

		/// <summary>
		/// Resets the value of the AutoFitColumns property to its default.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetAutoFitColumns()
		{
			this.AutoFitColumns = AutoFitColumns.None;
		}

        #endregion // AutoFitColumns

        #region AutoGenerateColumnSets

		/// <summary>
		/// Specifies whether to automatically generate and maintain cell columns for a node.
		/// </summary>
		[LocalizedDescription("LD_P_UltraTreeColumnSettings_AutoGenerateColumnSets")]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public bool AutoGenerateColumnSets
		{
			get
			{
				return this.autoGenerateColumnSets;
			}
			set
			{
				if ( value != this.autoGenerateColumnSets )
				{
					this.autoGenerateColumnSets = value;
					this.NotifyPropChange( PropertyIds.AutoGenerateColumnSets );
				}
			}
		}

		/// <summary>
		/// Returns true if the AutoGenerateColumnSets property should be serialized.
		/// </summary>
		/// <returns>True if the AutoGenerateColumnSets property has changed its default value, false otherwise.</returns>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public bool ShouldSerializeAutoGenerateColumnSets( )
		{
			return !this.autoGenerateColumnSets;
		}

		/// <summary>
		/// Resets the value of the AutoGenerateColumnSets property to its default.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetAutoGenerateColumnSets( )
		{
			this.AutoGenerateColumnSets = true;
		}

        #endregion // AutoGenerateColumnSets
        
        #region BorderStyleCell

		/// <summary>
		/// Gets or sets the border style for cells. Specifies whether or not and how to draw borders for cell elements.
		/// </summary>
		/// <remarks>
		/// Reference the <see cref="Win.UIElementBorderStyle"/> enumeration for valid values and refer to the corresponding member for details on an individual value.
		/// </remarks>
		[LocalizedDescription("LD_P_UltraTreeColumnSettings_BorderStyleCell")]
		[LocalizedCategory("LC_Behavior")]
		public UIElementBorderStyle BorderStyleCell
		{
			get
			{
				return this.borderStyleCell;
			}
			set
			{
				if ( value != this.borderStyleCell )
				{
					this.borderStyleCell = value;
					this.NotifyPropChange( PropertyIds.BorderStyleCell );
				}
			}
		}

		/// <summary>
		/// Returns true if the BorderStyleCell property should be serialized.
		/// </summary>
		/// <returns>True if the BorderStyleCell property has changed its default value, false otherwise.</returns>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeBorderStyleCell()
		{
            return UIElementBorderStyle.Default != this.borderStyleCell;
		}

		/// <summary>
		/// Resets the value of the BorderStyleCell property to its default.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetBorderStyleCell()
		{
            this.BorderStyleCell = UIElementBorderStyle.Default;
		}

        #endregion // BorderStyleCell

        #region BorderStyleColumnHeader

		/// <summary>
		/// Gets or sets the border style for column headers.
		/// </summary>
		/// <remarks>
		/// <p class="body">Reference a <see cref="Infragistics.Win.UIElementBorderStyle"/> for valid values and consult the values for more details on the individual values.</p>
		/// </remarks>
		[LocalizedDescription("LD_P_UltraTreeColumnSettings_BorderStyleColumnHeader")]
		[LocalizedCategory("LC_Behavior")]
		public UIElementBorderStyle BorderStyleColumnHeader
		{
			get
			{
				return this.borderStyleColumnHeader;
			}
			set
			{
				if ( value != this.borderStyleColumnHeader )
				{
					this.borderStyleColumnHeader = value;
					this.NotifyPropChange( PropertyIds.BorderStyleColumnHeader );
				}
			}
		}

		/// <summary>
		/// Returns true if the BorderStyleColumnHeader property should be serialized.
		/// </summary>
		/// <returns>True if the BorderStyleColumnHeader property has changed its default value, false otherwise.</returns>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeBorderStyleColumnHeader()
		{
            return UIElementBorderStyle.Default != this.borderStyleColumnHeader;
		}

		/// <summary>
		/// Resets the value of the BorderStyleColumnHeader property to its default.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetBorderStyleColumnHeader()
		{
            this.BorderStyleColumnHeader = UIElementBorderStyle.Default;
		}

        #endregion // BorderStyleColumnHeader

        #region CellAppearance

		/// <summary>
		/// Provides access to appearance properties for cells
		/// </summary>
		[LocalizedDescription("LD_P_UltraTreeColumnSettings_CellAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase CellAppearance
		{
			get
			{
				if ( null == this.cellAppearanceHolder )
				{
					this.cellAppearanceHolder = new AppearanceHolder( );
					this.cellAppearanceHolder.SubObjectPropChanged += new PropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null == cellAppearanceHolder.Collection && null != this.owningControl )
					this.cellAppearanceHolder.Collection = this.owningControl.Appearances;

				return this.cellAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.cellAppearanceHolder )
				{
					this.cellAppearanceHolder = new AppearanceHolder( );
					this.cellAppearanceHolder.SubObjectPropChanged += new PropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( value != this.cellAppearanceHolder.Appearance )
				{
					this.cellAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.CellAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if an instance of Infragistics.Win.AppearanceBase has been allocated for CellAppearance
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool HasCellAppearance
		{
			get
			{
				return null != this.cellAppearanceHolder && this.cellAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns whether the Appearance should be Serialized
		/// or not. Called by the WInDesigner ( methods are implemented via Reflection ).
		/// </summary>
		/// <returns></returns>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeCellAppearance()
		{
			return this.HasCellAppearance && this.cellAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// This resets the Appearance to a null reference ( nothing in VB.Net  ).
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetCellAppearance()
		{
			if ( this.HasCellAppearance )
			{
				this.cellAppearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.CellAppearance );
			}
		}

        #endregion // CellAppearance

        #region CellWrapText

		/// <summary>
		/// Gets or sets a value indicating the text wrap mode for cells.
		/// </summary>
		[LocalizedDescription("LD_P_UltraTreeColumnSettings_CellWrapText")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean CellWrapText
		{
			get
			{
				return this.cellWrapText;
			}
			set
			{
				if ( value != this.cellWrapText )
				{
					this.cellWrapText = value;
					this.NotifyPropChange( PropertyIds.CellWrapText );
				}
			}
		}

		/// <summary>
		/// Returns true if the CellWrapText property should be serialized.
		/// </summary>
		/// <returns>True if the CellWrapText property has changed its default value, false otherwise.</returns>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeCellWrapText()
		{
			return cellWrapText != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the value of the CellWrapText property to its default.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetCellWrapText()
		{
			this.CellWrapText = DefaultableBoolean.Default;
		}

        #endregion // CellWrapText

        #region ColumnAutoSizeMode

		/// <summary>
		/// Specifies the column auto sizing behavior when an event in the UltraTree causes automatic column sizing to take place.
		/// </summary>
		[LocalizedDescription("LD_P_UltraTreeColumnSettings_ColumnAutoSizeMode")]
		[LocalizedCategory("LC_Behavior")]
		public ColumnAutoSizeMode ColumnAutoSizeMode
		{
			get
			{
				return this.columnAutoSizeMode;
			}

			set
			{
				if ( value != this.columnAutoSizeMode )
				{
					this.columnAutoSizeMode = value;
					this.NotifyPropChange( PropertyIds.ColumnAutoSizeMode );
				}
			}
		}

		/// <summary>
		/// Returns true if the ColumnAutoSizeMode property should be serialized.
		/// </summary>
		/// <returns>True if the ColumnAutoSizeMode property has changed its default value, false otherwise.</returns>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeColumnAutoSizeMode()
		{
			return ColumnAutoSizeMode.Default != columnAutoSizeMode;
		}

		/// <summary>
		/// Resets the value of the ColumnAutoSizeMode property to its default.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetColumnAutoSizeMode()
		{
			this.ColumnAutoSizeMode = ColumnAutoSizeMode.Default;
		}

        #endregion // ColumnAutoSizeMode

        #region ColumnHeaderAppearance

		/// <summary>
		/// Provides access to appearance properties for column headers
		/// </summary>
		[LocalizedDescription("LD_P_UltraTreeColumnSettings_ColumnHeaderAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase ColumnHeaderAppearance
		{
			get
			{
				if ( null == this.columnHeaderAppearanceHolder )
				{
					this.columnHeaderAppearanceHolder = new AppearanceHolder( );
					this.columnHeaderAppearanceHolder.SubObjectPropChanged += new PropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null == columnHeaderAppearanceHolder.Collection && null != this.owningControl )
					this.columnHeaderAppearanceHolder.Collection = this.owningControl.Appearances;

				return this.columnHeaderAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.columnHeaderAppearanceHolder )
				{
					this.columnHeaderAppearanceHolder = new AppearanceHolder( );
					this.columnHeaderAppearanceHolder.SubObjectPropChanged += new PropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( value != this.columnHeaderAppearanceHolder.Appearance )
				{
					this.columnHeaderAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.ColumnHeaderAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if an instance of Infragistics.Win.AppearanceBase has been allocated for ColumnHeaderAppearance
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool HasColumnHeaderAppearance
		{
			get
			{
				return null != this.columnHeaderAppearanceHolder && this.columnHeaderAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns whether the Appearance should be Serialized
		/// or not. Called by the WInDesigner ( methods are implemented via Reflection ).
		/// </summary>
		/// <returns></returns>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeColumnHeaderAppearance()
		{
			return this.HasColumnHeaderAppearance && this.columnHeaderAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// This resets the Appearance to a null reference ( nothing in VB.Net  ).
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetColumnHeaderAppearance()
		{
			if ( this.HasColumnHeaderAppearance )
			{
				this.columnHeaderAppearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.ColumnHeaderAppearance );
			}
		}

        #endregion // ColumnHeaderAppearance

        #region ColumnHeaderImageSize

		// Added ColumnHeaderImageSize to UltraTreeColumnSettings mainly for the designer
		// team to set it from the designer instead of having to create one at runtime.
		//
		/// <summary>
		/// Gets or sets the size of the image displayed by all the column headers. Please use the HeaderImages property to set the images displayed by each column header. All the column header images are resized to this size.
		/// </summary>
		[LocalizedDescription("LD_P_UltraTreeColumnSettings_ColumnHeaderImageSize")]
		[LocalizedCategory("LC_Behavior")]
		public System.Drawing.Size ColumnHeaderImageSize
		{
			get
			{
				return this.columnHeaderImageSize;
			}
			set
			{
				if ( value != this.columnHeaderImageSize )
				{
					this.columnHeaderImageSize = value;
					this.NotifyPropChange( PropertyIds.ColumnHeaderImageSize );
				}
			}
		}

		/// <summary>
		/// Returns true if the ColumnHeaderImageSize property should be serialized.
		/// </summary>
		/// <returns>True if the ColumnHeaderImageSize property has changed its default value, false otherwise.</returns>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeColumnHeaderImageSize()
		{
			return this.columnHeaderImageSize != ColumnSettingsUltimateDefaults.ColumnHeaderImageSize;
		}

		/// <summary>
		/// Resets the value of the ColumnHeaderImageSize property to its default.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetColumnHeaderImageSize()
		{
			this.ColumnHeaderImageSize = ColumnSettingsUltimateDefaults.ColumnHeaderImageSize;
		}

        #endregion // ColumnHeaderImageSize

        #region ColumnHeaderWrapText

		/// <summary>
		/// Gets or sets a value indicating the text wrap mode for column headers.
		/// </summary>
		[LocalizedDescription("LD_P_UltraTreeColumnSettings_ColumnHeaderWrapText")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean ColumnHeaderWrapText
		{
			get
			{
				return this.columnHeaderWrapText;
			}
			set
			{
				if ( value != this.columnHeaderWrapText )
				{
					this.columnHeaderWrapText = value;
					this.NotifyPropChange( PropertyIds.ColumnHeaderWrapText );
				}
			}
		}

		/// <summary>
		/// Returns true if the ColumnHeaderWrapText property should be serialized.
		/// </summary>
		/// <returns>True if the ColumnHeaderWrapText property has changed its default value, false otherwise.</returns>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeColumnHeaderWrapText()
		{
			return this.columnHeaderWrapText	!= DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the value of the ColumnHeaderWrapText property to its default.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetColumnHeaderWrapText()
		{
			this.ColumnHeaderWrapText = DefaultableBoolean.Default;
		}

        #endregion // ColumnHeaderWrapText

        #region ColumnSets

		/// <summary>
		/// Collection of <see cref="UltraTreeColumnSet"/> objects. Column sets are maintained per band.
		/// </summary>
		[Editor( "Infragistics.Win.UltraWinTree.Design.TreeColumnSetsCollectionEditor, Fensarix.Win.v22.2.Design, Version=22.2.20222.16, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) )]
		[LocalizedDescription("LD_P_UltraTreeColumnSettings_ColumnSets")]
		[LocalizedCategory("LC_Behavior")]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public ColumnSetsCollection ColumnSets
		{
			get
			{
				if ( null == this.columnSets )
				{
					this.columnSets = new ColumnSetsCollection( this.Control );
					this.columnSets.SubObjectPropChanged += new PropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				return this.columnSets;
			}
		}

		/// <summary>
		/// Returns true if the ColumnSets property should be serialized.
		/// </summary>
		/// <returns>True if the ColumnSets property has changed its default value, false otherwise.</returns>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public bool ShouldSerializeColumnSets()
		{
			return null != this.columnSets && this.columnSets.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the value of the ColumnSets property to its default.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetColumnSets()
		{
			if ( null != this.columnSets )
			{
				this.columnSets.Clear( );
				this.NotifyPropChange( PropertyIds.ColumnSets );
			}
		}
		
		internal bool HasColumnSets
		{
			get
			{
				return null != this.columnSets && this.columnSets.ShouldSerialize( );
			}
		}

        #endregion // ColumnSets

        #region Control

		/// <summary>
		/// Returns the associated ultra tree control.
		/// </summary>		
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraTree Control
		{
			get 
			{
				return this.owningControl;
			}
		}

        #endregion // Control

        #region HeaderStyle

		/// <summary>
		/// Gets or sets the header style. Specifies whether to use XP style headers or browser style headers. 
		/// </summary>
		/// <remarks>
        /// <para class="body">Use this property to specify the header style. Reference the <see cref="Win.UltraWinTree.HeaderStyle"/> enumeration for valid values and refer to the corresponding member for details on an individual value.</para>
		/// </remarks>
		[LocalizedDescription("LD_P_UltraTreeColumnSettings_HeaderStyle")]
		[LocalizedCategory("LC_Behavior")]
		public HeaderStyle HeaderStyle
		{
			get
			{
				return this.headerStyle;
			}
			set
			{
				if ( value != this.headerStyle )
				{
					this.headerStyle = value;
					this.NotifyPropChange( PropertyIds.HeaderStyle );
				}
			}
		}

		/// <summary>
		/// Returns true if the HeaderStyle property should be serialized.
		/// </summary>
		/// <returns>True if the HeaderStyle property has changed its default value, false otherwise.</returns>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeHeaderStyle()
		{
			return HeaderStyle.Default != this.headerStyle;
		}

		/// <summary>
		/// Resets the value of the HeaderStyle property to its default.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetHeaderStyle()
		{
			this.HeaderStyle = HeaderStyle.Default;
		}

        #endregion // HeaderStyle

        #region LabelPosition

		/// <summary>
		/// Determines where the label is positioned.
		/// </summary>
		/// <remarks>
		/// </remarks>
		[LocalizedDescription("LD_P_UltraTreeColumnSettings_LabelPosition")]
		[LocalizedCategory("LC_Behavior")]
		public NodeLayoutLabelPosition LabelPosition
		{
			get
			{
				return this.labelPosition;
			}
			set
			{
				if ( value != this.labelPosition )
				{
					this.labelPosition = value;
					this.NotifyPropChange( PropertyIds.LabelPosition );
				}
			}
		}

		/// <summary>
		/// Returns true if the LabelPosition property should be serialized.
		/// </summary>
		/// <returns>True if the LabelPosition property has changed its default value, false otherwise.</returns>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeLabelPosition()
		{
			return  NodeLayoutLabelPosition.Default != this.labelPosition;
		}

		/// <summary>
		/// Resets the value of the LabelPosition property to its default.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetLabelPosition()
		{
            this.LabelPosition = NodeLayoutLabelPosition.Default;
		}

        #endregion // LabelPosition

        #region LabelStyle

		/// <summary>
		/// Determines whether the node label is placed in the same cell as the cell content.
		/// </summary>
		/// <remarks>
		/// </remarks>
		[LocalizedDescription("LD_P_UltraTreeColumnSettings_LabelStyle")]
		[LocalizedCategory("LC_Behavior")]
		public NodeLayoutLabelStyle LabelStyle
		{
			get
			{
				return this.labelStyle;
			}
			set
			{
				if ( value != this.labelStyle )
				{
					this.labelStyle = value;
					this.NotifyPropChange( PropertyIds.LabelStyle );
				}
			}
		}

		/// <summary>
		/// Returns true if the LabelStyle property should be serialized.
		/// </summary>
		/// <returns>True if the LabelStyle property has changed its default value, false otherwise.</returns>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeLabelStyle()
		{
			return  NodeLayoutLabelStyle.Default != this.labelStyle;
		}

		/// <summary>
		/// Resets the value of the LabelStyle property to its default.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetLabelStyle()
		{
            this.LabelStyle = NodeLayoutLabelStyle.Default;
		}

        #endregion // LabelStyle

        #region MultiSortModifierKey

		/// <summary>
		/// Specifies the modifier key that needs to be pressed down for subsequent clicks performing multi-level sorting.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ LocalizedDescription("LD_P_UltraTreeColumnSettings_MultiSortModifierKey") ]
		[ LocalizedCategory("LC_Behavior") ]
		public Keys MultiSortModifierKey
		{
			get
			{
				return this.multiSortModifierKey;
			}
			set
			{
				if ( value != this.multiSortModifierKey )
				{
					if ( ( value & Keys.Modifiers ) == 0 )
						throw new ArgumentException(Infragistics.Shared.SR.GetString("LD_Exception_UltraTreeNodeColumnSettings_MultiSortModifierKey"));						

					this.multiSortModifierKey = value;
					this.NotifyPropChange( PropertyIds.MultiSortModifierKey );
				}
			}
		}

		/// <summary>
		/// Returns true if the MultiSortModifierKey property should be serialized.
		/// </summary>
		/// <returns>True if the MultiSortModifierKey property has changed its default value, false otherwise.</returns>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeMultiSortModifierKey()
		{
			return defaultMultiSortModifierKey != multiSortModifierKey;
		}

		/// <summary>
		/// Resets the value of the MultiSortModifierKey property to its default.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetMultiSortModifierKey()
		{
			this.MultiSortModifierKey = defaultMultiSortModifierKey;
		}

        #endregion // MultiSortModifierKey
        
        #region NullText

		/// <summary>
		/// Gets or sets the string to be displayed for null values.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property provides the ability to control what text appears in the results grid when null values are encountered.  By default, this property is set to string.Empty, but you can set this property to any desired text, e.g. &lt;Null&gt;.  Note: This property does not effect nulls in numeric columns.</p>
		/// </remarks>
		[LocalizedDescription("LD_P_UltraTreeColumnSettings_NullText")]
		[LocalizedCategory("LC_Behavior")]
		public string NullText
		{
			get
			{
				if ( null == this.nullText)
					this.nullText = string.Empty;

				return this.nullText;
			}
			set
			{
				if ( value != this.nullText)
				{
					this.nullText = value;
					this.NotifyPropChange( PropertyIds.NullText );
				}
			}
		}

		/// <summary>
		/// Returns true if the NullText property should be serialized.
		/// </summary>
		/// <returns>True if the NullText property has changed its default value, false otherwise.</returns>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeNullText()
		{
			return null != this.nullText && nullText.Length > 0;
		}

		/// <summary>
		/// Resets the value of the NullText property to its default.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetNullText()
		{
			this.NullText = null;
		}

        #endregion // NullText
        
        #region RootColumnSet

		/// <summary>
		/// Specifies the UltraTree's root column set.
		/// </summary>
		[Editor( typeof( Infragistics.Win.UltraWinTree.Design.UltraTreeColumnSetTypeEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		[LocalizedDescription("LD_P_UltraTreeColumnSettings_RootColumnSet")]
		[LocalizedCategory("LC_Behavior")]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public UltraTreeColumnSet RootColumnSet
		{
			get
			{
				if ( -1 != this.rootColumnSetIndex )
				{
					ColumnSetsCollection columnSets = this.HasColumnSets ? this.ColumnSets : null;
					if ( null != columnSets )
					{
						if ( this.rootColumnSetIndex >= 0 && this.rootColumnSetIndex < columnSets.Count )
							this.rootColumnSet = columnSets[this.rootColumnSetIndex];

						this.rootColumnSetIndex = -1;
					}
				}

				if ( null == this.rootColumnSet )
				{
					this.rootColumnSet = new UltraTreeColumnSet( this.Control );
					this.rootColumnSet.SubObjectPropChanged += new PropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null == this.rootColumnSet.Control )
					this.rootColumnSet.InitControl( this.Control );

				return this.rootColumnSet;
			}
			set
			{
				if ( value != this.rootColumnSet )
				{
					if ( null != this.rootColumnSet )
						this.rootColumnSet.SubObjectPropChanged -= new PropChangeEventHandler( this.SubObjectPropChangeHandler );

					this.rootColumnSet = value;

					if ( null != this.rootColumnSet )
						this.rootColumnSet.SubObjectPropChanged += new PropChangeEventHandler( this.SubObjectPropChangeHandler );

					this.rootColumnSetIndex = -1;
					this.NotifyPropChange( PropertyIds.RootColumnSet );
				}
			}
		}

		/// <summary>
		/// Returns whether the RootColumnSet should be serialized or not. Called by Infragistics.Win.ulbu code-dom serializer.
		/// </summary>
		/// <returns>False if RootColumnSet should not be serialized.</returns>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeRootColumnSet()
		{
			// If ColumnSets contains RootColumnSet, then serialize ColumnSets and not RootColumnSet.
			// 
			if ( this.HasColumnSets && this.ColumnSets.Count > 0 && this.ColumnSets.Contains( this.RootColumnSet ) )
				return false;

			return null != this.rootColumnSet && this.rootColumnSet.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the RootColumnSet. Called by Infragistics.Win.ulbu code-dom serializer.
		/// </summary>
		public void ResetRootColumnSet()
		{
			if ( null != this.rootColumnSet )
				this.rootColumnSet.Reset( );

			// This should come after resetting the root column set above.
			this.NotifyPropChange( PropertyIds.RootColumnSet );
		}

		/// <summary>
		/// After deserialization, this property specifies the index of the root column set in ColumnSets collection. Called 
		/// by Infragistics.Win.ulbu code-dom serializer.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		[ Browsable( false ) ]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public int RootColumnSetIndex
		{
			get
			{
				if ( null != this.rootColumnSet )
					return this.ColumnSets.IndexOf( this.rootColumnSet );

				return this.rootColumnSetIndex;
			}
			set
			{
				this.rootColumnSetIndex = value;
			}
		}

		/// <summary>
		/// Returns whether the RootColumnSetIndex should be serialized or not. Called by Infragistics.Win.ulbu code-dom serializer.
		/// </summary>
		/// <returns>False if RootColumnSetIndex should not be serialized.</returns>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		[ Browsable( false ) ]
		protected bool ShouldSerializeRootColumnSetIndex()
		{
			return this.RootColumnSetIndex >= 0;
		}

        #endregion // RootColumnSet
		
        #region ShowBandNodes

		/// <summary>
		/// Determines whether band nodes are displayed.
		/// </summary>
		/// <remarks>
		/// </remarks>
		[LocalizedDescription("LD_P_UltraTreeColumnSettings_ShowBandNodes")]
		[LocalizedCategory("LC_Behavior")]
		public ShowBandNodes ShowBandNodes
		{
			get
			{
				return this.showBandNodes;
			}
			set
			{
				if ( value != this.showBandNodes )
				{
					this.showBandNodes = value;
					this.NotifyPropChange( PropertyIds.ShowBandNodes );
				}
			}
		}

		/// <summary>
		/// Returns true if the ShowBandNodes property should be serialized.
		/// </summary>
		/// <returns>True if the ShowBandNodes property has changed its default value, false otherwise.</returns>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeShowBandNodes()
		{
			return  defaultShowBandNodes != this.showBandNodes;
		}

		/// <summary>
		/// Resets the value of the ShowBandNodes property to its default.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetShowBandNodes()
		{
			this.ShowBandNodes = defaultShowBandNodes;
		}

        #endregion // ShowBandNodes
        
        #region ShowSortIndicators

		/// <summary>
		/// Gets or sets whether the sort indicator is displayed.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property determines whether sort indicators are shown the column's header  when the column's values are sorted. This property is a member of the SortEffectsSettings class because it can be either applied globally or to each individual column. Reference the <see cref="Infragistics.Win.UltraWinTree.SortEffectsSettings"/> class for additional information.</p>
		/// </remarks>
		[LocalizedDescription("LD_P_UltraTreeColumnSettings_ShowSortIndicators")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean ShowSortIndicators
		{
			get
			{
				return this.showSortIndicators;
			}
			set
			{
				if ( value != this.showSortIndicators )
				{
					this.showSortIndicators = value;
					this.NotifyPropChange( PropertyIds.ShowSortIndicators );
				}
			}
		}

		/// <summary>
		/// Returns true if the ShowSortIndicators property should be serialized.
		/// </summary>
		/// <returns>True if the ShowSortIndicators property has changed its default value, false otherwise.</returns>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeShowSortIndicators()
		{
			return DefaultableBoolean.Default != showSortIndicators;
		}

		/// <summary>
		/// Resets the value of the ShowSortIndicators property to its default.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetShowSortIndicators()
		{
			this.ShowSortIndicators = DefaultableBoolean.Default;
		}

        #endregion // ShowSortIndicators
        
        #region TabNavigation

		/// <summary>
		/// Specifies the behavior when the user presses the TAB key.
		/// </summary>
		/// <remarks>
		/// </remarks>
		[LocalizedDescription("LD_P_UltraTreeColumnSettings_TabNavigation")]
		[LocalizedCategory("LC_Behavior")]
		public TabNavigation TabNavigation
		{
			get
			{
				return this.tabNavigation;
			}
			set
			{
				if ( value != this.tabNavigation )
				{
					this.tabNavigation = value;
					this.NotifyPropChange( PropertyIds.TabNavigation );
				}
			}
		}

		/// <summary>
		/// Returns true if the TabNavigation property should be serialized.
		/// </summary>
		/// <returns>True if the TabNavigation property has changed its default value, false otherwise.</returns>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeTabNavigation()
		{
			return  TabNavigation.Default != this.tabNavigation;
		}

		/// <summary>
		/// Resets the value of the TabNavigation property to its default.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetTabNavigation()
		{
            this.TabNavigation = TabNavigation.Default;
		}

		internal TabNavigation TabNavigationResolved
		{
			get
			{
				return this.SettingsResolved.TabNavigation;
			}
		}

        #endregion // TabNavigation
         
        #region TipStyleCell

		/// <summary>
		/// Gets or sets whether tips are displayed for cells.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use this property to specify whether tips are displayed for cells (also see <see cref="Infragistics.Win.UltraWinTree.NodeLayoutLabelStyle.CombineWithCell"/>) Reference the <see cref="Infragistics.Win.UltraWinTree.TipStyleCell"/> enumeration for valid values.</p>
		/// </remarks>
		[LocalizedDescription("LD_P_UltraTreeColumnSettings_TipStyleCell")]
		[LocalizedCategory("LC_Behavior")]
		public TipStyleCell TipStyleCell
		{
			get
			{
				return this.tipStyleCell;
			}
			set
			{
				if ( value != this.tipStyleCell )
				{
					this.tipStyleCell = value;
					this.NotifyPropChange( PropertyIds.TipStyleCell );
				}
			}
		}

		/// <summary>
		/// Returns true if the TipStyleCell property should be serialized.
		/// </summary>
		/// <returns>True if the TipStyleCell property has changed its default value, false otherwise.</returns>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeTipStyleCell()
		{
			return  TipStyleCell.Default != this.tipStyleCell;
		}

		/// <summary>
		/// Resets the value of the TipStyleCell property to its default.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetTipStyleCell()
		{
            this.TipStyleCell = TipStyleCell.Default;
		}

        #endregion // TipStyleCell

        #endregion // Properties

        #region Private/Internal Properties

		internal bool DesignMode
		{
			get
			{
				if ( null == this.owningControl )
					// Changed so a NullReferenceException is not thrown.
					//
					return false;

				return this.owningControl.IsDesignMode;
			}
		}

        internal ColumnSettingsSettingsResolved SettingsResolved
		{
			get
			{
				if ( null == this.settingsResolved )
					this.settingsResolved = new ColumnSettingsSettingsResolved( this );

				return this.settingsResolved;
			}
		}

		
		// Auto Column Generation Feature - Time Hierarchy Feature
		// 
		internal UltraTreeColumnSet OutlookExpressDisplayColumnSet
		{
			get
			{
				if ( null == this.owningControl || ! this.owningControl.IsViewStyleOutlookExpress )
					return this.rootColumnSet;

				UltraTreeColumnSet columnSet = this.RootColumnSet;
				if ( null != columnSet && columnSet.HasColumns )
					return columnSet;

				columnSet = this.owningControl.Nodes.ColumnSetResolved;
				if ( null == columnSet || ! columnSet.HasColumns )
					return this.RootColumnSet;
				
				return columnSet;
			}
		}

		internal EmbeddableEditorManager EditorManager
		{
			get
			{
				if ( null == this.embeddableEditorManager )
					this.embeddableEditorManager = new EmbeddableEditorManager( this );

				return this.embeddableEditorManager;
			}
		}

		#endregion // Private/Internal Properties

		#region Methods

		/// <summary>
		/// Resets the object's properties to their default values.
		/// </summary>
		public void Reset( )
		{
            this.ResetActiveCellAppearance();
            this.ResetAllowCellEdit();
            this.ResetAllowCellSizing();
            this.ResetAllowCellSpanSizing();
            this.ResetAllowColMoving();
            this.ResetAllowLabelSizing();
            this.ResetAllowLabelSpanSizing();
            this.ResetAllowSorting();
            this.ResetAutoFitColumns();
            this.ResetAutoGenerateColumnSets();
            this.ResetBorderStyleCell();
            this.ResetBorderStyleColumnHeader();
            this.ResetCellAppearance();
            this.ResetCellWrapText();
            this.ResetColumnAutoSizeMode();
            this.ResetColumnHeaderAppearance();
            this.ResetColumnHeaderImageSize();
            this.ResetColumnHeaderWrapText();
            this.ResetColumnSets();
            this.ResetHeaderStyle();
            this.ResetLabelPosition();
            this.ResetLabelStyle();
            this.ResetMultiSortModifierKey();
            this.ResetNullText();
            this.ResetRootColumnSet();
            this.ResetShowBandNodes();
            this.ResetShowSortIndicators();
            this.ResetTabNavigation();
            this.ResetTipStyleCell();
			this.ResetTag( );
		}

		/// <summary>
		/// Returns whether the object has changed from its default values.
		/// </summary>
		/// <returns></returns>
		public bool ShouldSerialize( )
		{
			return ( 
                this.ShouldSerializeActiveCellAppearance() ||
                
                this.ShouldSerializeAllowCellEdit() ||
                this.ShouldSerializeAllowCellSizing() ||
                this.ShouldSerializeAllowCellSpanSizing() ||
                this.ShouldSerializeAllowColMoving() ||
                this.ShouldSerializeAllowLabelSizing() ||
                this.ShouldSerializeAllowLabelSpanSizing() ||
                this.ShouldSerializeAllowSorting() ||
                this.ShouldSerializeAutoFitColumns() ||
                this.ShouldSerializeAutoGenerateColumnSets() ||
                this.ShouldSerializeBorderStyleCell() ||
                this.ShouldSerializeBorderStyleColumnHeader() ||
                this.ShouldSerializeCellAppearance() ||
                this.ShouldSerializeCellWrapText() ||
                this.ShouldSerializeColumnAutoSizeMode() ||
                this.ShouldSerializeColumnHeaderAppearance() ||
                this.ShouldSerializeColumnHeaderImageSize() ||
                this.ShouldSerializeColumnHeaderWrapText() ||
                this.ShouldSerializeColumnSets() ||
                this.ShouldSerializeHeaderStyle() ||
                this.ShouldSerializeLabelPosition() ||
                this.ShouldSerializeLabelStyle() ||
                this.ShouldSerializeMultiSortModifierKey() ||
                this.ShouldSerializeNullText() ||
                this.ShouldSerializeRootColumnSet() ||
                this.ShouldSerializeShowBandNodes() ||
                this.ShouldSerializeShowSortIndicators() ||
                this.ShouldSerializeTabNavigation() ||
                this.ShouldSerializeTipStyleCell() ||
				this.ShouldSerializeTag( )
				);
		}

		// Overrode ToString to make control designer update the Text displayed in the
		// properties window.
		//
		/// <summary>
		/// Returns the text representation of this object.
		/// </summary>
		public override string ToString( )
		{
			return string.Empty;
		}

		internal void InitControl( UltraTree owningControl )
		{
			this.owningControl = owningControl;

			if ( null != this.columnSets )
				this.columnSets.InitControl( owningControl );
		}

		
		#endregion Methods

		#region SubObjectPropChagned

		internal void DirtyBorderStyleVersionNumber()
		{
			if ( this.borderStyleVersionNumber == Int32.MaxValue )
				this.borderStyleVersionNumber = Int32.MinValue;
			else
				this.borderStyleVersionNumber++;
		}

		/// <summary>
		/// Called when a contained object notifies its parent that one of its properties has changed.
		/// </summary>
		/// <param name="propChange">A PropChangeInfo object containing information about the change.</param>
		/// <remarks>
		/// <para class="body">The default implementation simply forwards the PropChangeInfo object to any listeners that have been registered. However derived classes could implement additional logic to respond to changes in sub objects.</para>
		/// </remarks>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
            PropertyIds id = PropertyIds.Invalid;

            if ( propChange.Source is AppearanceBase && this.HasActiveCellAppearance
                && propChange.Source == this.activeCellAppearanceHolder.RootAppearance )
                id = PropertyIds.ActiveCellAppearance;
            else if ( propChange.Source is AppearanceBase && this.HasCellAppearance
                && propChange.Source == this.cellAppearanceHolder.RootAppearance )
                id = PropertyIds.CellAppearance;
            else if ( propChange.Source is AppearanceBase && this.HasColumnHeaderAppearance
                && propChange.Source == this.columnHeaderAppearanceHolder.RootAppearance )
                id = PropertyIds.ColumnHeaderAppearance;
            else if ( propChange.PropId is PropertyIds )
                id = (PropertyIds)propChange.PropId;

            bool dirtied = null != propChange.FindPropId( PropertyIds.BorderStyleCell )
				|| null != propChange.FindPropId( PropertyIds.BorderStyleColumnHeader );

			if ( dirtied )
				this.DirtyBorderStyleVersionNumber( );

			if ( PropertyIds.Invalid != id )
				NotifyPropChange( id, propChange );

			base.OnSubObjectPropChanged(propChange);
		}
		
		/// <summary>
		/// Called when one or more of this object's sub-objects needs to be serialized.
		/// </summary>
		/// <param name="info">Serialization information.</param>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, SerializationFormatter=true)]
		void System.Runtime.Serialization.ISerializable.GetObjectData( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		{
            if ( this.ShouldSerializeActiveCellAppearance() )
				Utils.SerializeProperty( info, "ActiveCellAppearance", activeCellAppearanceHolder );

			if ( this.ShouldSerializeAllowCellEdit() )
				Utils.SerializeProperty( info, "AllowCellEdit", this.AllowCellEdit );

			if ( this.ShouldSerializeAllowCellSizing() )
				Utils.SerializeProperty( info, "AllowCellSizing", this.AllowCellSizing );

			if ( this.ShouldSerializeAllowCellSpanSizing() )
				Utils.SerializeProperty( info, "AllowCellSpanSizing", this.AllowCellSpanSizing );

			if ( this.ShouldSerializeAllowColMoving() )
				Utils.SerializeProperty( info, "AllowColMoving", this.AllowColMoving );

			if ( this.ShouldSerializeAllowLabelSizing() )
				Utils.SerializeProperty( info, "AllowLabelSizing", this.AllowLabelSizing );

			if ( this.ShouldSerializeAllowLabelSpanSizing() )
				Utils.SerializeProperty( info, "AllowLabelSpanSizing", this.AllowLabelSpanSizing );

			if ( this.ShouldSerializeAllowSorting() )
				Utils.SerializeProperty( info, "AllowSorting", this.AllowSorting );

			if ( this.ShouldSerializeAutoFitColumns() )
				Utils.SerializeProperty( info, "AutoFitColumns", this.AutoFitColumns );

			if ( this.ShouldSerializeAutoGenerateColumnSets() )
				Utils.SerializeProperty( info, "AutoGenerateColumnSets", this.AutoGenerateColumnSets );

			if ( this.ShouldSerializeBorderStyleCell() )
				Utils.SerializeProperty( info, "BorderStyleCell", this.borderStyleCell );

			if ( this.ShouldSerializeBorderStyleColumnHeader() )
				Utils.SerializeProperty( info, "BorderStyleColumnHeader", this.borderStyleColumnHeader );

			if ( this.ShouldSerializeCellAppearance() )
				Utils.SerializeProperty( info, "CellAppearance", cellAppearanceHolder );

			if ( this.ShouldSerializeCellWrapText() )
				Utils.SerializeProperty( info, "CellWrapText", this.CellWrapText );

			if ( this.ShouldSerializeColumnAutoSizeMode() )
				Utils.SerializeProperty( info, "ColumnAutoSizeMode", this.columnAutoSizeMode );

			if ( this.ShouldSerializeColumnHeaderAppearance() )
				Utils.SerializeProperty( info, "ColumnHeaderAppearance", columnHeaderAppearanceHolder );

			if ( this.ShouldSerializeColumnHeaderImageSize() )
				Utils.SerializeProperty( info, "ColumnHeaderImageSize", this.ColumnHeaderImageSize );

			if ( this.ShouldSerializeColumnHeaderWrapText() )
				Utils.SerializeProperty( info, "ColumnHeaderWrapText", this.ColumnHeaderWrapText );

			if ( this.ShouldSerializeColumnSets() )
				Utils.SerializeProperty( info, "ColumnSets", this.ColumnSets );

			if ( this.ShouldSerializeHeaderStyle() )
				Utils.SerializeProperty( info, "HeaderStyle", this.HeaderStyle );

			if ( this.ShouldSerializeLabelPosition() )
				Utils.SerializeProperty( info, "LabelPosition", this.LabelPosition );

			if ( this.ShouldSerializeLabelStyle() )
				Utils.SerializeProperty( info, "LabelStyle", this.LabelStyle );

			if ( this.ShouldSerializeMultiSortModifierKey() )
				Utils.SerializeProperty( info, "MultiSortModifierKey", this.MultiSortModifierKey );

			if ( this.ShouldSerializeNullText() )
				Utils.SerializeProperty( info, "NullText", this.NullText );

			if ( this.ShouldSerializeRootColumnSet() )
				Utils.SerializeProperty( info, "RootColumnSet", this.RootColumnSet );

			if ( this.ShouldSerializeShowBandNodes() )
				Utils.SerializeProperty( info, "ShowBandNodes", this.ShowBandNodes );

			if ( this.ShouldSerializeShowSortIndicators() )
				Utils.SerializeProperty( info, "ShowSortIndicators", this.ShowSortIndicators );

			if ( this.ShouldSerializeTabNavigation() )
				Utils.SerializeProperty( info, "TabNavigation", this.TabNavigation );

			if ( this.ShouldSerializeTipStyleCell() )
				Utils.SerializeProperty( info, "TipStyleCell", this.TipStyleCell );

			if ( this.ShouldSerializeTag( ) )
				this.SerializeTag( info, "Tag" );

			this.GetObjectData( info, context );
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraTreeColumnSettings"/> class during deserialization.
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
		protected UltraTreeColumnSettings( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		{
			this.Reset( );
			

			// Enumerate through the list and apply each serialized value.
			foreach( System.Runtime.Serialization.SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
                    case "ActiveCellAppearance":
						activeCellAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null);
						break;
					case "AllowCellEdit":
						allowCellEdit = (AllowCellEdit)Utils.DeserializeProperty( entry, typeof( AllowCellEdit ), this.allowCellEdit );
						break;
					case "AllowCellSizing":
						allowCellSizing = (LayoutSizing)Utils.DeserializeProperty( entry, typeof( LayoutSizing ), this.allowCellSizing );
						break;
					case "AllowCellSpanSizing":
						allowCellSpanSizing = (Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing)Utils.DeserializeProperty( entry, typeof( Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing ), this.allowCellSpanSizing );
						break;
					case "AllowSorting":
						allowSorting = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.allowSorting );
						break;
					case "AllowColMoving":
						allowColMoving = (Infragistics.Win.Layout.GridBagLayoutAllowMoving)Utils.DeserializeProperty( entry, typeof( Infragistics.Win.Layout.GridBagLayoutAllowMoving ), allowColMoving );
						break;
					case "AllowLabelSizing":
						allowLabelSizing = (LayoutSizing)Utils.DeserializeProperty( entry, typeof( LayoutSizing ), this.allowLabelSizing );
						break;
					case "AllowLabelSpanSizing":
						allowLabelSpanSizing = (Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing)Utils.DeserializeProperty( entry, typeof( Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing ), this.allowLabelSpanSizing );
						break;
					case "AutoFitColumns":
						autoFitColumns = (AutoFitColumns)Utils.DeserializeProperty( entry, typeof( AutoFitColumns ), this.autoFitColumns );
						break;
					case "AutoGenerateColumnSets":
						autoGenerateColumnSets = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.autoGenerateColumnSets );
						break;
					case "BorderStyleCell":
						this.borderStyleCell = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof( UIElementBorderStyle ), this.borderStyleCell );
						break;
					case "BorderStyleColumnHeader":
						this.borderStyleColumnHeader = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof( UIElementBorderStyle ), this.borderStyleColumnHeader );
						break;
					case "CellAppearance":
						this.cellAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null);
						break;
					case "CellWrapText":
						this.cellWrapText = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.cellWrapText );
						break;
					case "ColumnAutoSizeMode":
						this.columnAutoSizeMode = (ColumnAutoSizeMode)Utils.DeserializeProperty( entry, typeof( ColumnAutoSizeMode ), this.columnAutoSizeMode );
						break;
					case "ColumnHeaderAppearance":
						this.columnHeaderAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), columnHeaderAppearanceHolder );
						break;
					case "ColumnHeaderImageSize":
						this.columnHeaderImageSize = (System.Drawing.Size)Utils.DeserializeProperty( entry, typeof( System.Drawing.Size ), this.columnHeaderImageSize );
						break;
					case "ColumnHeaderWrapText":
						this.columnHeaderWrapText = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.columnHeaderWrapText );
						break;
					case "ColumnSets":
						this.columnSets = (ColumnSetsCollection)Utils.DeserializeProperty( entry, typeof( ColumnSetsCollection ), this.columnSets );
						break;
					case "HeaderStyle":
						this.headerStyle = (HeaderStyle)Utils.DeserializeProperty( entry, typeof( HeaderStyle ), HeaderStyle.Default );
						break;
					case "LabelPosition":
						this.labelPosition = (NodeLayoutLabelPosition)Utils.DeserializeProperty( entry, typeof( NodeLayoutLabelPosition ), this.labelPosition );
						break;
					case "LabelStyle":
						this.labelStyle = (NodeLayoutLabelStyle)Utils.DeserializeProperty( entry, typeof( NodeLayoutLabelStyle ), this.labelStyle );
						break;
					case "MultiSortModifierKey":
						this.multiSortModifierKey = (Keys)Utils.DeserializeProperty( entry, typeof( Keys ), this.multiSortModifierKey );
						break;
					case "NullText":
						this.nullText = (string)Utils.DeserializeProperty( entry, typeof( string ), this.nullText );
						break;
					case "RootColumnSet":
						this.rootColumnSet = (UltraTreeColumnSet)Utils.DeserializeProperty( entry, typeof( UltraTreeColumnSet ), this.rootColumnSet );
						break;
					case "ShowBandNodes":
						this.showBandNodes = (ShowBandNodes)Utils.DeserializeProperty( entry, typeof( ShowBandNodes ), this.showBandNodes );
						break;
					case "ShowSortIndicators":
						this.showSortIndicators = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.showSortIndicators );
						break;
					case "TabNavigation":
						this.tabNavigation = (TabNavigation)Utils.DeserializeProperty( entry, typeof( TabNavigation ), this.tabNavigation );
						break;
					case "TipStyleCell":
						this.tipStyleCell = (TipStyleCell)Utils.DeserializeProperty( entry, typeof( TipStyleCell ), this.tipStyleCell );
						break;
					case "Tag":
						this.DeserializeTag( info, "Tag" );
						break;					
				}
			}                               
		}

		/// <summary>
		/// Called when the object is being serialized.
		/// </summary>
		/// <param name="info">Serialization information.</param>
		/// <remarks>
		/// <para class="body">Derived classes should override this method to serialize its own properties.</para>
		/// </remarks>
		[SecurityPermission(SecurityAction.LinkDemand, SerializationFormatter = true)]
		protected virtual void GetObjectData( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		{
		}

		/// <summary>
		/// Implements IDeserializationCallback.
		/// </summary>
		void System.Runtime.Serialization.IDeserializationCallback.OnDeserialization(System.Object sender)
		{
            if ( null != this.activeCellAppearanceHolder )
                this.activeCellAppearanceHolder.SubObjectPropChanged += new PropChangeEventHandler( base.SubObjectPropChangeHandler );

			if ( null != this.cellAppearanceHolder )
				this.cellAppearanceHolder.SubObjectPropChanged += new PropChangeEventHandler( this.SubObjectPropChangeHandler );

			if ( null != this.columnHeaderAppearanceHolder )
				this.columnHeaderAppearanceHolder.SubObjectPropChanged += new PropChangeEventHandler( this.SubObjectPropChangeHandler );
			
			if ( null != this.rootColumnSet )
				this.rootColumnSet.SubObjectPropChanged += new PropChangeEventHandler( this.SubObjectPropChangeHandler );

			if ( null != this.columnSets )
			{
				this.columnSets.InitControl( this.owningControl );
				this.columnSets.SubObjectPropChanged += new PropChangeEventHandler( this.SubObjectPropChangeHandler );
			}
			
			this.OnDeserialization( );
		}

		/// <summary>
		/// Called when all the properties have been loaded for serialization.
		/// </summary>
		/// <remarks>
		/// <para class="body">Derived classes should override this method to deserialize its own properties.</para>
		/// </remarks>
		protected virtual void OnDeserialization( )
		{
		}

		/// <summary>
		/// Called when the object is being disposed.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method is called from the <see cref="SubObjectBase">SubObjectBase's</see> Dispose method to signal the derived classes that 
		/// the object has been disposed. This method is protected as users are not supposed to call it. From withing the overridden method, derived
		/// classes should perform any necessary cleanup such as releasing any class-level variables that hold references.</p>
		/// </remarks>
		protected override void OnDispose()
		{
            if ( null != this.cellAppearanceHolder )
			{
				this.cellAppearanceHolder.SubObjectPropChanged -= new PropChangeEventHandler( this.SubObjectPropChangeHandler );
				this.cellAppearanceHolder = null;
			}
			
			if ( null != this.columnHeaderAppearanceHolder )
			{
				this.columnHeaderAppearanceHolder.SubObjectPropChanged -= new PropChangeEventHandler( this.SubObjectPropChangeHandler );
				this.columnHeaderAppearanceHolder = null;
			}

			if ( null != this.columnSets )
			{
				this.columnSets.SubObjectPropChanged -= new PropChangeEventHandler( this.SubObjectPropChangeHandler );
				this.columnSets = null;
			}
			
			if ( null != this.rootColumnSet )
			{
				this.rootColumnSet.SubObjectPropChanged -= new PropChangeEventHandler( this.SubObjectPropChangeHandler );
				this.rootColumnSet = null;
			}
		}

		#endregion SubObjectPropChanged

        #region BR09759

		internal int BorderStyleVersionNumber
		{
			get { return this.borderStyleVersionNumber; }
		}

        #endregion // BR09759

    }
}
