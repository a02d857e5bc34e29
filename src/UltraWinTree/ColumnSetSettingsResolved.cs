#region Using directives
using System;

using Infragistics.Win;
using Infragistics.Win.Layout;
#endregion // Using directives

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Resolves the settings of a column set from the column set itself, the control's
	/// <see cref="UltraTreeColumnSettings"/> and the ultimate defaults.
	/// </summary>
	internal class ColumnSetSettingsResolved
	{
		#region Private Members

		private UltraTreeColumnSet columnSet;

		#endregion // Private Members

		#region Constructor

		internal ColumnSetSettingsResolved( UltraTreeColumnSet columnSet )
		{
			this.columnSet = columnSet;
		}

		#endregion // Constructor

		#region Properties

		#region ColumnSet

		internal UltraTreeColumnSet ColumnSet
		{
			get { return this.columnSet; }
		}

		#endregion // ColumnSet

		#region ColumnSettings

		internal UltraTreeColumnSettings ColumnSettings
		{
			get
			{
				UltraTree control = this.columnSet.Control;

				return null != control ? control.ColumnSettings : null;
			}
		}

		#endregion // ColumnSettings

		#region AllowColMoving

		internal GridBagLayoutAllowMoving AllowColMoving
		{
			get
			{
				if ( GridBagLayoutAllowMoving.Default != this.columnSet.AllowColMoving )
					return this.columnSet.AllowColMoving;

				UltraTreeColumnSettings settings = this.ColumnSettings;
				if ( null != settings && GridBagLayoutAllowMoving.Default != settings.AllowColMoving )
					return settings.AllowColMoving;

				return ColumnSettingsUltimateDefaults.AllowColMoving;
			}
		}

		#endregion // AllowColMoving

		#region AllowCellSpanSizing

		internal GridBagLayoutAllowSpanSizing AllowCellSpanSizing
		{
			get
			{
				if ( GridBagLayoutAllowSpanSizing.Default != this.columnSet.AllowCellSpanSizing )
					return this.columnSet.AllowCellSpanSizing;

				UltraTreeColumnSettings settings = this.ColumnSettings;
				if ( null != settings && GridBagLayoutAllowSpanSizing.Default != settings.AllowCellSpanSizing )
					return settings.AllowCellSpanSizing;

				return ColumnSettingsUltimateDefaults.AllowCellSpanSizing;
			}
		}

		#endregion // AllowCellSpanSizing

		#region AllowLabelSpanSizing

		internal GridBagLayoutAllowSpanSizing AllowLabelSpanSizing
		{
			get
			{
				if ( GridBagLayoutAllowSpanSizing.Default != this.columnSet.AllowLabelSpanSizing )
					return this.columnSet.AllowLabelSpanSizing;

				UltraTreeColumnSettings settings = this.ColumnSettings;
				if ( null != settings && GridBagLayoutAllowSpanSizing.Default != settings.AllowLabelSpanSizing )
					return settings.AllowLabelSpanSizing;

				return ColumnSettingsUltimateDefaults.AllowLabelSpanSizing;
			}
		}

		#endregion // AllowLabelSpanSizing

		#region BorderStyleCell

		internal UIElementBorderStyle BorderStyleCell
		{
			get
			{
				if ( UIElementBorderStyle.Default != this.columnSet.BorderStyleCell )
					return this.columnSet.BorderStyleCell;

				UltraTreeColumnSettings settings = this.ColumnSettings;
				if ( null != settings && UIElementBorderStyle.Default != settings.BorderStyleCell )
					return settings.BorderStyleCell;

				UltraTree control = this.columnSet.Control;
				if ( null != control && control.IsViewStyleOutlookExpress )
					return UIElementBorderStyle.None;

				return ColumnSettingsUltimateDefaults.BorderStyleCell;
			}
		}

		#endregion // BorderStyleCell

		#region LabelPosition

		internal NodeLayoutLabelPosition LabelPosition
		{
			get
			{
				if ( NodeLayoutLabelPosition.Default != this.columnSet.LabelPosition )
					return this.columnSet.LabelPosition;

				UltraTreeColumnSettings settings = this.ColumnSettings;
				if ( null != settings && NodeLayoutLabelPosition.Default != settings.LabelPosition )
					return settings.LabelPosition;

				return ColumnSettingsUltimateDefaults.LabelPosition;
			}
		}

		#endregion // LabelPosition

		#region LabelStyle

		internal NodeLayoutLabelStyle LabelStyle
		{
			get
			{
				if ( NodeLayoutLabelStyle.Default != this.columnSet.LabelStyle )
					return this.columnSet.LabelStyle;

				UltraTreeColumnSettings settings = this.ColumnSettings;
				if ( null != settings && NodeLayoutLabelStyle.Default != settings.LabelStyle )
					return settings.LabelStyle;

				return ColumnSettingsUltimateDefaults.LabelStyle;
			}
		}

		#endregion // LabelStyle

		#region HeadersInSeparateArea

		/// <summary>
		/// True if the column headers are displayed in an area of their own (above the nodes)
		/// rather than inside each node.
		/// </summary>
		internal bool HeadersInSeparateArea
		{
			get
			{
				return NodeLayoutLabelStyle.Separate == this.LabelStyle
					&& NodeLayoutLabelPosition.None != this.LabelPosition;
			}
		}

		#endregion // HeadersInSeparateArea

		#region NodeTextColumn

		/// <summary>
		/// The column whose cell value provides the text of the nodes, or null.
		/// </summary>
		internal UltraTreeNodeColumn NodeTextColumn
		{
			get
			{
				UltraTreeNodeColumn column = this.columnSet.NodeTextColumn;

				if ( null != column && this.columnSet.HasColumns && this.columnSet.Columns.Contains( column ) )
					return column;

				return null;
			}
		}

		#endregion // NodeTextColumn

		#endregion // Properties
	}
}
