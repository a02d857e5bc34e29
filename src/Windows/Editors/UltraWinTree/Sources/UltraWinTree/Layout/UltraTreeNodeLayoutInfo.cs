namespace Infragistics.Win.UltraWinTree
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.Serialization;
    using System.Windows.Forms;
    using System.Security.Permissions;
    using Infragistics.Shared;
    using Infragistics.Shared.Serialization;
    using Infragistics.Win;
    using Infragistics.Win.Layout;

    /// <summary>
    /// Contains information for how a specified column should be laid out in the tree node cells.
    /// </summary>
    /// <remarks>
    /// To establish these layout info properties for the entire layout then use the <see cref="UltraTreeColumnSet.DefaultLayoutInfo"/>.
    /// </remarks>
    /// <see cref="UltraTreeNodeColumn.LayoutInfo"/>
    /// <see cref="UltraTree.Layout"/>
    /// <see cref="UltraTreeColumnSet.DefaultLayoutInfo"/>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class UltraTreeNodeLayoutInfo : SubObjectBase, 
                                                   ISerializable,
                                                   IDeserializationCallback,
                                                   ILayoutItem,
                                                   IGridBagConstraint
    {
        /// <summary>
        /// This class holds the grid-bag settings of one column. An unset value is kept as a
        /// sentinel: -1 for origins, -2 for spans, Default for the enums, Size.Empty for sizes and
        /// 1 for LabelSpan. The ShouldSerialize methods and the Resolved members test these
        /// sentinels, so a new property needs its own sentinel, a ShouldSerialize/Reset pair, and
        /// an entry in Reset, ShouldSerialize, GetObjectData and the deserialization constructor.
        /// emptyInsets is a single static instance shared by every layout info and returned to
        /// outside callers, so changing its values would change the insets seen by every column.
        /// </summary>
        internal static readonly Insets emptyInsets = new Insets(0, 0, 0, 0);

        // constants
        /// <summary>
        /// 'Relative' SpanX and SpanY constant
        /// </summary>
        public const int Relative = -1;

        /// <summary>
        /// 'Remainder' SpanX and SpanY constant
        /// </summary>
        public const int Remainder = 0;

        /// <summary>
        /// LabelSpan defaults to one label line, which is why ShouldSerializeLabelSpan compares
        /// against 1 and not 0.
        /// </summary>
        private const int defaultLabelSpan = 1;
        /// <summary>
        /// The default origin equals the public Relative constant (-1), so an unset origin and an
        /// origin explicitly set to Relative cannot be told apart.
        /// </summary>
        private const int defaultOrigin = -1;
        /// <summary>
        /// -2 is used because it differs from both public span constants, Relative (-1) and
        /// Remainder (0). That keeps "never set" distinct from either choice. The SpanX and SpanY
        /// getters report it as 2.
        /// </summary>
        private const int defaultSpan = -2;
        private const float defaultWeight = 0.0f;

        /// <summary>
        /// This stays null when the instance comes from the public constructor or from
        /// deserialization, until InitColumn runs. LabelSpanResolved, SetLabelSize, SetCellSize,
        /// the Resolved origins and spans, and ILayoutItem.IsVisible all dereference it, so they
        /// need an owner first.
        /// </summary>
        private UltraTreeNodeColumn owningColumn = null;

        private LayoutSizing allowCellSizing = LayoutSizing.Default;
        private LayoutSizing allowLabelSizing = LayoutSizing.Default;
        private Insets cellInsets = null;
        private Insets labelInsets = null;
        private NodeLayoutLabelPosition labelPosition = NodeLayoutLabelPosition.Default;
        private int labelSpan = defaultLabelSpan;
        private Size minimumCellSize = System.Drawing.Size.Empty;
        private Size minimumLabelSize = System.Drawing.Size.Empty;
        private int originX = defaultOrigin;
        private int originY = defaultOrigin;
        private Size preferredCellSize = System.Drawing.Size.Empty;
        private Size preferredLabelSize = System.Drawing.Size.Empty;
        private int spanX = defaultSpan;
        private int spanY = defaultSpan;
        private float weightX = defaultWeight;
        private float weightY = defaultWeight;

        /// <summary>
        /// This holds the position computed by the layout manager. SetLayoutPositionInfo writes it
        /// and the LayoutPositionInfo getter reads it. It is never serialized.
        /// </summary>
        private LayoutPositionInfo cachedLayoutPositionInfo = null;

        // these bool flags are used in the CellUIElement and LabelUIElement
        // in PositionChildElements, so when the element's position is being
        // probed from another method (i.e. GetAdjustment), we don't
        // need to recalculate the element's position...
        bool shouldPositionLabelElement = false;
        bool shouldPositionCellElement = false;


        /// <summary>
        /// Initializes a new instance of the <see cref="UltraTreeNodeLayoutInfo"/> class.
        /// </summary>
        public UltraTreeNodeLayoutInfo()
        {
        }

        /// <summary>
        /// This overload attaches the owner at construction, which InitColumn otherwise does later.
        /// </summary>
        internal UltraTreeNodeLayoutInfo(UltraTreeNodeColumn owningColumn)
        {
			this.owningColumn = owningColumn;
        }

		/// <summary>
		/// Indicates whether the background area of the <see cref="UltraTreeNode"/> cell can be resized at run-time.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Setting the value of this property will determine if the background area of <see cref="UltraTreeNode"/> cell can be resized by mouse at run time. If the <b>AllowCellSizing</b> of the <see cref="UltraTreeNodeLayoutInfo"/> is set the <b>LayoutSizing.FixedWidth</b> the <b>CellLayoutItem</b> width will be fixed and consequently the <see cref="UltraTreeNodeColumn.Width"/> will be fixed  and vice versa. Similarly if <b>AllowCellSizing</b> of <b>LayoutInfo</b> is set to <b>LayoutSizing.FixedHeight</b> the <see cref="UltraTree"/> row height will be fixed.
		/// </para>
		/// <para class="body">
        /// By default, this property value is set to <b>LayoutSizing.Default</b>, where the property values are resolved from the <see cref="UltraTree.Layout"/>.<see cref="UltraTreeColumnSet.DefaultLayoutInfo"/> object.
		/// </para>
		/// </remarks>
        /// <example>
        /// Demonstrates how to set AllowCellSizing of a column's LayoutInfo to LayoutSizing.FixedWidth.
        /// <para class="body">
        /// The following code snippet is used to set AllowCellSizing of the LayoutInfo of the column's set of a UltraTree control.
        /// </para>
        /// Visual Basic:
        /// <code language="vb">
        ///	tree.Layout.ColumnSets(0).Columns(0).Layoutinfo.Allowcellsizing = LayoutSizing.FixedWidth
        /// </code>
        /// <br/>
        /// C#:
        /// <code language="cs">
        ///	tree.Layout.ColumnSets[0].Columns[0].Layoutinfo.Allowcellsizing = LayoutSizing.FixedWidth;
        /// </code>
        /// </example>
        /// <seealso cref="UltraTreeNodeColumn.LayoutInfo"/>
        /// <seealso cref="UltraTreeColumnSet.DefaultLayoutInfo"/>
        /// <seealso cref="UltraTree.Layout"/>
		[LocalizedDescription("LD_P_UltraTreeNodeLayoutInfo_AllowCellSizing")]
        [LocalizedCategory("LC_Behavior")]
        public LayoutSizing AllowCellSizing
        {
            get
            {
                return this.allowCellSizing;
            }

            set
            {
                // An equal value is ignored, so assigning the current value again raises no
                // NotifyPropChange and triggers no relayout. The other simple setters follow the
                // same pattern.
                if ( value != this.allowCellSizing )
                {

                    this.allowCellSizing = value;

                    this.NotifyPropChange( PropertyIds.AllowCellSizing );
                }
            }
        }

        /// <summary>
        /// Returns true if the property value is is loaded from visual designer.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeAllowCellSizing()
        {
            // Default means the value is resolved from DefaultLayoutInfo, so only an explicit
            // setting is persisted.
            return ( this.allowCellSizing != LayoutSizing.Default );
        }

        /// <summary>
        /// Resets the property value to default.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetAllowCellSizing()
        {
            // This goes through the property setter, so a change to Default still raises the
            // notification.
            this.AllowCellSizing = LayoutSizing.Default;
        }

        /// <summary>
        ///  Indicates whether the label portion of the <see cref="UltraTreeNode"/> cell can be resized at run-time.
        /// </summary>
		/// <remarks>
		/// <para class="body">
		/// Setting the value of this property will determine if the label portion of <see cref="UltraTreeNode"/> cell can be resized by mouse at run time. If the <b>AllowLabelSizing</b> of the <see cref="UltraTreeNodeLayoutInfo"/> is set the <b>LayoutSizing.FixedWidth</b> the <b>LabelLayoutItem</b> width will be fixed and consequently the <see cref="UltraTreeNodeColumn.Width"/> will be fixed  and vice versa. Similarly if <b>AllowCellSizing</b> of <b>LayoutInfo</b> is set to <b>LayoutSizing.FixedHeight</b> the <see cref="UltraTreeNode"/> cell height will be fixed.
		/// </para>
		/// <para class="body">
        /// By default, this property value is set to <b>LayoutSizing.Default</b>, where the property values are resolved from the <see cref="UltraTree.Layout"/>.<see cref="UltraTreeColumnSet.DefaultLayoutInfo"/> object.
		/// </para>
		/// </remarks>
        /// <example>
        /// Demonstrates how to set AllowLabelSizing of a column's LayoutInfo to LayoutSizing.FixedWidth.
        /// <para class="body">
        /// The following code snippet is used to set AllowLabelSizing of the LayoutInfo of the column's set of a UltraTree control.
        /// </para>
        /// Visual Basic:
        /// <code language="vb">
        ///	tree.Layout.ColumnSets(0).Columns(0).Layoutinfo.AllowLabelSizing = LayoutSizing.FixedWidth
        /// </code>
        /// <br/>
        /// C#:
        /// <code language="cs">
        ///	tree.Layout.ColumnSets[0].Columns[0].Layoutinfo.AllowLabelSizing = LayoutSizing.FixedWidth;
        /// </code>
        /// </example>
        /// <seealso cref="UltraTreeNodeColumn.LayoutInfo"/>
        /// <seealso cref="UltraTreeColumnSet.DefaultLayoutInfo"/>
        /// <seealso cref="UltraTree.Layout"/>
		[LocalizedDescription("LD_P_UltraTreeNodeLayoutInfo_AllowLabelSizing")]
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
        /// Returns true if the property value is is loaded from visual designer.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeAllowLabelSizing()
        {
            return ( this.allowLabelSizing != LayoutSizing.Default );
        }

        /// <summary>
        /// Resets the property value to default.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetAllowLabelSizing()
        {
            this.AllowLabelSizing = LayoutSizing.Default;
        }  
    
        /// <summary>
        /// Insets between the contents of a cell and its bounds. Use this for padding the cell's contents from the edges of the cell. When this property is set as null, <see cref="UltraTreeColumnSet.DefaultLayoutInfo"/>.<see cref="UltraTreeNodeLayoutInfo.CellInsets"/> is used. When DefaultLayoutInfo.CellInsets is also null, system defaults are used.
        /// </summary>
        /// <remarks>
        /// <p class="body">The values Left, Right and Top have no affect when applied to the grid band's label area. The Bottom value will only have an affect when the column is in a grid band that uses the label Top or Left of text in a cell. In the case of either of these two label positions, any value set as the Bottom Inset will push the label away from the bottom edge of the grid's band.</p> 
        /// </remarks>
        /// <see cref="UltraTreeColumnSet.DefaultLayoutInfo"/>
        /// <see cref="UltraTreeNodeLayoutInfo.LabelInsets"/>
        [LocalizedDescription("LD_P_UltraTreeNodeLayoutInfo_CellInsets")]
        [LocalizedCategory("LC_Behavior")]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
        public Insets CellInsets
		{
            get
            {
                // The getter never returns null. The first read creates an empty Insets and hooks
                // it to this object's handler, so later edits to its members reach the owner as a
                // LayoutInfo change. Creating it raises no notification.
                if ( null == this.cellInsets )
                {
                    this.cellInsets = new Insets();
                    // hook the SubObjectPropChanged event to forward notifications from the wrapper which
                    // really handles the property change operation itself
                    //
                    this.cellInsets.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.cellInsets;
            }
        }


        /// <summary>
        /// Returns/true if CellInsets property is to be serialized. (Infragistics internal use only)
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeCellInsets()
        {
            // This tests the field and not the property, so asking whether to serialize never
            // allocates the lazy Insets.
            return ( null != this.cellInsets &&
                     this.cellInsets.ShouldSerialize() );
        }


        /// <summary>
        /// Resets the CellInsets property 
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetCellInsets()
        {
            // The instance is reset in place and not replaced. It stays hooked, and the reset
            // reaches the owner through the sub-object change handler. Nothing happens when the
            // insets were never created.
            if ( null != this.cellInsets )
                this.cellInsets.Reset();
        }

		/// <summary>
		/// Returns the column this <see cref="UltraTreeNodeLayoutInfo"/> instance belongs to. (Infragistics internal use only).
		/// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public UltraTreeNodeColumn Column 
		{
            get
            {
                // This is null until an owning column has been assigned.
                return this.owningColumn;
            }
		}

        /// <summary>
        /// Insets between the contents of a cell's label area and its bounds. Use this for padding the label's contents from the edge of the label area. When this property is set as null, <see cref="UltraTreeColumnSet.DefaultLayoutInfo"/>.<see cref="UltraTreeNodeLayoutInfo.LabelInsets"/> is used. When DefaultLayoutInfo.LabelInsets is also null, system defaults are used. 
        /// </summary>
        /// <remarks>
        /// <p class="body">The values Left, Right and Top have no affect when applied to the grid band's label area. The Bottom value will only have an affect when the column is in a grid band that uses the label Top or Left of text in a cell. In the case of either of these two label positions, any value set as the Bottom Inset will push the label away from the bottom edge of the grid's band.</p> 
        /// </remarks>
        /// <see cref="UltraTreeColumnSet.DefaultLayoutInfo"/>
        /// <see cref="UltraTreeNodeLayoutInfo.CellInsets"/>
        [LocalizedDescription("LD_P_UltraTreeNodeLayoutInfo_LabelInsets")]
        [LocalizedCategory("LC_Behavior")]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
        public Insets LabelInsets
		{
            get
            {
                // LabelInsets is created and hooked lazily in the same way as CellInsets, so this
                // getter also never returns null.
                if ( null == this.labelInsets )
                {
                    this.labelInsets = new Insets();
                    // hook the SubObjectPropChanged event to forward notifications from the wrapper which
                    // really handles the property change operation itself
                    //
                    this.labelInsets.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.labelInsets;
            }
        }


        /// <summary>
        /// Returns/true if LabelInsets property is to be serialized. (Infragistics internal use only)
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeLabelInsets()
        {
            return ( null != this.labelInsets &&
                     this.labelInsets.ShouldSerialize() );
        }


        /// <summary>
        /// Resets the LabelInsets property 
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetLabelInsets()
        {
            // This resets in place and keeps the hook, as ResetCellInsets does.
            if ( null != this.labelInsets )
                this.labelInsets.Reset();
        }

        /// <summary>
        /// Specifies where the label area of a <see cref="UltraTreeNode"/> cell should be displayed. When this property value will match the corresponding value set on <see cref="UltraTreeColumnSet.DefaultLayoutInfo"/>.<see cref="UltraTreeNodeLayoutInfo.LabelPosition"/> or <see cref="UltraTreeNodeLayoutInfo.Default"/> in the case of the <see cref="UltraTreeColumnSet.DefaultLayoutInfo"/> itself.
        /// </summary>
        /// <seealso cref="UltraTreeNodeLayoutInfo.Label"/>
        /// <seealso cref="UltraTreeNodeLayoutInfo.CellLabelSpacing"/>
        /// <seealso cref="UltraTreeNodeLayoutInfo.LabelInsets"/>
        /// <seealso cref="UltraTreeColumnSet.DefaultLayoutInfo"/>
        [LocalizedDescription("LD_P_UltraTreeNodeLayoutInfo_LabelPosition")]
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
        /// Returns true if the property value is is loaded from visual designer.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeLabelPosition()
        {
            return ( this.labelPosition != NodeLayoutLabelPosition.Default );
        }

        /// <summary>
        /// Resets the property value to default.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetLabelPosition()
        {
            this.LabelPosition = NodeLayoutLabelPosition.Default;
        }

		/// <summary>
		/// Determines the number of labels this node layout item has. Default value is 1. 
		/// </summary>
		/// <remarks>
		/// <p class="body">Valid values can be between 1 and <see cref="UltraTree.MaxLabelLines"/>. Setting this property to a value greater than one makes the <see cref="UltraTreeNodeLayoutInfo"/> to support multi-line labels. Height of the label is set based on the number of lines which defined by LabelSpan and font of the label. All the text which belongs to the multi-line labels 'wraps' normally except only specified number of lines will be visible. 
		/// </para>
		/// <para class="body">In case text exceeds <see cref="UltraTree.MaxLabelLines"/> lines then text is truncated only the <see cref="UltraTree.MaxLabelLines"/> number of lines gets displayed.</para>
		/// </remarks>
        /// <example>
        /// Demonstrates how to specify LabelSpan for a column's LayoutInfo.
        /// <para class="body">
        /// The following code snippet demonstrates how to specify LabelSpan for a column's LayoutInfo.
        /// </para>
        /// Visual Basic:
        /// <code language="vb">
        ///	tree.Layout.ColumnSets(0).Columns(0).Layoutinfo.LabelSpan = 2
        /// </code>
        /// <br/>
        /// C#:
        /// <code language="cs">
        ///	tree.Layout.ColumnSets[0].Columns[0].Layoutinfo.LabelSpan = 2
        /// </code>
        /// </example>
        /// <seealso cref="UltraTreeColumnSet.Rows"/>
        /// <seealso cref="UltraTree.MaxLabelLines"/>
		[LocalizedDescription("LD_P_UltraTreeNodeLayoutInfo_LabelSpan")]
        [LocalizedCategory("LC_Behavior")]
		public int LabelSpan
		{
			get
			{
			    return this.labelSpan;
			}

		    set 
			{	
                // No range check happens here. Any int is stored, including 0 or negatives, and
                // LabelSpanResolved later limits the value against the span.
                if ( value != this.labelSpan )
                {
					this.labelSpan = value;
        
                    this.NotifyPropChange( PropertyIds.LabelSpan );
                }
			}
		}

        /// <summary>
        /// Returns true if the property value is is loaded from visual designer.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeLabelSpan()
        {
            return ( this.labelSpan != defaultLabelSpan );
        }

        /// <summary>
        /// Resets the property value to default.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetLabelSpan()
        {
            this.LabelSpan = defaultLabelSpan;
		}

        /// <summary>
        /// This is the number of label lines the layout can use. It is capped by this item's span
        /// across the label direction, because a label cannot be taller or wider than its cell
        /// block. The rule reads the column set's resolved LabelPosition, so both owningColumn and
        /// its ColumnSet must be non-null.
        /// </summary>
        internal int LabelSpanResolved
        {
            get
            {
                // there is no span in the opposite direction of the label position
                // so we need to set the labelspan to 0 so the columnset knows
                // that the opposite span is 0, so it can account for this when
                // calculating the row/column counts. for now we don't allow the
                // opposite direction of labelspan to NOT be 0, so we just set it to 0
                NodeLayoutLabelPosition labelPos = this.owningColumn.ColumnSet.SettingsResolved.LabelPosition;

                // This stays 0 for label positions other than Left, Right, Top and Bottom, which
                // returns LabelSpan unchanged.
                int oppDirection = 0;

                // With the label at the left or right, lines stack along the horizontal span.
                // Example: SpanX 1 and LabelSpan 3 gives 1. An unset SpanX (-2) reads as 2, which
                // gives min(2, 3) = 2.
                if ( labelPos == NodeLayoutLabelPosition.Left ||
                     labelPos == NodeLayoutLabelPosition.Right )
                    oppDirection = this.SpanX;
                else if ( labelPos == NodeLayoutLabelPosition.Top ||
                          labelPos == NodeLayoutLabelPosition.Bottom )
                    oppDirection = this.SpanY;

                // A span of Relative (-1) or Remainder (0) has no fixed size to cap against, so
                // the unclamped LabelSpan is used.
                if ( oppDirection <= 0 )
                    return this.LabelSpan;
                else
                    return Math.Min( oppDirection, this.LabelSpan );
            }
        }

        /// <summary>
        /// Returns or sets the minimum size of the cell area. Default value is Size.Empty, in which case the size is resolved from <see cref="UltraTreeColumnSet.DefaultLayoutInfo"/>.<see cref="UltraTreeNodeLayoutInfo.MinimumCellSize"/>.
        /// </summary>
        /// <see cref="UltraTreeColumnSet.DefaultLayoutInfo"/>
        /// <see cref="UltraTreeNodeLayoutInfo.MinimumLabelSize"/>
        [LocalizedDescription("LD_P_UltraTreeNodeLayoutInfo_MinimumCellSize")]
        [LocalizedCategory("LC_Behavior")]
		public System.Drawing.Size MinimumCellSize
		{
            get
            {
                return this.minimumCellSize;
            }

            set
            {
                if ( value != this.minimumCellSize )
                {
                    this.minimumCellSize = value;

                    this.NotifyPropChange( PropertyIds.MinimumCellSize );
                }
            }
        }

        /// <summary>
        /// Returns true if the property value is is loaded from visual designer.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeMinimumCellSize()
        {
            return ( this.minimumCellSize != System.Drawing.Size.Empty );
        }

        /// <summary>
        /// Resets the property value to default.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetMinimumCellSize()
        {
            this.MinimumCellSize = System.Drawing.Size.Empty;
		}


        /// <summary>
        /// Returns or sets the minimum size of the cell's header.Cell's header is part of the <see cref="UltraTreeNode"/>, if the tree <see cref="UltraTree.HeaderVisible"/> property is false, tree creates the pseudo header for each column to accommodate the rendering of the Cells content.
        /// </summary>
        /// <remarks>
        /// <p class="body">Setting this property will constraint the tree cell's size to be no smaller than specified size. When tree displays the list of items, tree will not render partial items, if the vertical panel size is smaller than the last item's height, tree displays the scrollbar for vertical scrolling. Similarly when tree displays the list of columns in the band, tree will not render column if the horizontal panel doesn't have sufficient width, so tree displays the scrollbar for horizontal scrolling. Default value is a Size Empty, tree uses <see cref="UltraTreeColumnSet.DefaultLayoutInfo"/>.<see cref="UltraTreeNodeLayoutInfo.MinimumLabelSize"/> property for resolving the size, if <b>UltraTreeColumnSet.DefaultLayoutInfo.MinimumLabelSize</b> property is Size.Empty as well then tree will use the system provided default.</p>
        /// </remarks>
        /// <see cref="UltraTreeColumnSet.DefaultLayoutInfo"/>
        /// <see cref="UltraTreeNodeLayoutInfo.MinimumCellSize"/>
        [LocalizedDescription("LD_P_UltraTreeNodeLayoutInfo_MinimumLabelSize")]
        [LocalizedCategory("LC_Behavior")]
		public System.Drawing.Size MinimumLabelSize
		{
            get
            {
                return this.minimumLabelSize;
            }

            set
            {
                if ( value != this.minimumLabelSize )
                {
                    this.minimumLabelSize = value;

                    this.NotifyPropChange( PropertyIds.MinimumLabelSize );
                }
            }
        }

        /// <summary>
        /// Returns true if the property value is is loaded from visual designer.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeMinimumLabelSize()
        {
            return ( this.minimumLabelSize != System.Drawing.Size.Empty );
        }

        /// <summary>
        /// Resets the property value to default.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetMinimumLabelSize()
        {
            this.MinimumLabelSize = System.Drawing.Size.Empty;
		}

        /// <summary>
        /// Determines the horizontal placement of the origin of this <see cref="UltraTreeNodeLayoutInfo"/> instance included in the layout grid. Default value is -1.
        /// </summary>
        /// <remarks>
        /// <p class="body">Valid values are from 0 to <see cref="UltraTreeColumnSet.ColumnCount"/> -1. The default value is -1 which specifies that UltraTree should relatively place the cells next to each other horizontally.</para>
        /// </remarks>
        /// <seealso cref="UltraTreeColumnSet.Rows"/>
        /// <seealso cref="UltraTreeNodeLayoutInfo.OriginY"/>
        /// <seealso cref="UltraTreeNodeLayoutInfo.SpanX"/>
        /// <seealso cref="UltraTreeNodeLayoutInfo.SpanY"/>
        [LocalizedDescription("LD_P_UltraTreeNodeLayoutInfo_OriginX")]
        [LocalizedCategory("LC_Behavior")]
		public int OriginX
		{
		    get 
			{	
			    // This returns the raw value, -1 when unset. OriginXResolved gives the computed
			    // position instead.
			    return this.originX;
			}

		    set 
			{	
                if ( value != this.originX )
                {
					this.originX = value;

                    this.NotifyPropChange( PropertyIds.OriginX );
                }
			}
		}

        /// <summary>
        /// Returns true if the property value is is loaded from visual designer.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeOriginX()
        {
            return ( this.originX != defaultOrigin );
        }

        /// <summary>
        /// Resets the property value to default.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetOriginX()
        {
            this.OriginX = defaultOrigin;
        }

		/// <summary>
		/// Determines the horizontal placement of the origin of this <see cref="UltraTreeNodeLayoutInfo"/> instance included in the layout grid. (Infragistics internal use only) When this value is Relative then the value OriginX of the LayoutInfo.<see cref="UltraTreeColumnSet.DefaultLayoutInfo"/> is used.
		/// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public int OriginXResolved
        {
            get
            {
                // An explicit origin always wins. Only the -1 sentinel falls back to the position
                // cached by the layout manager, and reading that cache first asks the manager to
                // verify it.
                if ( this.originX != defaultOrigin )
                    return this.originX;

                return this.LayoutPositionInfo.OriginX;
            }
        }
	
        /// <summary>
        /// Determines the vertical placement of the origin of this <see cref="UltraTreeNodeLayoutInfo"/> instance included in the layout grid. Default value is -1.
        /// </summary>
        /// <seealso cref="UltraTreeColumnSet.Rows"/>
        /// <seealso cref="UltraTreeNodeLayoutInfo.OriginX"/>
        /// <seealso cref="UltraTreeNodeLayoutInfo.SpanX"/>
        /// <seealso cref="UltraTreeNodeLayoutInfo.SpanY"/>
        [LocalizedDescription("LD_P_UltraTreeNodeLayoutInfo_OriginY")]
        [LocalizedCategory("LC_Behavior")]
		public int OriginY
        {
            get
            {
                return this.originY;
            }

            set
            {
                if ( value != this.originY )
                {
                    this.originY = value;

                    this.NotifyPropChange( PropertyIds.OriginY );
                }
            }
        }

        /// <summary>
        /// Returns true if the property value is is loaded from visual designer.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeOriginY()
        {
            return ( this.originY != defaultOrigin );
        }

        /// <summary>
        /// Resets the property value to default.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetOriginY()
        {
            this.OriginY = defaultOrigin;
        }   
 
		/// <summary>
		/// Determines the vertical placement of the origin of this <see cref="UltraTreeNodeLayoutInfo"/> instance included in the layout grid. (Infragistics internal use only)
		/// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
        public int OriginYResolved
        {
            get
            {
                // This follows the same rule as OriginXResolved: an explicit value first,
                // otherwise the verified cached position.
                if ( this.originY != defaultOrigin )
                    return this.originY;

                UltraTreeColumnSet set = this.Column.ColumnSet;

                return this.LayoutPositionInfo.OriginY;
            }
        }

        /// <summary>
        /// Returns or sets preferred size of the cell's header. 
        /// </summary>
        /// <remarks>
        /// <p><b>Initial Preferred Cell Size</b></p>
        /// <p class="body">When tree is in non-bound mode then tree is using the first row of the tree while determining the initial size of each <see cref="UltraTreeNode"/>, otherwise if tree was already bound (tree is bound) then tree looks at the first 200 rows or all rows whichever is smaller and determines the max widths considering the width of each set of the <i>PreferredCellSize</i>.Width or <i>PreferredLabelSize</i>.Width or just the space enough to for the label / image based on whether the <see cref="UltraTreeNodeLayoutInfo.LabelPosition"/> is Top / Bottom or Left / Right and each set of <i>PreferredCellSize</i>.Height as well <i>PreferredLabelSize</i>.Height or just the space enough for the label / Image based on whether the <i>LabelPosition</i> is Left / Right or Top / Bottom.</p>
        /// <p class="body">The reason for looking at only 200 rows is because it is very unlikely that user will see the cells whose rows are not part of 200 initial rows if they have same preferred sizes. If the grid prints a new page for the data views then grid will repeat same algorithm for the next 200 rows and so on.</p>
        /// <p><b>Label Area of the Tree Cell</b></p>
        /// <p class="body">The width of the Label Portion of a given cell will be either PreferredLabelSize.Width or Width of the Header based on whether the Labelposition is Left / Right or Top / Bottom. The height of the Label Portion of a given cell will be either PreferredLabelSize.Height or Height of the Header based on whether the LabelPosition is Top / Bottom or Left / Right.</p>
        /// <p><b>Initial Preferred Header Size</b></p>
        /// <p class="body">At the initialization if LabelPosition is Left / Right then Header area will use the Max of PreferredLabelSize.Height and PreferredCellSize.Height if the tree DefaultColumnSet.LabelDeterminesHeight is false otherwise Header area will use the PreferredLabelSize.Height alone, similarly the Width of the Header area will use the Max of PreferredCellSize.Width and the width of the <see cref="UltraTreeImageCollection.ImageSize"/>  if the tree DefaultColumnSet.LabelDeterminesHeight is false otherwise Header area width will use just the PreferredCellSize.Width else if LabelPosition is Top / Bottom then width of the Header area will be determined by the width of the Max value of PreferredLabelSize.Width and PreferredCellSize.Width and its height will be determined by the PreferredLabelSize.Height alone; if the tree DefaultColumnSet.LabelDeterminesHeight is false otherwise Header area height will use the sum of the PreferredLabelSize.Height and PreferredCellSize.Height.</p>
        /// </remarks>
        /// <seealso cref="UltraTreeColumnSet.DefaultLayoutInfo"/>
        /// <seealso cref="UltraTreeNodeLayoutInfo.PreferredLabelSize"/>
        [LocalizedDescription("LD_P_UltraTreeNodeLayoutInfo_PreferredCellSize")]
        [LocalizedCategory("LC_Behavior")]
        public System.Drawing.Size PreferredCellSize
        {
            get
            {
                return this.preferredCellSize;
            }

            set
            {
                // The public setter never forces the update. Only internal auto-size callers pass
                // autoSize = true.
                this.SetPreferredCellSizeHelper( value );
            }
        }

        internal void SetPreferredCellSizeHelper( System.Drawing.Size value )
        {
            this.SetPreferredCellSizeHelper( value, false );
        }

        /// <summary>
        /// With autoSize set, an equal value is still written and notified, so the layout manager
        /// records the resize again. A negative width or height throws before anything is assigned,
        /// which leaves the old size and LastResizedColumn unchanged.
        /// </summary>
        internal void SetPreferredCellSizeHelper( System.Drawing.Size value, bool autoSize )
        {
            if ( value != this.preferredCellSize || autoSize )
            {
                if ( value.Width < 0 || value.Height < 0 )
                    throw new ArgumentException( SR.GetString( "UltraTreeNodeLayoutInfo_Exception_InvalidSize" ) );

                this.preferredCellSize = value;

                UltraTreeNodeColumn column = this.Column;
                // The column is recorded as last resized only when the cell size drives its width,
                // that is, when LabelDeterminesWidth is false. SetPreferredLabelSizeHelper records
                // it in the opposite case. Without an owner or a column set, only the size and the
                // notification change.
                if (null != column
						&& !column.SettingsResolved.LabelDeterminesWidth
						&& null != column.ColumnSet)
                    column.ColumnSet.LayoutManager.LastResizedColumn = column;

                this.NotifyPropChange( PropertyIds.PreferredCellSize );
            }
        }

        /// <summary>
        /// Returns true if the property value is is loaded from visual designer.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializePreferredCellSize()
        {
            return ( this.preferredCellSize != System.Drawing.Size.Empty );
        }

        /// <summary>
        /// Resets the property value to default.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetPreferredCellSize()
        {
            this.PreferredCellSize = System.Drawing.Size.Empty;
        }   

        /// <summary>
        /// Returns or sets preferred size of the node's LabelArea area. 
        /// </summary>
        /// <remarks>
        /// <p><b>Initial Preferred Label Area Size</b></p>
        /// <p class="body">When tree is in non-bound mode then tree is using the first row of the tree while determining the initial size of each <see cref="UltraTreeNode"/>, otherwise if tree was already bound (tree is bound) then tree looks at the first 200 rows or all rows whichever is smaller and determines the max widths considering the width of each set of the PreferredCellSize.Width or PreferredLabelSize.Width or just the space enough for the label / image based on whether the <see cref="UltraTreeNodeLayoutInfo.LabelPosition"/> is Top / Bottom or Left / Right and each set of PreferredCellSize.Height as well PreferredLabelSize.Height or just the space enough for the label / Image based on whether the LabelPosition is Left / Right or Top / Bottom.</p>
        /// <p class="body">The reason for looking at only 200 rows is because it is very unlikely that user will see the cells whose rows are not part of 200 initial rows if they have same preferred sizes. If the grid prints a new page for the data views then grid will repeat same algorithm for the next 200 rows and so on.</p>
        /// <p><b>Label Area of the Tree Cell</b></p>
        /// <p class="body">The width of the Label Portion of a given cell will be either PreferredLabelSize.Width or Width of the Label area (Label area is part of the Node) based on whether the LabelPosition is Left / Right or Top / Bottom. The height of the Label Portion of a given cell will be either PreferredLabelSize.Height or Height of the Node based on whether the LabelPosition is Top / Bottom or Left / Right.</p>
        /// <p><b>Initial Preferred Header Size</b></p>
        /// <p class="body">At the initialization if LabelPosition is Left / Right then Label area (Label area is part of the Node) will use the Max of PreferredLabelSize.Height and PreferredCellSize.Height if the tree DefaultColumnSet.LabelDeterminesHeight is false otherwise Label area will use the PreferredLabelSize.Height alone, similarly the Width of the Label area will use the Max of PreferredCellSize.Width and the width of the <see cref="UltraTreeImageCollection.ImageSize"/>  if the tree DefaultColumnSet.LabelDeterminesHeight is false otherwise Label area width will use just the PreferredCellSize.Width else if LabelPosition is Top / Bottom then width of the Label area will be determined by the width of the Max value of PreferredLabelSize.Width and PreferredCellSize.Width and its height will be determined by the PreferredLabelSize.Height alone; if the tree DefaultColumnSet.LabelDeterminesHeight is false otherwise Label area height will use the sum of the PreferredLabelSize.Height and PreferredCellSize.Height.</p>
        /// </remarks>
        /// <seealso cref="UltraTreeColumnSet.DefaultLayoutInfo"/>
        /// <seealso cref="UltraTreeNodeLayoutInfo.PreferredCellSize"/>
        [LocalizedDescription("LD_P_UltraTreeNodeLayoutInfo_PreferredLabelSize")]
        [LocalizedCategory("LC_Behavior")]
		public System.Drawing.Size PreferredLabelSize
		{
			get
			{
                return this.preferredLabelSize;
            }

			set
			{
                this.SetPreferredLabelSizeHelper( value );
		    }
		}

        internal void SetPreferredLabelSizeHelper( System.Drawing.Size value )
        {
            this.SetPreferredLabelSizeHelper( value, false );
        }

        /// <summary>
        /// This mirrors SetPreferredCellSizeHelper: autoSize forces the update, and negative sizes
        /// throw before any state changes.
        /// </summary>
        internal void SetPreferredLabelSizeHelper( System.Drawing.Size value , bool autoSize )
        {
            if ( value != this.preferredLabelSize || autoSize )
            {
                if ( value.Width < 0 || value.Height < 0 )
                    throw new ArgumentException( SR.GetString( "UltraTreeNodeLayoutInfo_Exception_InvalidSize" ) );

                this.preferredLabelSize = value;

				UltraTreeNodeColumn column = this.Column;
				// The label size marks the column as last resized only when LabelDeterminesWidth
				// is true.
				if (null != column
						&& column.SettingsResolved.LabelDeterminesWidth
						&& null != column.ColumnSet)
                    column.ColumnSet.LayoutManager.LastResizedColumn = column;

                this.NotifyPropChange( PropertyIds.PreferredLabelSize );
            }
        }

        /// <summary>
        /// Returns true if the property value is is loaded from visual designer.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializePreferredLabelSize()
        {
            return ( this.preferredLabelSize != System.Drawing.Size.Empty );
        }

        /// <summary>
        /// Resets the property value to default.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetPreferredLabelSize()
        {
            this.PreferredLabelSize = System.Drawing.Size.Empty;
        }   

	    /// <summary>
	    /// The cell and label UI elements set and read these flags while positioning their
	    /// children. This class only stores them.
	    /// </summary>
	    internal bool ShouldPositionCellElement 
	    {
			get 
			{	
			    return shouldPositionCellElement;
			}

		    set 
			{	
			    shouldPositionCellElement = value;
			}
		}

	    internal bool ShouldPositionLabelElement 
	    {
			get 
			{	
			    return shouldPositionLabelElement ;
			}

		    set 
			{	
			    shouldPositionLabelElement = value;
			}
		}

        /// <summary>
        /// Determines the horizontal span of this <see cref="UltraTreeNodeLayoutInfo"/> instance included in the layout grid. Default value is -2.
        /// </summary>
        /// <seealso cref="UltraTreeColumnSet.Rows"/>
        /// <seealso cref="UltraTreeNodeLayoutInfo.SpanY"/>
        /// <seealso cref="UltraTreeNodeLayoutInfo.OriginX"/>
        /// <seealso cref="UltraTreeNodeLayoutInfo.OriginY"/>
        [LocalizedDescription("LD_P_UltraTreeNodeLayoutInfo_SpanX")]
        [LocalizedCategory("LC_Behavior")]
        public int SpanX
        {
            get
            {
                // The public getter never returns the -2 sentinel and reports it as 2. The field
                // itself is what ShouldSerializeSpanX and SpanXResolved test.
                // IGridBagConstraint.SpanX also goes through this getter, so the grid bag sees 2
                // for an unset span.
                if ( this.spanX == defaultSpan )
                    return 2;

                return this.spanX;
            }

            set
            {
                // This compares against the raw field, so assigning 2 to an unset span stores 2
                // and makes it explicit and serialized, even though the getter already returned 2.
                if ( value != this.spanX )
                {
                    this.spanX = value;

                    this.NotifyPropChange( PropertyIds.SpanX );
                }
            }
        }

        /// <summary>
        /// Returns true if the property value is is loaded from visual designer.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeSpanX()
        {
            return ( this.spanX != defaultSpan );
        }

        /// <summary>
        /// Resets the property value to default.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetSpanX()
        {
            // The setter accepts the sentinel, which returns the span to the unset state.
            this.SpanX = defaultSpan;
        }

		/// <summary>
		/// Determines the horizontal span of this <see cref="UltraTreeNodeLayoutInfo"/> instance included in the layout grid. (Infragistics internal use only)
		/// </summary>
        internal int SpanXResolved
        {
            get
            {
                // Unlike SpanX, an unset span resolves to the manager's computed span and not to a
                // fixed 2.
                if ( this.spanX != defaultSpan )
                    return this.spanX;

                return this.LayoutPositionInfo.SpanX;
            }
        }

        /// <summary>
        /// Determines the vertical span of this <see cref="UltraTreeNodeLayoutInfo"/> instance included in the layout grid. Default value is -2.
        /// </summary>
        /// <seealso cref="UltraTreeColumnSet.Rows"/>
        /// <seealso cref="UltraTreeNodeLayoutInfo.SpanX"/>
        /// <seealso cref="UltraTreeNodeLayoutInfo.OriginX"/>
        /// <seealso cref="UltraTreeNodeLayoutInfo.OriginY"/>
        [LocalizedDescription("LD_P_UltraTreeNodeLayoutInfo_SpanY")]
        [LocalizedCategory("LC_Behavior")]
        public int SpanY
        {
            get
            {
                // This follows the same rule as SpanX: the unset sentinel -2 reads as 2.
                if ( this.spanY == defaultSpan )
                    return 2;

                return this.spanY;
            }

            set
            {
                if ( value != this.spanY )
                {
                    this.spanY = value;

                    this.NotifyPropChange( PropertyIds.SpanY );
                }
            }
        }

        /// <summary>
        /// Returns true if the property value is is loaded from visual designer.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeSpanY()
        {
            return ( this.spanY != defaultSpan );
        }

        /// <summary>
        /// Resets the property value to default.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetSpanY()
        {
            this.SpanY = defaultSpan;
        }

		/// <summary>
		/// Determines the vertical span of this <see cref="UltraTreeNodeLayoutInfo"/> instance included in the layout grid. (Infragistics internal use only)
		/// </summary>
        internal int SpanYResolved
        {
            get
            {
                // Unset resolves to the computed vertical span, as in SpanXResolved.
                if ( this.spanY != defaultSpan )
                    return this.spanY;

                return this.LayoutPositionInfo.SpanY;
            }
        }

        
		/// <summary>
		/// Determines how this <see cref="UltraTreeNodeLayoutInfo"/> instance should 'grow' horizontally. Default value is 0.0. 
		/// </summary>
		/// <remarks>
		/// <p class="body">A value of '0.0' indicates that the item should not receive any additional space. </p>
		/// <p class="body">Normally you will use zero as the WeightX and WeightY value for all cells except one. The remainder of space will be distributed to the item with this property set to a non-zero value. If more than one item has non-zero WeightX and/or WeightY, the remainder of the space will be distributed proportionally based n their weight. For example if one cell has a weight of 2.0 and another has 1.0 then the first cell would receive about 2/3 of the extra space and the second one would get about 1/3.</p>
		/// <p class="body">If the tree is displaying 2 x 2 grids, and the height of the individual nodes is 15, and the tree height is 45 then nodes would have been displayed like this:</p>
		/// <p class="body">
		/// 15<br/>
		/// 15<br/>
		/// 15
		/// </p>
		/// And the <see cref="UltraTree"/> will display the empty space after the node displaying the above data, if the Node Height is 20 then the x cells will get bigger.
		/// <p class="body">
		/// 20<br/>
		/// 20<br/>
		/// 5
		/// </p>
		/// Each <see cref="UltraTreeNode"/> will get bigger a little.
		/// </remarks>
        /// <example>
        /// Demonstrates how to specify WeightX for a column's LayoutInfo.
        /// <para class="body">
        /// The following code snippet demonstrates how to specify WeightX for a column's LayoutInfo.
        /// </para>
        /// Visual Basic:
        /// <code language="vb">
        ///	tree.Layout.ColumnSets(0).Columns(0).Layoutinfo.WeightX = 2.0F
        /// </code>
        /// <br/>
        /// C#:
        /// <code language="cs">
        ///	tree.Layout.ColumnSets[0].Columns[0].Layoutinfo.WeightX = 2.0F;
        /// </code>
        /// </example>
        /// <seealso cref="UltraTreeColumnSet.Rows"/>
        /// <seealso cref="UltraTreeNodeLayoutInfo.WeightY"/>
		[LocalizedDescription("LD_P_UltraTreeNodeLayoutInfo_WeightX")]
        [LocalizedCategory("LC_Behavior")]
		public float WeightX
		{
			get
			{
			    return this.weightX;
			}

		    set 
			{	
                // Weights are not range-checked here, so negative values are stored as given.
                if ( value != this.weightX )
                {
					this.weightX = value;
        
                    this.NotifyPropChange( PropertyIds.WeightX );
                }
			}
		}

        /// <summary>
        /// Returns true if the property value is is loaded from visual designer.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeWeightX()
        {
            return ( this.weightX != defaultWeight );
        }

        /// <summary>
        /// Resets the property value to default.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetWeightX()
        {
            this.WeightX = defaultWeight;
		}

		/// <summary>
		/// Determines how this <see cref="UltraTreeNodeLayoutInfo"/> instance should 'grow' vertically. Default value is 0.0. 
		/// </summary>
		/// <remarks>
		/// <p class="body">A value of '0.0' indicates that the item should not receive any additional space. </p>
		/// <p class="body">Normally you will use zero as the WeightX and WeightY value for all cells except one. The remainder of space will be distributed to the item with this property set to a non-zero value. If more than one item has non-zero WeightX and/or WeightY, the remainder of the space will be distributed proportionally based on their weight. For example if one cell has a weight of 2.0 and another has 1.0 then the first cell would receive about 2/3 of the extra space and the second one would get about 1/3.</p>
		/// <p class="body">If the tree is displaying 2 x 2 grids, and the height of the individual nodes is 15, and the tree height is 45 then nodes would have been displayed like this:</p>
		/// <p class="body">
		/// 15<br/>
		/// 15<br/>
		/// 15
		/// </p>
		/// And the <see cref="UltraTree"/> will display the empty space after the node displaying the above data, if the Node Height is 20 then the x cells will get bigger.
		/// <p class="body">
		/// 20<br/>
		/// 20<br/>
		/// 5
		/// </p>
		/// Each <see cref="UltraTreeNode"/> will get bigger a little. 
		/// </remarks>
        /// <example>
        /// Demonstrates how to specify WeightY for a column's LayoutInfo.
        /// <para class="body">
        /// The following code snippet demonstrates how to specify WeightY for a column's LayoutInfo.
        /// </para>
        /// Visual Basic:
        /// <code language="vb">
        ///	tree.Layout.ColumnSets(0).Columns(0).Layoutinfo.WeightY = 2.0F
        /// </code>
        /// <br/>
        /// C#:
        /// <code language="cs">
        ///	tree.Layout.ColumnSets[0].Columns[0].Layoutinfo.WeightY = 2.0F;
        /// </code>
        /// </example>
        /// <seealso cref="UltraTreeColumnSet.Rows"/>
        /// <seealso cref="UltraTreeNodeLayoutInfo.WeightX"/>
		[LocalizedDescription("LD_P_UltraTreeNodeLayoutInfo_WeightY")]
        [LocalizedCategory("LC_Behavior")]
		public float WeightY
		{
			get
			{
			    return this.weightY;
			}

		    set 
			{	
                if ( value != this.weightY )
                {
					this.weightY = value;
        
                    this.NotifyPropChange( PropertyIds.WeightY );
                }
			}
		}

        /// <summary>
        /// Returns true if the property value is is loaded from visual designer.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeWeightY()
        {
            return ( this.weightY != defaultWeight );
        }

        /// <summary>
        /// Resets the property value to default.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetWeightY()
        {
            this.WeightY = defaultWeight;
		}  

        internal LayoutPositionInfo LayoutPositionInfo
        {
            get
            {
                // The cache is created with the same values the unset sentinels stand for (origin
                // -1, span 2). This getter needs Column to be non-null. The verify call runs on
                // every read, so an out-of-date layout is refreshed before its numbers are handed
                // out.
                if ( null == this.cachedLayoutPositionInfo )
                    this.cachedLayoutPositionInfo = new LayoutPositionInfo( -1, -1, 2, 2 );

                // verify the nodelayout is up to date...
                UltraTreeColumnSet set = this.Column.ColumnSet;

                // A column detached from any column set skips the verification and returns
                // whatever was cached last.
                if ( null != set )
                    set.LayoutManager.VerifyNodeLayoutPositionInfo();

                return this.cachedLayoutPositionInfo;
            }
        }

        /// <summary>
        /// This only writes the cache. It raises no NotifyPropChange, so the layout manager can
        /// store results without setting off another layout pass.
        /// </summary>
        internal void SetLayoutPositionInfo( int originX, int originY, int spanX, int spanY )
        {
	        // The cache is created here too, so a store can come before any read.
	        if (null == this.cachedLayoutPositionInfo )
        	    this.cachedLayoutPositionInfo = new LayoutPositionInfo( -1, -1, 2, 2 );

            this.cachedLayoutPositionInfo.OriginX = originX;
            this.cachedLayoutPositionInfo.OriginY = originY;
            this.cachedLayoutPositionInfo.SpanX = spanX;
            this.cachedLayoutPositionInfo.SpanY = spanY;
        }

        /// <summary>
        /// Resets all properties of UltraTreeNodeLayoutInfo to default.
        /// </summary>
		public void Reset()
		{
            this.ResetAllowCellSizing();
            this.ResetAllowLabelSizing();
            this.ResetCellInsets();
            this.ResetLabelInsets();
            this.ResetLabelPosition();
			this.ResetLabelSpan();
            this.ResetMinimumCellSize();
            this.ResetMinimumLabelSize();
			this.ResetOriginX();
			this.ResetOriginY();
			this.ResetPreferredCellSize();
			this.ResetPreferredLabelSize();
			this.ResetSpanX();
			this.ResetSpanY();
			this.ResetWeightX();
			this.ResetWeightY();
            this.ResetTag();
		}



        /// <summary>
        /// Returns true if any non-default properties have been set.
        /// </summary>
        /// <returns>True if the all or any properties need to be serialized, otherwise false.</returns>
        public bool ShouldSerialize()
        {
            // The checks short-circuit at the first non-default property. Order does not affect
            // the result.
            return this.ShouldSerializeAllowCellSizing() ||
                this.ShouldSerializeAllowLabelSizing() ||
                this.ShouldSerializeCellInsets() ||
                this.ShouldSerializeLabelInsets() ||
				this.ShouldSerializeLabelPosition() ||
				this.ShouldSerializeLabelSpan() ||
                this.ShouldSerializeMinimumCellSize() ||
                this.ShouldSerializeMinimumLabelSize() ||
                this.ShouldSerializeOriginX() ||
                this.ShouldSerializeOriginY() ||
				this.ShouldSerializePreferredCellSize() ||
				this.ShouldSerializePreferredLabelSize() ||
				this.ShouldSerializeSpanX() ||
				this.ShouldSerializeSpanY() ||
				this.ShouldSerializeWeightX() ||
				this.ShouldSerializeWeightY() ||
                this.ShouldSerializeTag();
        }

        /// <summary>
        /// Overrides control's ToString method and returns the string representation of the node.
        /// </summary>
        /// <returns>Returns the string representation of the node.</returns>
        public override string ToString()
        {
            // ExpandableObjectConverter shows this text next to the expandable property in a
            // property grid, so the row shows no summary text.
            return string.Empty;
        }

        internal void InitColumn( UltraTreeNodeColumn owningColumn )
        {
			// This can replace an existing owner. It only sets the field and does not clear the
			// cached layout position.
			this.owningColumn = owningColumn;
        }

        /// <summary>
        /// The label is resized along the drag direction only. The dimension not dragged keeps the
        /// column's resolved label size. Example: Horizontal drag, newSize 120x40, resolved label
        /// 80x20 gives 120x20. Requires owningColumn.
        /// </summary>
        internal void SetLabelSize( Size newSize, LayoutItemResizeDirection resizeDirection )
        {
            Size preferredLabelSize = this.owningColumn.SettingsResolved.PreferredLabelSize;

            Size resizeCellSize = resizeDirection == LayoutItemResizeDirection.Diagnonal ?
                new Size( newSize.Width, newSize.Height ) :
                resizeDirection == LayoutItemResizeDirection.Horizontal ?
                new Size( newSize.Width, preferredLabelSize.Height ) :
                new Size( preferredLabelSize.Width, newSize.Height );

            // This goes through the validating setter, so a negative dimension throws here before
            // the header-area step runs.
            this.PreferredLabelSize = resizeCellSize;

			// When headers sit in a separate area, the cell below must keep the label's width. A
			// horizontal or diagonal drag therefore copies the new width to the cell and keeps the
			// resolved cell height. A purely vertical drag leaves the cell alone.
			if ((resizeDirection == LayoutItemResizeDirection.Diagnonal || resizeDirection == LayoutItemResizeDirection.Horizontal)
                && this.owningColumn.ColumnSet != null  && this.owningColumn.ColumnSet.SettingsResolved.HeadersInSeparateArea )
            {
                Size resizeHeaderSize = new Size( resizeCellSize.Width, this.owningColumn.SettingsResolved.PreferredCellSize.Height );

                // This runs after the label update, so when LabelDeterminesWidth is false the cell
                // helper sets LastResizedColumn last.
                this.PreferredCellSize = resizeHeaderSize;
            }
        }

        /// <summary>
        /// This mirrors SetLabelSize. Example: Vertical drag, newSize 120x40, resolved cell 80x20
        /// gives 80x40.
        /// </summary>
        internal void SetCellSize( Size newSize, LayoutItemResizeDirection resizeDirection )
        {
            Size preferredCellSize = this.owningColumn.SettingsResolved.PreferredCellSize;

            Size resizeCellSize = resizeDirection == LayoutItemResizeDirection.Diagnonal ?
                new Size( newSize.Width, newSize.Height ) :
                resizeDirection == LayoutItemResizeDirection.Horizontal ?
                new Size( newSize.Width, preferredCellSize.Height ) :
                new Size( preferredCellSize.Width, newSize.Height );

            this.PreferredCellSize = resizeCellSize;

            if ( ( resizeDirection == LayoutItemResizeDirection.Diagnonal ||
                    resizeDirection == LayoutItemResizeDirection.Horizontal  ) )
            {                 
                // With headers in a separate area, the label width follows the new cell width,
                // keeping the resolved label height, so header and cell stay aligned.
                if ( this.owningColumn.ColumnSet != null && this.owningColumn.ColumnSet.SettingsResolved.HeadersInSeparateArea )
                {
                    Size resizeHeaderSize = new Size( resizeCellSize.Width, this.owningColumn.SettingsResolved.PreferredLabelSize.Height );

                    this.PreferredLabelSize = resizeHeaderSize;
                }
            }
        }

        /// <summary>
        /// This fills the drag limits for resizing a cell or label element. Without an owner or a
        /// column set, range keeps its default values.
        /// </summary>
        internal void GetAdjustmentRange( UIElement element, Point point, LayoutItemResizeDirection resizeDirection, out UIElementAdjustmentRangeParams range )
        {
            range = new UIElementAdjustmentRangeParams();

            UltraTreeNodeColumn owningColumn = this.owningColumn;
            UltraTreeColumnSet columnSet = owningColumn != null ? owningColumn.ColumnSet : null;

            if ( columnSet == null )
                return;

            UltraTree tree = this.owningColumn.Control;

            // get the display rectangle of the tree, which is the clip rectangle
            // in which we will allow the user to move the mouse for the adjust
            Rectangle displayRect = Utilities.GetRectangleForZoomFactor(tree.ClientRectangle, tree.ZoomFactor, true);

            // Clip against the virtual desktop
            Rectangle deskTopRect = UIElement.GetDeskTopWorkArea( tree.RectangleToScreen( displayRect ));

            Rectangle elementRect = element.Rect;
            // The element rectangle is in client coordinates. The screen copy is what gets
            // compared with the desktop work area.
            Rectangle elementScreenRect = tree.RectangleToScreen( elementRect );

            // This reads LabelStyle directly and does not use
            // SettingsResolved.HeadersInSeparateArea, which SetLabelSize and SetCellSize test.
            bool headersInSeparateArea = columnSet.SettingsResolved.LabelStyle == NodeLayoutLabelStyle.Separate;

            // Any element that is not a cell element is treated as the header/label item.
            LayoutItemType itemType = element is UltraTreeNodeCellUIElement ? LayoutItemType.Cell : LayoutItemType.Header;

            ILayoutItem layoutItem = null;

            if ( itemType == LayoutItemType.Cell )
                layoutItem = owningColumn.CellLayoutItem;
            else
                layoutItem = owningColumn.HeaderLayoutItem;

            // In a separate header area a header is limited by that area's size. Everything else
            // is limited by the preferred node size.
            Size area = itemType == LayoutItemType.Header && headersInSeparateArea ? columnSet.LayoutManager.HeaderAreaSize : columnSet.LayoutManager.PreferredNodeSize;
            
            int minWidth = 0;
            int minHeight = 0;

            this.Column.ColumnSet.LayoutManager.GetLayoutItemResizeRange( layoutItem, area, ref minWidth, ref minHeight );

            Size min = new Size( minWidth, minHeight );

			bool horizontal = resizeDirection == LayoutItemResizeDirection.Horizontal ||
				resizeDirection == LayoutItemResizeDirection.Diagnonal;

			bool vertical = resizeDirection == LayoutItemResizeDirection.Vertical ||
				resizeDirection == LayoutItemResizeDirection.Diagnonal;

            if ( horizontal )
            {
                // The vertical bar is 1 pixel wide at the zoomed mouse X and spans the full
                // display height.
                range.leftRightAdjustmentBar = new Rectangle(  Utilities.GetZoomedValue(point.X, tree.ZoomFactor, true),
                                                                displayRect.Top,
                                                                1, displayRect.Height );

                // This is negative by convention and gives the furthest the edge may move left.
                // Example: element width 100 and minimum 30 give -70. An element already below its
                // minimum gives a positive value.
                range.maxDeltaLeft = ( elementRect.Width - min.Width ) * -1;
                // Growing to the right is limited only by the desktop work area: its right edge
                // minus the element's right edge on screen.
                range.maxDeltaRight = deskTopRect.Right - elementScreenRect.Right;
            }

            if ( vertical )
            {
                range.upDownAdjustmentBar = new Rectangle(  displayRect.Left,  Utilities.GetZoomedValue(point.Y, tree.ZoomFactor, true),
                                                             displayRect.Width, 1 );

                // This works like maxDeltaLeft. Example: height 40 and minimum 18 give -22.
                range.maxDeltaUp = ( elementRect.Height - min.Height ) * -1;
                range.maxDeltaDown = deskTopRect.Bottom - elementScreenRect.Bottom; 
            }
        }

        /// <summary>
        /// This returns the column's resolved minimum label or cell size for a header or cell item,
        /// and Size.Empty for any other item type.
        /// </summary>
        internal static Size GetResolvedMinimumSize( ILayoutItem layoutItem )
        {
            HeaderLayoutItem headerLayoutItem = layoutItem as HeaderLayoutItem;
            CellLayoutItem cellLayoutItem = layoutItem as CellLayoutItem;

            if ( headerLayoutItem != null )
                return headerLayoutItem.OwningColumn.SettingsResolved.MinimumLabelSize;

            if ( cellLayoutItem != null )
                return cellLayoutItem.OwningColumn.SettingsResolved.MinimumCellSize;

            return Size.Empty;
        }

        internal static Insets GetResolvedInsets( ILayoutItem layoutItem )
        {
            // layoutItem is expected to implement IGridBagConstraint.
            IGridBagConstraint g = layoutItem as IGridBagConstraint;

            // A null Insets falls back to the shared empty instance, so callers always get a
            // non-null value.
            Insets insets = emptyInsets;

            if ( g.Insets != null )
                insets = g.Insets;

            return insets;
        }

        #region Overrides
        /// <summary>
        /// Called when a property of a sub object has changed; forwards the notification to the owner
        /// as a change of the layout info.
        /// </summary>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
        {
            // A change inside CellInsets or LabelInsets reaches the owner as one LayoutInfo
            // change, with the inner change info attached.
            this.NotifyPropChange(PropertyIds.LayoutInfo, propChangeInfo);
        }
        #endregion  // Overrides

        #region ISerializable Members
        /// <summary>
        /// ISerializable.GetObjectData method. Infragistics internal use only.
        /// </summary>
        [SecurityPermission( System.Security.Permissions.SecurityAction.LinkDemand,
                             SerializationFormatter = true )]
	    void ISerializable.GetObjectData( System.Runtime.Serialization.SerializationInfo info,
                                          System.Runtime.Serialization.StreamingContext context )
	    {

            // Only non-default values are written. The reading constructor calls Reset first, so a
            // name that is absent comes back as its default. The names written here must match the
            // cases in the deserialization constructor.
            if ( this.ShouldSerializeAllowCellSizing() )
                Utils.SerializeProperty( info, "AllowCellSizing", this.AllowCellSizing );
            if ( this.ShouldSerializeAllowLabelSizing() )
                Utils.SerializeProperty( info, "AllowLabelSizing", this.AllowLabelSizing );
            // ShouldSerializeCellInsets requires the field to be non-null, so reading the property
            // here cannot create an empty Insets.
            if ( this.ShouldSerializeCellInsets( ) )
                Utils.SerializeProperty( info, "CellInsets", this.CellInsets);
            if ( this.ShouldSerializeLabelInsets( ) )
                Utils.SerializeProperty( info, "LabelInsets", this.LabelInsets);
            if ( this.ShouldSerializeLabelPosition() )
                Utils.SerializeProperty( info, "LabelPosition", this.LabelPosition );
            if ( this.ShouldSerializeLabelSpan() )
                Utils.SerializeProperty( info, "LabelSpan", this.LabelSpan );
            if ( this.ShouldSerializeMinimumCellSize() )
                Utils.SerializeProperty( info, "MinimumCellSize", this.MinimumCellSize );
            if ( this.ShouldSerializeMinimumLabelSize() )
                Utils.SerializeProperty( info, "MinimumLabelSize", this.MinimumLabelSize );
			if ( this.ShouldSerializeOriginX() )
				Utils.SerializeProperty( info, "OriginX", this.OriginX );
			if ( this.ShouldSerializeOriginY() )
				Utils.SerializeProperty( info, "OriginY", this.OriginY );
            if ( this.ShouldSerializePreferredCellSize() )
				Utils.SerializeProperty( info, "PreferredCellSize", this.PreferredCellSize);
            if ( this.ShouldSerializePreferredLabelSize() )
				Utils.SerializeProperty( info, "PreferredLabelSize", this.PreferredLabelSize);
			if ( this.ShouldSerializeSpanX() )
				Utils.SerializeProperty( info, "SpanX", this.SpanX );
			if ( this.ShouldSerializeSpanY() )
				Utils.SerializeProperty( info, "SpanY", this.SpanY );
			if ( this.ShouldSerializeWeightX() )
				Utils.SerializeProperty( info, "WeightX", this.WeightX );
			if ( this.ShouldSerializeWeightY() )
				Utils.SerializeProperty( info, "WeightY", this.WeightY );
            if ( this.ShouldSerializeTag() )
                this.SerializeTag( info, "Tag" );


	        // The virtual overload runs after the base values, so derived classes add their
	        // entries without replacing these.
	        GetObjectData(info, context);
	    }


        /// <summary>
        /// Constructor called during deserialization.
        /// </summary>
        protected UltraTreeNodeLayoutInfo( System.Runtime.Serialization.SerializationInfo info, 
										   System.Runtime.Serialization.StreamingContext context )
        {
			// These must be initialized before we perform the deserialization.
            //
            this.Reset();


            // Names that match no case are skipped. Values are written straight to the fields, so
            // the setters' equality checks, size validation and notifications do not run.
            // Deserialized Insets are hooked to the change handler only later, in
            // OnDeserialization.
            System.Runtime.Serialization.SerializationInfoEnumerator en = info.GetEnumerator();
            while ( en.MoveNext() )
            {
                System.Runtime.Serialization.SerializationEntry entry = en.Current;

                switch ( entry.Name )
                {
                    case "AllowCellSizing":
                        this.allowCellSizing = (LayoutSizing)Utils.DeserializeProperty( entry, typeof(LayoutSizing), this.allowCellSizing);
						break;
                    case "AllowLabelSizing":
                        this.allowLabelSizing = (LayoutSizing)Utils.DeserializeProperty( entry, typeof(LayoutSizing), this.allowLabelSizing);
						break;
                    case "CellInsets":
                        this.cellInsets = (Insets)Utils.DeserializeProperty( entry, typeof(Insets), this.cellInsets);
						break;
                    case "LabelInsets":
                        this.labelInsets = (Insets)Utils.DeserializeProperty( entry, typeof(Insets), this.labelInsets);
						break;
                    case "LabelPosition":
                        this.labelPosition = (NodeLayoutLabelPosition)Utils.DeserializeProperty( entry, typeof(NodeLayoutLabelPosition), this.labelPosition);
						break;
                    case "LabelSpan":
                        this.labelSpan = (int)Utils.DeserializeProperty( entry, typeof(int), this.labelSpan);
						break;
                    case "MinimumCellSize":
						this.minimumCellSize = (System.Drawing.Size)Utils.DeserializeProperty( entry, typeof(System.Drawing.Size), this.minimumCellSize);
						break;
                    case "MinimumLabelSize":
						this.minimumLabelSize = (System.Drawing.Size)Utils.DeserializeProperty( entry, typeof(System.Drawing.Size), this.minimumLabelSize);
						break;
                    case "OriginX":
						this.originX = (int)Utils.DeserializeProperty( entry, typeof(int), this.originX);
						break;
                    case "OriginY":
						this.originY = (int)Utils.DeserializeProperty( entry, typeof(int), this.originY);
						break;
                    case "PreferredCellSize":
						this.preferredCellSize = (System.Drawing.Size)Utils.DeserializeProperty( entry, typeof(System.Drawing.Size), this.preferredCellSize);
						break;
                    case "PreferredLabelSize":
						this.preferredLabelSize = (System.Drawing.Size)Utils.DeserializeProperty( entry, typeof(System.Drawing.Size), this.preferredCellSize);
						break;
                    case "SpanX":
						this.spanX = (int)Utils.DeserializeProperty( entry, typeof(int), this.spanX);
						break;
                    case "SpanY":
						this.spanY = (int)Utils.DeserializeProperty( entry, typeof(int), this.spanY);
						break;
                    case "WeightX":
						this.weightX = (float)Utils.DeserializeProperty( entry, typeof(float), this.weightX);
						break;
                    case "WeightY":
						this.weightY = (float)Utils.DeserializeProperty( entry, typeof(float), this.weightY);
						break;
	                case "Tag": // deserialize the Tag property
                        // The Tag is read by name from info and not from the current entry.
                        this.DeserializeTag( info, "Tag" );
						break;

                }
            }
        }

	    /// <summary>
	    /// Used by custom classes that derive from this one to add new values to the serialization data.
	    /// </summary>
	    /// <param name="info"><see cref="System.Runtime.Serialization.SerializationInfo"/> used for serialization.</param>
	    /// <param name="context"><see cref="System.Runtime.Serialization.StreamingContext"/> used for serialization.</param>
		[SecurityPermission( System.Security.Permissions.SecurityAction.LinkDemand,
							 SerializationFormatter = true )]
	    protected virtual void GetObjectData( System.Runtime.Serialization.SerializationInfo info,
									  System.Runtime.Serialization.StreamingContext context )
	    {
	    }

	    /// <summary>
	    /// ISerializable.OnDeserialization method. Infragistics internal use only.
		/// </summary>
		void System.Runtime.Serialization.IDeserializationCallback.OnDeserialization( object sender )
        {
            // wire up the deserialized objects to their parent PropChange notification handlers

            if ( null != this.cellInsets )
                this.cellInsets.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            // Insets that were not in the stream stay null. Their getters create and hook them
            // when first read, so they do not need wiring here.
            if ( null != this.labelInsets )
                this.labelInsets.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            // The virtual hook runs after the insets are wired, so an override can already see
            // their changes forwarded.
            this.OnDeserialization();
        }


	    /// <summary>
	    /// Called when the object has been deserialized.
	    /// </summary>
	    protected virtual void OnDeserialization()
	    {
	    }
        #endregion Serialization/Deserialization Code

        #region OnDispose
        /// <summary>
        /// Each Insets is unhooked before it is disposed, so the disposed object no longer points
        /// back at this one. The field is then nulled, so a later read of the property creates a
        /// fresh hooked instance.
        /// </summary>
        protected override void OnDispose()
        {
            if ( null != this.cellInsets )
            {
                this.cellInsets.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.cellInsets.Dispose();
                this.cellInsets = null;
            }

            if ( null != this.labelInsets )
            {
                this.labelInsets.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.labelInsets.Dispose();
                this.labelInsets = null;
            }
        }
        #endregion

        #region ILayoutItem Members

        bool ILayoutItem.IsVisible
        {
            get
            {
                // Visibility comes from the owning column's resolved settings, so this requires an
                // owner.
                return this.Column.SettingsResolved.Visible;
            }
        }

        Size ILayoutItem.MinimumSize
        {
            get 
            { 
                // This object reports no minimum size of its own to the layout.
                return Size.Empty; 
            }
        }

        Size ILayoutItem.PreferredSize
        {
            get
            { 
                // It likewise reports no preferred size of its own.
                return Size.Empty; 
            }
        }

        #endregion

        #region IGridBagConstraint Members

        AnchorType IGridBagConstraint.Anchor
        {
            get
            {
                // The anchor and fill are fixed and do not depend on any property of this object.
                return AnchorType.Center; 
            }
        }

        FillType IGridBagConstraint.Fill
        {
            get
            { 
                return FillType.Both; 
            }
        }

        Insets IGridBagConstraint.Insets
        {
            get
            {
                // This always returns the shared empty insets, not CellInsets or LabelInsets, so
                // those user insets do not enter the grid-bag calculation through this interface.
                return UltraTreeNodeLayoutInfo.emptyInsets; 
            }
        }

        int IGridBagConstraint.OriginX
        {
            // This returns the raw origin, -1 (Relative) when unset, and not OriginXResolved.
            get { return this.OriginX; }
        }

        int IGridBagConstraint.OriginY
        {
            get { return this.OriginY; }
        }

        int IGridBagConstraint.SpanX
        {
            // The SpanX getter maps the unset -2 to 2, so the grid bag never sees the sentinel.
            get { return this.SpanX; }
        }

        int IGridBagConstraint.SpanY
        {
            get { return this.SpanY; }
        }

        float IGridBagConstraint.WeightX
        {
            get { return this.WeightX; }
        }

        float IGridBagConstraint.WeightY
        {
            get { return this.WeightY; }
        }

        #endregion
    }
}
