using System;
using System.Drawing;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Shared.Serialization;
using System.Drawing.Drawing2D;
using Infragistics.Win.DrawFilters;
using Infragistics.Win.UltraWinTree;
using System.Windows.Forms;
using RectangleF = System.Drawing.RectangleF;
using Point = System.Drawing.Point;
using PointF = System.Drawing.PointF;
using Color = System.Drawing.Color;
using Size = System.Drawing.Size;
using SizeF = System.Drawing.SizeF;
using Rectangle = System.Drawing.Rectangle;

namespace Infragistics.Win
{
	/// <summary>
	/// Helper class used for drawing on images in a user interface element
	/// </summary>
	internal static class ScaledImageDrawingHelper
	{
		private static readonly System.Drawing.Size DEFAULT_UNSCALED_EXPLORERBAR_EXPANSION_INDICATOR_ARROWSIZE = new System.Drawing.Size(5, 4 );
		private static readonly System.Drawing.Size DEFAULT_UNSCALED_EXPLORERBAR_EXPANSION_INDICATOR_IMAGESIZE = new System.Drawing.Size(7, 10);

		public static System.Drawing.Image DrawExplorerBarExpandionIndicator(System.Windows.Forms.Control control)
		{
			Size arrowSize = DpiUtilities.ConvertToScaledDpi(control, DEFAULT_UNSCALED_EXPLORERBAR_EXPANSION_INDICATOR_ARROWSIZE);
			Size imageSize = DpiUtilities.ConvertToScaledDpi(control, DEFAULT_UNSCALED_EXPLORERBAR_EXPANSION_INDICATOR_IMAGESIZE);

			Color backColor = Color.FromArgb(192, 192, 192);
			Color arrowColor = Color.Black;

			while (arrowSize.Width % 2 == 0)
				arrowSize.Width--;

			// Top arrow points
			var topArrowArrowPoints = GetExplorerBarExpansionIndicatorArrowPoints(arrowSize);

			// Bottom arrow points
			var bottomArrowArrowPoints = GetExplorerBarExpansionIndicatorArrowPoints(arrowSize);
			var bottomOffset = new Point(0, arrowSize.Height);
			ScaledDrawingUtils.OffsetPoints(bottomArrowArrowPoints, ref bottomOffset);

			// Setting up the points to be centered in the indicator bitmap
			// To do this:
			// 1. Find the size of the combined arrows			
			var combinedWidth = arrowSize.Width;
			var combinedHeight = arrowSize.Height * 2;
			// 2. Find the mid distance between the image size and the combined indicator size
			var offsetForCenter = new Point((imageSize.Width - combinedWidth) / 2, (imageSize.Height - combinedHeight) / 2);
			// 3. Offset both arrows by the center amount.
			ScaledDrawingUtils.OffsetPoints(topArrowArrowPoints, ref offsetForCenter);
			ScaledDrawingUtils.OffsetPoints(bottomArrowArrowPoints, ref offsetForCenter);

			Bitmap image = new Bitmap(imageSize.Width, imageSize.Height);
			using (Graphics g = Graphics.FromImage(image))
			using (Pen pen = new Pen(arrowColor))
			using (Brush brush = new SolidBrush(arrowColor))
			{
				g.Clear(backColor);

				g.DrawPolygon(pen, topArrowArrowPoints);
				g.FillPolygon(brush, topArrowArrowPoints);

				g.DrawPolygon(pen, bottomArrowArrowPoints);
				g.FillPolygon(brush, bottomArrowArrowPoints);
			}

			return image;
		}

		public static void DrawSortIndicator(ref UIElementDrawParams drawParams, bool ascending, Rectangle imageRect, Color color)
		{
			var left = imageRect.Left;
			var right = imageRect.Right - 1;
			var top = imageRect.Top;
			var bottom = imageRect.Bottom - 1;

			// Get the rectangle width.  If we want to draw a nice looking triangle we
			// need to remove one pixel if we have an odd numbered width.
			// Also since we are removing one pixel, then move the left over by one.
			var width = imageRect.Width;
			if (width % 2 == 0)
			{
				width--;						
				left++;
			}
			var center = left + (width / 2);

			Point[] points;
			if (ascending)
			{
				points = new Point[]	{ new Point(center, top),
										  new Point(right, bottom),
										  new Point(left, bottom)  };

			}
			else
			{
				points = new Point[]	{ new Point(left, top),
										  new Point(right, top),
										  new Point(center, bottom) };
			}

			drawParams.Graphics.DrawPolygon(drawParams.GetPen(DrawCache.PenType.Default, color), points);
		}

		#region explorer bar expansion indicator

		#region GetExplorerBarExpansionIndicatorArrowPoints
		private static Point[] GetExplorerBarExpansionIndicatorArrowPoints(Size arrowSize)
		{
			int left = 0;
			int top = 0;
			int width = arrowSize.Width;
			int height = arrowSize.Height;
			int right = width - 1;
			int bottom = height - 1;

			int halfWidth = arrowSize.Width / 2;
			int halfHeight = arrowSize.Height / 2;

			// For small sizes always make the middle point 2 pixels tall or greater.
			halfHeight = Math.Max(halfHeight, 2);

			float ratio = (float)1 / DEFAULT_UNSCALED_EXPLORERBAR_EXPANSION_INDICATOR_ARROWSIZE.Height;

			int verticalScaleAmount = (int)Math.Round(arrowSize.Height * ratio);
			verticalScaleAmount = Math.Max(verticalScaleAmount, 1);

			Point p1 = new Point(left, top);
			Point p2 = new Point(halfWidth, bottom - verticalScaleAmount);
			Point p3 = new Point(right, top);

			Point p4 = p1;
			Point p5 = p2;
			Point p6 = p3;
			Point offset = new Point(0, verticalScaleAmount);
			p4.Offset(offset);
			p5.Offset(offset);
			p6.Offset(offset);

			return new Point[] { p1, p4, p5, p6, p3, p2 };
		}
		#endregion // GetExplorerBarExpansionIndicatorArrowPoints

		#endregion // explorer bar expansion indicator
	}
}
