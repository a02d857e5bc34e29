/*
 * Resolves the effective settings of one tree column, mostly by walking a precedence chain: the
 * column's own value, then its column set, then the control-wide column settings, and finally a
 * built-in default when every level reports Default. Sizing properties build on each other:
 * PreferredCellSize reads PreferredLabelSize, LabelDeterminesWidth and MinimumCellSize, and both
 * preferred sizes can take their width from GetSynchronizedColumnWidth. Appearance resolution
 * merges AppearanceData in layered passes, placing application-styling role data before or after
 * the control's own appearances as a ResolutionOrderInfo directs, then fills what is left with
 * ultimate defaults. Edit, read-only and enabled checks for a node look at the cell first, then
 * the node, then the column-level chain. Apart from the column reference, the only state is a
 * lazily created border style cache, checked against the current column settings on every access.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Layout;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinTree
{
    /// <summary>
    /// Used to determine resolved properties dependent on data column
    /// settings plus column set and column settings.
    /// </summary>
    internal class ColumnSettingsResolved
    {
		#region Constants

		/// <summary>
		/// Fallback colors that the ultimate-default passes use when no layer has set the property;
		/// because they are SystemColors, they follow the Windows color scheme.
		/// </summary>
		private static readonly System.Drawing.Color defaultColumnHeaderBackColor = SystemColors.Control;
        private static readonly System.Drawing.Color defaultColumnHeaderForeColor = SystemColors.WindowText;
        private static readonly System.Drawing.Color defaultCellBackColor = SystemColors.Window;
        private static readonly System.Drawing.Color defaultCellForeColor = SystemColors.WindowText;

		#endregion // Constants

        #region Constants

        /// <summary>
        /// Header text alignment, image alignment and trimming defaults used by
        /// ResolveColumnHeaderAppearanceUltimateDefaults; defaultTextTrimming is also used for
        /// cells.
        /// </summary>
        private const Infragistics.Win.HAlign defaultColumnHeaderTextHAlign = Infragistics.Win.HAlign.Center;
        private const Infragistics.Win.VAlign defaultColumnHeaderTextVAlign = Infragistics.Win.VAlign.Middle;
        private const Infragistics.Win.HAlign defaultImageHAlign = Infragistics.Win.HAlign.Left;
        private const Infragistics.Win.VAlign defaultImageVAlign = Infragistics.Win.VAlign.Middle;
        private const Infragistics.Win.TextTrimming defaultTextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;

        /// <summary>
        /// SortType substitutes this when the column reports SortType.Default, so the resolved sort
        /// type is never Default.
        /// </summary>
        private const Infragistics.Win.UltraWinTree.SortType defaultSortType = Infragistics.Win.UltraWinTree.SortType.Ascending;

        private static readonly System.Windows.Forms.Cursor defaultCursor = Cursors.Default;
        private const VAlign defaultCellTextVAlign = VAlign.Top;

		/// <summary>
		/// defaultCellWidth is the cell width PreferredCellSize uses when no preferred width is set
		/// and the width is not synchronized. defaultHeaderWidth is the starting header width when
		/// header text wraps and no preferred label width is set.
		/// </summary>
		internal const int defaultCellWidth = 100;
        internal const int defaultHeaderWidth = 100;
        #endregion // Constants


        #region Variables

        /// <summary>
        /// The column being resolved; every property reaches its column set, control and layout
        /// info through it, so it must be non-null before any member is read.
        /// </summary>
        private UltraTreeNodeColumn column;

        /// <summary>
        /// Created on first access through BorderStyleCache; it holds the resolved column header
        /// border style so that BorderStyleColumnHeader can skip repeating the role lookups.
        /// </summary>
        private ColumnBorderStyleCache borderStyleCache;

        #endregion // Variables

        #region Constructors

        #region Constructor

        /// <summary>
        /// Only stores the column. Every property is computed when it is read, so results reflect
        /// the current state of the column, its set and the control.
        /// </summary>
        internal ColumnSettingsResolved(UltraTreeNodeColumn column)
        {
			this.column = column;
        }

        #endregion // Constructor

        #region BorderStyleCache

        // The cache is only created when it is needed.
		//
        private ColumnBorderStyleCache BorderStyleCache
        {
            get
            {
                if (this.borderStyleCache == null)
                    this.borderStyleCache = new ColumnBorderStyleCache();

                // Runs on every access, before the cache is handed out, with the current
                // ColumnSettings, which is null when the column has no control.
                this.borderStyleCache.VerifyVersionNumber(this.ColumnSettings);

                return this.borderStyleCache;
            }
        }
        #endregion // BorderStyleCache

		#endregion // Constructor

		#region Properties

		#region ColumnSet

		/// <summary>
		/// Can be null; the resolution chains below treat a missing set as a level that reports
		/// Default.
		/// </summary>
		internal UltraTreeColumnSet ColumnSet
		{
			get
			{
				return this.column.ColumnSet;
			}
		}

		#endregion // ColumnSet

		#region ColumnSettings

		/// <summary>
		/// Null when the column isn't attached to a control; the chains then fall through to their
		/// built-in defaults.
		/// </summary>
		internal UltraTreeColumnSettings ColumnSettings
        {
            get
            {
                if (this.column.Control == null)
                    return null;

                return this.column.Control.ColumnSettings;
            }
        }

		#endregion // ColumnSettings

		#region Control

		internal UltraTree Control
        {
            get
            {
                return this.column.Control;
            }
        }

		#endregion // Control

		#region AllowCellSizing

		/// <summary>
		/// Precedence is the column's LayoutInfo, then the column set, then the control's
		/// ColumnSettings, with None when all three are Default. All three values are read before
		/// any comparison. Example: LayoutInfo Default, set Vertical and settings Both yields
		/// Vertical.
		/// </summary>
		internal LayoutSizing AllowCellSizing
        {
            get
            {
                LayoutSizing resolvedValue = this.column.LayoutInfo.AllowCellSizing;
                LayoutSizing colSetDefault = this.ColumnSet == null ? LayoutSizing.Default : ColumnSet.AllowCellSizing;
                LayoutSizing colDefault = this.ColumnSettings == null ? LayoutSizing.Default : ColumnSettings.AllowCellSizing;

                if (resolvedValue != LayoutSizing.Default)
                    return resolvedValue;
                if (colSetDefault != LayoutSizing.Default)
                    return colSetDefault;
                if (colDefault != LayoutSizing.Default)
                    return colDefault;

                return LayoutSizing.None;
            }
        }

		#endregion // AllowCellSizing

		#region AllowLabelSizing

		/// <summary>
		/// Same chain as AllowCellSizing, but the final fallback is Horizontal instead of None, so
		/// with nothing configured headers are horizontally sizable and cells are not.
		/// </summary>
		internal LayoutSizing AllowLabelSizing
        {
            get
            {
                LayoutSizing resolvedValue = this.column.LayoutInfo.AllowLabelSizing;
                LayoutSizing colSetDefault = this.ColumnSet == null ? LayoutSizing.Default : ColumnSet.AllowLabelSizing;
                LayoutSizing colDefault = this.ColumnSettings == null ? LayoutSizing.Default : ColumnSettings.AllowLabelSizing;

                if (resolvedValue != LayoutSizing.Default)
                    return resolvedValue;
                if (colSetDefault != LayoutSizing.Default)
                    return colSetDefault;
                if (colDefault != LayoutSizing.Default)
                    return colDefault;

                return LayoutSizing.Horizontal;
            }
        }

		#endregion // AllowLabelSizing

		#region CanResizeHeaderVertical

		/// <summary>
		/// True only when the resolved label sizing is Vertical or Both; since the fallback is
		/// Horizontal, some level has to enable vertical header resizing explicitly.
		/// </summary>
		internal bool CanResizeHeaderVertical
        {
            get
            {
                LayoutSizing resolvedValue = this.AllowLabelSizing;

                return resolvedValue == LayoutSizing.Both ||
                    resolvedValue == LayoutSizing.Vertical;
            }
        }

		#endregion // CanResizeHeaderVertical

		#region CanResizeHeaderHorizontal

		/// <summary>
		/// True with nothing configured, because AllowLabelSizing falls back to Horizontal.
		/// </summary>
		internal bool CanResizeHeaderHorizontal
        {
            get
            {
                LayoutSizing resolvedValue = this.AllowLabelSizing;

                return resolvedValue == LayoutSizing.Both ||
                    resolvedValue == LayoutSizing.Horizontal;
            }
        }

		#endregion // CanResizeHeaderHorizontal

		#region CanSpanResizeHeaderHorizontal

		/// <summary>
		/// Uses AllowLabelSpanSizing, which resolves to None unless the set or the settings choose
		/// otherwise, so span resizing is off by default.
		/// </summary>
		internal bool CanSpanResizeHeaderHorizontal
        {
            get
            {
                GridBagLayoutAllowSpanSizing resolvedValue = this.AllowLabelSpanSizing;

				return resolvedValue == GridBagLayoutAllowSpanSizing.AllowAll ||
                    resolvedValue == GridBagLayoutAllowSpanSizing.AllowHorizontal;
            }
        }

		#endregion // CanSpanResizeHeaderHorizontal

		#region CanSpanResizeHeaderVertical

		/// <summary>
		/// AllowAll counts for both directions, so AllowHorizontal alone returns false here.
		/// </summary>
		internal bool CanSpanResizeHeaderVertical
        {
            get
            {
                GridBagLayoutAllowSpanSizing resolvedValue = this.AllowLabelSpanSizing;

                return resolvedValue == GridBagLayoutAllowSpanSizing.AllowAll ||
                    resolvedValue == GridBagLayoutAllowSpanSizing.AllowVertical;
            }
        }

		#endregion // CanSpanResizeHeaderVertical

		#region CanResizeCellHorizontal

		/// <summary>
		/// AllowCellSizing falls back to None, so cells can't be resized in either direction unless
		/// some level enables it.
		/// </summary>
		internal bool CanResizeCellHorizontal
        {
            get
            {
                LayoutSizing resolvedValue = this.AllowCellSizing;

                return resolvedValue == LayoutSizing.Both ||
                    resolvedValue == LayoutSizing.Horizontal;
            }
        }

		#endregion // CanResizeCellHorizontal

		#region CanResizeCellVertical

		internal bool CanResizeCellVertical
        {
            get
            {
                LayoutSizing resolvedValue = this.AllowCellSizing;

                return resolvedValue == LayoutSizing.Both ||
                    resolvedValue == LayoutSizing.Vertical;
            }
        }

		#endregion // CanResizeCellVertical

		#region CanSpanResizeCellHorizontal

		/// <summary>
		/// Based on AllowCellSpanSizing, which skips the column level and consults only the set and
		/// the settings.
		/// </summary>
		internal bool CanSpanResizeCellHorizontal
        {
            get
            {
                GridBagLayoutAllowSpanSizing resolvedValue = this.AllowCellSpanSizing;

                return resolvedValue == GridBagLayoutAllowSpanSizing.AllowAll ||
                    resolvedValue == GridBagLayoutAllowSpanSizing.AllowHorizontal;
            }
        }

		#endregion // CanSpanResizeCellHorizontal

		#region CanSpanResizeCellVertical

		internal bool CanSpanResizeCellVertical
        {
            get
            {
                GridBagLayoutAllowSpanSizing resolvedValue = this.AllowCellSpanSizing;

                return resolvedValue == GridBagLayoutAllowSpanSizing.AllowAll ||
                    resolvedValue == GridBagLayoutAllowSpanSizing.AllowVertical;
            }
        }

		#endregion // CanSpanResizeCellVertical

		#region AllowMoving

		/// <summary>
		/// The nested switches visit the column, then the set, then the settings; descent continues
		/// only while a level is Default. An explicit None at the first non-Default level gives
		/// false, and any other value there gives true. Example: column Default, set Default,
		/// settings None gives false; column Default, set None gives false whatever the settings
		/// say; all Default gives true.
		/// </summary>
		internal bool AllowMoving
        {
            get
            {
                switch (this.column.AllowMoving)
                {
                    case GridBagLayoutAllowMoving.None:
                        return false;
                    case GridBagLayoutAllowMoving.Default:
                        switch (this.ColumnSet == null
                            ? GridBagLayoutAllowMoving.Default
                            : this.ColumnSet.AllowColMoving)
                        {
                            case GridBagLayoutAllowMoving.None:
                                return false;
                            case GridBagLayoutAllowMoving.Default:
                                switch (this.ColumnSettings == null
                                    ? GridBagLayoutAllowMoving.Default
                                    : this.ColumnSettings.AllowColMoving)
                                {
                                    case GridBagLayoutAllowMoving.None:
                                        return false;
                                    case GridBagLayoutAllowMoving.Default:
                                        return true;
                                }
                                return true;
                        }
                        return true;
                }
                return true;
            }
        }

		#endregion // AllowMoving

		#region AllowSorting

		/// <summary>
		/// Same nesting as AllowMoving with DefaultableBoolean. The first non-Default level
		/// decides, so a column set to True overrides a set that says False, and an all-Default
		/// chain allows sorting.
		/// </summary>
		internal bool AllowSorting
        {
            get
            {
                switch (this.column.AllowSorting)
                {
                    case DefaultableBoolean.False:
                        return false;
                    case DefaultableBoolean.Default:
                        switch (this.ColumnSet == null ? DefaultableBoolean.Default : this.ColumnSet.AllowSorting)
                        {
                            case DefaultableBoolean.False:
                                return false;
                            case DefaultableBoolean.Default:
                                switch (this.ColumnSettings == null ? DefaultableBoolean.Default : this.ColumnSettings.AllowSorting)
                                {
                                    case DefaultableBoolean.False:
                                        return false;
                                    case DefaultableBoolean.Default:
                                        return true;
                                }
                                return true;
                        }
                        return true;
                }
                return true;
            }
        }

		#endregion // AllowSorting

		#region CanShowExpansionIndicator

		/// <summary>
		/// Only the column's own setting is consulted. On Default the indicator is allowed only
		/// when the column's DataType is string, so a numeric column needs an explicit True.
		/// </summary>
		internal bool CanShowExpansionIndicator
        {
            get
            {
                switch (this.column.CanShowExpansionIndicator)
                {
                    case DefaultableBoolean.False:
                        return false;
                    case DefaultableBoolean.Default:
                        // allow expansion indicator if this column holds string data
						return this.column.DataType == typeof( string );
                }
                return true;
            }
        }

		#endregion // CanShowExpansionIndicator

		#region CellWrapText

		/// <summary>
		/// Same chain as AllowSorting, but an all-Default chain resolves to false, so wrapping is
		/// off unless some level sets True. The result also drives the default cell TextVAlign.
		/// </summary>
		internal bool CellWrapText
        {
            get
            {
                switch (this.column.CellWrapText)
                {
                    case DefaultableBoolean.False:
                        return false;
                    case DefaultableBoolean.Default:
                        switch (this.ColumnSet == null ? DefaultableBoolean.Default : this.ColumnSet.CellWrapText)
                        {
                            case DefaultableBoolean.False:
                                return false;
                            case DefaultableBoolean.Default:
                                switch (this.ColumnSettings == null ? DefaultableBoolean.Default : this.ColumnSettings.CellWrapText)
                                {
                                    case DefaultableBoolean.False:
                                        return false;
                                    case DefaultableBoolean.Default:
                                        return false;
                                }
                                return true;
                        }
                        return true;
                }
                return true;
            }
        }

		#endregion // CellWrapText

		#region LabelVisible

		/// <summary>
		/// The label is hidden only when a set exists, its resolved label style isn't Separate, and
		/// the column's resolved label position is None; every other combination shows it.
		/// </summary>
		internal bool LabelVisible
        {
            get
            {
				bool returnTrue = null == this.column.ColumnSet || NodeLayoutLabelStyle.Separate == this.column.ColumnSet.SettingsResolved.LabelStyle;
				return returnTrue || NodeLayoutLabelPosition.None != this.column.SettingsResolved.LabelPosition;
            }
        }

		#endregion // LabelVisible

		#region CellVisible

		/// <summary>
		/// Mirrors LabelVisible: the cell is hidden only when a set exists, its label style isn't
		/// Separate, and the label position is LabelOnly.
		/// </summary>
		internal bool CellVisible
        {
            get
            {
				bool returnTrue = null == this.column.ColumnSet || NodeLayoutLabelStyle.Separate == this.column.ColumnSet.SettingsResolved.LabelStyle;
				return returnTrue || NodeLayoutLabelPosition.LabelOnly != this.column.SettingsResolved.LabelPosition;
            }
        }

		#endregion // CellVisible

		#region HeaderWrapText

		/// <summary>
		/// Only the control-wide ColumnSettings are consulted; the column and its set play no part.
		/// A missing control or a Default value yields false.
		/// </summary>
		internal bool HeaderWrapText
        {
            get
            {
                if (this.ColumnSettings != null)
                {
					switch ( this.ColumnSettings.ColumnHeaderWrapText )
					{
                        case DefaultableBoolean.True:
                            return true;
                        case DefaultableBoolean.False:
                            return false;
                    }
                }

                return false;
            }
        }

		#endregion // HeaderWrapText

		#region Editor

		/// <summary>
		/// Order is the column's own Editor, then the Editor of an EditorComponent that implements
		/// IProvidesEmbeddableEditor, then whatever the control's editor manager picks for the
		/// column. When the first two give nothing and there is no control, the result is null.
		/// </summary>
		internal EmbeddableEditorBase Editor
        {
            get
            {
                EmbeddableEditorBase colEditor = this.column.Editor;

                IProvidesEmbeddableEditor compEditor =
                    this.column.EditorComponent as IProvidesEmbeddableEditor;

                EmbeddableEditorBase editor = colEditor != null ? colEditor : (compEditor != null ? compEditor.Editor : null);
                if (editor != null)
                    return editor;

                if (this.ColumnSettings == null)
                    return null;

                return this.ColumnSettings.EditorManager.GetEditor(this.column);
            }
        }

		#endregion // Editor

		#region Format

		internal string Format
        {
            get
            {
                return this.column.Format;
            }
        }

		#endregion // Format

		#region FormatProvider

		internal System.IFormatProvider FormatProvider
        {
            get
            {
                return this.column.FormatProvider;
            }
        }

		#endregion // FormatProvider

		#region NullText

		/// <summary>
		/// The first non-empty text among column, set and settings wins; null and empty both count
		/// as unset, and the result is never null. Example: column text empty and set text "n/a"
		/// returns "n/a" whatever the settings hold.
		/// </summary>
		internal string NullText
        {
            get
            {
				string colText = this.column.NullText;
				string setText = this.ColumnSet != null ? this.ColumnSet.NullText : string.Empty;
				string colSettText = this.ColumnSettings != null ? this.ColumnSettings.NullText : string.Empty;

                if (colText != null && colText.Length > 0)
                    return colText;
                if (setText != null && setText.Length > 0)
                    return setText;
                if (colSettText != null && colSettText.Length > 0)
                    return colSettText;

                return string.Empty;
            }
        }

		#endregion // NullText

		#region ShowSortIndicators

		/// <summary>
		/// A resolved SortType of None suppresses indicators before any level is checked. Otherwise
		/// the chain works like AllowSorting, and an all-Default chain shows indicators.
		/// </summary>
		internal bool ShowSortIndicators
        {
            get
            {
				if ( Infragistics.Win.UltraWinTree.SortType.None == this.SortType )
					return false;

                switch (this.column.ShowSortIndicators)
                {
                    case DefaultableBoolean.False:
                        return false;
                    case DefaultableBoolean.Default:
                        switch (this.ColumnSet == null ? DefaultableBoolean.Default : this.ColumnSet.ShowSortIndicators)
                        {
                            case DefaultableBoolean.False:
                                return false;
                            case DefaultableBoolean.Default:
                                switch (this.ColumnSettings == null ? DefaultableBoolean.Default : this.ColumnSettings.ShowSortIndicators)
                                {
                                    case DefaultableBoolean.False:
                                        return false;
                                    case DefaultableBoolean.Default:
                                        return true;
                                }
                                return true;
                        }
                        return true;
                }
                return true;
            }
        }

		#endregion // ShowSortIndicators

		#region SortType

		/// <summary>
		/// Only the column's own SortType counts. Default becomes Ascending, and every other value,
		/// None included, passes through unchanged.
		/// </summary>
		internal SortType SortType
        {
            get
            {
                SortType retVal;

                retVal = this.column.SortType;

                if (SortType.Default == retVal)
                {
                    retVal = defaultSortType;
                }


                return retVal;
            }
        }

		#endregion // SortType

		#region Visible

		/// <summary>
		/// A chaptered column is reported hidden whatever its own Visible flag says, and
		/// VisibleIndex then returns -1 for it.
		/// </summary>
		public bool Visible
        {
            get
            {
                // check for chaptered columnm
                if (this.column.IsChaptered)
                    return false;

                return this.column.Visible;
            }
        }

		#endregion // Visible

		#region LabelPosition

		/// <summary>
		/// The column's LayoutInfo comes first. On Default, the value is taken wholly from the
		/// column set's resolved label position, and Top is used only when there is no set.
		/// </summary>
		internal NodeLayoutLabelPosition LabelPosition
        {
            get
            {
                NodeLayoutLabelPosition resolvedValue = this.column.LayoutInfo.LabelPosition;
                if (resolvedValue != NodeLayoutLabelPosition.Default)
                    return resolvedValue;

                if (this.ColumnSet != null)
                    return this.ColumnSet.SettingsResolved.LabelPosition;

                return NodeLayoutLabelPosition.Top;
            }
        }

		#endregion // LabelPosition

		#region LabelDeterminesWidth

		/// <summary>
		/// True for labels above or below the cell. In that case PreferredCellSize and
		/// PreferredLabelSize both take their width from GetSynchronizedColumnWidth rather than
		/// from their own preferred widths.
		/// </summary>
		internal bool LabelDeterminesWidth
        {
            get
            {
                NodeLayoutLabelPosition resolvedValue = this.LabelPosition;
                return resolvedValue == NodeLayoutLabelPosition.Top ||
                    resolvedValue == NodeLayoutLabelPosition.Bottom;
            }
        }

		#endregion // LabelDeterminesWidth

		#region Text

		/// <summary>
		/// Falls back to the column Key when Text is empty, and turns a null Key into an empty
		/// string. column.Text must be non-null, because its Length is read before any null check.
		/// </summary>
		internal string Text
        {
            get
            {
                string retVal;

                retVal = this.column.Text;

                if (retVal.Length == 0)
                    retVal = this.column.Key;

                return retVal == null ? String.Empty : retVal;
            }
        }

		#endregion // Text

		#region PreferredCellSize/PreferredLabelSize/PreferredLabelOnlySize

		/// <summary>
		/// Width comes from the synchronized width when the set's ColumnSettings request
		/// ResizeAllColumns or the label sits above or below; otherwise the preferred width is
		/// used, or defaultCellWidth when it is zero. Height is the preferred height, or the cell
		/// text height when it is zero. Both are then raised to at least MinimumCellSize.
		/// </summary>
		internal System.Drawing.Size PreferredCellSize
        {
            get
            {
                UltraTreeColumnSet colSet = this.ColumnSet;
                System.Drawing.Size preferredCellSize = this.column.LayoutInfo.PreferredCellSize;
                System.Drawing.Size preferredLabelSize = this.PreferredLabelSize;
                int cellWidth = preferredCellSize.Width;
                int cellHeight = preferredCellSize.Height;
                bool labelDeterminesWidth = this.LabelDeterminesWidth;

				// If AutoFit of columns is enabled, then don't take into account column's preferred width
				// but instead take the widest cell in the column into account when determining the
				// column width.
				//
				UltraTreeColumnSettings colSettings = colSet == null ? null : colSet.ColumnSettings;
				// Unlike ColumnSettings, this reads the settings through the column set, so a
				// column without a set never auto-fits here.
				bool fitCells = colSettings != null && colSettings.AutoFitColumns == AutoFitColumns.ResizeAllColumns;
                if (fitCells || labelDeterminesWidth)
                {
					// Label insets are added when the label determines the width, cell insets
					// otherwise. Example: top label with LabelInsets 2 and 3, no preferred label
					// width, no wrap, default header width 80 and autofit off gives 80 + 5 = 85.
					Infragistics.Win.Layout.Insets margins = labelDeterminesWidth ? this.column.LayoutInfo.LabelInsets : this.column.LayoutInfo.CellInsets;
					int syncCellWidth = this.GetSynchronizedColumnWidth( margins.Left + margins.Right );

                    // On this path any preferred cell width is discarded.
                    cellWidth = syncCellWidth;
                }
                else if (cellWidth == 0)
                {
					cellWidth = Infragistics.Win.UltraWinTree.ColumnSettingsResolved.defaultCellWidth;
                }

                if (cellHeight == 0)
                {
                    // A zero preferred height means unset, so the height of the cell text is used
                    // instead.
                    cellHeight = this.column.Metrics.CellMetrics.CellTextHeight;
                }

                // Make sure that the cell width is at least the size of minimum cell/label size.
                //
                System.Drawing.Size minSize = MinimumCellSize;
                // An explicit preferred size below the minimum is raised; for example, preferred
                // 40x10 with a minimum of 50x16 gives 50x16.
                cellWidth = System.Math.Max( cellWidth, minSize.Width );
                cellHeight = System.Math.Max( cellHeight, minSize.Height );

				return new System.Drawing.Size(cellWidth, cellHeight);
			}
        }


		/// <summary>
		/// Width starts from the preferred label width, or from the synchronized width when the
		/// label determines width; a zero width becomes defaultHeaderWidth when wrapping or the
		/// metrics' default otherwise. A zero height is measured at that width when wrapping,
		/// otherwise it is the default header height. Auto-fit can then replace the width for side
		/// labels, and top or bottom labels are clamped to MinimumWidth.
		/// </summary>
		internal System.Drawing.Size PreferredLabelSize
		{
			get
			{
				UltraTreeColumnSet colSet = this.ColumnSet;

				System.Drawing.Size preferredCellSize = this.column.LayoutInfo.PreferredCellSize;
                bool headersInSeparateArea = null != colSet && colSet.SettingsResolved.HeadersInSeparateArea;

				System.Drawing.Size preferredHeaderSize = this.column.LayoutInfo.PreferredLabelSize;
                bool headerWrapText = this.HeaderWrapText;
				bool labelDeterminesWidth = this.LabelDeterminesWidth;


				int headerWidth = preferredHeaderSize.Width;
				int preferredHeight = preferredHeaderSize.Height;
				System.Drawing.Size headerDefaults = this.column.Metrics.HeaderMetrics.DefaultHeaderSize;

				if (this.LabelDeterminesWidth)
				{
						Infragistics.Win.Layout.Insets cellInsets = this.column.LayoutInfo.CellInsets;
						// The cell insets are added here, while PreferredCellSize passes label
						// insets in the same situation.
						int syncCellWidth = this.GetSynchronizedColumnWidth( cellInsets.Left + cellInsets.Right );

					headerWidth = syncCellWidth;
				}

				// Still zero only when no synchronization happened and no preferred label width is
				// set.
				if (headerWidth == 0)
				{
					headerWidth = headerWrapText ?
						Infragistics.Win.UltraWinTree.ColumnSettingsResolved.defaultHeaderWidth : headerDefaults.Width;
				}

				if (preferredHeight == 0)
				{
					if (headerWrapText) 
					{
						// The header metrics return the size needed to show the wrapped text at
						// headerWidth, and the width they return replaces headerWidth as well.
						System.Drawing.Size newSize = this.column.Metrics.HeaderMetrics.GetHeaderSize(headerWidth);

						headerWidth = newSize.Width;
						preferredHeight = newSize.Height;
					}
					else
					{
						preferredHeight = headerDefaults.Height;
					}
				}

				// Applies only to labels beside the cell; for top and bottom labels auto-fit was
				// already applied inside GetSynchronizedColumnWidth. A non-positive auto-fit width
				// keeps the computed width.
				if ( ! this.LabelDeterminesWidth && null != colSet && colSet.ColumnSettings != null && colSet.ColumnSettings.SettingsResolved.AutoFitColumns )
				{
                    int autoFitWidth = colSet.LayoutManager.GetColumnAutoFitWidth( this.column, true );
					if ( autoFitWidth > 0 )
						headerWidth = autoFitWidth;
				}

				// Top and bottom labels can't be narrower than the wider of the minimum cell and
				// minimum label widths.
				if ( labelDeterminesWidth )
					headerWidth = Math.Max( headerWidth, MinimumWidth );
                    
				return new System.Drawing.Size( headerWidth, preferredHeight );
			}
		}

		#endregion // PreferredCellSize/PreferredLabelSize/PreferredLabelOnlySize

		#region GetSynchronizedColumnWidth

		/// <summary>
		/// Starts from the preferred label width, or from defaultHeaderWidth when header text wraps
		/// and the metrics' default header width when it doesn't, then adds the given insets. With
		/// auto-fit resolved on, a positive width from the layout manager replaces the whole total,
		/// insets included. Example: preferred width 120 and insets 4 give 124, or 150 if auto-fit
		/// reports 150.
		/// </summary>
		internal int GetSynchronizedColumnWidth( int additionalInsetsWidth )
		{
			UltraTreeColumnSet colSet = this.ColumnSet;

			System.Drawing.Size preferredCellSize = this.column.LayoutInfo.PreferredCellSize;
			System.Drawing.Size preferredHeaderSize = this.column.LayoutInfo.PreferredLabelSize;
			bool headerWrapText = this.HeaderWrapText;
			System.Drawing.Size headerDefaults = this.column.Metrics.HeaderMetrics.DefaultHeaderSize;


			int headerWidth = preferredHeaderSize.Width;
			int preferredHeight = preferredHeaderSize.Height;

			if (headerWidth == 0)
			{
				headerWidth = headerWrapText ?
					Infragistics.Win.UltraWinTree.ColumnSettingsResolved.defaultHeaderWidth : headerDefaults.Width;
			}

			headerWidth += additionalInsetsWidth;

			if ( null != colSet && colSet.ColumnSettings != null && colSet.ColumnSettings.SettingsResolved.AutoFitColumns )
			{
				int autoFitWidth = colSet.LayoutManager.GetColumnAutoFitWidth( this.column, this.LabelDeterminesWidth );
				if ( autoFitWidth > 0 )
					headerWidth = autoFitWidth;
			}

			return headerWidth;
		}

		#endregion // GetSynchronizedColumnWidth

		#region MinimumSize

		/// <summary>
		/// Each dimension is resolved separately. A positive LayoutInfo minimum wins; zero or
		/// negative means unset, and then the width comes from HeaderMetrics.GetMinimumColumnWidth
		/// for the control and the height from the cell text height.
		/// </summary>
		internal System.Drawing.Size MinimumCellSize
        {
            get
            {
                System.Drawing.Size minSize = this.column.LayoutInfo.MinimumCellSize;
                UltraTree ultraTree = this.column.Control;

				int width = minSize.Width > 0
					? minSize.Width
					: Infragistics.Win.UltraWinTree.HeaderMetrics.GetMinimumColumnWidth(ultraTree);

				int height = minSize.Height > 0
					? minSize.Height
					: column.Metrics.CellMetrics.CellTextHeight;

				return new System.Drawing.Size(width, height);
            }
        }


        /// <summary>
        /// Same per-dimension rule as MinimumCellSize, except that an unset height falls back to
        /// the default header height instead of the cell text height.
        /// </summary>
        internal System.Drawing.Size MinimumLabelSize
        {
            get
            {
                System.Drawing.Size minSize = this.column.LayoutInfo.MinimumLabelSize;
                UltraTree ultraTree = this.column.Control;


				int width = minSize.Width > 0
					? minSize.Width
					: Infragistics.Win.UltraWinTree.HeaderMetrics.GetMinimumColumnWidth(ultraTree);

				int height = minSize.Height > 0
					? minSize.Height
					: column.Metrics.HeaderMetrics.DefaultHeaderSize.Height;

				return new System.Drawing.Size(width, height);
            }
        }


        /// <summary>
        /// The wider of the two minimum widths; for example, a cell minimum of 30 and a label
        /// minimum of 45 gives 45. PreferredLabelSize uses it to clamp the width of top and bottom
        /// labels.
        /// </summary>
        internal int MinimumWidth
        {
            get
            {
                int cellWidth = this.MinimumCellSize.Width;
                int labelWidth = this.MinimumLabelSize.Width;

                return System.Math.Max(cellWidth, labelWidth);

            }
        }
		#endregion // MinimumSize

		#region ColumnHeaderImageSize - Restructured for new EditorManager.

		/// <summary>
		/// The set's size wins only when it isn't Size.Empty, so an explicit 0x0 on the set counts
		/// as unset. Otherwise the control's settings value is used, or
		/// ColumnSettingsUltimateDefaults.ColumnHeaderImageSize when there is no control.
		/// </summary>
		internal System.Drawing.Size ColumnHeaderImageSize
        {
            get
            {
				System.Drawing.Size columnSetSize = this.ColumnSet != null ? this.ColumnSet.ColumnHeaderImageSize : System.Drawing.Size.Empty; 
				System.Drawing.Size columnSettingsSize = this.ColumnSettings != null ? this.ColumnSettings.ColumnHeaderImageSize : ColumnSettingsUltimateDefaults.ColumnHeaderImageSize;

				if( columnSetSize != System.Drawing.Size.Empty )
					return columnSetSize;
				else
					return columnSettingsSize;
			}
        }
		#endregion // ColumnHeaderImageSize - Restructured for new EditorManager.

		#region BorderStyle/BorderStyleColumnHeader

		/// <summary>
		/// Without a column set, cells get no border; otherwise the set's resolved style is
		/// returned, with no column-level override.
		/// </summary>
		internal UIElementBorderStyle BorderStyleCell
        {
            get
            {
                UltraTreeColumnSet colSet = this.ColumnSet;

                if (null == colSet)
                    return UIElementBorderStyle.None;

                return colSet.SettingsResolved.BorderStyleCell;
            }
        }

        /// <summary>
        /// A cached value of Default means not yet resolved. Because the final fallback never
        /// leaves Default, each resolution stores a concrete style, and later reads return it
        /// directly while the cache still holds it.
        /// </summary>
        internal UIElementBorderStyle BorderStyleColumnHeader
        {
            get
            {
				ColumnBorderStyleCache cache = this.BorderStyleCache;

				if ( cache.borderStyleColumnHeader == UIElementBorderStyle.Default )
				{
					// Call ResolutionOrderInfo which takes ResolutionOrder,
					// ApplicationStyledProperties, StyleDisabled and AppStylingEnabled into
					// account when determining whether to use control info or the associated
					// role's border style.
					// 
					UltraTree ultraTree = this.Control;
					UltraTreeRole role = null != ultraTree ? ultraTree.ComponentRole as UltraTreeRole : null;
					// Without a role, StyleThenControl is assumed. The role's border style is then
					// Default, so only the set and settings values can take effect.
					ResolutionOrderInfo orderInfo = null != role ? role.GetResolutionOrderInfo( ) : new ResolutionOrderInfo( ResolutionOrder.StyleThenControl );

					UIRole tcRole = null != role ? role.GetRole( UltraTreeRoleInfo.ToInteger( UltraTreeApplicationStylingRole.TreeColumnHeader ) ) : null;
					UIElementBorderStyle resolvedBorderStyle = UIElementBorderStyle.Default;
					UIElementBorderStyle tcElemBorderStyle = null != tcRole ? tcRole.BorderStyle : UIElementBorderStyle.Default;

					UIElementBorderStyle colSetBorderStyle = this.ColumnSet != null ? 
						this.ColumnSet.BorderStyleColumnHeader : UIElementBorderStyle.Default;
					UIElementBorderStyle colBorderStyle = this.ColumnSettings != null ? 
						this.ColumnSettings.BorderStyleColumnHeader : UIElementBorderStyle.Default;

					// The role style is taken before or after the control values, as the order
					// info says, and the first non-Default result sticks. Among control values,
					// the set beats the settings.
					if ( orderInfo.UseStyleBefore )
						resolvedBorderStyle = tcElemBorderStyle;

					if ( UIElementBorderStyle.Default == resolvedBorderStyle && orderInfo.UseControlInfo )
						resolvedBorderStyle = UIElementBorderStyle.Default != colSetBorderStyle ? colSetBorderStyle : colBorderStyle;

					if ( UIElementBorderStyle.Default == resolvedBorderStyle && orderInfo.UseStyleAfter )
						resolvedBorderStyle = tcElemBorderStyle;

					// Final fallback: None in the OutlookExpress view style, RaisedSoft otherwise,
					// including when there is no control.
					if ( UIElementBorderStyle.Default == resolvedBorderStyle )
					{
						if ( null != ultraTree && ultraTree.IsViewStyleOutlookExpress )
							resolvedBorderStyle = UIElementBorderStyle.None;
						else
							resolvedBorderStyle = UIElementBorderStyle.RaisedSoft;
					}
				
					cache.borderStyleColumnHeader = resolvedBorderStyle;
				}

                return cache.borderStyleColumnHeader;
            }
        }

		#endregion // BorderStyle/BorderStyleColumnHeader

		#region VisibleIndex

		/// <summary>
		/// Returns -1 when there is no set or the column is hidden, which includes chaptered
		/// columns. Otherwise it is the column's position in the set's VisibleColumns.
		/// </summary>
		internal int VisibleIndex
        {
            get
            {
                if (null == this.ColumnSet || !this.Visible)
                    return -1;

                return this.ColumnSet.VisibleColumns.IndexOf(this.column);
            }
        }

		#endregion // VisibleIndex

		#region AllowSpanSizing

		/// <summary>
		/// Unlike most chains here, the column itself isn't consulted: the set comes first, then
		/// the settings, then None.
		/// </summary>
		internal GridBagLayoutAllowSpanSizing AllowCellSpanSizing
        {
            get
            {
                GridBagLayoutAllowSpanSizing colSetVal = this.ColumnSet == null
                    ? GridBagLayoutAllowSpanSizing.Default
                    : ColumnSet.AllowCellSpanSizing;
                GridBagLayoutAllowSpanSizing colSettingsVal = this.ColumnSettings == null
                    ? GridBagLayoutAllowSpanSizing.Default
                    : ColumnSettings.AllowCellSpanSizing;

                if (colSetVal != GridBagLayoutAllowSpanSizing.Default)
                    return colSetVal;
                if (colSettingsVal != GridBagLayoutAllowSpanSizing.Default)
                    return colSettingsVal;

                return GridBagLayoutAllowSpanSizing.None;
            }
        }

        /// <summary>
        /// Same set-then-settings chain as AllowCellSpanSizing, resolved separately for labels.
        /// </summary>
        internal GridBagLayoutAllowSpanSizing AllowLabelSpanSizing
        {
            get
            {
                GridBagLayoutAllowSpanSizing colSetVal = this.ColumnSet == null
                    ? GridBagLayoutAllowSpanSizing.Default
                    : ColumnSet.AllowLabelSpanSizing;
                GridBagLayoutAllowSpanSizing colSettingsVal = this.ColumnSettings == null
                    ? GridBagLayoutAllowSpanSizing.Default
                    : ColumnSettings.AllowLabelSpanSizing;

                if (colSetVal != GridBagLayoutAllowSpanSizing.Default)
                    return colSetVal;
                if (colSettingsVal != GridBagLayoutAllowSpanSizing.Default)
                    return colSettingsVal;

                return GridBagLayoutAllowSpanSizing.None;
            }
        }

		#endregion // AllowSpanSizing

        #region HeaderStyle

		/// <summary>
		/// Same role and control ordering as BorderStyleColumnHeader, but nothing is cached, so
		/// every read repeats the role lookup. The role's value comes from the component role
		/// itself, not a sub-role. An all-Default result becomes WindowsVista when the control's
		/// resolved display style is WindowsVista, and XPThemed otherwise.
		/// </summary>
		internal HeaderStyle HeaderStyle
		{
			get
			{
				UltraTree ultraTree = this.Control;
				UltraTreeRole role = null != ultraTree ? ultraTree.ComponentRole as UltraTreeRole : null;
				ResolutionOrderInfo orderInfo = null != role ? role.GetResolutionOrderInfo( ) : new ResolutionOrderInfo( ResolutionOrder.StyleThenControl );
				HeaderStyle tcHeaderStyle = null != role ? role.HeaderStyle : HeaderStyle.Default;
				HeaderStyle colSetHeaderStyle = null != this.ColumnSet ? this.ColumnSet.HeaderStyle : HeaderStyle.Default;
				HeaderStyle colHeaderStyle = null != this.ColumnSettings ? this.ColumnSettings.HeaderStyle : HeaderStyle.Default;
				HeaderStyle headerStyle = HeaderStyle.Default;

				if ( orderInfo.UseStyleBefore )
					headerStyle = tcHeaderStyle;

				if ( HeaderStyle.Default == headerStyle && orderInfo.UseControlInfo )
					headerStyle = HeaderStyle.Default != colSetHeaderStyle ? colSetHeaderStyle : colHeaderStyle;

				if ( HeaderStyle.Default == headerStyle && orderInfo.UseStyleAfter )
					headerStyle = tcHeaderStyle;

				if ( HeaderStyle.Default == headerStyle )
				{
					// Based on the display style, the default header style is different.
					//
					if ( null != ultraTree && UltraTreeDisplayStyle.WindowsVista == ultraTree.DisplayStyleResolved )
						headerStyle = HeaderStyle.WindowsVista;
					else
						headerStyle = HeaderStyle.XPThemed;
				}

				return headerStyle;
			}
		}

		#endregion // HeaderStyle

		#region AutoSizeMode

		/// <summary>
		/// The column comes first, then the set, then the settings, with VisibleNodes as the
		/// fallback when all are Default.
		/// </summary>
		internal ColumnAutoSizeMode AutoSizeMode
		{
			get
			{
				ColumnAutoSizeMode retVal = this.column.AutoSizeMode;
				ColumnAutoSizeMode colSetDefault = null == this.ColumnSet ? ColumnAutoSizeMode.Default :
					this.ColumnSet.ColumnAutoSizeMode;
				ColumnAutoSizeMode colSettingsDefault = null == this.ColumnSettings ? ColumnAutoSizeMode.Default :
					this.ColumnSettings.ColumnAutoSizeMode;

				if ( ColumnAutoSizeMode.Default != retVal )
					return retVal;
				if ( ColumnAutoSizeMode.Default != colSetDefault )
					return colSetDefault;
				if ( ColumnAutoSizeMode.Default != colSettingsDefault )
					return colSettingsDefault;

				return ColumnAutoSizeMode.VisibleNodes;
			}
		}

		#endregion // AutoSizeMode

		#region AllowCellEdit

		/// <summary>
		/// Column-level chain only, falling back to ActivateOnly. CanCellEnterEditMode,
		/// IsCellReadOnly and IsCellEnabled apply cell and node overrides first and read this only
		/// when both are Default.
		/// </summary>
		private AllowCellEdit AllowCellEdit
		{
			get
			{
				AllowCellEdit colAllowEdit = this.column.AllowCellEdit;
				AllowCellEdit colSetAllowEdit = ColumnSet == null ? AllowCellEdit.Default : ColumnSet.AllowCellEdit;
				AllowCellEdit colSettingsAllowEdit = ColumnSettings == null ? AllowCellEdit.Default : ColumnSettings.AllowCellEdit;

				if ( AllowCellEdit.Default != colAllowEdit )
					return colAllowEdit;

				if ( AllowCellEdit.Default != colSetAllowEdit )
					return colSetAllowEdit;

				if ( AllowCellEdit.Default != colSettingsAllowEdit )
					return colSettingsAllowEdit;

				return AllowCellEdit.ActivateOnly;
			}
		}

		#endregion // AllowCellEdit

		#region DisplaysCellTooltips

		/// <summary>
		/// The first level whose TipStyleCell isn't Default decides, and only Show counts as true.
		/// A column with any other explicit value therefore hides tips even when the set says Show,
		/// and an all-Default chain gives false.
		/// </summary>
		internal bool DisplaysCellTooltips
		{
			get
			{
				TipStyleCell collTipStyleCell = this.column.TipStyleCell;
				TipStyleCell colSetTipStyleCell = ColumnSet == null ? TipStyleCell.Default : this.ColumnSet.TipStyleCell;
				TipStyleCell colSettingsTipStyleCell = ColumnSettings == null ? TipStyleCell.Default : this.ColumnSettings.TipStyleCell;

				if ( TipStyleCell.Default != collTipStyleCell )
					return TipStyleCell.Show == collTipStyleCell;

				if ( TipStyleCell.Default != colSetTipStyleCell )
					return TipStyleCell.Show == colSetTipStyleCell;

				if ( TipStyleCell.Default != colSettingsTipStyleCell )
					return TipStyleCell.Show == colSettingsTipStyleCell;

				return false;
			}
		}

		#endregion // DisplaysCellTooltips

		#endregion // Properties

		#region Methods

		#region ResolveAppearance

		internal void ResolveActiveCellAppearance(
			UltraTreeNode node, UltraTreeNodeColumn dataColumn,
			ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			// Does nothing for a null node, and nothing unless the tree reports this node and data
			// column as the active cell.
			if ( null == node )
				return;

			// A null dataColumn means this column. The active-cell check uses it, but the
			// appearances merged below belong to this column, its set and the settings.
			dataColumn = null != dataColumn ? dataColumn : this.column;

			UltraTree tree = this.Control;
			if ( null != tree && tree.IsActiveCell( node, dataColumn ) )
			{
				// Resolve the appearance of the active cell. It's resolution order is as
				// follows ( the latter overrides the previous ones only for the ones defined ).
				//
				// 1. Column Active Appearance
				// 2. Column Set Active Appearance
				// 3. Settings Active Appearance

				if ( this.column.HasActiveCellAppearance
					&& this.column.ActiveCellAppearance.HavePropertiesBeenSet(
					requestedProps ) )
				{
					// Each merge receives requestedProps by ref after HavePropertiesBeenSet
					// confirms that the level sets at least one requested property; levels with
					// nothing relevant are skipped.
					this.column.ActiveCellAppearance.MergeData(
						ref appData, ref requestedProps );
				}

				UltraTreeColumnSet colSet = this.column.ColumnSet;
				if ( null != colSet &&
					colSet.HasActiveCellAppearance &&
					colSet.ActiveCellAppearance.HavePropertiesBeenSet(
					requestedProps ) )
				{
					colSet.ActiveCellAppearance.MergeData( ref appData, ref requestedProps );
				}

				UltraTreeColumnSettings colSettings = this.ColumnSettings;
				if ( null != colSettings &&
					colSettings.HasActiveCellAppearance &&
					colSettings.ActiveCellAppearance.HavePropertiesBeenSet(
					requestedProps ) )
				{
					colSettings.ActiveCellAppearance.MergeData( ref appData, ref requestedProps );
				}
			}
		}

		internal void ResolveCellAppearance(
			ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			// Passing a null node skips the active-cell, cell and node-appearance passes, leaving
			// the role, column-level and ultimate-default passes.
			UltraTreeNode node = null;
			this.ResolveCellAppearance( node, ref appData, ref requestedProps );
		}

		/// <summary>
		/// Layers in order: the TreeCell role in EditMode when editing; the active-cell role and
		/// appearances; the cell's own appearance and state-specific node appearances; the Normal
		/// role around the column, set and settings cell appearances and the stateless node
		/// appearance; and finally the ultimate defaults. Whether role data or control data is
		/// used, and where the role data falls, comes from the order info.
		/// </summary>
		internal void ResolveCellAppearance(
			UltraTreeNode node,
			ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			// Call ResolutionOrderInfo which takes ResolutionOrder,
			// ApplicationStyledProperties, StyleDisabled and AppStylingEnabled into
			// account when determining whether to use control info or the associated
			// role's appearance.
			// 
			UltraTree ultraTree = this.Control;
			UltraTreeRole role = null != ultraTree ? ultraTree.ComponentRole as UltraTreeRole : null;
			ResolutionOrderInfo orderInfo = null != role ? role.GetResolutionOrderInfo( ) : new ResolutionOrderInfo( ResolutionOrder.StyleThenControl );

			UIRole treeCellRole = null != role ? role.GetRole( UltraTreeRoleInfo.ToInteger( UltraTreeApplicationStylingRole.TreeCell ) ) : null;
			RoleState roleState;

			UltraTreeNodeColumn dataColumn = this.column;
			bool isActiveCell = null != ultraTree && ultraTree.IsActiveCell( node, dataColumn );
			// Tested against this column, not the data column mapped from the node. It selects the
			// EditMode role pass and keeps the cursor out of the ultimate defaults.
			bool isActiveCellInEditMode = isActiveCell && ultraTree.IsCellInEditMode;

			#region Edit Mode Appearance

			roleState = RoleState.Normal;

			if ( isActiveCellInEditMode )
			{
				roleState = RoleState.EditMode;

				// In edit mode only the role's EditMode appearance is merged; nothing from the
				// control side is merged for edit mode.
				if ( orderInfo.UseStyleBefore || orderInfo.UseStyleAfter )
					ApplicationStylingUtilities.ResolveAppearance( treeCellRole, roleState, ref appData, ref requestedProps );
			}

			#endregion // Edit Mode Appearance

			#region Active Cell Appearance

			// Active cell appearance takes precedence over the cell, node and column appearances.
			//
			if ( null != node )
			{
				// The node can map this display column to a different data column; every later
				// cell and node lookup in this method uses the mapped column.
				dataColumn = node.GetDataColumnFromDisplayColumn( this.column );
				bool isCellActive = null != ultraTree && ultraTree.IsActiveCell( node, dataColumn );

				if ( isCellActive )
				{
					roleState = RoleState.Active;

					if ( orderInfo.UseStyleBefore )
						ApplicationStylingUtilities.ResolveAppearance( treeCellRole, roleState, ref appData, ref requestedProps );

					// When control info is used, the active appearances sit between the role's
					// pre-style and post-style passes for the Active state.
					if ( orderInfo.UseControlInfo )
						this.ResolveActiveCellAppearance( node, dataColumn, ref appData, ref requestedProps );

					if ( orderInfo.UseStyleAfter )
						ApplicationStylingUtilities.ResolveAppearance( treeCellRole, roleState, ref appData, ref requestedProps );
				}
			}

			#endregion // Active Cell Appearance

			#region Cell Appearance

			if ( null != node )
			{
				if ( orderInfo.UseControlInfo )
				{
					// A cell-level Appearance is consulted only when the node already has a cell
					// for the data column.
					UltraTreeNodeCell cell = node.Cells.HasCell( dataColumn ) ? node.Cells[dataColumn] : null;
					if ( null != cell && cell.HasAppearance )
						cell.Appearance.MergeData( ref appData, ref requestedProps );
				}

				// Hot-tracked, active, selected and expanded node appearances come after the
				// cell's own appearance and before any column-level appearance; unlike the cell
				// appearance, this call isn't gated on UseControlInfo.
				this.ResolveCellAppearanceForNodeAppearances( node, dataColumn, ref appData, ref requestedProps,
					true );
			}

			#endregion // Cell Appearance

			#region Common Column Appearance

			// Reset so the column-level role passes use the Normal state whatever state the
			// earlier passes used.
			roleState = RoleState.Normal;

			if ( orderInfo.UseStyleBefore )
				ApplicationStylingUtilities.ResolveAppearance( treeCellRole, roleState, ref appData, ref requestedProps );

			if ( orderInfo.UseControlInfo )
			{
				// Now merge in the column appearance.
				// 
				if ( this.column.HasCellAppearance
					&& this.column.CellAppearance.HavePropertiesBeenSet( requestedProps ) )
				{
					this.column.CellAppearance.MergeData( ref appData, ref requestedProps );
				}

				// Now merge in the set appearance.
				// 
				UltraTreeColumnSet colSet = this.ColumnSet;
				if ( null != colSet
					&& colSet.HasCellAppearance
					&& colSet.CellAppearance.HavePropertiesBeenSet( requestedProps ) )
				{
					colSet.CellAppearance.MergeData( ref appData, ref requestedProps );
				}

				// Resolve the settings appearance.
				// 
				UltraTreeColumnSettings colSettings = this.ColumnSettings;
				if ( null != colSettings
					&& colSettings.HasCellAppearance
					&& colSettings.CellAppearance.HavePropertiesBeenSet( requestedProps ) )
				{
					colSettings.CellAppearance.MergeData( ref appData, ref requestedProps );
				}

				// The stateless node appearance follows the column, set and settings appearances
				// and, unlike the state-specific pass, applies only when control info is used.
				if ( null != node )
					this.ResolveCellAppearanceForNodeAppearances( node, dataColumn, ref appData, ref requestedProps,
						false );
			}

			if ( orderInfo.UseStyleAfter )
				ApplicationStylingUtilities.ResolveAppearance( treeCellRole, roleState, ref appData, ref requestedProps );

			#endregion // Common Column Appearance

			// Runs last so that defaults fill only the properties still requested and unset.
			this.ResolveCellAppearanceUltimateDefaults( ref appData, ref requestedProps, isActiveCellInEditMode );
		}

		// Merges in the node appearances for the cell.
		// 
		internal void ResolveCellAppearanceForNodeAppearances(
			UltraTreeNode node, UltraTreeNodeColumn dataColumn,
			ref AppearanceData appData, ref AppearancePropFlags requestedProps, bool applyStateSpecificAppearances )
		{
			// The node role is looked up and ordered in the same way as in the cell method; the
			// caller's flag chooses between the state-specific passes and the single stateless
			// pass.
			UltraTree ultraTree = this.Control;
			UltraTreeRole role = null != ultraTree ? ultraTree.ComponentRole as UltraTreeRole : null;
			ResolutionOrderInfo orderInfo = null != role ? role.GetResolutionOrderInfo( ) : new ResolutionOrderInfo( ResolutionOrder.StyleThenControl );

			UIRole treeNodeRole = null != role ? role.GetRole( UltraTreeRoleInfo.ToInteger( UltraTreeApplicationStylingRole.TreeNode ) ) : null;
			RoleState roleState;

			dataColumn = null != dataColumn ? dataColumn : this.column;

			if ( null != node )
			{
				// Node appearances can contribute only background, foreground, image and font
				// properties. props keeps the requested part of those groups and
				// unhandledRequestedProps keeps everything else; if none of those groups is
				// requested, the method returns without touching requestedProps.
				AppearancePropFlags props = ApplicationStylingUtilities.BackgroundPropFlags |
					ApplicationStylingUtilities.ForegroundPropFlags | 
					AppearancePropFlags.Image | 
					AppearancePropFlags.FontData;
                
				props &= requestedProps;
                AppearancePropFlags unhandledRequestedProps = requestedProps;
                unhandledRequestedProps &= ~props;
				if ( 0 == (int)props )
					return;

				if ( applyStateSpecificAppearances )
				{
                    bool isHotTracking = node.IsHotTracking;
                    bool isActive = node.IsActive;
                    bool isSelected = node.ShouldDrawSelected;
                    bool isExpanded = node.Expanded;

                    // If the active cell is in this column, then
                    // don't honor the selection appearance.
                    //
					if ( null != ultraTree && ultraTree.IsActiveCell( node, dataColumn ) )
						isSelected = false;

					// Now resolve the node resourced appearances.
					//
					if ( isHotTracking )
					{
						// The states are applied in a fixed order: hot-tracked, active, selected,
						// expanded. Each uses role data before and after as the order info says,
						// and all of them share props.
						roleState = RoleState.HotTracked;
						if ( orderInfo.UseStyleBefore )
							ApplicationStylingUtilities.ResolveAppearance( treeNodeRole, roleState, ref appData, ref props );

						node.ResolveHotTrackingNodeAppearance( ref appData, ref props );

						if ( orderInfo.UseStyleAfter )
							ApplicationStylingUtilities.ResolveAppearance( treeNodeRole, roleState, ref appData, ref props );
					}

					if ( isActive )
					{
						roleState = RoleState.Active;
						if ( orderInfo.UseStyleBefore )
							ApplicationStylingUtilities.ResolveAppearance( treeNodeRole, roleState, ref appData, ref props );

						node.ResolveActiveNodeAppearance( ref appData, ref props );

						if ( orderInfo.UseStyleAfter )
							ApplicationStylingUtilities.ResolveAppearance( treeNodeRole, roleState, ref appData, ref props );
					}

					if ( isSelected )
					{
						roleState = RoleState.Selected;
						if ( orderInfo.UseStyleBefore )
							ApplicationStylingUtilities.ResolveAppearance( treeNodeRole, roleState, ref appData, ref props );

						node.ResolveSelectedNodeAppearance( ref appData, ref props );

						if ( orderInfo.UseStyleAfter )
							ApplicationStylingUtilities.ResolveAppearance( treeNodeRole, roleState, ref appData, ref props );
					}

					if ( isExpanded )
					{
						roleState = RoleState.ExpandedItem;
						if ( orderInfo.UseStyleBefore )
							ApplicationStylingUtilities.ResolveAppearance( treeNodeRole, roleState, ref appData, ref props );

						node.ResolveExpandedNodeAppearance( ref appData, ref props );

						if ( orderInfo.UseStyleAfter )
							ApplicationStylingUtilities.ResolveAppearance( treeNodeRole, roleState, ref appData, ref props );
					}
				}
				else
					node.ResolveStatelessNodeAppearance( ref appData, ref props );

				// Whatever the node passes left in props is recombined with the untouched
				// remainder. Example: requested BackColor and TextHAlign gives props BackColor; if
				// the passes clear BackColor, requestedProps becomes TextHAlign.
				requestedProps = props | unhandledRequestedProps;
			}
		}

		/// <summary>
		/// A property is filled only when it is both requested and not already set in appData, and
		/// it is then removed from requestedProps so callers see it as resolved. Properties that no
		/// block here covers stay requested.
		/// </summary>
		private void ResolveCellAppearanceUltimateDefaults(
			ref AppearanceData appData,
			ref AppearancePropFlags requestedProps, bool isInEditMode )
		{
			UltraTreeNodeColumn dataColumn = this.column;
			
			AppearancePropFlags flag = (AppearancePropFlags)0;

			flag = AppearancePropFlags.BackColor;
			if ((requestedProps & flag) == flag
			&& !appData.HasPropertyBeenSet(flag))
			{
				appData.BackColor = defaultCellBackColor;
				requestedProps &= ~flag;
			}

			flag = AppearancePropFlags.ForeColor;
			if ((requestedProps & flag) == flag
			&& !appData.HasPropertyBeenSet(flag))
			{
				appData.ForeColor = defaultCellForeColor;
				requestedProps &= ~flag;
			}

			flag = AppearancePropFlags.BorderColor;
			if ( ( requestedProps & flag ) == flag && !appData.HasPropertyBeenSet( flag ) )
			{
				// Border color shares the default cell fore color, not a separate border constant.
				appData.BorderColor = defaultCellForeColor;
				requestedProps &= ~flag;
			}

			// Make the cell's disabled foreground color be Grayed Text.
			//
			flag = AppearancePropFlags.ForeColorDisabled;
			if ( ( requestedProps & flag ) == flag && !appData.HasPropertyBeenSet( flag ) )
			{
				appData.ForeColorDisabled = SystemColors.GrayText;
				requestedProps &= ~flag;
			}

			// Numeric columns without a value list are right aligned.
			flag = AppearancePropFlags.TextHAlign;
			// The types checked are decimal, double, Single, Int16, Int32, Int64 and SByte, and
			// only when the column has no ValueList; any other type, or any column with a value
			// list, stays left-aligned.
			if ( ( requestedProps & flag ) == flag && !appData.HasPropertyBeenSet( flag ) )
			{
				HAlign halign = HAlign.Left;
				Type type = dataColumn.DataType;
				
				if ( dataColumn.ValueList == null && 
				    ( type == typeof( decimal ) || 
				      type == typeof( double ) ||  
				      type == typeof( Int16 ) || 
				      type == typeof( Int32 ) || 
				      type == typeof( Int64 ) || 
				      type == typeof( Single ) || 
				      type == typeof( SByte ) ) )
					halign = HAlign.Right;
				
				appData.TextHAlign = halign;
				requestedProps &= ~flag;
			}
	
			flag = AppearancePropFlags.TextVAlign;
			if ( ( requestedProps & flag ) == flag && !appData.HasPropertyBeenSet( flag ) )
			{
				// Wrapped text is top-aligned and single-line text is vertically centered; this
				// reads the resolved CellWrapText chain.
				appData.TextVAlign = !CellWrapText ? VAlign.Middle : VAlign.Top;
				requestedProps &= ~flag;
			}

			flag = AppearancePropFlags.ImageHAlign;
			if ( ( requestedProps & flag ) == flag && !appData.HasPropertyBeenSet( flag ) )
			{
				appData.ImageHAlign = HAlign.Left;
				requestedProps &= ~flag;
			}

			flag = AppearancePropFlags.ImageVAlign;
			if ( ( requestedProps & flag ) == flag && !appData.HasPropertyBeenSet( flag ) )
			{
				appData.ImageVAlign = VAlign.Middle;
				requestedProps &= ~flag;
			}

			flag = AppearancePropFlags.TextTrimming;
			if ( ( requestedProps & flag ) == flag && !appData.HasPropertyBeenSet( flag ) )
			{
				appData.TextTrimming =
					defaultTextTrimming;

				requestedProps &= ~flag;
			}

			// Resolve the cursor. In edit mode, we don't need to resolve it.
			//
			if ( ! isInEditMode )
			{
				// Outside edit mode an unset cursor is resolved to null and marked done; in edit
				// mode the Cursor flag is left requested for later code.
				flag = AppearancePropFlags.Cursor;
				if ( ( requestedProps & flag ) == flag && !appData.HasPropertyBeenSet( flag ) )
				{
					appData.Cursor = null;
					requestedProps &= ~flag;
				}
			}
		}

		internal void ResolveColumnHeaderAppearance(
			ref AppearanceData appData, ref AppearancePropFlags requestedProps  )
		{
			// Always includes the ultimate defaults.
			this.ResolveColumnHeaderAppearance( ref appData, ref requestedProps, true );
		}

		/// <summary>
		/// The TreeColumnHeader role in the Normal state goes before and/or after, as the order
		/// info says, with the column, set and settings header appearances between them when
		/// control info is used. Passing false leaves unset properties requested instead of
		/// applying the defaults.
		/// </summary>
		internal void ResolveColumnHeaderAppearance(
			ref AppearanceData appData, ref AppearancePropFlags requestedProps,
			bool resolveUltimateDefaults )
		{
			UltraTree ultraTree = this.Control;
			UltraTreeRole role = null != ultraTree ? ultraTree.ComponentRole as UltraTreeRole : null;
			ResolutionOrderInfo orderInfo = null != role ? role.GetResolutionOrderInfo( ) : new ResolutionOrderInfo( ResolutionOrder.StyleThenControl );

			UIRole treeColumnHeaderRole = null != role ? role.GetRole( UltraTreeRoleInfo.ToInteger( UltraTreeApplicationStylingRole.TreeColumnHeader ) ) : null;

			RoleState roleState = RoleState.Normal;
			// Resolve the appearance of the Header.
			//
			if ( orderInfo.UseStyleBefore )
				ApplicationStylingUtilities.ResolveAppearance( treeColumnHeaderRole, roleState, ref appData, ref requestedProps );

			if ( orderInfo.UseControlInfo )
			{
				UltraTreeNodeColumn dataColumn = this.column;

				// Now merge in the column appearance.
				// 
				if ( dataColumn.HasHeaderAppearance
					&& dataColumn.HeaderAppearance.HavePropertiesBeenSet( requestedProps ) )
				{
					dataColumn.HeaderAppearance.MergeData( ref appData, ref requestedProps );
				}

				// Now merge in the set appearance.
				// 
				UltraTreeColumnSet colSet = dataColumn.ColumnSet;
				if ( null != colSet
					&& colSet.HasColumnHeaderAppearance
					&& colSet.ColumnHeaderAppearance.HavePropertiesBeenSet( requestedProps ) )
				{
					colSet.ColumnHeaderAppearance.MergeData( ref appData, ref requestedProps );
				}

				// Resolve the settings appearance.
				// 
				UltraTreeColumnSettings colSettings = this.ColumnSettings;
				if ( null != colSettings
					&& colSettings.HasColumnHeaderAppearance
					&& colSettings.ColumnHeaderAppearance.HavePropertiesBeenSet( requestedProps ) )
				{
					colSettings.ColumnHeaderAppearance.MergeData( ref appData, ref requestedProps );
				}
			}

			if ( orderInfo.UseStyleAfter )
				ApplicationStylingUtilities.ResolveAppearance( treeColumnHeaderRole, roleState, ref appData, ref requestedProps );

			// Resolve default settings.
			//
			if ( resolveUltimateDefaults )
				this.ResolveColumnHeaderAppearanceUltimateDefaults( ref appData, ref requestedProps );
		}

		/// <summary>
		/// Reads the HeaderStyle property, which repeats the role lookup. Under high contrast the
		/// back color is always Control; otherwise XPThemed headers get ControlLightLight and other
		/// styles defaultColumnHeaderBackColor. Only XPThemed also receives BackColor2 and a
		/// gradient style.
		/// </summary>
		internal void ResolveColumnHeaderAppearanceUltimateDefaults(
			ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
            // When HeaderStyle is windows XP, then default backcolor to control backcolor instead
            // of window backcolor if SystemInformation.HighContrast is false.
            //
            bool isXPStyle = HeaderStyle.XPThemed == this.HeaderStyle;

            AppearancePropFlags flag = (AppearancePropFlags)0;

            // Header
            //
            flag = AppearancePropFlags.BackColor;
            if ((requestedProps & flag) == flag
            && !appData.HasPropertyBeenSet(flag))
            {
                if (Utilities.IsHighContrast)
                    appData.BackColor = SystemColors.Control;
                else
                {
                    appData.BackColor = isXPStyle ? SystemColors.ControlLightLight : defaultColumnHeaderBackColor;
                }

                requestedProps &= ~flag;
            }

            // When HeaderStyle is windows XP, then default BackColor2 to Control.
            //
            if (isXPStyle)
            {
                flag = AppearancePropFlags.BackColor2;
                if ((requestedProps & flag) == flag
                && !appData.HasPropertyBeenSet(flag))
                {
                    appData.BackColor2 = SystemColors.Control;
                    requestedProps &= ~flag;
                }
            }

            // Default back gradient style to a vertical gradient.
            //
            if (isXPStyle)
            {
                flag = AppearancePropFlags.BackGradientStyle;
                if ((requestedProps & flag) == flag
                && !appData.HasPropertyBeenSet(flag))
                {
                    // High contrast turns off the XPThemed vertical gradient and leaves a flat
                    // fill.
                    appData.BackGradientStyle = Utilities.IsHighContrast ? GradientStyle.None : GradientStyle.Vertical;
                    requestedProps &= ~flag;
                }
            }

			flag = AppearancePropFlags.ForeColor;
			if ( ( requestedProps & flag ) == flag && !appData.HasPropertyBeenSet( flag ) )
			{
				appData.ForeColor = defaultColumnHeaderForeColor;
				requestedProps &= ~flag;
			}

			flag = AppearancePropFlags.TextHAlign;
			if ( ( requestedProps & flag ) == flag && !appData.HasPropertyBeenSet( flag ) )
			{
				appData.TextHAlign = defaultColumnHeaderTextHAlign;
				requestedProps &= ~flag;
			}

			flag = AppearancePropFlags.TextVAlign;
			if ( ( requestedProps & flag ) == flag && !appData.HasPropertyBeenSet( flag ) )
			{
				appData.TextVAlign = defaultColumnHeaderTextVAlign;
				requestedProps &= ~flag;
			}

			flag = AppearancePropFlags.ImageHAlign;
			if ( ( requestedProps & flag ) == flag && !appData.HasPropertyBeenSet( flag ) )
			{
				appData.ImageHAlign = defaultImageHAlign;
				requestedProps &= ~flag;
			}

			flag = AppearancePropFlags.ImageVAlign;
			if ( ( requestedProps & flag ) == flag && !appData.HasPropertyBeenSet( flag ) )
			{
				appData.ImageVAlign = defaultImageVAlign;
				requestedProps &= ~flag;
			}

			flag = AppearancePropFlags.TextTrimming;
			if ( ( requestedProps & flag ) == flag && !appData.HasPropertyBeenSet( flag ) )
			{
				appData.TextTrimming = defaultTextTrimming;
				requestedProps &= ~flag;
			}
		}

		#endregion // ResolveAppearance

		#region GetEditor

		/// <summary>
		/// The cell's Editor comes first, then the cell's EditorComponent as
		/// IProvidesEmbeddableEditor, then the column-level Editor chain. A cell that has an
		/// EditorComponent returns from that branch and never falls back to the column editor.
		/// </summary>
		internal EmbeddableEditorBase GetEditor( UltraTreeNodeCell cell )
		{
			if ( null != cell )
			{
				if ( null != cell.Editor )
					return cell.Editor;

				if ( null != cell.EditorComponent )
				{
					IProvidesEmbeddableEditor editorComponent = cell.EditorComponent as IProvidesEmbeddableEditor;
					return editorComponent.Editor;
				}
			}

			return this.Editor;
		}

		#endregion // GetEditor

		#region CanCellEnterEditMode

		/// <summary>
		/// A null node can't edit. With a cell for this column, the cell's editor must accept the
		/// column DataType, and a non-Default cell AllowEdit decides outright. Without a cell, the
		/// column editor is checked instead. Then a non-Default node AllowCellEdit decides, and
		/// finally the column chain, whose ActivateOnly fallback means false.
		/// </summary>
		internal bool CanCellEnterEditMode( UltraTreeNode node )
		{
			if ( null == node )
				return false;

			EmbeddableEditorBase editor = null;

			if ( node.HasCells && node.Cells.HasCell( this.column ) )
			{
				editor = this.GetEditor( node.Cells[this.column] );

				// Check in editor
				//
				if ( null != editor && ! editor.CanEditType( this.column.DataType ) )
					return false;

				// Full and ReadOnly both allow entering edit mode; IsCellReadOnly is what tells
				// them apart. Any other explicit cell value returns false without looking at the
				// node.
				if ( AllowCellEdit.Default != node.Cells[this.column].AllowEdit )
				{
					if (	node.Cells[ this.column ].AllowEdit == AllowCellEdit.Full ||
							node.Cells[ this.column ].AllowEdit == AllowCellEdit.ReadOnly )
					{
						return true;
					}
					return false;
				}
			}
			else
			{
				// Check in editor
				//
				editor = this.Editor;
				if ( null != editor && ! editor.CanEditType( this.column.DataType ) )
					return false;
			}

			if ( AllowCellEdit.Default != node.AllowCellEdit )
			{
				if (	node.AllowCellEdit == AllowCellEdit.Full ||
						node.AllowCellEdit == AllowCellEdit.ReadOnly )
				{
					return true;
				}
				return false;
			}

			// Example: cell and node Default, column and set Default, settings Full gives true;
			// all Default resolves to ActivateOnly and gives false.
			AllowCellEdit a = AllowCellEdit;
			if ( AllowCellEdit.Full == a || AllowCellEdit.ReadOnly == a )
				return true;

			return false;
		}

		#endregion // CanCellEnterEditMode

		#region IsCellReadOnly

		/// <summary>
		/// Cell first, then node, then the column chain, and each explicit level decides outright.
		/// A bound DataColumn's ReadOnly flag is checked only when the node and the column's own
		/// AllowCellEdit are both Default.
		/// </summary>
		internal bool IsCellReadOnly( UltraTreeNode node )
		{
			if ( null == node )
				return false;


			if ( node.HasCells && node.Cells.HasCell( this.column ) )
			{
				if ( AllowCellEdit.Default != node.Cells[this.column].AllowEdit )
				{
					if (node.Cells[ this.column ].AllowEdit == AllowCellEdit.ReadOnly )
					{
						return true;
					}
					return false;
				}
			}

			// Process node's AllowCellEdit setting as well.
			//
			if ( AllowCellEdit.Default != node.AllowCellEdit )
			{
				if ( AllowCellEdit.ReadOnly == node.AllowCellEdit )
				{
					return true;
				}
				return false;
			}
			else if ( AllowCellEdit.Default == this.column.AllowCellEdit )
			{
				// Check for data column's read-only property.
				// 
				System.Data.DataColumn dataColumn = this.column.GetDataColumn( node );
				// An explicit column AllowCellEdit skips this check; for example, column Full on a
				// read-only DataColumn returns false.
				if ( null != dataColumn && dataColumn.ReadOnly )
					return true;
			}
			
			AllowCellEdit a = AllowCellEdit;
			if ( AllowCellEdit.ReadOnly == a )
				return true;

			return false;
		}

		#endregion // IsCellReadOnly

		#region IsCellEnabled/CanActivateCell

		/// <summary>
		/// Returns true or false to indicate whether the column can be clicked on
		/// by the user and set as the active column.
		/// </summary>
		internal bool IsCellEnabled( UltraTreeNode node )
		{
			// A disabled control, a null node or a node whose EnabledResolved is false makes the
			// cell not enabled before any AllowCellEdit value is read.
			UltraTree ultraTree = column.Control;
			if ( null != ultraTree && !ultraTree.Enabled )
				return false;

			if ( null == node || ! node.EnabledResolved )
				return false;


			// Check if the column is available for the node. This will return null column for 
			// cases where the column set used for expanded area doesn't contain a column in
			// which case the row should not be enterable. This is only done when the view
			// style is outlook express.
			//
			if ( null != ultraTree && ultraTree.IsViewStyleOutlookExpress )
			{
				UltraTreeNodeColumn dataColumn = node.GetDataColumnFromDisplayColumn( this.column, true );
				if ( null == dataColumn )
					return false;
			}

			// Cell, then node, then the column chain; at each explicit level only Disabled
			// disables, so ReadOnly and ActivateOnly cells can still be activated.
			if ( node.HasCells && node.Cells.HasCell( this.column ) )
			{
				if ( AllowCellEdit.Default != node.Cells[this.column].AllowEdit )
				{
					if( node.Cells[ this.column ].AllowEdit == AllowCellEdit.Disabled )
					{
						return false;
					}
					return true;
				}
			}

			// Process node's AllowCellEdit setting as well.
			//
			if ( AllowCellEdit.Default != node.AllowCellEdit )
			{
				if ( AllowCellEdit.Disabled == node.AllowCellEdit )
				{
					return false;
				}
				return true;
			}

			// The column chain falls back to ActivateOnly, so with nothing set anywhere the cell
			// is enabled.
			AllowCellEdit a = AllowCellEdit;

			if( AllowCellEdit.Disabled == a )
				return false;

			return true;
		}

		/// <summary>
		/// Returns true or false to indicate whether the column can be clicked on
		/// by the user and set as the active column.
		/// </summary>
		internal bool CanActivateCell( UltraTreeNode node )
		{
			// Gives the same answer as IsCellEnabled; activation adds no rule of its own.
			return this.IsCellEnabled( node );
		}
		#endregion // IsCellEnabled/CanActivateCell

		#endregion // Methods
	}
}
