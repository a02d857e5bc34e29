using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using Infragistics.Win.Printing;

namespace Infragistics.Win.UltraWinTree.Printing
{
	/// <summary>
	/// Carries out the printing of an <see cref="UltraTreePrintDocument"/>: creates the tree that is printed from the
	/// document's source tree, splits its visible nodes into vertical pages and its width into horizontal pages, and
	/// draws the tree page by page into the printer's margin bounds.
	/// </summary>
	internal class PrintManager : IDisposable
	{
		#region Private Members

		private UltraTreePrintDocument printDocument;
		private UltraTree tree = null;

		// Graphics used to measure while printing (the tree's cached graphics while it prints).
		//
		private Bitmap measurementBitmap = null;
		private Graphics measurementGraphics = null;

		// Index in the tree's VisibleNodesArray of the top node of each vertical page.
		//
		private List<int> verticalPageTopNodeIndexes = new List<int>();
		private int horizontalPageCount = 1;
		private Size pageSize = Size.Empty;

		// Zero-based index of the page being printed, -1 outside printing.
		//
		private int pageIndex = -1;

		#endregion // Private Members

		#region Constructor

		internal PrintManager( UltraTreePrintDocument printDocument )
		{
			if ( null == printDocument )
				throw new ArgumentNullException( "printDocument" );

			this.printDocument = printDocument;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// The tree that is printed, null before <see cref="BeginPrint"/>.
		/// </summary>
		internal UltraTree Tree
		{
			get { return this.tree; }
		}

		/// <summary>
		/// The 1-based horizontal page number of the page being printed, null outside printing.
		/// </summary>
		internal int? CurrentHorizontalPageNumber
		{
			get
			{
				if ( this.pageIndex < 0 )
					return null;

				return this.pageIndex % this.horizontalPageCount + 1;
			}
		}

		/// <summary>
		/// The 1-based vertical page number of the page being printed, null outside printing.
		/// </summary>
		internal int? CurrentVerticalPageNumber
		{
			get
			{
				if ( this.pageIndex < 0 )
					return null;

				return this.pageIndex / this.horizontalPageCount + 1;
			}
		}

		/// <summary>
		/// The number of pages, null before the pages are known.
		/// </summary>
		internal int? TotalNumberOfPages
		{
			get
			{
				if ( null == this.tree )
					return null;

				return Math.Max( 1, this.verticalPageTopNodeIndexes.Count ) * this.horizontalPageCount;
			}
		}

		#endregion // Properties

		#region GetMeasurementGraphics

		/// <summary>
		/// Returns the graphics used to measure text and elements while printing.
		/// </summary>
		internal Graphics GetMeasurementGraphics()
		{
			if ( null == this.measurementGraphics )
			{
				this.measurementBitmap = new Bitmap( 1, 1 );
				this.measurementGraphics = Graphics.FromImage( this.measurementBitmap );
			}

			return this.measurementGraphics;
		}

		#endregion // GetMeasurementGraphics

		#region BeginPrint

		/// <summary>
		/// Creates the tree that is printed and works out the pages. Returns false when there is no source tree.
		/// </summary>
		internal bool BeginPrint( out string errorMessage )
		{
			errorMessage = null;

			// The document refuses to print without a source tree before it gets here.
			//
			if ( null == this.printDocument.Tree )
				return false;

			this.EndPrint();

			PageSettings pageSettings = this.printDocument.DefaultPageSettings;
			Rectangle bounds = pageSettings.Bounds;
			Margins margins = pageSettings.Margins;

			this.pageSize = new Size(
				Math.Max( 1, bounds.Width - margins.Left - margins.Right ),
				Math.Max( 1, bounds.Height - margins.Top - margins.Bottom ) );

			this.tree = new UltraTree();
			this.tree.Size = this.pageSize;

			this.printDocument.OnTreeControlCreated( this.tree );

			this.CalculatePages();

			this.pageIndex = -1;
			return true;
		}

		#endregion // BeginPrint

		#region CalculatePages

		private void CalculatePages()
		{
			this.verticalPageTopNodeIndexes.Clear();

			ArrayList visibleNodes = this.tree.VisibleNodesArray;
			int pageHeight = this.pageSize.Height;
			int height = 0;

			for ( int i = 0; null != visibleNodes && i < visibleNodes.Count; i++ )
			{
				UltraTreeNode node = visibleNodes[i] as UltraTreeNode;
				int nodeHeight = null != node ? node.ItemHeightResolvedWithSpacing : 0;

				if ( this.verticalPageTopNodeIndexes.Count == 0 || ( height + nodeHeight > pageHeight && height > 0 ) )
				{
					this.verticalPageTopNodeIndexes.Add( i );
					height = 0;
				}

				height += nodeHeight;
			}

			int scrollWidth = this.tree.VisibleNodesManager.ScrollSize.Width;
			int pageWidth = Math.Max( 1, this.pageSize.Width );

			this.horizontalPageCount = Math.Max( 1, ( scrollWidth + pageWidth - 1 ) / pageWidth );
		}

		#endregion // CalculatePages

		#region PrintPageStart / PrintPage / PrintPageEnd

		/// <summary>
		/// Scrolls the tree to the page that starts printing.
		/// </summary>
		internal void PrintPageStart( PagePrintingEventArgs e )
		{
			if ( null == this.tree )
				return;

			this.pageIndex = e.PageNumber - 1;

			int verticalPage = this.pageIndex / this.horizontalPageCount;
			int horizontalPage = this.pageIndex % this.horizontalPageCount;

			ArrayList visibleNodes = this.tree.VisibleNodesArray;

			if ( verticalPage < this.verticalPageTopNodeIndexes.Count && null != visibleNodes )
			{
				int topIndex = this.verticalPageTopNodeIndexes[verticalPage];

				if ( topIndex < visibleNodes.Count )
					this.tree.TopNode = (UltraTreeNode)visibleNodes[topIndex];
			}

			this.tree.ScrollbarControl.HScrollPosition = horizontalPage * this.pageSize.Width;
		}

		/// <summary>
		/// Draws the tree into the margin bounds of the page and tells whether more pages follow.
		/// </summary>
		internal void PrintPage( PrintPageEventArgs e )
		{
			if ( null == this.tree )
				return;

			Rectangle area = e.MarginBounds;
			Size size = new Size( Math.Max( 1, Math.Min( area.Width, this.pageSize.Width ) ), Math.Max( 1, Math.Min( area.Height, this.pageSize.Height ) ) );

			using ( Bitmap bitmap = new Bitmap( size.Width, size.Height ) )
			{
				this.tree.DrawToBitmap( bitmap, new Rectangle( Point.Empty, size ) );
				e.Graphics.DrawImage( bitmap, area.Location );
			}

			int? total = this.TotalNumberOfPages;
			e.HasMorePages = total.HasValue && this.pageIndex + 1 < total.Value;
		}

		/// <summary>
		/// Called when a page has been printed.
		/// </summary>
		internal void PrintPageEnd( PagePrintedEventArgs e )
		{
		}

		#endregion // PrintPageStart / PrintPage / PrintPageEnd

		#region EndPrint

		/// <summary>
		/// Releases the tree that was printed.
		/// </summary>
		internal void EndPrint()
		{
			this.pageIndex = -1;

			if ( null != this.tree )
			{
				this.tree.Dispose();
				this.tree = null;
			}
		}

		#endregion // EndPrint

		#region Dispose

		/// <summary>
		/// Releases the printed tree and the measurement graphics.
		/// </summary>
		public void Dispose()
		{
			this.EndPrint();

			if ( null != this.measurementGraphics )
			{
				this.measurementGraphics.Dispose();
				this.measurementGraphics = null;
			}

			if ( null != this.measurementBitmap )
			{
				this.measurementBitmap.Dispose();
				this.measurementBitmap = null;
			}
		}

		#endregion // Dispose
	}
}
