// Stand-in for the maker's shared library (Infragistics.Win.Printing): UltraPrintDocument, a PrintDocument that prints page by page through overridable page events (no header/footer drawn).
using System;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.Printing
{
	#region PageSection / HeaderFooterPageSection

	/// <summary>
	/// A section of a printed page, with its appearance.
	/// </summary>
	public class PageSection
	{
		private AppearanceBase appearance;

		/// <summary>True once an appearance was created or assigned.</summary>
		public bool HasAppearance
		{
			get { return null != this.appearance; }
		}

		/// <summary>The appearance of the section (created on first use).</summary>
		public AppearanceBase Appearance
		{
			get
			{
				if ( null == this.appearance )
					this.appearance = new Infragistics.Win.Appearance();

				return this.appearance;
			}
			set { this.appearance = value; }
		}

		internal void Reset()
		{
			this.appearance = null;
		}
	}

	/// <summary>
	/// The page header or footer section.
	/// </summary>
	public class HeaderFooterPageSection : PageSection
	{
	}

	#endregion // PageSection / HeaderFooterPageSection

	#region PagePrintingEventArgs / PagePrintedEventArgs

	/// <summary>
	/// Arguments of the start of a page: the page number; set Cancel to skip the page body.
	/// </summary>
	public class PagePrintingEventArgs : CancelEventArgs
	{
		private readonly int pageNumber;

		/// <summary>Creates the arguments.</summary>
		public PagePrintingEventArgs( int pageNumber )
		{
			this.pageNumber = pageNumber;
		}

		/// <summary>The 1-based number of the page.</summary>
		public int PageNumber { get { return this.pageNumber; } }
	}

	/// <summary>
	/// Arguments of the end of a page (the print arguments' HasMorePages decides whether another page follows).
	/// </summary>
	public class PagePrintedEventArgs : EventArgs
	{
	}

	#endregion // PagePrintingEventArgs / PagePrintedEventArgs

	#region UltraPrintDocument

	/// <summary>
	/// A print document that numbers its pages and prints each through <see cref="OnPagePrinting"/>,
	/// <see cref="OnPrintPageBody"/> and <see cref="OnPagePrinted"/>; derived documents print their content in the
	/// page body and set <see cref="PrintPageEventArgs.HasMorePages"/>. Appearances are kept, headers and footers
	/// are not drawn.
	/// </summary>
	public class UltraPrintDocument : PrintDocument
	{
		// The token replaced by the page number in header and footer texts.
		private const string PageNumberToken = "[Page #]";

		private AppearanceBase appearance;
		private PageSection pageBody;
		private ColorRenderMode printColorStyle = ColorRenderMode.Default;
		private int pageNumber;

		/// <summary>Creates the document.</summary>
		public UltraPrintDocument() : this( null )
		{
		}

		/// <summary>Creates the document and adds it to the container (when not null).</summary>
		public UltraPrintDocument( IContainer container )
		{
			if ( null != container )
				container.Add( this );
		}

		#region Properties

		/// <summary>True once an appearance was created or assigned.</summary>
		public bool HasAppearance
		{
			get { return null != this.appearance; }
		}

		/// <summary>The default appearance of the printed pages (created on first use).</summary>
		public AppearanceBase Appearance
		{
			get
			{
				if ( null == this.appearance )
					this.appearance = new Infragistics.Win.Appearance();

				return this.appearance;
			}
			set { this.appearance = value; }
		}

		/// <summary>The body section of the pages.</summary>
		public PageSection PageBody
		{
			get
			{
				if ( null == this.pageBody )
					this.pageBody = new PageSection();

				return this.pageBody;
			}
		}

		/// <summary>How colours are printed.</summary>
		public ColorRenderMode PrintColorStyle
		{
			get { return this.printColorStyle; }
			set { this.printColorStyle = value; }
		}

		/// <summary>The total number of pages when known, else null.</summary>
		protected virtual int? TotalNumberOfPages
		{
			get { return null; }
		}

		#endregion // Properties

		#region Property change notification

		/// <summary>
		/// Called when a property of the document changed (no listeners in the stand-in).
		/// </summary>
		protected virtual void NotifyPropChange( object propId, PropChangeInfo trigger )
		{
		}

		/// <summary>
		/// Called when a property of the document changed.
		/// </summary>
		protected void NotifyPropChange( object propId )
		{
			this.NotifyPropChange( propId, null );
		}

		/// <summary>
		/// Handler to hook to the SubObjectPropChanged event of sub-objects; passes the change to <see cref="OnSubObjectPropChanged"/>.
		/// </summary>
		protected void SubObjectPropChangeHandler( PropChangeInfo propChangeInfo )
		{
			this.OnSubObjectPropChanged( propChangeInfo );
		}

		/// <summary>
		/// Called when a sub-object changed; reports it as a change of the document.
		/// </summary>
		protected virtual void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			this.NotifyPropChange( null != propChangeInfo ? propChangeInfo.PropId : null, propChangeInfo );
		}

		#endregion // Property change notification

		#region Printing

		/// <summary>Starts numbering the pages.</summary>
		protected override void OnBeginPrint( PrintEventArgs e )
		{
			this.pageNumber = 0;
			base.OnBeginPrint( e );
		}

		/// <summary>Prints one page: page start, body (unless cancelled), page end.</summary>
		protected override void OnPrintPage( PrintPageEventArgs e )
		{
			base.OnPrintPage( e );

			if ( e.Cancel )
				return;

			this.pageNumber++;

			PagePrintingEventArgs printingArgs = new PagePrintingEventArgs( this.pageNumber );
			this.OnPagePrinting( printingArgs );

			if ( !printingArgs.Cancel )
				this.OnPrintPageBody( e );

			this.OnPagePrinted( new PagePrintedEventArgs() );
		}

		/// <summary>Ends the print operation.</summary>
		protected override void OnEndPrint( PrintEventArgs e )
		{
			base.OnEndPrint( e );
			this.OnPrintEnded();
			this.pageNumber = 0;
		}

		/// <summary>Called before a page is printed.</summary>
		protected virtual void OnPagePrinting( PagePrintingEventArgs e )
		{
		}

		/// <summary>Prints the body of a page (derived documents print their content here).</summary>
		protected virtual void OnPrintPageBody( PrintPageEventArgs e )
		{
		}

		/// <summary>Called after a page was printed.</summary>
		protected virtual void OnPagePrinted( PagePrintedEventArgs e )
		{
		}

		/// <summary>Called when a print operation has ended.</summary>
		protected virtual void OnPrintEnded()
		{
		}

		/// <summary>
		/// Returns the text of a header or footer with the page number token replaced.
		/// </summary>
		protected virtual string GetFormattedHeaderFooterString( HeaderFooterPageSection headerFooterPageSection, string text )
		{
			if ( null == text )
				return null;

			return text.Replace( PageNumberToken, this.pageNumber.ToString() );
		}

		#endregion // Printing

		#region Serialization / reset

		/// <summary>Adds the document's settings to the streamer (nothing in the stand-in).</summary>
		protected virtual void GetObjectData( ObjectStreamer streamer )
		{
		}

		/// <summary>Reads one saved setting (nothing in the stand-in).</summary>
		protected virtual void DeserializeProperty( SerializationEntry entry )
		{
		}

		/// <summary>Resets the appearances and print colour style.</summary>
		public virtual void Reset( bool deserializing )
		{
			this.appearance = null;

			if ( null != this.pageBody )
				this.pageBody.Reset();

			this.printColorStyle = ColorRenderMode.Default;
		}

		#endregion // Serialization / reset
	}

	#endregion // UltraPrintDocument
}
