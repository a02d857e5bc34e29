using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Drawing.Design;
using Infragistics.Win.UltraWinTree.Design;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Globalization;
using System.Security.Permissions;
using Infragistics.Win.Layout;
namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// A class used to hold settings related to UltraTreeNodeColumns
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(UltraTreeColumnSet.UltraTreeColumnSetTypeConverter))]
	
    public class UltraTreeColumnSet : Infragistics.Shared.KeyedSubObjectBase, ISerializable, IDeserializationCallback
	{
        /// <summary>
        /// Read once when the type is initialized and used as the starting size of every instance.
        /// </summary>
        static readonly Size defaultColumnHeaderImageSize = ColumnSettingsUltimateDefaults.ColumnHeaderImageSize;
		#region TypeConverter

		/// <summary>
		/// Class that is used to hook into serialization for <see cref="UltraTreeColumnSet"/>
		/// </summary>
		public sealed class UltraTreeColumnSetTypeConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Determines if this ultratreecolumnset can be converted to the destination type
			/// </summary>
			/// <param name="context">The formatter context.</param>
			/// <param name="destinationType">Destination type to convert to</param>
			/// <returns>True if this type can be converted to the destination type</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				// Lets the designer write the column set as a constructor call in generated code.
				if (destinationType == typeof(InstanceDescriptor))
					return true;

				return base.CanConvertTo(context, destinationType);
			}

			/// <summary>
			/// Converts this object into an instance or an instancedescriptor object
			/// </summary>
			/// <param name="context">The formatter context.</param>
			/// <param name="culture">Culture information used in the conversion</param>
			/// <param name="value">The object that is to be converted</param>
			/// <param name="destinationType">Destination type to convert to</param>
			/// <returns>This object as an instancedescriptor instance</returns>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				// Checked before the type test, so a null destination always throws.
				if (destinationType == null)
				{
					throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_17"));
				}

				if (destinationType == typeof(InstanceDescriptor) && value is UltraTreeColumnSet)
				{
					// An empty type array matches only a public parameterless constructor. Because
					// value.GetType() is used, a derived type is built with its own constructor.
					// If there is no such constructor, conversion falls through to the base
					// converter.
					ConstructorInfo cInfo = value.GetType().GetConstructor(new Type[0]);
					if (cInfo != null)
						return new InstanceDescriptor(cInfo, new object[0], false);
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
		}

		#endregion // TypeConverter

		#region Private Variables

		// owning control
		protected UltraTree				owningControl;

		private DefaultableBoolean					allowSorting				= DefaultableBoolean.Default;
		private GridBagLayoutAllowMoving			allowColMoving				= GridBagLayoutAllowMoving.Default;
		private LayoutSizing						allowCellSizing				= LayoutSizing.Default;
		// Added AllowLabelSizing property.
		//
		private LayoutSizing						allowLabelSizing			= LayoutSizing.Default;

		private AppearanceHolder		cellAppearanceHolder			= null;
		private AppearanceHolder		columnHeaderAppearanceHolder	= null;
				
		private TreeColumnsCollection	columns							= null;

		private UltraTreeNodeColumn		nodeTextColumn					= null;
		/// <summary>
		/// -1 means no pending index. Any other value is resolved into nodeTextColumn on the next
		/// read of NodeTextColumn.
		/// </summary>
		private int						nodeTextColumnIndex				= -1;

		
		private NodeLayoutLabelPosition		labelPosition				= NodeLayoutLabelPosition.Default;
		private NodeLayoutLabelStyle		labelStyle					= NodeLayoutLabelStyle.Default;
		
		private DefaultableBoolean		cellWrapText					= DefaultableBoolean.Default;
		private DefaultableBoolean		showSortIndicators				= DefaultableBoolean.Default;

		private string					nullText						= string.Empty;
		/// <summary>
		/// Starts at the shared default, so ShouldSerializeColumnHeaderImageSize is false for a new
		/// set.
		/// </summary>
		private Size					columnHeaderImageSize			= defaultColumnHeaderImageSize;

		private SortedColumnsCollection	sortedColumns					= null;
		
		// Enhancements to support visible boder styles
		//
		private UIElementBorderStyle	borderStyleCell					= UIElementBorderStyle.Default;
		private UIElementBorderStyle	borderStyleColumnHeader			= UIElementBorderStyle.Default;

		// Resolved column layout manager
		// added a layoutManager variable.
		//
		private ColumnSetLayoutManager		layoutManager					= null;

		// use special column settings resolver object because when we resolve this object
		// may go away and we need add listeners to capture changes
		//
		private ColumnSetSettingsResolved	settingsResolved				= null;

		// Added version number on the visible columns collection object to be able to tell
		// when it needs to be rebuilt.
		//
		private int visibleColumnsVersion = 0;

		// Added an internal VisibleColumns collection to keep track of visible columns
		// within the column set. Made the VisibleColumns property a get-only property
		// and removed the VisibleColumns collection editor.
		//
		VisibleColumnsCollection visibleColumns = null;
        
        // NAS v8.1 - GridBagLayoutManager
        private Layout.GridBagLayoutAllowSpanSizing allowCellSpanSizing = Layout.GridBagLayoutAllowSpanSizing.Default;
        private Layout.GridBagLayoutAllowSpanSizing allowLabelSpanSizing = Layout.GridBagLayoutAllowSpanSizing.Default;

		// Added HeaderStyle property and support for visible border styles
		//
		private HeaderStyle headerStyle = HeaderStyle.Default;

		// Added Inherited property and IsAutoGenerated property.
		//
		private bool isAutoGenerated = false;
		private bool inherited = false;

		private int listColumnsVersion = 0;

        #region NAS v9.1 Column AutoSizing

        ColumnAutoSizeMode columnAutoSizeMode = ColumnAutoSizeMode.Default;

        #endregion // NAS v9.1 Column AutoSizing

        #region NAS v9.1 Cell CheckBox, ComboBox

        private AppearanceHolder activeCellAppearanceHolder = null;
        private AllowCellEdit allowCellEdit = AllowCellEdit.Default;

        #endregion // NAS v9.1 Cell CheckBox, ComboBox

        #region NAS 9.1 - Tips Enhancement

        private TipStyleCell tipStyleCell = TipStyleCell.Default;

        #endregion // NAS 9.1 - Tips Enhancement

		// Added DataColumnFromDisplayColumnCache class.
		// 
		private DataColumnFromDisplayColumnCache dataColumnCache;

		#endregion //Private Variables

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraTreeColumnSet"/> class.
		/// </summary>
		public UltraTreeColumnSet() 
		{
		}

        internal UltraTreeColumnSet( bool isAutoGenerated )
        {
            this.isAutoGenerated = isAutoGenerated;
        }

		internal UltraTreeColumnSet( string key ) : base( key )
		{
		}

		internal UltraTreeColumnSet( UltraTree owningControl, string key ) : base( key )
		{
			this.owningControl = owningControl;
		}

		internal UltraTreeColumnSet( UltraTree owningControl )
		{
			this.owningControl = owningControl;
		}

		#endregion // Constructors
     
        #region NAS v9.1 Cell CheckBox, ComboBox

        #region ActiveCellAppearance

        /// <summary>
        /// Returns or sets the appearance to use for drawing active cells.
        /// </summary>
		/// <remarks>
		/// <p class="body">
		/// <b>ActiveCellAppearance</b> is used to provide the control with the general settings to use when painting a cell which is the active cell.
		/// </p>
		/// <seealso cref="UltraTreeColumnSet.CellAppearance"/>
		/// <seealso cref="UltraTreeColumnSet.ColumnHeaderAppearance"/>
		/// </remarks>
		[LocalizedDescription("LD_P_UltraTreeColumnSet_ActiveCellAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase ActiveCellAppearance
		{
			get
			{
				// The holder is created on first use and hooked to SubObjectPropChangeHandler, so
				// changes inside the appearance reach OnSubObjectPropChanged.
				if ( null == this.activeCellAppearanceHolder )
				{
					this.activeCellAppearanceHolder = new AppearanceHolder( );
					this.activeCellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The appearances collection is attached on read rather than at creation, because
				// the owning control may be assigned after the holder exists. Without a control
				// the holder stays unattached until a later read.
				if ( null == this.activeCellAppearanceHolder.Collection && null != this.Control )
					this.activeCellAppearanceHolder.Collection = this.Control.Appearances;

				return this.activeCellAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.activeCellAppearanceHolder )
				{
					this.activeCellAppearanceHolder = new AppearanceHolder( );
					this.activeCellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// Assigning the appearance already held raises no notification. The setter does
				// not attach the control's appearances collection.
				if ( value != this.activeCellAppearanceHolder.Appearance )
				{
					this.activeCellAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.ActiveCellAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the ActiveCellAppearance property has been set.
		/// </summary>
		/// <remarks>
		/// <seealso cref="UltraTreeColumnSet.ResetActiveCellAppearance"/>
		/// <seealso cref="UltraTreeColumnSet.ActiveCellAppearance"/>
		/// </remarks>
		[Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool				HasActiveCellAppearance
		{
			get
			{
				// A holder can exist without an appearance, because merely reading
				// ActiveCellAppearance creates one. Both conditions are needed.
				return ( null != this.activeCellAppearanceHolder 
						&& this.activeCellAppearanceHolder.HasAppearance ); 
			}
		}

		/// <summary>
		/// Called by the property grid in the IDE to determine whether to persist the contents of the ActiveCellAppearance property.
		/// </summary>
		/// <returns>True to persist.</returns>
		/// <remarks>
		/// <seealso cref="UltraTreeColumnSet.ActiveCellAppearance"/>
		/// <seealso cref="UltraTreeColumnSet.ResetActiveCellAppearance"/>
		/// </remarks>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool		ShouldSerializeActiveCellAppearance()
		{
			// The holder's own check is consulted only when an appearance is set, so an empty
			// holder is never written.
			return ( this.HasActiveCellAppearance &&
				this.activeCellAppearanceHolder.ShouldSerialize() );
		}

		/// <summary>
		/// Reverts back to the default value of the ActiveCellAppearance property by clearing set settings inside and raising the SubObjectPropChanged notification.
		/// </summary>
		/// <remarks>
		/// <seealso cref="UltraTreeColumnSet.ActiveCellAppearance"/>
		/// <seealso cref="UltraTreeColumnSet.HasActiveCellAppearance"/>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void			ResetActiveCellAppearance()
		{
			if ( this.HasActiveCellAppearance )
			{
				// Resets the holder in place. The holder and its event hookup stay as they are,
				// and nothing is raised when no appearance was set.
				this.activeCellAppearanceHolder.Reset();

                this.NotifyPropChange(PropertyIds.ActiveCellAppearance);
			}
		}

		#endregion // ActiveCellAppearance

		#region AllowCellEdit
		/// <summary>
        /// Determines whether cells associated with this ColumnSet allow cell editing.
		/// </summary>
		[LocalizedDescription("LD_P_UltraTreeColumnSet_AllowCellEdit")]
		[LocalizedCategory("LC_Behavior")]
		public AllowCellEdit AllowCellEdit
		{
			get
			{
				return this.allowCellEdit;
			}

			set 
			{				
				// Assigning the current value does nothing: there is no modification check and no
				// notification. The other enum and value setters follow the same pattern.
				if ( value != this.allowCellEdit )
				{
					this.VerifyCanBeModified();

					this.allowCellEdit = value;

					this.NotifyPropChange( PropertyIds.AllowCellEdit );
				}
			}
		}		

		/// <summary>
		/// Called by the property grid in the IDE to determine whether to persist the <see cref="AllowCellEdit"/> property.
		/// </summary>
		/// <returns>True to persist.</returns>
		/// <remarks>
		/// <seealso cref="UltraTreeColumnSet.AllowCellEdit"/>
		/// <seealso cref="UltraTreeColumnSet.ResetAllowCellEdit"/>
		/// </remarks>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool		ShouldSerializeAllowCellEdit()
		{
			return AllowCellEdit.Default != this.allowCellEdit;
		}


		/// <summary>
		/// Reverts back to the default value of the AllowCellEdit property by clearing set settings inside and raising the SubObjectPropChanged notification.
		/// </summary>
		/// <remarks>
		/// <seealso cref="UltraTreeColumnSet.AllowCellEdit"/>
		/// <seealso cref="UltraTreeColumnSet.ShouldSerializeAllowCellEdit"/>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void			ResetAllowCellEdit()
		{
			// Goes through the setter, so it is refused for an inherited set in design mode. It
			// raises a notification only if the value was not already Default.
			this.AllowCellEdit = AllowCellEdit.Default;
		}

		#endregion // AllowCellEdit

        #endregion // NAS v9.1 Cell CheckBox, ComboBox

        #region PropertyValues

        #region AllowCellSizing
        /// <summary>
		/// Determines whether cells associated with this ColumnSet allow sizing
		/// </summary>
		[LocalizedDescription("LD_P_UltraTreeColumnSet_AllowCellSizing")]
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
					this.VerifyCanBeModified();

					this.allowCellSizing = value;

					this.NotifyPropChange( PropertyIds.AllowCellSizing );
				}
			}
		}		

		/// <summary>
		/// Called by the property grid in the IDE to determine whether to persist the contents of the AllowCellSizing property.
		/// </summary>
		/// <returns>True to persist.</returns>
		/// <remarks>
		/// <seealso cref="UltraTreeColumnSet.AllowCellSizing"/>
		/// <seealso cref="UltraTreeColumnSet.ResetAllowCellSizing"/>
		/// </remarks>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool		ShouldSerializeAllowCellSizing()
		{
			return LayoutSizing.Default != this.allowCellSizing ;
		}


		/// <summary>
		/// Reverts back to the default value of the AllowCellSizing property by clearing set settings inside and raising the SubObjectPropChanged notification.
		/// </summary>
		/// <remarks>
		/// <seealso cref="UltraTreeColumnSet.AllowCellSizing"/>
		/// <seealso cref="UltraTreeColumnSet.ShouldSerializeAllowCellSizing"/>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void			ResetAllowCellSizing()
		{
			this.AllowCellSizing = LayoutSizing.Default;
		}
		#endregion // AllowCellSizing
        
        #region AllowCellSpanSizing

        /// <summary>
        /// Indicates whether the cell associated with an unbound column can be spanned along multiple rows or columns.
        /// </summary>
        [LocalizedDescription("LD_P_UltraTreeColumnSet_AllowCellSpanSizing")]
        [LocalizedCategory("LC_Behavior")]
        public Layout.GridBagLayoutAllowSpanSizing AllowCellSpanSizing
        {
            get
            {
                return this.allowCellSpanSizing;
            }
            set
            {
                if (value != this.allowCellSpanSizing)
                {
                    this.VerifyCanBeModified();

                    this.allowCellSpanSizing = value;

                    this.NotifyPropChange(PropertyIds.AllowCellSpanSizing);
                }
            }
        }

        /// <summary>
        /// Called by the property grid in the IDE to determine whether to persist the contents of the AllowCellSpanSizing property.
        /// </summary>
        /// <returns>True to persist.</returns>
        /// <remarks>
        /// <seealso cref="UltraTreeColumnSet.AllowCellSpanSizing"/>
        /// <seealso cref="UltraTreeColumnSet.ResetAllowCellSpanSizing"/>
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeAllowCellSpanSizing()
        {
            return Layout.GridBagLayoutAllowSpanSizing.Default != this.allowCellSpanSizing;
        }

        /// <summary>
        /// Reverts back to the default value of the AllowCellSpanSizing property by clearing set settings inside and raising the SubObjectPropChanged notification.
        /// </summary>
        /// <remarks>
        /// <seealso cref="UltraTreeColumnSet.AllowCellSpanSizing"/>
        /// <seealso cref="UltraTreeColumnSet.ShouldSerializeAllowCellSpanSizing"/>
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAllowCellSpanSizing()
        {
            this.AllowCellSpanSizing = Layout.GridBagLayoutAllowSpanSizing.Default;
        }
        #endregion // AllowCellSpanSizing

        #region AllowColMoving
		/// <summary>
		/// Determines whether the user is allowed to move the column
		/// </summary>
		[LocalizedDescription("LD_P_UltraTreeColumnSet_AllowColMoving")]
		[LocalizedCategory("LC_Behavior")]
		public Layout.GridBagLayoutAllowMoving AllowColMoving
		{
			get
			{
				return this.allowColMoving;
			}
			set 
			{				
				if ( value != this.allowColMoving )
				{
					this.VerifyCanBeModified();

					this.allowColMoving = value;

					this.NotifyPropChange( PropertyIds.AllowColMoving );
				}
			}
		}		

		/// <summary>
		/// Called by the property grid in the IDE to determine whether to persist the contents of the AllowColMoving property.
		/// </summary>
		/// <returns>True to persist.</returns>
		/// <remarks>
		/// <seealso cref="UltraTreeColumnSet.AllowColMoving"/>
		/// <seealso cref="UltraTreeColumnSet.ResetAllowColMoving"/>
		/// </remarks>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool		ShouldSerializeAllowColMoving()
		{
			return Layout.GridBagLayoutAllowMoving.Default != this.allowColMoving;
		}


		/// <summary>
		/// Reverts back to the default value of the AllowColMoving property by clearing set settings inside and raising the SubObjectPropChanged notification.
		/// </summary>
		/// <remarks>
		/// <seealso cref="UltraTreeColumnSet.AllowColMoving"/>
		/// <seealso cref="UltraTreeColumnSet.ShouldSerializeAllowColMoving"/>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void			ResetAllowColMoving()
		{
			this.AllowColMoving = Layout.GridBagLayoutAllowMoving.Default;
		}
		#endregion // AllowColMoving

        #region AllowLabelSizing

        // Added AllowLabelSizing property.
        //
        /// <summary>
        /// Determines whether labels associated with this ColumnSet allow sizing
        /// </summary>
        [LocalizedDescription("LD_P_UltraTreeColumnSet_AllowLabelSizing")]
        [LocalizedCategory("LC_Behavior")]
        public LayoutSizing AllowLabelSizing
        {
            get
            {
                return this.allowLabelSizing;
            }
            set
            {
                if (value != this.allowLabelSizing)
                {
					this.VerifyCanBeModified();

					this.allowLabelSizing = value;

					this.NotifyPropChange( PropertyIds.AllowLabelSizing );
				}
			}
		}		


		/// <summary>
		/// Reverts back to the default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void			ResetAllowLabelSizing()
		{
			this.AllowLabelSizing = LayoutSizing.Default;
		}


		/// <summary>
		/// Called by the property grid in IDE to determine whether to persist the property value.
		/// </summary>
		/// <returns></returns>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool		ShouldSerializeAllowLabelSizing()
		{
            // if the the value isn't the default return true
            //
			return LayoutSizing.Default != this.allowLabelSizing;
		}
        
        #endregion AllowLabelSizing

        #region AllowLabelSpanSizing

        // NAS v8.1 - GridBagLayout
        /// <summary>
        /// Indicates whether the label associated with an unbound column can be spanned along multiple rows or columns.
        /// </summary>
        [LocalizedDescription("LD_P_UltraTreeColumnSet_AllowLabelSpanSizing")]
        [LocalizedCategory("LC_Behavior")]
        public Layout.GridBagLayoutAllowSpanSizing AllowLabelSpanSizing
        {
            get
            {
                return this.allowLabelSpanSizing;
            }
            set
            {
                if (value != this.allowLabelSpanSizing)
                {
					this.VerifyCanBeModified();

					this.allowLabelSpanSizing = value;

					this.NotifyPropChange( PropertyIds.AllowLabelSpanSizing );
				}
			}
		}


		/// <summary>
		/// Reverts back to the default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void			ResetAllowLabelSpanSizing()
		{
			this.AllowLabelSpanSizing = Layout.GridBagLayoutAllowSpanSizing.Default;
		}


		/// <summary>
		/// Called by the property grid in IDE to determine whether to persist the property value.
		/// </summary>
		/// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeAllowLabelSpanSizing()
        {
            // if the the value isn't the default return true
            //
            return Layout.GridBagLayoutAllowSpanSizing.Default != this.allowLabelSpanSizing;
        }
        #endregion // AllowLabelSpanSizing

        #region AllowSorting
        /// <summary>
        /// Determines whether cells associated with this ColumnSet allow sorting by the end user
        /// </summary>
		[LocalizedDescription("LD_P_UltraTreeColumnSet_AllowSorting")]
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
					this.VerifyCanBeModified();

					this.allowSorting = value;

					this.NotifyPropChange( PropertyIds.AllowSorting );
				}
			}
		}		

		/// <summary>
		/// Called by the property grid in the IDE to determine whether to persist the contents of the AllowSorting property.
		/// </summary>
		/// <returns>True to persist.</returns>
		/// <remarks>
		/// <seealso cref="UltraTreeColumnSet.AllowSorting"/>
		/// <seealso cref="UltraTreeColumnSet.ResetAllowSorting"/>
		/// </remarks>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool		ShouldSerializeAllowSorting()
		{
            // if the the value isn't the default return true
            //
			return DefaultableBoolean.Default != this.allowSorting;
		}


		/// <summary>
		/// Reverts back to the default value of the AllowSorting property by clearing set settings inside and raising the SubObjectPropChanged notification.
		/// </summary>
		/// <remarks>
		/// <seealso cref="UltraTreeColumnSet.AllowSorting"/>
		/// <seealso cref="UltraTreeColumnSet.ShouldSerializeAllowSorting"/>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void			ResetAllowSorting()
		{
            // set back to defalt value
            //
			this.AllowSorting = DefaultableBoolean.Default;
		}
		#endregion // AllowSorting
        
        #region BorderStyleCell        

        /// <summary>
		/// Determines how cell borders are drawn.
		/// </summary>
        [LocalizedDescription("LD_P_UltraTreeColumnSet_BorderStyleCell")]
		[LocalizedCategory("LC_Behavior")]
		public UIElementBorderStyle	BorderStyleCell
		{
			get
			{
				return this.borderStyleCell;
			}
			set 
			{				
				if ( value != this.borderStyleCell )
				{
					this.VerifyCanBeModified();

					this.borderStyleCell = value;

					this.NotifyPropChange( PropertyIds.BorderStyleCell );
				}
			}
		}
		

		/// <summary>
		/// Called by the property grid in the IDE to determine whether to persist the contents of the BorderStyleCell property.
		/// </summary>
		/// <returns>True to persist.</returns>
		/// <remarks>
		/// <seealso cref="UltraTreeColumnSet.BorderStyleCell"/>
		/// <seealso cref="UltraTreeColumnSet.ResetBorderStyleCell"/>
		/// </remarks>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool		ShouldSerializeBorderStyleCell()
		{
            // if the the value isn't the default return true
            //
			return UIElementBorderStyle.Default != this.borderStyleCell;
		}


		/// <summary>
		/// Reverts back to the default value of the BorderStyleCell property by clearing set settings inside and raising the SubObjectPropChanged notification.
		/// </summary>
		/// <remarks>
		/// <seealso cref="UltraTreeColumnSet.BorderStyleCell"/>
		/// <seealso cref="UltraTreeColumnSet.ShouldSerializeBorderStyleCell"/>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void			ResetBorderStyleCell()
		{
            // set back to defalt value
            //
			this.BorderStyleCell = UIElementBorderStyle.Default;
		}
        #endregion //BorderStyleCell

        #region BorderStyleColumnHeader        
        /// <summary>
		/// Determines how column header borders are drawn.
		/// </summary>
        [LocalizedDescription("LD_P_UltraTreeColumnSet_BorderStyleColumnHeader")]
		[LocalizedCategory("LC_Behavior")]
		public UIElementBorderStyle	BorderStyleColumnHeader
		{
			get
			{
				return this.borderStyleColumnHeader;
			}
			set 
			{				
				if ( value != this.borderStyleColumnHeader )
				{
					this.VerifyCanBeModified();

					this.borderStyleColumnHeader = value;

					this.NotifyPropChange( PropertyIds.BorderStyleColumnHeader );
				}
			}
		}
		

		/// <summary>
		/// Called by the property grid in the IDE to determine whether to persist the contents of the BorderStyleColumnHeader property.
		/// </summary>
		/// <returns>True to persist.</returns>
		/// <remarks>
		/// <seealso cref="UltraTreeColumnSet.BorderStyleColumnHeader"/>
		/// <seealso cref="UltraTreeColumnSet.ResetBorderStyleColumnHeader"/>
		/// </remarks>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool		ShouldSerializeBorderStyleColumnHeader()
		{
            // if the the value isn't the default return true
            //
			return UIElementBorderStyle.Default != this.borderStyleColumnHeader;
		}


		/// <summary>
		/// Reverts back to the default value of the BorderStyleColumnHeader property by clearing set settings inside and raising the SubObjectPropChanged notification.
		/// </summary>
		/// <remarks>
		/// <seealso cref="UltraTreeColumnSet.BorderStyleColumnHeader"/>
		/// <seealso cref="UltraTreeColumnSet.ShouldSerializeBorderStyleColumnHeader"/>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void			ResetBorderStyleColumnHeader()
		{
            // set back to defalt value
            //
			this.BorderStyleColumnHeader = UIElementBorderStyle.Default;
		}

		#endregion // BorderStyleColumnHeader

        #region CellAppearance

            /// <summary>
        /// Determines the cell appearance used when this ColumnSet is resolved at run-time
		/// </summary>
		[LocalizedDescription("LD_P_UltraTreeColumnSet_CellAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase CellAppearance
		{
			get
			{
				// Created on first use and hooked so that changes inside the appearance are
				// forwarded by this set.
				if ( null == this.cellAppearanceHolder )
				{
					this.cellAppearanceHolder = new AppearanceHolder();
					this.cellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// Attached on read because owningControl may be null when the holder is first
				// created.
				if ( null == this.cellAppearanceHolder.Collection &&
					null != this.owningControl )
					this.cellAppearanceHolder.Collection = this.owningControl.Appearances;
				
				return this.cellAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.cellAppearanceHolder )
				{
					this.cellAppearanceHolder = new AppearanceHolder();
					this.cellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// Assigning the appearance already held raises no notification.
				if ( value != this.cellAppearanceHolder.Appearance )
				{
					this.cellAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.CellAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the CellAppearance property has been set.
		/// </summary>
		/// <remarks>
		/// <seealso cref="UltraTreeColumnSet.ResetCellAppearance"/>
		/// <seealso cref="UltraTreeColumnSet.CellAppearance"/>
		/// </remarks>
		[Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool	HasCellAppearance
		{
			get
			{
				// A holder created by a plain read still reports false here until it actually
				// holds an appearance.
				return ( null != this.cellAppearanceHolder 
						&& this.cellAppearanceHolder.HasAppearance ); 
			}
		}

		/// <summary>
		/// Called by the property grid in the IDE to determine whether to persist the contents of the CellAppearance property.
		/// </summary>
		/// <returns>True to persist.</returns>
		/// <remarks>
		/// <seealso cref="UltraTreeColumnSet.CellAppearance"/>
		/// <seealso cref="UltraTreeColumnSet.ResetCellAppearance"/>
		/// </remarks>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool		ShouldSerializeCellAppearance()
		{
			return ( this.HasCellAppearance &&
						this.cellAppearanceHolder.ShouldSerialize() );
		}

		/// <summary>
		/// Reverts back to the default value of the CellAppearance property by clearing set settings inside and raising the SubObjectPropChanged notification.
		/// </summary>
		/// <remarks>
		/// <seealso cref="UltraTreeColumnSet.CellAppearance"/>
		/// <seealso cref="UltraTreeColumnSet.HasCellAppearance"/>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void			ResetCellAppearance()
		{
			if ( this.HasCellAppearance )
			{
				this.cellAppearanceHolder.Reset();

				this.NotifyPropChange( PropertyIds.CellAppearance );
			}
		}

		#endregion // CellAppearance

		#region CellWrapText    

		/// <summary>
        /// Specifies whether the text in cells will wrap
		/// </summary>
		[LocalizedDescription("LD_P_UltraTreeColumnSet_CellWrapText")]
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
					this.VerifyCanBeModified();

					this.cellWrapText = value;

					this.NotifyPropChange( PropertyIds.CellWrapText );
				}
			}
		}

		/// <summary>
		/// Called by the property grid in the IDE to determine whether to persist the contents of the CellWrapText property.
		/// </summary>
		/// <returns>True to persist.</returns>
		/// <remarks>
		/// <seealso cref="UltraTreeColumnSet.CellWrapText"/>
		/// <seealso cref="UltraTreeColumnSet.ResetCellWrapText"/>
		/// </remarks>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool		ShouldSerializeCellWrapText()
		{
			return DefaultableBoolean.Default != this.cellWrapText;
		}


		/// <summary>
		/// Reverts back to the default value of the CellWrapText property by clearing set settings inside and raising the SubObjectPropChanged notification.
		/// </summary>
		/// <remarks>
		/// <seealso cref="UltraTreeColumnSet.CellWrapText"/>
		/// <seealso cref="UltraTreeColumnSet.ShouldSerializeCellWrapText"/>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void			ResetCellWrapText()
		{
			this.CellWrapText = DefaultableBoolean.Default;
		}
		#endregion //CellWrapText

        #region ColumnAutoSizeMode

        #region NAS v9.1 Column AutoSizing

        /// <summary>
        /// Indicates whether column headers should automatically be resized along with the associated UIElements based upon visible changes
        /// </summary>
        [LocalizedDescription("LD_P_UltraTreeColumnSet_ColumnAutoSizeMode")]
        [LocalizedCategory("LC_Behavior")]
        public ColumnAutoSizeMode ColumnAutoSizeMode
        {
            get
            {
                return this.columnAutoSizeMode;
            }
            set
            {
                if (value != this.columnAutoSizeMode)
                {
                    this.VerifyCanBeModified();

                    this.columnAutoSizeMode = value;

                    this.NotifyPropChange(PropertyIds.ColumnAutoSizeMode);
                }
            }
        }

        /// <summary>
        /// Called by the property grid in the IDE to determine whether to persist the contents of the ColumnAutoSizeMode property.
        /// </summary>
        /// <returns>True to persist.</returns>
        /// <remarks>
        /// <seealso cref="UltraTreeColumnSet.ColumnAutoSizeMode"/>
        /// <seealso cref="UltraTreeColumnSet.ResetColumnAutoSizeMode"/>
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeColumnAutoSizeMode()
        {
            return ColumnAutoSizeMode.Default != this.columnAutoSizeMode;
        }

        /// <summary>
        /// Reverts back to the default value of the ColumnAutoSizeMode property by clearing set settings inside and raising the SubObjectPropChanged notification.
        /// </summary>
        /// <remarks>
        /// <seealso cref="UltraTreeColumnSet.ColumnAutoSizeMode"/>
        /// <seealso cref="UltraTreeColumnSet.ShouldSerializeColumnAutoSizeMode"/>
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetColumnAutoSizeMode()
        {
            this.ColumnAutoSizeMode = ColumnAutoSizeMode.Default;
        }


        #endregion // NAS v9.1 Column AutoSizing

        #endregion // ColumnAutoSizeMode

		#region ColumnHeaderAppearance

		/// <summary>
		/// Determines the header appearance used when this ColumnSet is resolved at run-time
		/// </summary>
		[LocalizedDescription("LD_P_UltraTreeColumnSet_ColumnHeaderAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase ColumnHeaderAppearance
		{
			get
			{
				// Created on first use and hooked so that changes inside the appearance are
				// forwarded by this set.
				if ( null == this.columnHeaderAppearanceHolder )
				{
					this.columnHeaderAppearanceHolder = new AppearanceHolder();
					this.columnHeaderAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// Attached on read because owningControl may be null when the holder is first
				// created.
				if ( null == this.columnHeaderAppearanceHolder.Collection &&
					null != this.owningControl )
					this.columnHeaderAppearanceHolder.Collection = this.owningControl.Appearances;
				
				return this.columnHeaderAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.columnHeaderAppearanceHolder )
				{
					this.columnHeaderAppearanceHolder = new AppearanceHolder();
					this.columnHeaderAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( value != this.columnHeaderAppearanceHolder.Appearance )
				{
					this.columnHeaderAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.ColumnHeaderAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the ColumnHeaderAppearance property has been set.
		/// </summary>
		/// <remarks>
		/// <seealso cref="UltraTreeColumnSet.ResetColumnHeaderAppearance"/>
		/// <seealso cref="UltraTreeColumnSet.ColumnHeaderAppearance"/>
		/// </remarks>
		[Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool	HasColumnHeaderAppearance
		{
			get
			{
				// A holder created by a plain read still reports false here until it actually
				// holds an appearance.
				return ( null != this.columnHeaderAppearanceHolder 
						&& this.columnHeaderAppearanceHolder.HasAppearance ); 
			}
		}

		/// <summary>
		/// Called by the property grid in the IDE to determine whether to persist the contents of the ColumnHeaderAppearance property.
		/// </summary>
		/// <returns>True to persist.</returns>
		/// <remarks>
		/// <seealso cref="UltraTreeColumnSet.ColumnHeaderAppearance"/>
		/// <seealso cref="UltraTreeColumnSet.ResetColumnHeaderAppearance"/>
		/// </remarks>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool		ShouldSerializeColumnHeaderAppearance()
		{
			return ( this.HasColumnHeaderAppearance &&
						this.columnHeaderAppearanceHolder.ShouldSerialize() );
		}

		/// <summary>
		/// Reverts back to the default value of the ColumnHeaderAppearance property by clearing set settings inside and raising the SubObjectPropChanged notification.
		/// </summary>
		/// <remarks>
		/// <seealso cref="UltraTreeColumnSet.ColumnHeaderAppearance"/>
		/// <seealso cref="UltraTreeColumnSet.HasColumnHeaderAppearance"/>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void			ResetColumnHeaderAppearance()
		{
			if ( this.HasColumnHeaderAppearance )
			{
				this.columnHeaderAppearanceHolder.Reset();

				this.NotifyPropChange( PropertyIds.ColumnHeaderAppearance );
			}
		}

		#endregion // ColumnHeaderAppearance

		#region ColumnHeaderImageSize
        // NAS 5.2 Extended Properties
        // Added ColumnHeaderImageSize property.
        //
        /// <summary>
        /// Specifies the size of the column header images.
        /// </summary>
		[LocalizedDescription("LD_P_UltraTreeColumnSet_ColumnHeaderImageSize")]
		[LocalizedCategory("LC_Behavior")]
        public Size ColumnHeaderImageSize
		{
			get
			{
				return this.columnHeaderImageSize;
			}
			set
			{				
                if (value != this.columnHeaderImageSize)
				{
					this.VerifyCanBeModified();

                    this.columnHeaderImageSize = value;

					this.NotifyPropChange( PropertyIds.ColumnHeaderImageSize );
				}
			}
		}	
      
		/// <summary>
		/// Called by the property grid in the IDE to determine whether to persist the contents of the ColumnHeaderImageSize property.
		/// </summary>
		/// <returns>True to persist.</returns>
		/// <remarks>
		/// <seealso cref="UltraTreeColumnSet.ColumnHeaderImageSize"/>
		/// <seealso cref="UltraTreeColumnSet.ResetColumnHeaderImageSize"/>
		/// </remarks>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool		ShouldSerializeColumnHeaderImageSize()
		{
			// Compared against the same default that ResetColumnHeaderImageSize restores.
			return this.columnHeaderImageSize != ColumnSettingsUltimateDefaults.ColumnHeaderImageSize ;
		}


		/// <summary>
		/// Reverts back to the default value of the ColumnHeaderImageSize property by clearing set settings inside and raising the SubObjectPropChanged notification.
		/// </summary>
		/// <remarks>
		/// <seealso cref="UltraTreeColumnSet.ColumnHeaderImageSize"/>
		/// <seealso cref="UltraTreeColumnSet.ShouldSerializeColumnHeaderImageSize"/>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void			ResetColumnHeaderImageSize()
		{
			this.ColumnHeaderImageSize = ColumnSettingsUltimateDefaults.ColumnHeaderImageSize;
		}
		#endregion // ColumnHeaderImageSize

		#region Columns  

		/// <summary>
		/// A collection of <see cref="UltraTreeNodeColumn"/> objects.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_P_UltraTreeColumnSet_Columns")]
		[LocalizedCategory("LC_Behavior")]
		public TreeColumnsCollection Columns
		{
			get
			{
				if ( null == this.columns )
				{
					// The collection is given this set as its owner, and its changes are forwarded
					// through SubObjectPropChangeHandler.
					this.columns = new TreeColumnsCollection( this );
					this.columns.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.columns;
			}
		}

		/// <summary>
		/// Returns true if we have non-empty columns collection.
		/// </summary>
        internal bool HasColumns
		{
			get
			{
				// Tests the field directly, so asking never creates an empty collection.
				return null != this.columns && this.columns.Count > 0;
			}
		}

		/// <summary>
		/// Returns true if we should serialize the Columns property
		/// </summary>
		/// <returns>True if the columns property should be serialized; otherwise false.</returns>
		private bool ShouldSerializeColumns()
		{
			// Private, but found by name like the public ShouldSerialize methods.
			// ShouldSerialize() also calls it.
			return null != this.columns && this.columns.ShouldSerialize();
		}


		/// <summary>
		/// Resets the columns property.	
		/// </summary>
		private void ResetColumns()
		{
			// Only a non-empty collection is torn down. The handler is removed and the field
			// cleared, so the next read of Columns builds a fresh, hooked collection.
			if ( this.HasColumns )
			{
				this.columns.Clear();
				this.columns.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.columns = null;

				this.NotifyPropChange( PropertyIds.Columns );
			}
		}

        #endregion Columns

		#region Control (Hidden)
		/// <summary>
		/// Returns the ultra tree that the column set is associated with.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )] 
		public UltraTree	Control
		{
			get
			{
				return this.owningControl;
			}
		}

		#endregion // Control (Hidden)

        #region ColumnSettings (Hidden)
        /// <summary>
        /// Returns the settings object the column set is associated with.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )] 
        public UltraTreeColumnSettings ColumnSettings
        {
            get
            {
                // Null while no owning control is set.
                if ( this.owningControl == null )
                    return null;

                return this.owningControl.ColumnSettings;
            }
        }
		#endregion // ColumnSettings (Hidden)

		#region ExpansionIndicatorColumn (Hidden)

		/// <summary>
		/// Returns the column showing the expansion indicator.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )] 
        [LocalizedDescription("LD_P_UltraTreeColumnSet_ExpansionIndicatorColumn")]
		[LocalizedCategory("LC_Behavior")]
		public UltraTreeNodeColumn ExpansionIndicatorColumn
		{
			get
			{
                // The first visible column that can show the indicator wins. The result is null
                // when none can, including when no columns are visible.
                for ( int i = 0; i < this.VisibleColumns.Count; i++ )
                {
                    UltraTreeNodeColumn column = this.VisibleColumns[ i ];

                    if ( column.SettingsResolved.CanShowExpansionIndicator )
                        return column;
                }
		
				return null;
			}
		}
		#endregion // ExpansionIndicatorColumn (Hidden)

		#region HeaderStyle
		/// <summary>
		/// Determines how column headers are drawn in the associated <see cref="UltraTree"/>.
		/// </summary>
		[LocalizedDescription("LD_P_UltraTreeColumnSet_HeaderStyle")]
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
					this.VerifyCanBeModified();

					this.headerStyle = value;

					this.NotifyPropChange( PropertyIds.HeaderStyle );
				}
			}
		}


		/// <summary>
		/// Called by the property grid in the IDE to determine whether to persist the contents of the HeaderStyle property.
		/// </summary>
		/// <returns>True to persist.</returns>
		/// <remarks>
		/// <seealso cref="UltraTreeColumnSet.HeaderStyle"/>
		/// <seealso cref="UltraTreeColumnSet.ResetHeaderStyle"/>
		/// </remarks>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeHeaderStyle()
		{
			return HeaderStyle.Default != this.headerStyle;
		}


		/// <summary>
		/// Reverts back to the default value of the HeaderStyle property by clearing set settings inside and raising the SubObjectPropChanged notification.
		/// </summary>
		/// <remarks>
		/// <seealso cref="UltraTreeColumnSet.HeaderStyle"/>
		/// <seealso cref="UltraTreeColumnSet.ShouldSerializeHeaderStyle"/>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHeaderStyle()
		{
			this.HeaderStyle = HeaderStyle.Default;
		}
		#endregion // HeaderStyle

		#region IsAutoGenerated

		/// <summary>
        /// Indicates whether the <see cref="UltraTreeColumnSet"/> was generated automatically by a method of the <see cref="UltraTree"/>.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DefaultValue( false )]
        [LocalizedDescription("LD_P_UltraTreeColumnSet_IsAutoGenerated")]
		[LocalizedCategory("LC_Behavior")]
		public bool IsAutoGenerated
		{
			get
			{
				return this.isAutoGenerated;
			}
			// Unlike the other properties, this setter neither calls VerifyCanBeModified nor
			// raises a notification.
			set
			{
				if ( this.isAutoGenerated != value )
				{
					this.isAutoGenerated = value;
				}
			}
		}

		/// <summary>
		/// Called by the property grid in the IDE to determine whether to persist the contents of the IsAutoGenerated property.
		/// </summary>
		/// <returns>True to persist.</returns>
		/// <remarks>
		/// <seealso cref="UltraTreeColumnSet.IsAutoGenerated"/>
		/// <seealso cref="UltraTreeColumnSet.ResetIsAutoGenerated"/>
		/// </remarks>
        [EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeIsAutoGenerated()
		{
			// Only true is persisted, matching DefaultValue(false).
			return this.isAutoGenerated;
		}


		/// <summary>
		/// Reverts back to the default value of the IsAutoGenerated property by clearing set settings inside and raising the SubObjectPropChanged notification.
		/// </summary>
		/// <remarks>
		/// <seealso cref="UltraTreeColumnSet.IsAutoGenerated"/>
		/// <seealso cref="UltraTreeColumnSet.ShouldSerializeIsAutoGenerated"/>
		/// </remarks>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetIsAutoGenerated()
		{
			// Clears the field directly, again without a notification.
			this.isAutoGenerated = false;
		}
		#endregion // IsAutoGenerated	

		#region LabelPosition
		/// <summary>
		/// Determines the position of the node label in the <see cref="UltraTree"/>.
		/// </summary>
		[LocalizedDescription("LD_P_UltraTreeColumnSet_LabelPosition")]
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
					this.VerifyCanBeModified();

					this.labelPosition = value;

					this.NotifyPropChange( PropertyIds.LabelPosition );
				}
			}
		}		
		
		/// <summary>
		/// Called by the property grid in the IDE to determine whether to persist the contents of the LabelPosition property.
		/// </summary>
		/// <returns>True to persist.</returns>
		/// <remarks>
		/// <seealso cref="UltraTreeColumnSet.LabelPosition"/>
		/// <seealso cref="UltraTreeColumnSet.ResetLabelPosition"/>
		/// </remarks>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool		ShouldSerializeLabelPosition()
		{
			return NodeLayoutLabelPosition.Default != this.labelPosition;
		}


		/// <summary>
		/// Reverts back to the default value of the LabelPosition property by clearing set settings inside and raising the SubObjectPropChanged notification.
		/// </summary>
		/// <remarks>
		/// <seealso cref="UltraTreeColumnSet.LabelPosition"/>
		/// <seealso cref="UltraTreeColumnSet.ShouldSerializeLabelPosition"/>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void			ResetLabelPosition()
		{
			this.LabelPosition = NodeLayoutLabelPosition.Default;
		}
		#endregion // LabelPosition

		#region LabelStyle
		/// <summary>
		/// Determines the <see cref="UltraTree"/> Style in which node labels are displayed
		/// </summary>
		[LocalizedDescription("LD_P_UltraTreeColumnSet_LabelStyle")]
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
					this.VerifyCanBeModified();

					this.labelStyle = value;

					this.NotifyPropChange( PropertyIds.LabelStyle );
				}
			}
		}		
		
		/// <summary>
		/// Called by the property grid in the IDE to determine whether to persist the contents of the LabelStyle property.
		/// </summary>
		/// <returns>True to persist.</returns>
		/// <remarks>
		/// <seealso cref="UltraTreeColumnSet.LabelStyle"/>
		/// <seealso cref="UltraTreeColumnSet.ResetLabelStyle"/>
		/// </remarks>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool		ShouldSerializeLabelStyle()
		{
			return NodeLayoutLabelStyle.Default != this.labelStyle;
		}


		/// <summary>
		/// Reverts back to the default value of the LabelStyle property by clearing set settings inside and raising the SubObjectPropChanged notification.
		/// </summary>
		/// <remarks>
		/// <seealso cref="UltraTreeColumnSet.LabelStyle"/>
		/// <seealso cref="UltraTreeColumnSet.ShouldSerializeLabelStyle"/>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void			ResetLabelStyle()
		{
			this.LabelStyle = NodeLayoutLabelStyle.Default;
		}
		#endregion // LabelStyle

        #region NodeTextColumn (Hidden)
		/// <summary>
		/// Determines the column to which nodes will bind when their text is set or retrieved. Most node related events and methods rely on the <see cref="UltraTreeNode.Text"/> property.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Editor( typeof( UltraTreeNodeTextColumnTypeEditor ), typeof( UITypeEditor ) )]
		[TypeConverter( typeof( TypeConverter ) )]
		[LocalizedDescription("LD_P_UltraTreeColumnSet_NodeTextColumn")]
		[LocalizedCategory("LC_Behavior")]
		public UltraTreeNodeColumn NodeTextColumn
		{
			get
			{
				// A pending index, stored through NodeTextColumnIndex, is turned into a column
				// reference on the first read once the set has columns. While the collection is
				// absent or empty the index stays pending, so a later read can still resolve it.
				if ( this.nodeTextColumnIndex != -1 )
				{
					TreeColumnsCollection columns 
						= this.HasColumns 
						? this.Columns
						: null;

					if ( null != columns )
					{
						// An index outside the collection is dropped. With 5 columns, an index of
						// 2 picks columns[2]. An index of 7 or -3 leaves the previous
						// nodeTextColumn unchanged.
						if ( this.nodeTextColumnIndex >= 0 && 
							this.nodeTextColumnIndex < columns.Count )
						{
							this.nodeTextColumn = columns[ this.nodeTextColumnIndex ];
						}

						// The index is cleared whether or not it was in range, so the conversion
						// happens at most once per pending value.
						this.nodeTextColumnIndex = -1;
					}
				}

				return this.nodeTextColumn;
			}
			set 
			{
				if ( value != this.nodeTextColumn )
				{
					this.VerifyCanBeModified();

					TreeColumnsCollection columns 
						= this.HasColumns 
						? this.Columns
						: null;

					// A non-null column must already belong to this set's Columns. A column from
					// another set, or any column while this set has no columns, throws. Null is
					// always accepted and clears the binding.
					if ( null != value &&
						( null == columns || !columns.Contains( value ) ) )
						throw new Exception( SR.GetString("LD_Exception_UltraTreeNodeColumnSet_NodeTextColumn") );

					this.nodeTextColumn = value;
					// Assigning the column directly discards any pending index, so the two can
					// never disagree afterwards.
					this.nodeTextColumnIndex = -1;

					this.NotifyPropChange( PropertyIds.NodeTextColumn );
				}
			}
		}


		/// <summary>
		/// Called by the property grid in the IDE to determine whether to persist the contents of the NodeTextColumn property.
		/// </summary>
		/// <returns>True to persist.</returns>
		/// <remarks>
		/// <seealso cref="UltraTreeColumnSet.NodeTextColumn"/>
		/// <seealso cref="UltraTreeColumnSet.ResetNodeTextColumn"/>
		/// </remarks>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeNodeTextColumn()
		{
			// Reading NodeTextColumn here can resolve a pending index as a side effect.
			return null != this.NodeTextColumn;
		}

		/// <summary>
		/// Reverts back to the default value of the NodeTextColumn property by clearing set settings inside and raising the SubObjectPropChanged notification.
		/// </summary>
		/// <remarks>
		/// <seealso cref="UltraTreeColumnSet.NodeTextColumn"/>
		/// <seealso cref="UltraTreeColumnSet.ShouldSerializeNodeTextColumn"/>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void	ResetNodeTextColumn()
		{
			this.NodeTextColumn = null;
		}
		#endregion // NodeTextColumn (Hidden)

		#region NodeTextColumnIndex (Hidden)
		/// <summary>
		/// Returns the index of the column to which nodes will bind when their text is set or 
		/// retrieved. Most node related events and methods rely on the <see cref="UltraTreeNode.Text"/> 
		/// property. Reurns -1 if none is set.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[Browsable( false )]
		public int NodeTextColumnIndex
		{
			get
			{
				// If the NodeTextColumn is not set (and therefore null), return
				// the index of the column currently held in nodeTextColumnIndex 
				// (since NodeTextColumnIndex and NodeTextColumn are interdependent
				// properties).

				if ( null != this.NodeTextColumn )
					return this.NodeTextColumn.Index;
				else
					return this.nodeTextColumnIndex;
			}
			set 
			{
				// The index is stored raw, with no range check, no VerifyCanBeModified and no
				// notification. It is only checked against Columns when NodeTextColumn is next
				// read.
				this.nodeTextColumnIndex = value;
			}
		}

		/// <summary>
		/// Called by the property grid in the IDE to determine whether to persist the contents of the NodeTextColumnIndex property.
		/// </summary>
		/// <returns>True to persist.</returns>
		/// <remarks>
		/// <seealso cref="UltraTreeColumnSet.NodeTextColumnIndex"/>
		/// <seealso cref="UltraTreeColumnSet.ResetNodeTextColumn"/>
		/// </remarks>
        [EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		protected bool ShouldSerializeNodeTextColumnIndex() 
		{
			// The index is persisted exactly when the column is, so a stored index always comes
			// with a stored column.
			return ShouldSerializeNodeTextColumn();
		}

		#endregion // NodeTextColumnIndex (Hidden)

		#region NullText

		/// <summary>
		/// Determines the text displayed for null valued cells.
		/// </summary>
		[LocalizedDescription("LD_P_UltraTreeColumnSet_NullText")]
		[LocalizedCategory("LC_Behavior")]
		public string NullText
		{
			get
			{
				// A null value, from ResetNullText or from the stream, is reported as an empty
				// string, so callers never receive null.
				if ( null == this.nullText )
					this.nullText = string.Empty;

				return this.nullText;
			}
			set 
			{				
				// Compared with the raw field. Going from "" to null therefore counts as a change
				// and raises a notification, although the getter reports "" both times.
				if ( value != this.nullText )
				{
					this.VerifyCanBeModified();

					this.nullText = value;

					this.NotifyPropChange( PropertyIds.NullText );
				}
			}
		}		

		/// <summary>
		/// Called by the property grid in the IDE to determine whether to persist the contents of the NullText property.
		/// </summary>
		/// <returns>True to persist.</returns>
		/// <remarks>
		/// <seealso cref="UltraTreeColumnSet.NullText"/>
		/// <seealso cref="UltraTreeColumnSet.ResetNullText"/>
		/// </remarks>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool		ShouldSerializeNullText()
		{
			// Null and empty both count as unset and are not persisted.
			return null != this.nullText && this.nullText.Length > 0;
		}


		/// <summary>
		/// Reverts back to the default value of the NullText property by clearing set settings inside and raising the SubObjectPropChanged notification.
		/// </summary>
		/// <remarks>
		/// <seealso cref="UltraTreeColumnSet.NullText"/>
		/// <seealso cref="UltraTreeColumnSet.ShouldSerializeNullText"/>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void			ResetNullText()
		{
			// Null is stored and later read back as an empty string.
			this.NullText = null;
		}
		#endregion // NullText

        #region ParentColumnSetsCollection (Hidden)
		/// <summary>
		/// Returns the ColumnSets collection this index is a member of
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public ColumnSetsCollection ParentColumnSetsCollection
		{
			get
			{
                // Null while no owning control is set.
                if ( this.owningControl == null )
                    return null;

                return owningControl.ColumnSettings.ColumnSets;
			}
		}

		#endregion // ParentColumnSetsCollection (Hidden)

        #region ShowSortIndicators

        /// <summary>
        /// Determines whether the column header displays a visual indicator showing that the data in the column is sorted
        /// </summary>
        [LocalizedDescription("LD_P_UltraTreeColumnSet_ShowSortIndicators")]
        [LocalizedCategory("LC_Behavior")]
        public DefaultableBoolean ShowSortIndicators
        {
            get
            {
                return this.showSortIndicators;
            }
            set
            {
                if (value != this.showSortIndicators)
                {
                    this.VerifyCanBeModified();

                    this.showSortIndicators = value;

                    this.NotifyPropChange(PropertyIds.ShowSortIndicators);
                }
            }
        }

        /// <summary>
        /// Called by the property grid in the IDE to determine whether to persist the contents of the ShowSortIndicators property.
        /// </summary>
        /// <returns>True to persist.</returns>
        /// <remarks>
        /// <seealso cref="UltraTreeColumnSet.ShowSortIndicators"/>
        /// <seealso cref="UltraTreeColumnSet.ResetShowSortIndicators"/>
        /// </remarks>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool		ShouldSerializeShowSortIndicators()
		{
			return DefaultableBoolean.Default != this.showSortIndicators;
		}


		/// <summary>
		/// Reverts back to the default value of the ShowSortIndicators property by clearing set settings inside and raising the SubObjectPropChanged notification.
		/// </summary>
		/// <remarks>
		/// <seealso cref="UltraTreeColumnSet.ShowSortIndicators"/>
		/// <seealso cref="UltraTreeColumnSet.ShouldSerializeShowSortIndicators"/>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void			ResetShowSortIndicators()
		{
			this.ShowSortIndicators = DefaultableBoolean.Default;
		}
		#endregion // ShowSortIndicators

        #region SortedColumns (Hidden)

		/// <summary>
		/// Represents the collection of columns sorted with the first column sorted first.
		/// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
		[LocalizedDescription("LD_P_UltraTreeColumnSet_SortedColumns")]
		[LocalizedCategory("LC_Behavior")]
		public SortedColumnsCollection SortedColumns
		{
            get
            {
                if ( null == this.sortedColumns )
                {
                    // Created on first use with this set as owner and hooked so that its changes
                    // are forwarded.
                    this.sortedColumns = new SortedColumnsCollection( this );
                    this.sortedColumns.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.sortedColumns;
            }
        }

		/// <summary>
		/// Returns true if we have a non-empty SortedColumns collection.
		/// </summary>
        internal bool HasSortedColumns
        {
            get
            {
                // Tests the field directly, so asking never creates an empty collection.
                return null != this.sortedColumns && this.sortedColumns.Count > 0;
            }
        }

		/// <summary>
		/// Returns true if we should serialize the SortedColumns property
		/// </summary>
		/// <returns>True if the sortedColumns should be serialized; otherwise false.</returns>
        private bool ShouldSerializeSortedColumns()
		{
			return null != this.sortedColumns && this.sortedColumns.ShouldSerialize();
		}


		/// <summary>
		/// Resets the sortedColumns property.	
		/// </summary>
		private void ResetSortedColumns()
		{
			// Only a non-empty collection is torn down. The next read of SortedColumns builds a
			// fresh one.
			if ( this.HasSortedColumns )
			{
				this.sortedColumns.Clear();
				this.sortedColumns.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.sortedColumns = null;

				this.NotifyPropChange( PropertyIds.SortedColumns );
			}
		}

		#endregion // SortedColumns (Hidden)

        // Added tooltip styling support to column sets.
        // 
        #region NAS 7.1 Tooltip Styling Features

        #region TipStyleCell

        /// <summary>
        /// Determines the tip style of the cells associated with this ColumnSet
        /// </summary>
        [LocalizedDescription("LD_P_UltraTreeColumnSet_TipStyleCell")]
		[LocalizedCategory("LC_Behavior")]
        public TipStyleCell TipStyleCell
        {
            get
            {
                return this.tipStyleCell;
            }
            set
            {
                if (value != this.tipStyleCell)
                {
                    this.VerifyCanBeModified();

                    this.tipStyleCell = value;

                    this.NotifyPropChange(PropertyIds.TipStyleCell);
                }
            }
        }

        /// <summary>
        /// Called by the property grid in the IDE to determine whether to persist the contents of the TipStyleCell property.
        /// </summary>
        /// <returns>True to persist.</returns>
        /// <remarks>
        /// <seealso cref="UltraTreeColumnSet.TipStyleCell"/>
        /// <seealso cref="UltraTreeColumnSet.ResetTipStyleCell"/>
        /// </remarks>
            [EditorBrowsable(EditorBrowsableState.Advanced)]
            protected bool ShouldSerializeTipStyleCell()
        {
            return TipStyleCell.Default != this.tipStyleCell;
        }


        /// <summary>
        /// Reverts back to the default value of the TipStyleCell property by clearing set settings inside and raising the SubObjectPropChanged notification.
        /// </summary>
        /// <remarks>
        /// <seealso cref="UltraTreeColumnSet.TipStyleCell"/>
        /// <seealso cref="UltraTreeColumnSet.ShouldSerializeTipStyleCell"/>
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetTipStyleCell()
        {
            this.TipStyleCell = TipStyleCell.Default;
        }
        #endregion // TipStyleCell

        #endregion // NAS 7.1 Tooltip Styling Features

        #endregion //PropertyValues

        #region NAS 6.3
        // Added an internal VisibleColumns collection to keep track of visible columns
        // within the column set. Made the VisibleColumns property a get-only property
        // and removed the VisibleColumns collection editor.
        //
        #region VisibleColumns (Hidden)
        /// <summary>
        /// Collection of <b>UltraTreeNodeColumn</b> objects that are visible in the <see cref="UltraTree"/> control. 
        /// </summary>
        /// <remarks>
        /// <p class="body"><b>VisibleColumns</b> collection contains visible <see cref="UltraTreeNodeColumn"/> objects.</p>
        /// </remarks>
		internal VisibleColumnsCollection VisibleColumns
        {
            get
            {
                if ( null == this.visibleColumns )
                    this.visibleColumns = new VisibleColumnsCollection( this );
                
                // VerifyCollection runs on every read, so the collection is checked before it is
                // returned, not only when it is first created.
                this.visibleColumns.VerifyCollection( );
            
                return this.visibleColumns; 
            }
        }
        #endregion

		internal bool Inherited
		{
			get
			{
				return this.inherited;
			}
			set
			{
				// The flag is pushed down to every column, but only when the set has an owning
				// control and at least one column. Otherwise only the set itself is marked.
				this.inherited = value;

				if ( null != this.owningControl && null != this.columns && this.columns.Count > 0 )
				{
					foreach( UltraTreeNodeColumn column in this.columns )
						column.Inherited = value;
				}
			}
		}

		internal bool CanBeModified
		{
			get
			{
				// A set is modifiable exactly when it is not inherited. Design mode is applied
				// separately in VerifyCanBeModified.
				return ! this.Inherited;
			}
		}

		internal void VerifyCanBeModified( )
		{
			// Changes are blocked only in design mode. At run time an inherited set can be changed
			// freely. Every setter calls this only when the value actually differs.
			if ( this.DesignMode && !this.CanBeModified )
				throw new NotSupportedException( SR.GetString("LE_CannotModifyInheritedObject" ) );
		}

		internal bool DesignMode
		{
			get
			{
				// Without an owning control the set is never in design mode, so
				// VerifyCanBeModified cannot throw.
				if ( null == this.owningControl )
					return false;

				return this.owningControl.IsDesignMode;
			}
		}

		// Added LayoutManager and SettingsResolved properties, visibleColumnsCollectionVersion
		// and BumpVisibleColumnsVersion method.
		//

		#region LayoutManager

		/// <summary>
		/// As necessary creates and returns ColumnSetLayoutManager instance.
		/// </summary>
		internal ColumnSetLayoutManager LayoutManager
		{
			get
			{
				// Created once per set on first use.
				if ( null == this.layoutManager )
					this.layoutManager = new ColumnSetLayoutManager( this );
				return this.layoutManager;
			}
		}

		#endregion // LayoutManager

		#region SettingsResolved

		/// <summary>
		/// As necessary creates and returns ColumnSetSettingsResolved instance.
		/// </summary>
		internal ColumnSetSettingsResolved SettingsResolved
		{
			get
			{
				// Created once per set on first use.
				if ( null == this.settingsResolved )
					this.settingsResolved = new ColumnSetSettingsResolved( this );

				return this.settingsResolved;
			}
		}

		#endregion // SettingsResolved

		#region VisibleColumnsVersion

		/// <summary>
		/// Bumped from OnSubObjectPropChanged for Visible, OriginX, OriginY and Columns changes.
		/// </summary>
		internal int VisibleColumnsVersion
		{
			get
			{
				return this.visibleColumnsVersion;
			}
		}

		private void BumpVisibleColumnsVersion()
		{
			// The version wraps to 0 at int.MaxValue instead of overflowing.
			if ( int.MaxValue == this.visibleColumnsVersion )
				this.visibleColumnsVersion = 0;
			else
				this.visibleColumnsVersion++;
		}

		#endregion // VisibleColumnsVersion

		#region IsRootColumnSet

		internal bool IsRootColumnSet
		{
			get
			{
				// True only when the owning control's root column set is this instance. A set
				// without a control is never the root.
				return null != this.ColumnSettings && this.ColumnSettings.RootColumnSet == this;
			}
		}

		#endregion // IsRootColumnSet

		#region ListColumnsVersion

		/// <summary>
		/// Bumped from OnSubObjectPropChanged when the triggering change is Visible, IsChaptered or
		/// Columns.
		/// </summary>
		internal int ListColumnsVersion
		{
			get
			{
				return this.listColumnsVersion;
			}
		}
		private void BumpListColumnsVersion()
		{
			// The version wraps to 0 at int.MaxValue instead of overflowing.
			if ( int.MaxValue == this.listColumnsVersion )
				this.listColumnsVersion = 0;
			else
				this.listColumnsVersion++;
		}

		#endregion // ListColumnsVersion

		#region ColumnsVersion

		// Added ColumnsCollectionVersion, BumpColumnsCollectionVersion.
		//
		private int columnsCollectionVersion = int.MinValue;
		/// <summary>
		/// BumpColumnsCollectionVersion never produces this value, and the counter starts at
		/// int.MinValue. A cached copy set to it always differs from ColumnsCollectionVersion.
		/// </summary>
		internal const int columnsCollectionVersionDirtyValue = 0;
		internal int ColumnsCollectionVersion
		{
			get
			{
				return this.columnsCollectionVersion;
			}
		}

		internal void BumpColumnsCollectionVersion( )
		{
			// Versions run upward from int.MinValue and wrap back to int.MinValue at int.MaxValue
			// instead of overflowing. For example, a version of int.MaxValue becomes int.MinValue
			// on the next bump.
			if ( int.MaxValue == this.columnsCollectionVersion )
				this.columnsCollectionVersion = int.MinValue;
			else
				this.columnsCollectionVersion++;

			// Need to skip columnsCollectionVersionDirtyValue.
			//
			if ( UltraTreeColumnSet.columnsCollectionVersionDirtyValue == this.columnsCollectionVersion )
				this.columnsCollectionVersion++;
		}

		#endregion // ColumnsCollectionVersion

		// Added DataColumnFromDisplayColumnCache class.
		// 
		internal DataColumnFromDisplayColumnCache DataColumnCache
		{
			get
			{
				// Created once per set on first use.
				if ( null == this.dataColumnCache )
					this.dataColumnCache = new DataColumnFromDisplayColumnCache( this );
				return this.dataColumnCache;
			}
		}

		#endregion //NAS 6.3

		#region CodeMethods

		/// <summary>
		/// Resets all the Properties
		/// </summary>
		public void Reset()
		{
			// Each reset raises its own notification only when its value actually changes. Key and
			// Tag are reset through the base class. IsAutoGenerated and Inherited are left
			// untouched.
			this.ResetActiveCellAppearance();
			this.ResetAllowCellEdit();
			this.ResetAllowCellSizing();
			this.ResetAllowCellSpanSizing();
			this.ResetAllowColMoving();
			this.ResetAllowLabelSizing();
			this.ResetAllowLabelSpanSizing();
			this.ResetAllowSorting();
			this.ResetBorderStyleCell();
			this.ResetBorderStyleColumnHeader();
			this.ResetCellAppearance();
			this.ResetCellWrapText();
            this.ResetColumnAutoSizeMode();
			this.ResetColumnHeaderAppearance();
            this.ResetColumnHeaderImageSize();
			this.ResetColumns();
			this.ResetHeaderStyle();
			this.ResetKey();
			this.ResetLabelPosition();
			this.ResetLabelStyle();
			this.ResetNodeTextColumn();
			this.ResetNullText();
			this.ResetShowSortIndicators();
			this.ResetSortedColumns();
            this.ResetTipStyleCell();
			base.ResetTag( );
		}

		/// <summary>
		/// Returns true if properties of this column set need to be serialized.
		/// </summary>
		/// <returns>True if properties need to be serialized.</returns>
		public bool ShouldSerialize()
		{
			// True as soon as any single property differs from its default. IsAutoGenerated is not
			// part of this test.
			return this.ShouldSerializeActiveCellAppearance() || this.ShouldSerializeAllowCellEdit() || this.ShouldSerializeAllowCellSizing() || this.ShouldSerializeAllowCellSpanSizing() || this.ShouldSerializeAllowColMoving() || this.ShouldSerializeAllowLabelSizing() || this.ShouldSerializeAllowLabelSpanSizing() || this.ShouldSerializeAllowSorting() || this.ShouldSerializeBorderStyleCell() || this.ShouldSerializeBorderStyleColumnHeader() || this.ShouldSerializeCellAppearance() || this.ShouldSerializeCellWrapText() || this.ShouldSerializeColumnAutoSizeMode() || this.ShouldSerializeColumnHeaderAppearance() || this.ShouldSerializeColumnHeaderImageSize() || this.ShouldSerializeColumns() || this.ShouldSerializeHeaderStyle() || this.ShouldSerializeKey() || this.ShouldSerializeLabelPosition() || this.ShouldSerializeLabelStyle() || this.ShouldSerializeNodeTextColumn() || this.ShouldSerializeNullText() || this.ShouldSerializeShowSortIndicators() || this.ShouldSerializeSortedColumns() || this.ShouldSerializeTipStyleCell() || this.ShouldSerializeTag( );
		}

		/// <summary>
		/// Returns a string representation of the object
		/// </summary>
		/// <returns>A string representation of the object</returns>
		public override string ToString( )
		{
			string key = this.Key;

			ColumnSetsCollection coll = this.ParentColumnSetsCollection;

			// The Key label is shown only for a set that is in its parent's ColumnSets. A detached
			// set, or one without an owning control, shows as an empty string.
			if ( null != coll && coll.IndexOf( this ) >= 0 )
				return string.Format("Key: \"{0}\"", this.Key);

			return string.Empty;
		}

		#endregion //CodeMethods

		#region Static Methods

		/// <summary>
		/// Static method that generates a column set from an array of properties passed in
		/// </summary>
		/// <param name="dataSource">A dataset or other structure that can be cast as a <see cref="PropertyDescriptor"/> array.</param>
		/// <returns>A populated <see cref="UltraTreeColumnSet"/> object.</returns>
		public static UltraTreeColumnSet FromDataSource( object dataSource )
		{
			return UltraTreeColumnSet.FromDataSource( dataSource, null );
		}

		/// <summary>
		/// Static method that generates a column set from an array of properties passed in
		/// </summary>
		/// <param name="dataSource">The data source (list, view, or dataset) from which to retrieve the list of columns (properties).</param>
		/// <param name="dataMember">The name of the table from which to retrieve the list of columns (properties).</param>
		/// <returns>A populated <see cref="UltraTreeColumnSet"/> object.</returns>
		public static UltraTreeColumnSet FromDataSource( object dataSource, string dataMember )
		{
			// A new BindingContext is used for each call, so no form's binding managers are
			// involved. A null dataMember selects the list itself.
			BindingContext bindingContext = new BindingContext();
			BindingManagerBase bmb = bindingContext[ dataSource, dataMember];
			PropertyDescriptorCollection pdc  = bmb.GetItemProperties();
			
			// The column set is built solely from the item properties of that list.
			return TreeUtils.GenerateColumnSet( pdc );
		}

        #endregion //Static Methods

        #region Internal Methods

        /// <summary>
        /// Only the reference is stored. The appearance holders pick up the control's appearances
        /// collection on their next read.
        /// </summary>
        internal void InitControl(UltraTree owningControl)
        {
            this.owningControl = owningControl;
        }

		/// <summary>
		/// Called when a sub object property has changed
		/// </summary>
		/// <param name="propChange">PropChangeInfo object describing the change</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Invalid means the change could not be mapped to a property of this set. It is then
			// not re-raised from here, though the base class is still called.
			PropertyIds id = PropertyIds.Invalid;

			// A change inside one of the three appearances is reported as a change of that
			// appearance property. Each test also needs the holder to have an appearance, because
			// a holder can exist while empty.
			if ( propChange.Source is AppearanceBase && this.HasActiveCellAppearance && propChange.Source == this.activeCellAppearanceHolder.RootAppearance )
				id = PropertyIds.ActiveCellAppearance;
			else if ( propChange.Source is AppearanceBase && this.HasCellAppearance && propChange.Source == this.cellAppearanceHolder.RootAppearance )
				id = PropertyIds.CellAppearance;
			else if ( propChange.Source is AppearanceBase && this.HasColumnHeaderAppearance && propChange.Source == this.columnHeaderAppearanceHolder.RootAppearance )
				id = PropertyIds.ColumnHeaderAppearance;
			else if ( propChange.PropId is PropertyIds )
                id = (PropertyIds)propChange.PropId;

            // The trigger is the change at the start of the notification chain. Its id alone
            // decides whether ListColumnsVersion moves, independent of the id forwarded below.
            PropChangeInfo trigger = propChange.FindTrigger( null );
            if ( trigger.PropId is PropertyIds )
            {
                PropertyIds triggerId = (PropertyIds)trigger.PropId;
                switch ( triggerId )
                {
                    // Visibility, chaptering or column-list changes alter which columns are
                    // listed.
                    case PropertyIds.Visible:
                    case PropertyIds.IsChaptered:
                    case PropertyIds.Columns:
                        this.BumpListColumnsVersion( );
                        break;
                }
            }

			switch ( id )
			{
				case PropertyIds.Invalid:
					break;
				// These change which columns are visible or where they are placed.
				// VisibleColumnsVersion is bumped before forwarding, so listeners already see the
				// new version.
				case PropertyIds.Visible:
				case PropertyIds.OriginX:
				case PropertyIds.OriginY:
				case PropertyIds.Columns:
					
					this.BumpVisibleColumnsVersion();
				    this.NotifyPropChange( id, propChange );
					break;
				default:
					
					this.NotifyPropChange( id, propChange );
					break;
			}

			base.OnSubObjectPropChanged( propChange );
		}

		#endregion // Internal Methods

		#region LayoutInfo

		/// <summary>
		/// Two neighbouring borders merge only when both styles can. The second style is tested
		/// only when it differs from the first.
		/// </summary>
		internal bool CanMergeAdjacentBorders(
			UIElementBorderStyle borderStyle1,
			UIElementBorderStyle borderStyle2 )
		{
			bool result = this.CanMergeAdjacentBorders( borderStyle1 );

			if ( ! result )
				return false;

			if ( borderStyle1 != borderStyle2 )
				result = this.CanMergeAdjacentBorders( borderStyle2 );

			return result;
		}

		/// <summary>
		/// Solid, Default, Dotted and Dashed can always merge. The four 3D styles merge only when
		/// the tree resolves to flat mode, and any other style never merges.
		/// </summary>
		internal bool CanMergeAdjacentBorders( UIElementBorderStyle borderStyle )
		{
			UltraTree treeControl = this.Control;
			// With no owning control flat mode counts as off, so the 3D styles then return false.
			bool useFlatMode = null != treeControl && treeControl.UseFlatModeResolved;
		
			switch ( borderStyle )
			{
                case UIElementBorderStyle.Solid:
					return true;
                case UIElementBorderStyle.Inset:
                case UIElementBorderStyle.Raised:
                case UIElementBorderStyle.InsetSoft:
                case UIElementBorderStyle.RaisedSoft:
					return useFlatMode;
                case UIElementBorderStyle.Default:
                case UIElementBorderStyle.Dotted:
                case UIElementBorderStyle.Dashed:
					return true;
				default:
					return false;
			}
		}

		#endregion // LayoutInfo

        #region Sort

        internal void Sort( 
			UltraTreeNodeColumn column, SortType sortType,
			UltraTree treeControl, bool clearExisting )
        {
			// The column is appended after the existing sorted columns, unless clearExisting moves
			// it to index 0.
			this.Sort( column, sortType, this.SortedColumns.Count, treeControl, clearExisting );
        }

        /// <summary>
        /// The proposed sort order is built on a clone of SortedColumns. BeforeSortChange may
        /// cancel it, and SortedColumns changes only if it is accepted. Nothing happens without a
        /// tree control, because both events are raised on it.
        /// </summary>
        internal void Sort(
            UltraTreeNodeColumn column, SortType sortType, int index,
			UltraTree treeControl, bool clearExisting )
        {
			if ( null == treeControl )
				return;
        
			// A sort that clears the existing order always puts the column first, whatever index
			// was passed.
			if ( clearExisting )
				index = 0;

			// Working on a clone keeps SortedColumns untouched while the event handlers look at
			// the proposal.
			SortedColumnsCollection cloned = this.SortedColumns.Clone( );

			// Save sort types of all the columns so that if the before event
			// is cancelled we can restore the sort types of all the columns
			// to their original values.
			//
			Hashtable backupSortTypes = new Hashtable( cloned.Count );
			// Records every current sort type before anything is changed, so a cancelled sort can
			// put them back.
			for ( int i = 0; i < cloned.Count; i++ )
				backupSortTypes.Add( cloned[i], cloned[i].SortType );

			if ( clearExisting )
			{
				// Every entry except the one for the column being sorted is switched to no sort
				// before the clone is emptied.
				for ( int i = 0; i < cloned.Count; i++ )
				{
					UltraTreeNodeColumn col = cloned[i];
					if ( col.ClonedFromColumn != column )
						col.SetSortType( SortType.None, true );
				}

				cloned.Clear( );
			}
			else
			{
				// Without clearing, an earlier entry for the same column is removed first.
				// Re-sorting a column then moves it to the new index instead of listing it twice.
				UltraTreeNodeColumn oldColumn = null;
                
				for ( int i = 0; i < cloned.Count; i++ )
				{
					if ( cloned[i].ClonedFromColumn == column )
					{
						oldColumn = cloned[i];
						break;
					}
				}

				if ( null != oldColumn )
					cloned.Remove( oldColumn );
			}

			// The new sort type is set on a clone of the column, so the column passed in is not
			// changed by the proposal itself.
			UltraTreeNodeColumn newColumn = column.Clone( );
			newColumn.SetSortType( sortType, false );
			
			// The index is clamped to the end of the list. For example, index 5 with 2 remaining
			// entries inserts at 2. The four-argument overload passes the current Count, which
			// appends.
			index = Math.Min( index, cloned.Count );
			switch ( newColumn.SortType )
			{
				case SortType.Ascending:
				case SortType.Descending:
					cloned.InsertHelper( index, newColumn, false );
					break;
				// None or Default means the column is dropped from the sort order and not inserted
				// again.
				case SortType.None:
				case SortType.Default:
					
					break;
			}

			// Handlers receive the proposed list and may set Cancel.
			BeforeSortChangeEventArgs args = new BeforeSortChangeEventArgs( cloned );
			treeControl.FireEvent( TreeEventIds.BeforeSortChange, args );

			if ( ! args.Cancel )
			{
				// Reset sort types of all the old columns if clearExisting is true.
				//
				if ( clearExisting )
				{
					// Compares against the column passed in, so its own entry is left for the new
					// list to define.
					for ( int i = 0; i < this.SortedColumns.Count; i++ )
					{
						if ( this.SortedColumns[i] != column )
							this.SortedColumns[i].SetSortType( SortType.None, true );
					}
				}

                // Commits the accepted order. The associated node collections are then marked
                // before AfterSortChange is raised.
                this.SortedColumns.InitializeFrom(cloned);

				this.DirtySortForAssociatedNodesCollections( treeControl );

				treeControl.FireEvent( TreeEventIds.AfterSortChange, new AfterSortChangeEventArgs( cloned ) );
			}
			else
			{
				// On cancel the live collection is kept. Each of its columns found in the backup
				// table gets back the sort type it had before this call.
				cloned = this.SortedColumns;

				for ( int i = 0; i < cloned.Count; i++ )
				{
					UltraTreeNodeColumn col = cloned[i];
					if ( backupSortTypes.ContainsKey( col ) )
						col.SetSortType( (SortType)backupSortTypes[cloned[i]], false );
				}
			}
        }

        internal void DirtySortForAssociatedNodesCollections( UltraTree treeControl )
        {
			// In the OutlookExpress view style only the sorted-columns version is bumped. Node
			// collections are not visited and the top node is not re-verified.
			if ( null != treeControl && treeControl.ViewStyleResolved == ViewStyle.OutlookExpress && null != this.sortedColumns )
			{
				this.sortedColumns.BumpVersion();

				return;
			}

			// The capacity is only a starting size; the list grows as collections are added.
			ArrayList list = new ArrayList( 50 );
			// Fills the list with the nodes collections associated with this column set.
			treeControl.GetAssociatedNodesCollections( ref list, null, this, true );

			for ( int i = 0; i < list.Count; i++ )
			{
				TreeNodesCollection coll = list[i] as TreeNodesCollection;
				// Marks the column sort of each collection as dirty, so its order no longer counts
				// as current.
				coll.DirtyColumnSortVersion( );
			}

			// Since sort was changed, underlying node objects have become dirty.
			// So verify that the new top node is valid.
			//
			if ( null != treeControl && list.Count > 0 )
				treeControl.VisibleNodesManager.VerifyScrollBoundsForTopNode( );
        }

        #endregion // Sort

        #region OnDeserialization

        #region ISerializable Members

        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Only values that differ from their defaults are written, each under a fixed entry
            // name that DeserializationConstructorHelper matches.
            if (this.ShouldSerializeActiveCellAppearance())
                Utils.SerializeProperty(info, "ActiveCellAppearance", this.activeCellAppearanceHolder);

            if (this.ShouldSerializeAllowCellEdit())
				Utils.SerializeProperty(info, "AllowCellEdit", this.AllowCellEdit);

            if (this.ShouldSerializeAllowCellSizing())
                Utils.SerializeProperty(info, "AllowCellSizing", this.AllowCellSizing);

            if (this.ShouldSerializeAllowCellSpanSizing())
                Utils.SerializeProperty(info, "AllowCellSpanSizing", this.AllowCellSpanSizing);

            if (this.ShouldSerializeAllowColMoving())
                Utils.SerializeProperty(info, "AllowColMoving", this.AllowColMoving);

            if (this.ShouldSerializeAllowLabelSizing())
                Utils.SerializeProperty(info, "AllowLabelSizing", this.AllowLabelSizing);

            if (this.ShouldSerializeAllowLabelSpanSizing())
                Utils.SerializeProperty(info, "AllowLabelSpanSizing", this.AllowLabelSpanSizing);

            if (this.ShouldSerializeAllowSorting())
                Utils.SerializeProperty(info, "AllowSorting", this.AllowSorting);

            if (this.ShouldSerializeBorderStyleCell())
					Utils.SerializeProperty(info, "BorderStyleCell", this.borderStyleCell);

            if (this.ShouldSerializeBorderStyleColumnHeader())
					Utils.SerializeProperty(info, "BorderStyleColumnHeader", this.borderStyleColumnHeader);

            if (this.ShouldSerializeCellAppearance())
                    Utils.SerializeProperty(info, "CellAppearance", this.cellAppearanceHolder);

            if (this.ShouldSerializeCellWrapText())
                Utils.SerializeProperty(info, "CellWrapText", this.CellWrapText);

            if (this.ShouldSerializeColumnAutoSizeMode())
                Utils.SerializeProperty(info, "ColumnAutoSizeMode", this.columnAutoSizeMode);

            if (this.ShouldSerializeColumnHeaderAppearance())
                    Utils.SerializeProperty(info, "ColumnHeaderAppearance", this.columnHeaderAppearanceHolder);

            if (this.ShouldSerializeColumnHeaderImageSize())
                Utils.SerializeProperty(info, "ColumnHeaderImageSize", this.columnHeaderImageSize);

			// The collection is written with its contents. Its link back to this set is restored
			// in OnDeserialization.
			if ( this.ShouldSerializeColumns() )
				Utils.SerializeProperty( info,"Columns", this.Columns ); 
      
			if ( this.ShouldSerializeHeaderStyle() )
				Utils.SerializeProperty( info,"HeaderStyle", this.HeaderStyle ); 
      
            if (this.ShouldSerializeKey())
				Utils.SerializeProperty(info, "Key", this.Key);

            if (this.ShouldSerializeLabelPosition())
                Utils.SerializeProperty(info, "LabelPosition", this.LabelPosition);

            if (this.ShouldSerializeLabelStyle())
                Utils.SerializeProperty(info, "LabelStyle", this.LabelStyle);

			if ( this.ShouldSerializeNodeTextColumn() )
				Utils.SerializeProperty( info,"NodeTextColumn", this.NodeTextColumn ); 
		
            if (this.ShouldSerializeNullText())
                Utils.SerializeProperty(info, "NullText", this.NullText);

            if (this.ShouldSerializeShowSortIndicators())
                Utils.SerializeProperty(info, "ShowSortIndicators", this.ShowSortIndicators);

			if ( this.ShouldSerializeSortedColumns() )
				Utils.SerializeProperty( info,"SortedColumns", this.SortedColumns ); 

            // Written only when true, the same rule ShouldSerializeIsAutoGenerated applies.
            if (this.ShouldSerializeIsAutoGenerated())
                Utils.SerializeProperty(info, "IsAutoGenerated", this.IsAutoGenerated);

            #region NAS 9.1 - Tips Enhancements

            if (this.ShouldSerializeTipStyleCell())
                Utils.SerializeProperty(info, "TipStyleCell", this.TipStyleCell);
            #endregion // NAS 9.1 - Tips Enhancements

            if (this.ShouldSerializeTag())
                this.SerializeTag(info, "Tag");

            // Lets a derived class add its own entries after the base ones.
            this.GetObjectData(info, context);
        }

        /// <summary>
        /// Constructor used for deserialization
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Serialization context</param>
        protected UltraTreeColumnSet(SerializationInfo info, StreamingContext context)
        {
            this.DeserializationConstructorHelper(info, context);
        }

        /// <summary>
        /// Deserialization helper used by other constructors
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Serialization context</param>
        internal void DeserializationConstructorHelper(SerializationInfo info, StreamingContext context)
        {
            // Reset first puts every field at its default, so any property missing from the stream
            // keeps its default.
            this.Reset();

            SerializationInfoEnumerator e = info.GetEnumerator();

            // Entries are matched by name. Names not listed here are ignored, so streams carrying
            // extra entries still load.
            while (e.MoveNext())
            {
                SerializationEntry entry = e.Current;

                switch (entry.Name)
                {
                    case "ActiveCellAppearance":
                        // The holder is taken as stored. It is hooked to this set in
                        // OnDeserialization, after the whole graph has been read.
                        this.activeCellAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
                        break;
					case "AllowCellEdit":
						this.allowCellEdit = (AllowCellEdit)Utils.DeserializeProperty( entry, typeof( AllowCellEdit ), this.allowCellEdit );
						break;
                    case "AllowCellSizing":
                        this.allowCellSizing = (LayoutSizing)Utils.DeserializeProperty(entry, typeof(LayoutSizing), this.allowCellSizing);
                        break;

                    case "AllowCellSpanSizing":
                            this.allowCellSpanSizing = (Layout.GridBagLayoutAllowSpanSizing)Utils.DeserializeProperty(entry, typeof(Layout.GridBagLayoutAllowSpanSizing), this.allowCellSpanSizing);
                        break;

                    case "AllowColMoving":
                        this.allowColMoving = (Layout.GridBagLayoutAllowMoving)Utils.DeserializeProperty(entry, typeof(Layout.GridBagLayoutAllowMoving), this.allowColMoving);
                        break;

                    case "AllowLabelSizing":
                        this.allowLabelSizing = (LayoutSizing)Utils.DeserializeProperty(entry, typeof(LayoutSizing), this.allowLabelSizing);
                        break;

                    case "AllowLabelSpanSizing":
                            this.allowLabelSpanSizing = (Layout.GridBagLayoutAllowSpanSizing)Utils.DeserializeProperty(entry, typeof(Layout.GridBagLayoutAllowSpanSizing), this.allowLabelSpanSizing);
                        break;

                    case "AllowSorting":
                        this.allowSorting = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.allowSorting);
                        break;

                    case "BorderStyleCell":  //******** 3D Border support ********
                        this.borderStyleCell = (UIElementBorderStyle)Utils.DeserializeProperty(entry, typeof(UIElementBorderStyle), this.borderStyleCell);
                        break;

                    case "BorderStyleColumnHeader":  //******** 3D Border support ********
                        this.borderStyleColumnHeader = (UIElementBorderStyle)Utils.DeserializeProperty(entry, typeof(UIElementBorderStyle), this.borderStyleColumnHeader);
                        break;

                    case "CellAppearance":
                        this.cellAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
                        break;
                    case "CellWrapText":
                        this.cellWrapText = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.cellWrapText);
                        break;

                    case "ColumnAutoSizeMode":
                        this.columnAutoSizeMode = (ColumnAutoSizeMode)Utils.DeserializeProperty(entry, typeof(ColumnAutoSizeMode), this.columnAutoSizeMode);
                        break;

                    case "ColumnHeaderAppearance":
                        this.columnHeaderAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
                        break;
                    case "ColumnHeaderImageSize":
                        this.columnHeaderImageSize = (Size)Utils.DeserializeProperty(entry, typeof(Size), this.columnHeaderImageSize);
                        break;

                    case "Columns":
						// The current field is the fallback if the entry cannot be read. The owner
						// link is restored in OnDeserialization.
						this.columns = (TreeColumnsCollection)Utils.DeserializeProperty( entry, typeof( TreeColumnsCollection ), this.columns );       
						break;

					// Added HeaderStyle property and support for new visible border styles.
					//
					case "HeaderStyle":
						// HeaderStyle falls back to Default rather than the current field, which
						// Reset has already set to Default.
						this.headerStyle = (HeaderStyle)Utils.DeserializeProperty( entry, typeof( HeaderStyle ), HeaderStyle.Default );
						break;

					case "Key":
						// Key is assigned through the property, while the other entries set their
						// fields directly.
						this.Key = (string)Utils.DeserializeProperty( entry, typeof( string ), string.Empty );
                        break;

                    case "LabelPosition":
                        this.labelPosition = (NodeLayoutLabelPosition)Utils.DeserializeProperty(entry, typeof(NodeLayoutLabelPosition), this.labelPosition);
						break;

                    case "LabelStyle":
                        this.labelStyle = (NodeLayoutLabelStyle)Utils.DeserializeProperty(entry, typeof(NodeLayoutLabelStyle), this.labelStyle);
						break;

					case "NodeTextColumn":
						// The column is restored as an object, and nodeTextColumnIndex is left at
						// -1.
						this.nodeTextColumn = (UltraTreeNodeColumn)Utils.DeserializeProperty( entry, typeof( UltraTreeNodeColumn ), this.nodeTextColumn ); 
						break;

                    case "NullText":
                        this.nullText = (string)Utils.DeserializeProperty(entry, typeof(string), this.nullText);
						break;

                    case "ShowSortIndicators":
                        this.showSortIndicators = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.showSortIndicators);
						break;

					case "SortedColumns":
						this.sortedColumns = (SortedColumnsCollection)Utils.DeserializeProperty( entry, typeof( SortedColumnsCollection ), this.sortedColumns );						
						break;

					case "IsAutoGenerated":
						this.isAutoGenerated = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.isAutoGenerated );
						break;

                    #region NAS 9.1 - Tips Enhancements
                    case "TipStyleCell":
                        this.tipStyleCell = (TipStyleCell)Utils.DeserializeProperty(entry, typeof(TipStyleCell), this.tipStyleCell);
                        break;
                    #endregion // NAS 9.1 - Tips Enhancements

                    case "Tag":
						// Tag is read by name through the base class helper, not from this entry.
						this.DeserializeTag( info, "Tag" );
						break;
                }
            }
        }

        /// <summary>
        /// Called when object state need to be serialized
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Serialization context</param>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, SerializationFormatter = true)]
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }

        #endregion

        #region IDeserializationCallback Members

        /// <summary>
        /// Runs once the whole object graph has been deserialized. It restores the event hookups
        /// and owner links that the stored form does not carry.
        /// </summary>
        void IDeserializationCallback.OnDeserialization(object sender)
        {
            if (null != this.activeCellAppearanceHolder)
                this.activeCellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            if (null != this.cellAppearanceHolder)
                this.cellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            if (null != this.columnHeaderAppearanceHolder)
                this.columnHeaderAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            if (null != this.columns)
            {
                // Both collections are told their owning set again before they are hooked.
                this.columns.InitColumnSet(this);
                this.columns.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }
            
			if ( null != this.sortedColumns )
			{
				this.sortedColumns.InitColumnSet( this );
				this.sortedColumns.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
			
            // Derived classes finish their own setup here, after this set's links are in place.
            this.OnDeserialization();
        }

		/// <summary>
		/// Called when the object needs to finish initialization subsequent
		/// to deserialization
		/// </summary>
		protected virtual void OnDeserialization()
		{
		}
        #endregion

        #endregion // OnDeserialization		

		#region OnDispose

		/// <summary>
		/// Called when the object is disposed
		/// </summary>
		protected override void OnDispose()
		{
			// Handlers are removed before the references are dropped, so the removed holders and
			// collections no longer notify this set.
			if (this.cellAppearanceHolder != null)
			{
				this.cellAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.cellAppearanceHolder = null;
			}

			if (this.columnHeaderAppearanceHolder != null)
			{
				this.columnHeaderAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.columnHeaderAppearanceHolder = null;
			}

			if (null != this.columns)
			{
				this.columns.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.columns = null;
			}

			if ( null != this.sortedColumns )
			{
				this.sortedColumns.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.sortedColumns = null;
			}
			
		}
		#endregion //OnDispose
    }	
}
