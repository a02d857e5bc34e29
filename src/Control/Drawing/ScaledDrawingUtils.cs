using System;
using System.Drawing.Drawing2D;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraImageEditor;
using RectangleF = System.Drawing.RectangleF;
using Point = System.Drawing.Point;
using PointF = System.Drawing.PointF;
using Color = System.Drawing.Color;
using Size = System.Drawing.Size;
using SizeF = System.Drawing.SizeF;
using Rectangle = System.Drawing.Rectangle;
using Bitmap = System.Drawing.Bitmap;
using Graphics = System.Drawing.Graphics;
using Brush = System.Drawing.Brush;
using GraphicsUnit = System.Drawing.GraphicsUnit;


namespace Infragistics.Win
{
	/// <summary>
	/// Utilities used for drawing in a scaled environment (different than default 96 dpi)
	/// </summary>
	internal static class ScaledDrawingUtils
	{
		#region constants

		internal const double RADIANS_PER_DEGREE = (Math.PI / 180);

		#endregion

		#region methods

		#region CalculateDistanceBetweenTwoPoints
		/// <summary>
		/// Get the distance between two points without creating an angle
		/// </summary>
		internal static double CalculateDistanceBetweenTwoPoints(Point p1, Point p2)
		{
			double distance = Math.Sqrt(Math.Pow(p1.X - p2.X, 2) + Math.Pow(p1.Y - p2.Y, 2)); 
			return distance;
		}
		#endregion
		#region CalculateLineYFromX
		/// <summary>
		/// Get the y point on a line at the specified x cordinate
		/// </summary>
		/// <param name="point1">first point on the line</param>
		/// <param name="point2">second point on the line</param>
		/// <param name="x">x coordinate to find the y point</param>
		internal static float CalculateLineYFromX(PointF point1, PointF point2, int x)
		{
			float slope = ScaledDrawingUtils.CalculateSlope(point1, point2);

			float y = ((x - point1.X) * slope) + point1.Y;

			return y;
		}
		#endregion
		#region CalculateLineXFromY
		/// <summary>
		/// Get the x point on a line at the specified y cordinate
		/// </summary>
		/// <param name="point1">first point on the line</param>
		/// <param name="point2">second point on the line</param>
		/// <param name="y">y coordinate to find the x point</param>
		internal static float CalculateLineXFromY(PointF point1, PointF point2, int y)
		{
			float slope = ScaledDrawingUtils.CalculateSlope(point1, point2);

			float x = ((y - point1.Y) / slope) + point1.X;

			return x;
		}
		#endregion
		#region CalculatePointOnLine
		/// <summary>
		/// Find the point on a line at the given percentage
		/// </summary>
		/// <param name="point1">first point on the line</param>
		/// <param name="point2">second point on the line</param>
		/// <param name="percentage">percentage of distance between the two points.
		/// for example to find the midpoint, use 0.5</param>
		internal static PointF CalculatePointOnLine(PointF point1, PointF point2, float percentage)
		{
			return new PointF(point1.X + ((point2.X - point1.X) * percentage),
							  point1.Y + ((point2.Y - point1.Y) * percentage));
		}
		#endregion
		#region CalculatePointOnLine
		/// <summary>
		/// Find the point on a line at the given angle from the specified point
		/// </summary>
		/// <param name="startingPoint">starting point on the line</param>
		/// <param name="angle">angle from the starting point</param>
		/// <param name="length">length of the line to calculate</param>
		internal static PointF CalculatePointOnLine(PointF startingPoint, double angle, float length)
		{
			PointF calculatedPoint = new PointF(startingPoint.X + (float)Math.Cos(angle) * length,
												startingPoint.Y + (float)Math.Sin(angle) * length);

			return calculatedPoint;
		}
		#endregion
		#region CalculateSlope
		/// <summary>
		/// Find the slope of a line when you dont have the y intercept
		/// </summary>
		/// <param name="p1">point1 on the line</param>
		/// <param name="p2">point2 on the line</param>
		internal static float CalculateSlope(PointF p1, PointF p2)
		{
			float slope = (p2.Y - p1.Y) / (p2.X - p1.X);

			return slope;
		}
		#endregion
		#region CenterPoint
		/// <summary>
		/// Center a point in the SizeF class provided
		/// </summary>
		/// <param name="point">The inout point location to center</param>
		/// <param name="imageWidth">the width that the point represents</param>
		/// <param name="imageHeight">the height that the point represents</param>
		/// <param name="availableSize">the available size</param>
		internal static void CenterPoint(ref PointF point, float imageWidth, float imageHeight, SizeF availableSize)
		{
			// Get the availableSizeWidth and height
			float availableSizeWidth = availableSize.Width / 2;
			float availableSizeHeight = availableSize.Height / 2;

			// half the width and height of the point
			float halfImageWidth = imageWidth / 2;
			float halfimageHeight = imageHeight / 2;

			// center
			float cx = (availableSizeWidth - halfImageWidth);
			float cy = (availableSizeHeight - halfimageHeight);

			// offset the current print location by the new center location
			point.X += cx;
			point.Y += cy;
		}
		#endregion
		#region CenterPoints
		/// <summary>
		/// Center an array of points in the SizeF class provided
		/// </summary>
		/// <param name="points">The original input PointF array</param>
		/// <param name="imageWidth">the width that each point represents</param>
		/// <param name="imageHeight">the height that each point represents</param>
		/// <param name="availableSize">the available size</param>
		internal static void CenterPoints(ref PointF[] points, float imageWidth, float imageHeight, SizeF availableSize)
		{
			for (int i = 0; i < points.Length; i++)
			{
				CenterPoint(ref points[i], imageWidth, imageHeight, availableSize);
			}
		}
		#endregion
		#region CenterRect
		/// <summary>
		/// Center a rectangle in the SizeF class provided
		/// </summary>
		/// <param name="rect">The original input rectangle</param>
		/// <param name="availableSize">the available size</param>
		internal static void CenterRect(ref RectangleF rect, SizeF availableSize)
		{
			ScaledDrawingUtils.CenterRect(ref rect, rect.Width, rect.Height, availableSize);
		}

