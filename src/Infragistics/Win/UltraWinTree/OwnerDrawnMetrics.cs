using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinTree;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinTree
{
	#region ColumnMetrics

	/// <summary>
	/// Per-column holder that creates its header and cell metrics on first use.
	/// </summary>
	internal class ColumnMetrics
	{
		#region Private members

		private UltraTreeNodeColumn column;

		private HeaderMetrics headerMetrics;
		private CellMetrics cellMetrics;

		#endregion Private members

		#region Constructor

		/// <summary>
		/// Initializes new instance of the <see cref="ColumnMetrics"/> class.
		/// </summary>
		/// <param name="column"></param>
		internal ColumnMetrics(UltraTreeNodeColumn column)
		{
			this.column = column;
		}

		#endregion Constructor

		#region HeaderMetrics

		internal HeaderMetrics HeaderMetrics
		{
			get
			{
				if (this.headerMetrics == null)
				{
					this.headerMetrics = new HeaderMetrics(this.column);
				}

				return this.headerMetrics;
			}
		}

		#endregion HeaderMetrics

		#region CellMetrics

		internal CellMetrics CellMetrics
		{
			get
			{
				if (this.cellMetrics == null) {
					this.cellMetrics = new CellMetrics(this.column);
				}

				return this.cellMetrics;
			}
		}

		#endregion CellMetrics

		#region MeasureString

		/// <summary>
		/// Measures text in the appearance's font, or in the tree's font when the appearance has
		/// none. Used by both header and cell metrics.
		/// </summary>
		internal System.Drawing.Size MeasureString(string text, ref AppearanceData appData, int constrainingWidth, bool wrapText)
		{
			UltraTree tree = this.column.Control;

			Font fontNeedingDispose = null;

			Graphics cachedGraphics = TreeUtils.GetCachedGraphics(tree);

			// get the font
			Font font = tree.Font;

			// if the appearance has font data, create the font - we do this for performance
			//
			if (appData.HasFontData)
			{
				// CreateFont may return null, in which case the tree's font is used and nothing is
				// disposed.
				fontNeedingDispose = appData.CreateFont(font);

				// if we created a font, use it (we'll dispose it later)
				//
				if (fontNeedingDispose != null)
					font = fontNeedingDispose;
			}

			SizeF size = SizeF.Empty;
			// A zero width means no constraint, and with wrapping off the width is ignored, so
			// both cases measure the text on a single line.
			if ( ! wrapText || constrainingWidth == 0 )
				size = DrawUtility.MeasureString( cachedGraphics, text, font, DrawUtility.GetGdiDrawStringFlags( tree ) );
			else
				size = DrawUtility.MeasureString( cachedGraphics, text, font, constrainingWidth, DrawUtility.GetGdiDrawStringFlags( tree ) );

			// dispose the new font if we created one
			//
			if (fontNeedingDispose != null)
				fontNeedingDispose.Dispose();

			// The cached graphics must be released after every measurement.
			TreeUtils.ReleaseCachedGraphics(tree, cachedGraphics);

			// Rounds up so fractional measurements never clip text; 12.2 by 15.6 becomes 13 by 16.
			return new Size((int)Math.Ceiling(size.Width), (int)Math.Ceiling(size.Height));
		}

		#endregion MeasureString
	}

	#endregion ColumnMetrics

	#region HeaderMetrics

	internal class HeaderMetrics
	{
		#region Private members
		
		private UltraTreeNodeColumn column;
		private Size cachedDefaultHeaderSize = ColumnSettingsUltimateDefaults.ColumnHeaderImageSize;
		private int metricsVersion = -1;
		
		#endregion Private members

		#region Constructor

		/// <summary>
		/// Initializes new instance of the <see cref="HeaderMetrics"/> class.
		/// </summary>
		/// <param name="column"></param>
		internal HeaderMetrics(UltraTreeNodeColumn column)
		{
			this.column = column;
		}

		#endregion Constructor

		#region DefaultHeaderSize

		internal Size DefaultHeaderSize
		{
			get
			{
				int ctrlVersion = this.column.Control != null ?
					this.column.Control.MetricsVersion : -1;

				// The cache is keyed on the control's MetricsVersion, and -1 stands for no
				// control. While both sides are -1, the stored size is returned unchanged.
				if (this.metricsVersion != ctrlVersion)
				{
                    this.metricsVersion = ctrlVersion;
					// A constraining width of 0 means unconstrained, so the default is the
					// header's natural size.
					this.cachedDefaultHeaderSize = this.GetHeaderSize(0);
				}
				return this.cachedDefaultHeaderSize;
			}
		}

		#endregion DefaultHeaderSize

		#region GetHeaderSize

		/// <summary>
		/// Gets the header height given a constraining width.
		/// </summary>
		/// <param name="constrainingWidth"></param>
		/// <returns></returns>
		internal Size GetHeaderSize(int constrainingWidth)
		{
			Size headerSize = Size.Empty;

			// Account for all the text padding on both sides.
			//
			Size textPadding = this.TextPadding;
			// Padding applies on both sides, so the default 2 by 2 adds 4 to each dimension.
			textPadding.Width *= 2;
			textPadding.Height *= 2;

			AppearanceData headerAppearanceData = new AppearanceData();
			// Only image, alignment and position are resolved here, which is all the layout needs.
			AppearancePropFlags headerFlags = AppearancePropFlags.Image | AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign;
			this.column.SettingsResolved.ResolveColumnHeaderAppearance(ref headerAppearanceData, ref headerFlags);

			UltraTree tree = this.column.Control;
			Image headerImage = headerAppearanceData.GetImage(tree != null ? tree.ImageList : null);
			// The size comes from the column settings, not from the image itself, and it is used
			// only when an image actually resolves.
			Size headerImageSize = headerImage != null ? this.column.SettingsResolved.ColumnHeaderImageSize : Size.Empty;

			// The image stacks with the text only when it is centered horizontally and pinned to
			// the top or bottom. Other alignments, such as centered both ways, add nothing to the
			// size.
			bool imageIsAboveText =
				!headerImageSize.IsEmpty &&
				headerAppearanceData.ImageHAlign == HAlign.Center &&
				(headerAppearanceData.ImageVAlign == VAlign.Top ||
				    headerAppearanceData.ImageVAlign == VAlign.Bottom);

			bool imageIsBesideText = !headerImageSize.IsEmpty && (
                headerAppearanceData.ImageHAlign == HAlign.Left ||
                headerAppearanceData.ImageHAlign == HAlign.Right );

			// Add the sort indicator
			Size sortIndicatorBounds = Size.Empty;
			if (this.column.SettingsResolved.AllowSorting)
			{
				Size sortIndicatorSize = this.SortIndicatorSize;
				Size sortIndicatorPadding = this.SortIndicatorPadding;

				// At 96 DPI this is 8 by 7 plus 3 on each side, giving 14 by 13.
				sortIndicatorBounds = new Size(
					sortIndicatorSize.Width + sortIndicatorPadding.Width * 2,
					sortIndicatorSize.Height + sortIndicatorPadding.Height * 2);
			}

			// Since the style is basically constant - get the border widths based on the styles.
			//
			Size headerBorderSize = Size.Empty;
			// Themed styles take their borders from button drawing, and every other style uses the
			// column header border style.
			if ( this.column.SettingsResolved.HeaderStyle == HeaderStyle.XPThemed )
			{
                // The XP header style uses button drawing with all sides drawn.
				UIElementBorderWidths buttonBorders = DrawUtility.CalculateButtonBorderWidths(
                    UIElementButtonStyle.ButtonSoft, UIElementButtonState.Normal, Border3DSide.All, null, true );
				headerBorderSize.Width = buttonBorders.Left + buttonBorders.Right;
				headerBorderSize.Height = buttonBorders.Top + buttonBorders.Bottom;
			}
			else if ( this.column.SettingsResolved.HeaderStyle == HeaderStyle.WindowsVista )
			{
                // The Vista header style uses button drawing with all sides drawn.
				UIElementBorderWidths buttonBorders = DrawUtility.CalculateButtonBorderWidths(
					UIElementButtonStyle.VistaSoft4, UIElementButtonState.Normal, Border3DSide.All, null, true);
				headerBorderSize.Width = buttonBorders.Left + buttonBorders.Right;
				headerBorderSize.Height = buttonBorders.Top + buttonBorders.Bottom;
			}
			else
			{
                // Calculate the header size by the border widths
                UIElementBorderStyle columnHeaderBorderStyle = this.column.SettingsResolved.BorderStyleColumnHeader;

                // Get the UIElementBorderWidths using the border style.
                UIElementBorderWidths headerBorderWidths = DrawUtility.CalculateBorderWidths( columnHeaderBorderStyle );

				headerBorderSize.Width = headerBorderWidths.Left + headerBorderWidths.Right;
				headerBorderSize.Height = headerBorderWidths.Top + headerBorderWidths.Bottom;
			}

			// Determine the width before trying to calculate the text width.
			// The text needs it for an accurate calculation.
			headerSize.Width += imageIsBesideText ? headerImageSize.Width : 0;
			headerSize.Width += sortIndicatorBounds.Width;
			headerSize.Width += textPadding.Width;
			headerSize.Width += headerBorderSize.Width;
			// Whatever remains of the constraint after image, sort indicator, padding and borders
			// goes to the text. For example, 100 minus 30 of chrome leaves 70. If the chrome is
			// wider than the constraint, the result clamps to 0, which means the text is measured
			// unconstrained.
			int headerTextConstrainingWidth = constrainingWidth > 0 ? Math.Max(0, constrainingWidth - headerSize.Width) : 0;

			Size textSize = this.GetHeaderTextSize(
                headerTextConstrainingWidth );

			headerSize.Height += textPadding.Height;
			headerSize.Height += headerBorderSize.Height;
			
			if (imageIsAboveText)
			{
				// Add the image height to the height.
				headerSize.Height += headerImageSize.Height;
			}
			else if (imageIsBesideText)
			{
				// Preferred Height should be set to the taller of the image and text.
				// Determine here which one is taller.
				headerSize.Height += Math.Max(0, headerImageSize.Height - textSize.Height);
			}

			// Add the text width to the width of the other calculated objects
			// unless a constraining width was specified.
			headerSize.Width = constrainingWidth > 0 ? constrainingWidth : textSize.Width + headerSize.Width;
			// Height should just be the max height of the images and text.
			headerSize.Height = textSize.Height + headerSize.Height;

			// Make sure that the header is big enough for touch mode. Some fonts
			// are bigger than others, and even if we set the constrained width
			// and it auto-sizes, it doesn't account for the touch mode mimimum.
			headerSize = this.AdjustForTouchMode(headerSize);

			// Return the returned size.
			return headerSize;
		}

		#endregion GetHeaderSize

		#region TextPadding

		private static readonly Size textPadding = new Size(2, 2);

		/// <summary>
		/// Padding around the text area of the header.
		/// </summary>
		internal Size TextPadding
		{
			get
			{
				// If it is a header with a XP style, the top and bottom text padding
				// has no padding because the header height is already calculated 
				// by default values.
				// The result height would be the same with any padding at the top or bottom of the text.
				bool headerIsXPThemed = this.column.SettingsResolved.HeaderStyle == HeaderStyle.XPThemed;

				if ( headerIsXPThemed )
				{
					// The XP themed style gets a fixed 1 by 1 padding that is not DPI scaled,
					// unlike the other styles.
					return new Size( 1, 1 );
				}

				// We cannot cache this because it is relative the the control, which can move between DPI levels.
				UltraTree tree = this.column.Control;
				return DpiUtilities.ConvertToScaledDpi( tree, textPadding );
			}
		}
		#endregion TextPadding

		#region ImagePadding

		private static readonly Size imagePadding = new Size(2, 2);

		/// <summary>
		/// Padding around the image area of the header.
		/// </summary>
		internal Size ImagePadding
		{
			get
			{
				// We cannot cache this because it is relative the the control, which can move between DPI levels.
				UltraTree tree = this.column.Control;
				return DpiUtilities.ConvertToScaledDpi( tree, imagePadding );
			}
		}

		#endregion ImagePadding

		#region SortIndicatorSize
		
		internal static readonly Size sortIndicatorSize = new Size( 8, 7 );

		internal Size SortIndicatorSize
		{
			get
			{
				// We cannot cache this because it is relative the the control, which can move between DPI levels.
				UltraTree tree = this.column.Control;
				return DpiUtilities.ConvertToScaledDpi( tree, sortIndicatorSize );
			}
		}

		#endregion SortIndicatorSize

		#region SortIndicatorPadding
		
		internal static readonly Size sortIndicatorPadding = new Size( 3, 3 );

		internal Size SortIndicatorPadding
		{
			get
			{
				// We cannot cache this because it is relative the the control, which can move between DPI levels.
				UltraTree tree = this.column.Control;
				return DpiUtilities.ConvertToScaledDpi( tree, sortIndicatorPadding );
			}
		}

		#endregion SortIndicatorPadding

		#region AdjustForTouchMode

		private Size AdjustForTouchMode(Size size)
		{
			if (null != this.column)
			{
				UltraTreeColumnSet columnSet = this.column.ColumnSet;

				if (null != columnSet)
				{
					UltraTree tree = columnSet.Control;

					if (null != tree)
						return tree.AdjustForTouchMode(size);
				}
			}

			return size;
		}
		#endregion AdjustForTouchMode

		#region GetHeaderTextSize

		internal Size GetHeaderTextSize(
			int constrainingWidth)
		{
			// Without a control there is nothing to measure against, so the text contributes no
			// size.
			if ( null == this.column.Control )
			{
				return Size.Empty;
			}
				
			string textString = this.column.SettingsResolved.Text;
			// Empty header text is replaced with a sample string so an untitled header still gets
			// one line of text height.
			textString = textString.Length > 0 ? textString : "Wj";
			Size textSize = this.MeasureString(textString, constrainingWidth);

			return textSize;
		}
		#endregion GetHeaderTextSize

		#region GetMinimumColumnWidth

		public static int GetMinimumColumnWidth(
			Control control)
		{
			// 10 pixels at 96 DPI, scaled to the control's DPI.
			return DpiUtilities.ConvertToScaledDpi( control, minimumColumnWidth );
		}

		#endregion GetMinimumColumnWidth

		#region MinimumColumnWidth
		private static readonly int minimumColumnWidth = 10;
		#endregion MinimumColumnWidth

		#region MeasureString
		private Size MeasureString(string text, int constrainingWidth)
		{
			// need to get the wrap setting from the header appearance...
			AppearanceData appData = new AppearanceData();
			// Only font data is needed for measuring, and the wrap setting comes separately from
			// HeaderWrapText.
			AppearancePropFlags flags = 
				AppearancePropFlags.FontData | 
				AppearancePropFlags.BackGradientStyle;

			this.column.SettingsResolved.ResolveColumnHeaderAppearance(ref appData, ref flags );

			bool wrapText = this.column.SettingsResolved.HeaderWrapText;

			// Header and cell text share the column's MeasureString, so both follow the same font
			// and rounding rules.
			return this.column.Metrics.MeasureString( text, ref appData, constrainingWidth, wrapText );
		}
		#endregion MeasureString

		#region DirtyHeaderTextSize

		internal void DirtyHeaderTextSize()
		{
			// Setting the version to -1 forces a recompute on the next read whenever the control
			// reports a different version.
			this.cachedDefaultHeaderSize = new Size(-1, -1);
			this.metricsVersion = -1;
		}

		#endregion DirtyHeaderTextSize
	}
	#endregion HeaderMetrics

	#region CellMetrics

	internal class CellMetrics
	{
		#region Private Variables

		private UltraTreeNodeColumn column				= null;
		private int cachedDefaultCellHeight				= 0;
		private int metricsVersion						= -1;

		#endregion Private Variables

		#region Constructor

		/// <summary>
		/// Initializes new instance of the <see cref="CellMetrics"/> class.
		/// </summary>
		/// <param name="column"></param>
		internal CellMetrics(UltraTreeNodeColumn column)
		{
			this.column = column;
		}

		#endregion Constructor

		#region CellTextHeight

		internal int CellTextHeight
		{
			get
			{
				int ctrlVersion = this.column.Control != null ? 
					this.column.Control.MetricsVersion : -1;

				// Recomputed only when the control's MetricsVersion changes. The height is text
				// plus top and bottom padding plus top and bottom borders. For example, 15 + 2 + 2
				// gives 19 before the touch adjustment.
				if (this.metricsVersion != ctrlVersion)
				{
					this.metricsVersion = ctrlVersion;

					AppearanceData appdata = new AppearanceData();
					AppearancePropFlags flags = 
						AppearancePropFlags.FontData | 
						AppearancePropFlags.BackGradientStyle;

					// Resolve the appdata
					this.column.SettingsResolved.ResolveCellAppearance(ref appdata, ref flags);

					// A fixed sample string is measured, so the height depends on the font and not
					// on any cell's content.
					string testString = "Wj";

					// Get the size of the string using the appearance.
					Size textSize = this.column.Metrics.MeasureString(testString, ref appdata, 0, false );
					
					// Get the height of the column
					int height = textSize.Height;

					// Cell padding is used as is, without DPI scaling, unlike the header paddings.
					Size textPadding = CellMetrics.textPadding;
					height += textPadding.Height * 2;

					UIElementBorderStyle borderStyle = this.column.SettingsResolved.BorderStyleCell;
					UIElementBorderWidths borders = DrawUtility.CalculateBorderWidths(borderStyle);

					height += borders.Top + borders.Bottom;

					// Make sure that the row is as big enough for touch mode. Some fonts
					// are bigger than others, and even if we set the constrained width
					// and it auto-sizes, it doesn't account for the touch mode mimimum.
					height = this.AdjustForTouchMode(height);

					this.cachedDefaultCellHeight = height;
				}

				return this.cachedDefaultCellHeight;
			}
		}

		#endregion CellTextHeight

		#region AdjustForTouchMode

		private int AdjustForTouchMode(int height)
		{
			if (null == this.column)
				return height;

			UltraTreeColumnSet columnSet = this.column.ColumnSet;

			if (null == columnSet)
				return height;

			UltraTree tree = columnSet.Control;

			if (null == tree)
				return height;

			return tree.AdjustForTouchMode(height);
		}

		#endregion AdjustForTouchMode

		#region ImagePadding

		internal static readonly Size imagePadding = new Size(1, 1);

		#endregion ImagePadding

		#region TextPadding
		internal static readonly Size textPadding = new Size(1, 1);

		#endregion TextPadding

	}
	#endregion CellMetrics
}
