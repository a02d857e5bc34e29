/*
 * Turns one tree node column into two grid-bag layout items, one for its label (header) and one
 * for its cell, which the layout manager then places. Both items read the column's resolved
 * settings and its LayoutInfo each time a property is asked for, so they keep no state beyond the
 * column reference held in LayoutItemBase. When the column set's label style is WithCellData, the
 * column's resolved span is split. The header takes LabelSpanResolved rows or columns on the
 * label's side, and the cell takes what is left, offset past the label. Otherwise each item uses
 * the full origin and span.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinTree;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Supplies size and grid-bag constraints for a column's label, in step with the CellLayoutItem
	/// built on the same column.
	/// </summary>
	internal class HeaderLayoutItem : LayoutItemBase, Infragistics.Win.Layout.ILayoutItem, Infragistics.Win.Layout.IGridBagConstraint
	{
        #region Constructor
        internal HeaderLayoutItem( UltraTreeNodeColumn column ) : base( column )
        {
            this.column = column;
        }
        #endregion Constructor

        #region Infragistics.Win.Layout.ILayoutItem Implementation	
	
        #region IsVisible
        bool Infragistics.Win.Layout.ILayoutItem.IsVisible
        {
            // The label is laid out only when the column itself and its label are both visible.
            get { return this.column.SettingsResolved.Visible && this.column.SettingsResolved.LabelVisible; }
        }
        #endregion IsVisible

        #region MinimumSize
        Size Infragistics.Win.Layout.ILayoutItem.MinimumSize
        {
            get
            {
                // With separate labels (or no column set) and label position None, the header
                // still reports the column's minimum cell width but zero height, so it takes no
                // vertical room. In every other case the resolved minimum label size is used.
                if ( ( null == this.column.ColumnSet ||
                    this.column.ColumnSet.SettingsResolved.LabelStyle == NodeLayoutLabelStyle.Separate ) &&
                    this.column.SettingsResolved.LabelPosition == NodeLayoutLabelPosition.None )
                    return new Size( this.column.SettingsResolved.MinimumCellSize.Width, 0 );

                return this.column.SettingsResolved.MinimumLabelSize;
            }
        }
        #endregion MinimumSize

        #region PreferredSize
        Size Infragistics.Win.Layout.ILayoutItem.PreferredSize
        {
            get
            {
                // Same rule as MinimumSize, using the preferred cell width and the preferred label
                // size.
                if ( ( null == this.column.ColumnSet ||
                    this.column.ColumnSet.SettingsResolved.LabelStyle == NodeLayoutLabelStyle.Separate ) &&
                    this.column.SettingsResolved.LabelPosition == NodeLayoutLabelPosition.None )
                    return new Size( this.column.SettingsResolved.PreferredCellSize.Width, 0 );
                
                return this.column.SettingsResolved.PreferredLabelSize;
            }

        }
        #endregion PreferredSize

        #endregion Infragistics.Win.Layout.ILayoutItem Implementation

        #region Infragistics.Win.Layout.IGridBagConstraint Implementation

        #region OriginX
        int Infragistics.Win.Layout.IGridBagConstraint.OriginX
        {
            get
            {
                UltraTreeNodeLayoutInfo layoutInfo = column.LayoutInfo;
                // A label to the right, inside the cell data, starts at the last LabelSpanResolved
                // columns of the column's span. Example: OriginX 2, SpanX 4, LabelSpan 1 gives 2 +
                // 4 - 1 = 5, the last column of 2..5.
                if ( null != column.ColumnSet && 
                    column.ColumnSet.SettingsResolved.LabelStyle == NodeLayoutLabelStyle.WithCellData &&
                    column.SettingsResolved.LabelPosition == NodeLayoutLabelPosition.Right )
                {
                    return layoutInfo.OriginXResolved +
                        layoutInfo.SpanXResolved -
                        layoutInfo.LabelSpanResolved;
                }
                return layoutInfo.OriginXResolved;
            }
        }
        #endregion OriginX

        #region Insets
        Insets Infragistics.Win.Layout.IGridBagConstraint.Insets
        {
            get { return this.column.LayoutInfo.LabelInsets; }
        }
        #endregion Insets

        #region Fill
        FillType Infragistics.Win.Layout.IGridBagConstraint.Fill
        {
            get { return FillType.Both; }
        }
        #endregion Fill

        #region OriginY
        int Infragistics.Win.Layout.IGridBagConstraint.OriginY
        {
            get
            {
                UltraTreeNodeLayoutInfo layoutInfo = column.LayoutInfo;
                // The vertical counterpart of OriginX: a bottom label inside the cell data starts
                // LabelSpanResolved rows before the end of the span. Example: OriginY 0, SpanY 3,
                // LabelSpan 1 gives row 2.
                if ( null != column.ColumnSet && 
                    column.ColumnSet.SettingsResolved.LabelStyle == NodeLayoutLabelStyle.WithCellData &&
                    column.SettingsResolved.LabelPosition == NodeLayoutLabelPosition.Bottom )
                {
                    return layoutInfo.OriginYResolved +
                        layoutInfo.SpanYResolved -
                        layoutInfo.LabelSpanResolved;
                }
                return layoutInfo.OriginYResolved;

            }
        }
        #endregion OriginY

        #region SpanX
        int Infragistics.Win.Layout.IGridBagConstraint.SpanX
        {
            get
            {
                UltraTreeNodeLayoutInfo layoutInfo = column.LayoutInfo;
                // A left or right label inside the cell data is only LabelSpanResolved columns
                // wide. Top and bottom labels, and separate labels, span the column's full width.
                if ( null != column.ColumnSet && 
                    column.ColumnSet.SettingsResolved.LabelStyle == NodeLayoutLabelStyle.WithCellData )
                {
                    if (column.SettingsResolved.LabelPosition == NodeLayoutLabelPosition.Left ||
                        column.SettingsResolved.LabelPosition == NodeLayoutLabelPosition.Right)
                        return layoutInfo.LabelSpanResolved;
                }
                return layoutInfo.SpanXResolved;
            }
        }
        #endregion SpanX

        #region SpanY
        int Infragistics.Win.Layout.IGridBagConstraint.SpanY
        {
            get
            {
                UltraTreeNodeLayoutInfo layoutInfo = column.LayoutInfo;
                // A top or bottom label inside the cell data is only LabelSpanResolved rows tall.
                // Left and right labels span the full height, so they sit beside the cell along
                // its whole height.
                if ( null != column.ColumnSet && 
                    column.ColumnSet.SettingsResolved.LabelStyle == NodeLayoutLabelStyle.WithCellData )
                {
                    if (column.SettingsResolved.LabelPosition == NodeLayoutLabelPosition.Top ||
                        column.SettingsResolved.LabelPosition == NodeLayoutLabelPosition.Bottom)
                        return layoutInfo.LabelSpanResolved;
                }
                return layoutInfo.SpanYResolved;
            }
        }
        #endregion SpanY

        #region WeightX
        float Infragistics.Win.Layout.IGridBagConstraint.WeightX
        {
            get
            {
                // A label inside the cell data gets zero weight, so it takes no share of extra
                // width. A separate header borrows the weight of the column's cell item instead,
                // so header and cell stretch alike.
                if ( null != column.ColumnSet && 
                    column.ColumnSet.SettingsResolved.LabelStyle == NodeLayoutLabelStyle.WithCellData ) 
                    return 0.0f;

                IGridBagConstraint constraint = column.CellLayoutItem as IGridBagConstraint;
                return constraint.WeightX;
            }
        }
        #endregion WeightX

        #region WeightY
        float Infragistics.Win.Layout.IGridBagConstraint.WeightY
        {
            get
            {
                // Same rule as WeightX, applied to vertical weight.
                if ( null != column.ColumnSet && 
                    column.ColumnSet.SettingsResolved.LabelStyle == NodeLayoutLabelStyle.WithCellData ) 
                    return 0.0f;

                IGridBagConstraint constraint = column.CellLayoutItem as IGridBagConstraint;
                return constraint.WeightY;
            }
        }
        #endregion WeightY

        #region Anchor
        AnchorType Infragistics.Win.Layout.IGridBagConstraint.Anchor
        {
            get { return AnchorType.Center; }
        }
        #endregion Anchor

        #endregion Infragistics.Win.Layout.IGridBagConstraint Implementation
    }


	/// <summary>
	/// Supplies size and grid-bag constraints for a column's cell. Its origin and span fill
	/// whatever part of the column's span the HeaderLayoutItem leaves free.
	/// </summary>
	internal class CellLayoutItem : LayoutItemBase, Infragistics.Win.Layout.ILayoutItem, Infragistics.Win.Layout.IGridBagConstraint
	{
		

		internal CellLayoutItem( UltraTreeNodeColumn column ) : base( column )
		{
			this.column = column;
		}

		#region Infragistics.Win.Layout.ILayoutItem Members

		bool Infragistics.Win.Layout.ILayoutItem.IsVisible
		{

			get
			{
                // Unlike the header, a cell with no column set is never visible.
                if ( !this.column.SettingsResolved.Visible ||
                    !this.column.SettingsResolved.CellVisible ||
                    null == this.column.ColumnSet )
                    return false;

                // When headers share the cell area, the cell is hidden if the label uses up the
                // whole span. Example: SpanX 2, LabelSpan 2 gives 0, so the cell is hidden. This
                // check reads the column set's label position, not the column's own.
                if ( !this.column.ColumnSet.SettingsResolved.HeadersInSeparateArea )
                {
                    NodeLayoutLabelPosition pos = this.column.ColumnSet.SettingsResolved.LabelPosition;
                    UltraTreeNodeLayoutInfo layout = this.column.LayoutInfo;
                    if (pos == NodeLayoutLabelPosition.Left ||
                        pos == NodeLayoutLabelPosition.Right)
                    {
                        if ( layout.SpanXResolved - layout.LabelSpanResolved <= 0 )
                            return false;
                    }
                    else if (pos == NodeLayoutLabelPosition.Top ||
                        pos == NodeLayoutLabelPosition.Bottom)
                        if (layout.SpanYResolved - layout.LabelSpanResolved <= 0 )
                            return false;
                }

                return true;
            }
		}

		Size Infragistics.Win.Layout.ILayoutItem.MinimumSize
		{
			get
			{
                // With separate labels (or no column set) and position LabelOnly, the cell keeps
                // the label's minimum width but zero height, so only the label takes vertical
                // room.
                if ( ( null == this.column.ColumnSet ||
                    this.column.ColumnSet.SettingsResolved.LabelStyle == NodeLayoutLabelStyle.Separate ) &&
                    this.column.SettingsResolved.LabelPosition == NodeLayoutLabelPosition.LabelOnly )
                        return new Size( this.column.SettingsResolved.MinimumLabelSize.Width, 0 );

                return this.column.SettingsResolved.MinimumCellSize;
			}
		}
	
		System.Drawing.Size Infragistics.Win.Layout.ILayoutItem.PreferredSize
		{
			get
			{
                // Same rule as MinimumSize, using the preferred label width and the preferred cell
                // size.
                if ( ( null == this.column.ColumnSet ||
                    this.column.ColumnSet.SettingsResolved.LabelStyle == NodeLayoutLabelStyle.Separate ) &&
                    this.column.SettingsResolved.LabelPosition == NodeLayoutLabelPosition.LabelOnly )
                    return new Size( this.column.SettingsResolved.PreferredLabelSize.Width, 0 );

                return this.column.SettingsResolved.PreferredCellSize;
			}
		}
	
		#endregion

		#region Infragistics.Win.Layout.IGridBagConstraint Members

		/// <summary>
		/// A left label inside the cell data pushes the cell right by the label span. Example:
		/// OriginX 2, LabelSpan 1 gives 3, next to the header at column 2.
		/// </summary>
		int Infragistics.Win.Layout.IGridBagConstraint.OriginX
		{
			get
			{
                UltraTreeNodeLayoutInfo layoutInfo = this.column.LayoutInfo;
                if ( null != this.column.ColumnSet &&
                    this.column.ColumnSet.SettingsResolved.LabelStyle == NodeLayoutLabelStyle.WithCellData &&
                    this.column.SettingsResolved.LabelPosition == NodeLayoutLabelPosition.Left )
                    return layoutInfo.OriginXResolved +
                                layoutInfo.LabelSpanResolved;

			    return layoutInfo.OriginXResolved;
			}
		}

		Insets Infragistics.Win.Layout.IGridBagConstraint.Insets
		{
            get { return this.column.LayoutInfo.CellInsets; }
		}

		FillType Infragistics.Win.Layout.IGridBagConstraint.Fill
		{
			get{ return FillType.Both; }
		}


		/// <summary>
		/// A top label inside the cell data pushes the cell down by the label span. Example:
		/// OriginY 0, LabelSpan 1 gives row 1.
		/// </summary>
		int Infragistics.Win.Layout.IGridBagConstraint.OriginY
		{
			get
			{
                UltraTreeNodeLayoutInfo layoutInfo = this.column.LayoutInfo;
                if ( null != this.column.ColumnSet &&
                    this.column.ColumnSet.SettingsResolved.LabelStyle == NodeLayoutLabelStyle.WithCellData &&
                    this.column.SettingsResolved.LabelPosition == NodeLayoutLabelPosition.Top )
                    return layoutInfo.OriginYResolved +
                                layoutInfo.LabelSpanResolved;

			    return layoutInfo.OriginYResolved;
			}

		}

		/// <summary>
		/// With a left or right label inside the cell data, the cell gets the span minus the
		/// label's share. Example: SpanX 4, LabelSpan 1 gives 3, and with the header's 1 that
		/// covers all 4.
		/// </summary>
		int Infragistics.Win.Layout.IGridBagConstraint.SpanX
		{
			get
			{
                UltraTreeNodeLayoutInfo layoutInfo = column.LayoutInfo;
                if ( null != column.ColumnSet && 
                    column.ColumnSet.SettingsResolved.LabelStyle == NodeLayoutLabelStyle.WithCellData )
                {
                    if (column.SettingsResolved.LabelPosition == NodeLayoutLabelPosition.Left ||
                        column.SettingsResolved.LabelPosition == NodeLayoutLabelPosition.Right)
                        return layoutInfo.SpanXResolved - layoutInfo.LabelSpanResolved;
                }
                return layoutInfo.SpanXResolved;
			}
		}

		/// <summary>
		/// Vertical counterpart of SpanX for top and bottom labels. Example: SpanY 3, LabelSpan 1
		/// leaves the cell 2 rows.
		/// </summary>
		int Infragistics.Win.Layout.IGridBagConstraint.SpanY
		{
			get
			{
                UltraTreeNodeLayoutInfo layoutInfo = column.LayoutInfo;
                if ( null != column.ColumnSet && 
                    column.ColumnSet.SettingsResolved.LabelStyle == NodeLayoutLabelStyle.WithCellData )
                {
                    if (column.SettingsResolved.LabelPosition == NodeLayoutLabelPosition.Top ||
                        column.SettingsResolved.LabelPosition == NodeLayoutLabelPosition.Bottom)
                        return layoutInfo.SpanYResolved - layoutInfo.LabelSpanResolved;
                }
                return layoutInfo.SpanYResolved;

			}
		}

		/// <summary>
		/// Cell weights come straight from LayoutInfo. A separate header reads these same values
		/// through the column's CellLayoutItem.
		/// </summary>
		float Infragistics.Win.Layout.IGridBagConstraint.WeightX
		{
			get{ return this.column.LayoutInfo.WeightX; }
		}

		float Infragistics.Win.Layout.IGridBagConstraint.WeightY
		{
			get{ return this.column.LayoutInfo.WeightY; }
		}

		AnchorType Infragistics.Win.Layout.IGridBagConstraint.Anchor
		{
			get{ return AnchorType.Center; }
		}

		#endregion
	}




	/// <summary>
	/// Holds the column that both item kinds read from, and exposes it as OwningColumn.
	/// </summary>
	internal class LayoutItemBase
	{
        protected UltraTreeNodeColumn column;

        internal LayoutItemBase( UltraTreeNodeColumn column )
        {
            this.column = column;
        }

        internal UltraTreeNodeColumn OwningColumn 
        {
            get { return this.column; }
        }
	}
}