		/// <summary>
		/// Center a rectangle in the SizeF class provided
		/// </summary>
		/// <param name="rect">The original input rectangle</param>
		/// <param name="imageWidth">the width that the rectangle represents</param>
		/// <param name="imageHeight">the height that the rectangle represents</param>
		/// <param name="availableSize">the available size</param>
		internal static void CenterRect(ref RectangleF rect, float imageWidth, float imageHeight, SizeF availableSize)
		{
			// Get the availableSizeWidth and height
			float availableSizeWidth = availableSize.Width / 2;
			float availableSizeHeight = availableSize.Height / 2;

			// half the width and height of the rectangle
			float halfImageWidth = imageWidth / 2;
			float halfimageHeight = imageHeight / 2;

			// center
			float cx = (availableSizeWidth - halfImageWidth);
			float cy = (availableSizeHeight - halfimageHeight);

			// offset the current print location by the new center location
			rect.X += cx;
			rect.Y += cy;
		}
		#endregion
		#region DrawDot
		/// <summary>
		/// Draws a single dot (1 pixel tall and 1 pixel wide) at the specified location
		/// </summary>
		/// <param name="g">The graphics object to draw with</param>
		/// <param name="brush">The brush to use when filling the rectangle that represents the dot.</param>
		/// <param name="p">The location at which to draw the dot</param>
		internal static void DrawDot(Graphics g, Brush brush, Point p)
		{
			Rectangle rect = new Rectangle(p.X, p.Y, 1, 1);
			g.FillRectangle(brush, rect);
		}
		#endregion
		#region GetFontSizeInPointsToFitHeightInPixels
		/// <summary>
		/// Given a font height in pixels calculates the font size in points that can fit that font height
		/// </summary>
		/// <param name="fontHeightInPixels">Font height in pixels</param>
		internal static float GetFontSizeInPointsToFitHeightInPixels(int fontHeightInPixels)
		{
			float windowDpi = DpiUtilities.GetSystemDpi();

			float fontSizeInPoints = fontHeightInPixels * (72 / windowDpi);

			return fontSizeInPoints;
		}
		#endregion
		#region GetPointOnEllipse
		/// <summary>
		/// Returns a PointF struct that represents a point on the circumference of an ellipse
		/// </summary>
		/// <param name="rect">Rectangle defining ellipse</param>
		/// <param name="angleInRadians">The angle in Radians of the point from the horizontal axis of the ellipse</param>
		/// <returns>PointF struct</returns>
		/// <remarks>
		/// <para class="body">The API returns the coordinates of a specified point on the circumference of an ellipse
		/// which can guarantee that the angle will be exactly the specified angle.  The plain old cosine sine algorithms
		/// can't guarantee that.</para>
		/// </remarks>
		internal static PointF GetPointOnEllipse(RectangleF rect, double angleInRadians)
		{
			if (rect.IsEmpty)
				return rect.Location;

			float halfWidth = rect.Width / 2;
			float halfHeight = rect.Height / 2;

			double x1 = Math.Cos(angleInRadians);
			double x2 = Math.Sin(angleInRadians);

			//First: Calc the slope of the line using the angle
			double b = x2 / x1;

			//Next, calcule the coordonate of the intersecction of the line
			//with the ellipse associated with the rectangle, relative to the center of the rectangle
			double c = b * halfWidth / halfHeight;
			double d = 1 / Math.Sqrt(1 + c * c);
			PointF ptCenter = new PointF(rect.Left + halfWidth, rect.Top + halfHeight);

			double xofs = halfWidth * d * Math.Sign(x1);
			double yofs = halfHeight * d * c * Math.Sign(x1);

			return PointF.Add(ptCenter, new SizeF((float)xofs, (float)yofs));
		}
		#endregion
		#region OffsetPoints
		internal static void OffsetPoints(Point[] points, ref Point offSet)
		{
			if (offSet.IsEmpty)
				return;

			for (int i = 0; i < points.Length; i++)
			{
				points[i].Offset(offSet);
			}
		}
		#endregion
		#region RadiansFromDegrees
		internal static double RadiansFromDegrees(float degrees)
		{
			return degrees * RADIANS_PER_DEGREE;
		}
		#endregion
		#region RotateRect90DegreesRight
		internal static void RotateRect90DegreesRight(Rectangle referenceRect, ref Rectangle rect)
		{
			var distanceBottomToRectBottom = referenceRect.Bottom - rect.Bottom;
			var distanceLeftToRectLeft = rect.Left - referenceRect.Left;

			rect = new Rectangle(referenceRect.Left + distanceBottomToRectBottom,
								 referenceRect.Top + distanceLeftToRectLeft,
								 rect.Height,
								 rect.Width);
		}
		#endregion
		#region RotatePoints180Degrees
		internal static void RotatePoints180Degrees(Rectangle referenceRect, ref Point[] points)
		{
			for (int i = 0; i < points.Length; i++)
			{
				RotatePoint180Degrees(referenceRect, ref points[i]);				
			}
		}
		#endregion
		#region RotatePoint180Degrees
		internal static void RotatePoint180Degrees(Rectangle referenceRect, ref Point point)
		{
			point = new Point(referenceRect.Left + referenceRect.Right - point.X - 1,
							  referenceRect.Top + referenceRect.Bottom - point.Y - 1);
		}
		#endregion
		#region RotatePoints90DegreesRight
		internal static void RotatePoints90DegreesRight(Rectangle referenceRect, ref Point[] points)
		{
			for (int i = 0; i < points.Length; i++)
			{
				RotatePoint90DegreesRight(referenceRect, ref points[i]);
			}			
		}
		#endregion
		#region RotatePoint90DegreesRight
		internal static void RotatePoint90DegreesRight(Rectangle referenceRect, ref Point point)
		{
			var distanceBottomToPoint = referenceRect.Bottom - point.Y - 1;
			var distanceLeftToPoint = point.X - referenceRect.Left;

			point = new Point(referenceRect.Left + distanceBottomToPoint, referenceRect.Top + distanceLeftToPoint);
		}
		#endregion
		#region RotatePoints90DegreesLeft
		internal static void RotatePoints90DegreesLeft(Rectangle referenceRect, ref Point[] points)
		{
			for (int i = 0; i < points.Length; i++)
			{
				RotatePoint90DegreesLeft(referenceRect, ref points[i]);
			}
		}
		#endregion
		#region RotatePoint90DegreesLeft
		internal static void RotatePoint90DegreesLeft(Rectangle referenceRect, ref Point point)
		{
			var distanceRightToPoint = referenceRect.Right - point.X - 1;
			var distanceTopToPoint = point.Y - referenceRect.Top;

			point = new Point(referenceRect.Left + distanceTopToPoint, referenceRect.Top + distanceRightToPoint);
		}
		#endregion
		#region FlipPointsHorizontally
		internal static void FlipPointsHorizontally(Rectangle referenceRect, ref Point[] points)
		{
			for (int i = 0; i < points.Length; i++)
				FlipPointHorizontally(referenceRect, ref points[i]);
		}
		#endregion
		#region FlipPointHorizontally
		internal static void FlipPointHorizontally(Rectangle referenceRect, ref Point point)
		{
			point = new Point(referenceRect.Right - point.X - 1, point.Y);
		}
		#endregion
		#region FlipPointsVertically
		internal static void FlipPointsVertically(Rectangle referenceRect, ref Point[] points)
		{
			for (int i = 0; i < points.Length; i++)
				FlipPointVertically(referenceRect, ref points[i]);
		}
		#endregion
		#region FlipPointVertically
		internal static void FlipPointVertically(Rectangle referenceRect, ref Point point)
		{
			point = new Point(point.X, referenceRect.Bottom - point.Y - 1);
		}
		#endregion
		#region TrimImage
		/// <summary>Removes the part of the source image that is outside of the picked background color</summary>    
		/// <param name="originalImage">The original image.</param>   
		/// <param name="backColor">The color to remove.</param>   
		/// <returns></returns>   
		internal static Bitmap TrimImage(Bitmap originalImage, System.Drawing.Color backColor)
		{
			int left    = originalImage.Width - 1;
			int right   = 0;
			int top     = originalImage.Height - 1;
			int bottom  = 0;
			bool colorFound = false;

			for (int x = 0; x < originalImage.Width; ++x)
			{
				for (int y = 0; y < originalImage.Height; ++y)
				{
					Color pixel = originalImage.GetPixel(x, y);
					if (!ColorSelector.IsSameColor(backColor, pixel))
					{
						// we found a pixel of interest...see if that pixel
						// falls within the current boundaries. if so, adjust them
						left      = Math.Min(left, x);
						right     = Math.Max(right, x);
						top       = Math.Min(top, y);
						bottom    = Math.Max(bottom, y);
						colorFound = true;
					}
				}
			}

			// didn't find any pixels of interest
			if (false == colorFound)
			{
				return null;
			}

			// we now have the boundaries
			int newWidth = right - left + 1;
			int newHeight = bottom - top + 1;
			Rectangle trimmedRect = new Rectangle(left, top, newWidth, newHeight);
			Rectangle newRect = new Rectangle(0, 0, newWidth, newHeight);

			// ...if the new size is the same as the original, then we didn't really trim anything...
			// so simply return the original image
			if (originalImage.Size != newRect.Size)
			{
				Bitmap trimmedImage = new Bitmap(newWidth, newHeight);
				using (Graphics g = System.Drawing.Graphics.FromImage(trimmedImage))
				{
					g.DrawImage(originalImage, newRect, trimmedRect, GraphicsUnit.Pixel);
				}
				return trimmedImage;
			}

			return originalImage;
		}
		#endregion

		#endregion
	}
}
