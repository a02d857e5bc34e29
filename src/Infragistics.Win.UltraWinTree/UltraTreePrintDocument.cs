#region Using directives

using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Text;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

using Infragistics.Win;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinTree.Printing;

#endregion // Using directives

namespace Infragistics.Win.UltraWinTree
{
	#region UltraTreePrintDocument

	/// <summary>
	/// Prints an UltraTree control.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	///  This component allows an UltraTree control to be printed using standard print file operations, such as the Page Setup and Print dialogs. 
	///  <seealso cref="PrintDocument.PageHeader" />
	///  <seealso cref="PrintDocument.PageFooter" />
	///  <seealso cref="PrintDocument.PageBody" />
	/// </para>
	/// </remarks>
	[System.Drawing.ToolboxBitmap( typeof( Infragistics.Win.UltraWinTree.UltraTree ), "ToolboxBitmaps.CLR2.UltraTreePrintDocument.png" )]
	// Added licensing capabilities.
	// 
	[LicenseProvider( typeof( UltraLicenseProvider ) )]
	[UltraLicense( "UltraTreePrintDocument" )]
	[Designer( "Infragistics.Win.UltraWinTree.UltraTreePrintDocumentDesigner, Fensarix.Win.v22.2.Design, Version=22.2.20222.16, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb" )]
	[LocalizedDescription( "LD_UltraTreePrintDocument" )]
	public class UltraTreePrintDocument : UltraPrintDocument, IUltraLicensedComponent
	{
		#region Private Members

		// Added licensing capabilities.
		// 
		private UltraLicense license;

		private Infragistics.Win.IUIElementCreationFilter creationFilter	= null;
		private Infragistics.Win.IUIElementDrawFilter drawFilter			= null;

		/// <summary>
		/// Defaults to true to match the DefaultValue attribute on ExpandAllNodes.
		/// </summary>
		private bool expandAllNodes = true;
		/// <summary>
		/// Gets or sets whether or not to expand all the nodes in the tree before printing. Default is True.
		/// </summary>
		[DefaultValue( true )]
		[LocalizedCategory( "LC_Behaviour" )]
		[LocalizedDescription( "LD_UltraTreePrintDocument_P_ExpandAllNodes" )]
		public bool ExpandAllNodes
		{
			get
			{
				return this.expandAllNodes;
			}
			set
			{
				if ( this.expandAllNodes == value )
					return;

				this.expandAllNodes = value;

				this.NotifyPropChange( PropertyIds.ExpandAllNodes );
			}
		}

		#region Designer Unserializable

		private UltraTree tree = null;

		private bool isPrintInProgress = false;

		private System.ComponentModel.IContainer componentContainer;

		private Infragistics.Win.UltraWinTree.Printing.PrintManager printManager = null;

		#endregion // Designer Unserializable	
    
		#endregion // Private Members

		#region Constructors

		/// <summary>
		/// Initializes a new instance of <see cref="UltraTreePrintDocument"/> class.
		/// </summary>
		public UltraTreePrintDocument( ) 
			: this( null )
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="UltraTreePrintDocument"/> class.
		/// </summary>
		/// <param name="container"></param>
		public UltraTreePrintDocument( System.ComponentModel.IContainer container ) 
			: base( container )
		{
			try
			{
				// A missing license file is tolerated and leaves license null, which Dispose and
				// IUltraLicensedComponent.License allow for. Any other exception from validation
				// propagates out of the constructor.
				this.license = LicenseManager.Validate( typeof( UltraTreePrintDocument ), this ) as UltraLicense;
			}
			catch ( System.IO.FileNotFoundException )
			{
			}

			// Tree views use landscape by default.
			//
			this.DefaultPageSettings.Landscape = true;
		}

		#endregion // Constructors

		#region Base Class Overrides

		/// <summary>
		/// This property is not meant to be set on this print document. Please use the Tree property to specify the UltraTree instance to print.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		[DefaultValue( null )]
		public Infragistics.Win.IUIElementCreationFilter CreationFilter
		{
			get
			{
				return this.creationFilter;
			}
			set
			{
				if ( value == this.creationFilter )
					return;

				this.creationFilter = value;

				this.NotifyPropChange( PropertyIds.CreationFilter );
			}
		}

		/// <summary>
		/// This property is not meant to be set on this print document. Please use the Tree property to specify the UltraTree instance to print.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		[DefaultValue( null )]
		public Infragistics.Win.IUIElementDrawFilter DrawFilter
		{
			get
			{
				return this.drawFilter;
			}
			set
			{
				if ( value == this.drawFilter )
					return;

				this.drawFilter = value;

				this.NotifyPropChange( PropertyIds.DrawFilter );
			}
		}

		#endregion // Base Class Overrides	
	
		#region Tree Property

		/// <summary>
		/// Gets/Sets the tree to print.
		/// </summary>
		[DefaultValue( null )]
		[LocalizedDescription( "LD_UltraTreePrintDocument_P_Tree" )]
		[LocalizedCategory( "LC_Appearance" )]
		[TypeConverter( typeof( ReferenceConverter ) )]
		public UltraTree Tree
		{
			get
			{
				return this.tree;
			}
			set
			{	
				// The equality check comes first, so assigning the current tree during a print
				// does not throw.
				if ( this.tree == value )
					return;

				// Throws before anything is unhooked, so the document is left unchanged when a
				// print is in progress.
				VerifyNotInPrint( "Tree" );
				
				if ( null != this.tree )
				{
					// Unhooks the previous tree so that disposing it later no longer clears this
					// property.
					this.tree.Disposed -= new EventHandler( this.tree_Disposed );
				}

				this.tree = value;
				
				if ( null != this.tree )
				{
					this.tree.Disposed += new EventHandler( this.tree_Disposed );
				}

				this.NotifyPropChange( PropertyIds.Tree );
			}
		}

		#endregion // Tree Property

		#region ClipText

		internal bool ClipText
		{
			get
			{
				return false;
			}
		}

		#endregion // ClipText

		#region ComponentContainer

		private IContainer ComponentContainer
		{
			get
			{
				// Created on first use and disposed together with this component in Dispose.
				if ( this.componentContainer == null )
					this.componentContainer = new Container();
				return this.componentContainer;
			}
        }

		#endregion // ComponentContainer

		#region PrintManager

		/// <summary>
		/// Created lazily on first access. Reading TotalNumberOfPages, GetPlaceHolderControl or the
		/// header/footer formatting outside a print therefore creates a manager, which lives until
		/// the next DisposePrintManager.
		/// </summary>
		internal PrintManager PrintManager
		{
			get
			{
				if ( null == this.printManager )
					this.printManager = new Infragistics.Win.UltraWinTree.Printing.PrintManager( this );

				return this.printManager;
			}
		}

		#endregion // PrintManager

		#region Private/Internal Methods

		#region VerifyNotInPrint

		/// <summary>
		/// Guards properties that must stay fixed between OnBeginPrint and the end of the print.
		/// </summary>
		private void VerifyNotInPrint( string propertyName )
		{
			if ( this.isPrintInProgress )
			{
				throw new System.InvalidOperationException( string.Format( "The '{0}' property may not be changed while a print operation is in progress.", propertyName ) );
			}
		}

		#endregion // VerifyNotInPrint

		#region VerifyEnumPropertyIsValid

		/// <summary>
		/// Throws InvalidEnumArgumentException for any integer that is not a defined member of
		/// enumType.
		/// </summary>
		private void VerifyEnumPropertyIsValid( System.Type enumType, int value )
		{
			if ( !System.Enum.IsDefined( enumType, value ) )
				throw new InvalidEnumArgumentException( "value", value, enumType );
		}

		#endregion // VerifyEnumPropertyIsValid	
    
		#region CreateAppearanceHolder

		/// <summary>
		/// Hooks SubObjectPropChanged so that appearance changes reach this component.
		/// DisposeAppearanceHolder removes the same handler.
		/// </summary>
		private void CreateAppearanceHolder( ref AppearanceHolder appearanceHolder )
		{
			if ( null == appearanceHolder )
			{
				appearanceHolder = new AppearanceHolder();
				appearanceHolder.SubObjectPropChanged += base.SubObjectPropChangeHandler;
			}
		}

		#endregion // CreateAppearanceHolder

		#region SetAppearanceHolder

		private void SetAppearanceHolder( ref AppearanceHolder appearanceHolder, AppearanceBase value )
		{
			// Skips the assignment when the holder already carries this exact appearance instance.
			if ( null == appearanceHolder || !appearanceHolder.HasAppearance || value != appearanceHolder.Appearance )
			{
				if ( null == appearanceHolder )
					this.CreateAppearanceHolder( ref appearanceHolder );

				appearanceHolder.Appearance = value;
			}
		}
		
		#endregion // SetAppearanceHolder

		#region InitializePrintSettings

		private void InitializePrintSettings( UltraTree control, bool beforeInitializeEvent )
		{
			if ( beforeInitializeEvent )
			{
				if ( this.ExpandAllNodes )
					control.ExpandAll( ExpandAllType.Always );
			}
			else
			{
				control.ScrollBounds = ScrollBounds.ScrollToLastItem;
				control.UseFlatMode = DefaultableBoolean.True;
				control.UseOsThemes = DefaultableBoolean.False;
			}
		}
		
		#endregion // InitializePrintSettings

		#region CopyProperties

		private static void CopyProperties( UltraTree source, UltraTree destination )
		{
			System.IO.MemoryStream stream = new System.IO.MemoryStream( );

			source.SaveAsBinary( stream );

			// SaveAsBinary leaves the stream positioned at its end. Without rewinding,
			// LoadFromBinary would start reading at the end of the data.
			stream.Position = 0;

			try
			{
				// Prevent sorting while loading the layout. Sorting is occuring here as a
				// result of BeginPrint() and not during printing.
				//
				destination.preventSorting = true;
				destination.LoadFromBinary( stream );
			}
			finally
			{
				// Cleared in finally so that a failed LoadFromBinary does not leave the
				// destination tree with sorting switched off.
				destination.preventSorting = false;
			}

			// Image lists aren't serialized so it has to be set manually
			destination.ImageList = source.ImageList;
			destination.RightToLeft = source.RightToLeft;
			// Shares the source's BindingContext, so the binding copied below is resolved through
			// the same context as the source tree.
			destination.BindingContext = source.BindingContext;
			// Now that removing of data-bound nodes is supported via CanRemoveDataBoundNodes property
			// setting, we now need to copy binding related properties too.
			// 
			CopyBindingProperties( source.Nodes, destination.Nodes );

			// Added support for EditorComponent.
			// 
			CopyEditorComponent( source, destination );

			// Make sure column set generation is up to date since the LoadFromBinary loads the
			// serialized generated column sets which can be out of date because of binding
			// changes.
			//
			destination.EnsureTreeColumnSetsGenerated( true );
		}

		private static void CopyBindingProperties( TreeNodesCollection sourceNodes, TreeNodesCollection destinationNodes )
		{
			// A collection that has its own DataSource is rebound as a whole, and its children are
			// not visited. Unbound collections are walked by index. This requires the destination
			// to have the same nodes in the same order at each level, which LoadFromBinary of the
			// source layout provides; a shorter destination collection would throw on the index.
			bool isBound = sourceNodes.IsBound;

			if ( null != sourceNodes.DataSource )
				destinationNodes.SetDataBinding( sourceNodes.DataSource, sourceNodes.DataMember );
			else
			{
				for ( int i = 0; i < sourceNodes.Count; i++ )
				{
					UltraTreeNode sourceNode = sourceNodes[i];
					UltraTreeNode destinationNode = destinationNodes[i];

					CopyBindingProperties( sourceNode.Nodes, destinationNode.Nodes );
				}
			}
		}

		#endregion // CopyProperties

		#region MergeAppearance

		/// <summary>
		/// Returns at once when no render-related property is set. Otherwise it visits every
		/// AppearancePropFlags value, including combined ones such as AllRender, which match no
		/// case in the helper and are ignored.
		/// </summary>
		private static void MergeAppearance( AppearanceBase source, AppearanceBase destination )
		{
			if ( !source.HavePropertiesBeenSet( AppearancePropFlags.AllRender ) )
				return;

			System.Array flags = System.Enum.GetValues( typeof( AppearancePropFlags ) );

			foreach ( AppearancePropFlags propertyId in flags )
				UltraTreePrintDocument.MergeAppearanceHelper( source, destination, propertyId );
		}

		private static void MergeAppearanceHelper( AppearanceBase source, AppearanceBase target, AppearancePropFlags propId )
		{
			// Only properties explicitly set on the source overwrite the target. Unset ones keep
			// the target's values.
			if ( !source.HasPropertyBeenSet( propId ) )
				return;

			switch( propId )
			{
				case AppearancePropFlags.BackColor:
					target.BackColor = source.BackColor;
					break;
				case AppearancePropFlags.BackColorDisabled:
					target.BackColorDisabled = source.BackColorDisabled;
					break;
				case AppearancePropFlags.BackColor2:
					target.BackColor2 = source.BackColor2;
					break;
				case AppearancePropFlags.BackColorDisabled2:
					target.BackColorDisabled2 = source.BackColorDisabled2;
					break;
				case AppearancePropFlags.BackColorAlpha:
					target.BackColorAlpha = source.BackColorAlpha;
					break;
				case AppearancePropFlags.BackHatchStyle:
					target.BackHatchStyle = source.BackHatchStyle;
					break;
				case AppearancePropFlags.BackGradientStyle:
					target.BackGradientStyle = source.BackGradientStyle;
					break;
				case AppearancePropFlags.BackGradientAlignment:
					target.BackGradientAlignment = source.BackGradientAlignment;
					break;
				case AppearancePropFlags.ForeColor:
					target.ForeColor = source.ForeColor;
					break;
				case AppearancePropFlags.ForeColorDisabled:
					target.ForeColorDisabled = source.ForeColorDisabled;
					break;
				case AppearancePropFlags.ForegroundAlpha:
					target.ForegroundAlpha = source.ForegroundAlpha;
					break;
				case AppearancePropFlags.BorderColor:
					target.BorderColor = source.BorderColor;
					break;
				case AppearancePropFlags.BorderColor3DBase:
					target.BorderColor3DBase = source.BorderColor3DBase;
					break;
				case AppearancePropFlags.BorderAlpha:
					target.BorderAlpha = source.BorderAlpha;
					break;
				case AppearancePropFlags.TextHAlign:
					target.TextHAlign = source.TextHAlign;
					break;
				case AppearancePropFlags.TextVAlign:
					target.TextVAlign = source.TextVAlign;
					break;
				case AppearancePropFlags.TextTrimming:
					target.TextTrimming = source.TextTrimming;
					break;
				case AppearancePropFlags.ImageHAlign:
					target.ImageHAlign = source.ImageHAlign;
					break;
				case AppearancePropFlags.ImageVAlign:
					target.ImageVAlign = source.ImageVAlign;
					break;
				case AppearancePropFlags.Image:
					target.Image = source.Image;
					break;
				case AppearancePropFlags.ImageAlpha:
					target.ImageAlpha = source.ImageAlpha;
					break;
				case AppearancePropFlags.ImageBackgroundAlpha:
					target.ImageBackgroundAlpha = source.ImageBackgroundAlpha;
					break;
				case AppearancePropFlags.ImageBackground:
					target.ImageBackground = source.ImageBackground;
					break;
				case AppearancePropFlags.ImageBackgroundOrigin:
					target.ImageBackgroundOrigin = source.ImageBackgroundOrigin;
					break;
				case AppearancePropFlags.ImageBackgroundStyle:
					target.ImageBackgroundStyle = source.ImageBackgroundStyle;
					break;
				case AppearancePropFlags.AlphaLevel:
					target.AlphaLevel = source.AlphaLevel;
					break;
				case AppearancePropFlags.Cursor:
					target.Cursor = source.Cursor;
					break;
				// Font members are copied one at a time, so the target keeps any font settings the
				// source did not set.
				case AppearancePropFlags.FontData_Name:
					target.FontData.Name = source.FontData.Name;
					break;
				case AppearancePropFlags.FontData_SizeInPoints:
					target.FontData.SizeInPoints = source.FontData.SizeInPoints;
					break;
				case AppearancePropFlags.FontData_Bold:
					target.FontData.Bold = source.FontData.Bold;
					break;
				case AppearancePropFlags.FontData_Italic:
					target.FontData.Italic = source.FontData.Italic;
					break;
				case AppearancePropFlags.FontData_Strikeout:
					target.FontData.Strikeout = source.FontData.Strikeout;
					break;
				case AppearancePropFlags.FontData_Underline:
					target.FontData.Underline = source.FontData.Underline;
					break;
				case AppearancePropFlags.ThemedElementAlpha:
					target.ThemedElementAlpha = source.ThemedElementAlpha;
					break;
				case AppearancePropFlags.ImageBackgroundDisabled:
					target.ImageBackgroundDisabled = source.ImageBackgroundDisabled;
					break;
				case AppearancePropFlags.ImageBackgroundStretchMargins:
					target.ImageBackgroundStretchMargins = source.ImageBackgroundStretchMargins;
					break;
			}

		}

		#endregion // MergeAppearance

		#region DisposePrintManager

		/// <summary>
		/// EndPrint is called before Dispose. The field is nulled so that the PrintManager getter
		/// builds a fresh manager for the next print. Both OnEndPrint and OnPrintEnded call this,
		/// and the null check makes the second call do nothing.
		/// </summary>
		private void DisposePrintManager()
		{
			if ( null != this.printManager )
			{
				this.printManager.EndPrint();
				this.printManager.Dispose();
				this.printManager = null;
			}
		}

		#endregion // DisposePrintManager	
    
		// Added support for EditorComponent.
		// 
		#region CopyEditorComponent

		private static void CopyEditorComponent( UltraTree source, UltraTree destination )
		{
			if ( source.HasOverride && null != source.Override.EditorComponent )
				destination.Override.EditorComponent = source.Override.EditorComponent;

			// Indexes the destination's NodeLevelOverrides with the source's count, so both must
			// hold the same number of levels.
			for ( int i = 0; i < source.NodeLevelOverrides.Count; i++ )
			{
				if ( null != source.NodeLevelOverrides[i].EditorComponent )
					destination.NodeLevelOverrides[i].EditorComponent = source.NodeLevelOverrides[i].EditorComponent;
			}

			// Unlike the tree-level override above, this copies the EditorComponent even when it
			// is null, as do the node-level copies below.
			if ( source.Nodes.HasOverride )
				destination.Nodes.Override.EditorComponent = source.Nodes.Override.EditorComponent;

			for ( int i = 0; i < source.Nodes.Count; i++ )
			{
				UltraTreePrintDocument.CopyEditorComponent( source.Nodes[i], destination.Nodes[i] );
			}
		}

		/// <summary>
		/// Recurses through the source and destination nodes in parallel by index, and visits
		/// children only when the source node has any.
		/// </summary>
		private static void CopyEditorComponent( UltraTreeNode source, UltraTreeNode destination )
		{
			if ( source.HasOverride )
				destination.Override.EditorComponent = source.Override.EditorComponent;

			if ( source.HasNodes )
			{
				if ( source.Nodes.HasOverride )
					destination.Nodes.Override.EditorComponent = source.Nodes.Override.EditorComponent;

				for ( int i = 0; i < source.Nodes.Count; i++ )
					UltraTreePrintDocument.CopyEditorComponent( source.Nodes[i], destination.Nodes[i] );
			}
		}

		#endregion // CopyEditorComponent	
    
		#endregion // Private/Internal Methods	
    
		#region Internal Methods

		internal System.Drawing.Graphics GetMeasurementGraphics( )
		{
			return this.PrintManager.GetMeasurementGraphics();
		}

		internal UltraTree GetPlaceHolderControl( )
		{
			// Returns the placeholder tree owned by the print manager, not the Tree being printed.
			return this.PrintManager.Tree;
		}

		internal void ResolvePageBodyAppearance(ref AppearanceData appearance ,ref AppearancePropFlags requestedProps)
		{
			// PageBody is merged before the document-level Appearance, so its values are resolved
			// first.
			if ( this.PageBody.HasAppearance )
				this.PageBody.Appearance.MergeData(ref appearance ,ref requestedProps);
			
			if ( this.HasAppearance )
				this.Appearance.MergeData(ref appearance ,ref requestedProps);
		}
		
		#endregion // Internal Methods

		#region Event Handlers

		#region tree_Disposed

		private void tree_Disposed( object sender, EventArgs e )
		{
			// Goes through the Tree setter. If the tree is disposed while a print is in progress,
			// VerifyNotInPrint throws from this handler.
			this.Tree = null;
		}
		#endregion // tree_Disposed

		#endregion // Event Handlers	
    
		#region Overridden Methods

		#region OnError

		/// <summary>
		/// Called when <see cref="UltraTreePrintDocument.Error"/> event occurs.
		/// </summary>
		/// <param name="e"><see cref="Infragistics.Win.UltraWinTree.Printing.ErrorEventArgs"/> instance containing the event data.</param>
		protected virtual void OnError( Infragistics.Win.UltraWinTree.Printing.ErrorEventArgs e )
		{
			// Handlers are stored under EVENT_ERROR by the Error event accessors, so the cast
			// always matches that delegate type.
			Infragistics.Win.UltraWinTree.Printing.ErrorEventHandler errorEventHandler = (Infragistics.Win.UltraWinTree.Printing.ErrorEventHandler)this.Events[ EVENT_ERROR ];

			if( errorEventHandler != null )
				errorEventHandler(this, e );
		}

		#endregion // OnError
	
		#region OnInitializeTree

		/// <summary>
		/// Called before the tree starts printing, this event
		/// provides the ability to customize the state/appearance
		/// of the tree prior to printing.
		/// </summary>
		/// <param name="e"><see cref="Infragistics.Win.UltraWinTree.Printing.InitializeTreeEventArgs"/> instance containing the event data.</param>
		protected virtual void OnInitializeTree(Infragistics.Win.UltraWinTree.Printing.InitializeTreeEventArgs e)
		{
			Infragistics.Win.UltraWinTree.Printing.InitializeTreeEventHandler initializeTreeHandler = (InitializeTreeEventHandler)this.Events[EVENT_INITIALIZETREE];

			if (initializeTreeHandler != null)
				initializeTreeHandler(this, e);

		}

		#endregion // OnInitializeTree

		#region OnTreeControlCreated

		/// <summary>
		/// Called after the specified tree instance has been created. Classes that derive from UltraTreePrintDocument component can 
		/// override this method and perform post processing such as preventing data re-retrieval.
		/// </summary>
		/// <param name="newTree">Place holder tree that the print manager created and uses to arrange nodes on the pages before printing.</param>
		protected internal virtual void OnTreeControlCreated( UltraTree newTree )
		{
			// Links the placeholder back to this document before any layout is copied into it.
			newTree.PrintDocument = this;

			// Filters are handed over once, when the placeholder is created. Changing
			// CreationFilter or DrawFilter afterwards does not affect a print that is already
			// running.
			newTree.DrawFilter = this.DrawFilter;
			newTree.CreationFilter = this.CreationFilter;

			// Don't autogenerate column sets for tree. We are going to copy column sets from
			// the source tree.
			newTree.ColumnSettings.AutoGenerateColumnSets = false;

			// With no source tree, the placeholder gets only the filters, the print settings and
			// the InitializeTree event, and no layout or data.
			if ( null != this.tree )
			{
				// Attach event handlers to listen to creation of node data so users can do pre/post
				// processing here -- for example prevent/pass synchronous column set generation requests.
				// 
				newTree.BeforeDataNodesCollectionPopulated += new BeforeDataNodesCollectionPopulatedEventHandler( this.newTree_BeforeDataNodesCollectionPopulated );
				newTree.InitializeDataNode += new InitializeDataNodeEventHandler( this.newTree_InitializeDataNode );
				newTree.AfterDataNodesCollectionPopulated += new AfterDataNodesCollectionPopulatedEventHandler( this.newTree_AfterDataNodesCollectionPopulated );

				try
				{
					// The data-node handlers are attached only around this copy, so they forward
					// events that fire while the copied binding populates nodes. Once detached,
					// later population on the placeholder no longer reaches the source tree.
					UltraTreePrintDocument.CopyProperties( this.tree, newTree );
				}
				finally
				{
					// Detach the event handlers to prevent aggressive pre caching. We only want
					// the pre/post processing done in the synchronous section for the visible area.
					// 
					newTree.BeforeDataNodesCollectionPopulated -= new BeforeDataNodesCollectionPopulatedEventHandler( this.newTree_BeforeDataNodesCollectionPopulated );
					newTree.InitializeDataNode -= new InitializeDataNodeEventHandler( this.newTree_InitializeDataNode );
					newTree.AfterDataNodesCollectionPopulated -= new AfterDataNodesCollectionPopulatedEventHandler( this.newTree_AfterDataNodesCollectionPopulated );
				}
			}

			// ExpandAll runs before InitializeTree, so a handler sees the nodes already expanded
			// and can collapse any it wants left closed.
			this.InitializePrintSettings( newTree, true );

			// Call the OnInitializeTree method to invoke the event handler and 
			// fire the initialize tree event.
			//
			Infragistics.Win.UltraWinTree.Printing.InitializeTreeEventArgs args = new Infragistics.Win.UltraWinTree.Printing.InitializeTreeEventArgs(newTree);
			this.OnInitializeTree(args);


			// These settings are applied after InitializeTree, so whatever a handler sets for
			// ScrollBounds, UseFlatMode or UseOsThemes is overwritten here.
			this.InitializePrintSettings( newTree, false );
		}

		#endregion // OnTreeControlCreated	

		#region Dispose

		private void DisposeAppearanceHolder( ref AppearanceHolder appearanceHolder )
		{
			if ( null != appearanceHolder )
			{
				// Unhooked before Reset, so resetting the holder does not notify this component.
				appearanceHolder.SubObjectPropChanged -= base.SubObjectPropChangeHandler;

				appearanceHolder.Reset();
				appearanceHolder = null;
			}
		}
	
		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="PrintDocument"/> and optionally disposes of the managed resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( null != this.license )
				{
					this.license.Dispose( );
					this.license = null;
				}

				if ( this.componentContainer != null )
				{
					this.componentContainer.Dispose();
					this.componentContainer = null;
				}
			
			}
			base.Dispose (disposing);
		}
	
		#endregion // Dispose

		#region GetFormattedHeaderFooterString

		/// <summary>
		/// Returns version of the text with tokens such as [Page #] in the text replaced with formatted values. Turn this method does the replacement of [Horizontal Page #] and [Vertical Page #] tokens and calls the base to do the rest.
		/// </summary>
		/// <param name="headerFooterPageSection"></param>
		/// <param name="text"></param>
		/// <returns></returns>
		protected override string GetFormattedHeaderFooterString(Infragistics.Win.Printing.HeaderFooterPageSection headerFooterPageSection, string text)
		{
			// This goes through the PrintManager property, so it creates a print manager if none
			// exists yet.
			System.Text.StringBuilder sb = new System.Text.StringBuilder( text );

			// Each token is replaced only when the print manager has a value for it. Otherwise the
			// token text passes through to the base unchanged. For example, with horizontal page 2
			// and vertical page 3, "Page [Horizontal Page #]-[Vertical Page #]" becomes "Page 2-3"
			// before the base replaces tokens such as [Page #].
			if ( null != this.PrintManager.CurrentHorizontalPageNumber )
				sb.Replace( HorizontalPageNumberToken, this.PrintManager.CurrentHorizontalPageNumber.ToString() );

			if ( null != this.PrintManager.CurrentVerticalPageNumber )
				sb.Replace( VerticalPageNumberToken, this.PrintManager.CurrentVerticalPageNumber.ToString() );

			return base.GetFormattedHeaderFooterString( headerFooterPageSection, sb.ToString() );
		}

		#endregion // GetFormattedHeaderFooterString	

		#region GetFormattedDetailsString

		internal string GetFormattedDetailsString( Infragistics.Win.Printing.HeaderFooterPageSection headerFooterPageSection, string text )
		{
			return this.GetFormattedHeaderFooterString(headerFooterPageSection, text );
		}

		#endregion // GetFormattedDetailsString

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a property is changed on a sub object owned by this component
		/// </summary>
		/// <param name="propChangeInfo">Contains information about the change to the sub object</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
			base.OnSubObjectPropChanged (propChangeInfo);
		}

		#endregion // OnSubObjectPropChanged	
    
		#region Print Event Related methods

		#region OnBeginPrint

		/// <summary>
		/// Called immediately before a print operation starts.
		/// </summary>
		/// <param name="e">Contains info sent from the OS to the print driver.</param>
		protected override void OnBeginPrint(System.Drawing.Printing.PrintEventArgs e)
		{
			base.OnBeginPrint (e);

			if (!e.Cancel)
			{
				if ( null == this.Tree )
					throw new System.InvalidOperationException( SR.GetString( "LE_InvalidOperationExcepyion_TreeCannotBeNull" ) );

				// The flag is set before BeginPrint, so Tree cannot be reassigned while the print
				// manager is being set up. A null Tree throws above, before the flag is set, and
				// leaves the flag false.
				this.isPrintInProgress = true;
				string errorMessage;
				bool success = this.PrintManager.BeginPrint( out errorMessage );

				if ( !success )
				{
					e.Cancel = true;
					// A failure without a message cancels silently: no Error event is raised and
					// no message box is shown.
					if ( errorMessage != null )
					{
						Infragistics.Win.UltraWinTree.Printing.ErrorEventArgs errorArgs = new Infragistics.Win.UltraWinTree.Printing.ErrorEventArgs( SR.GetString( "UltraTreePrintDocument_Error_Title" ), errorMessage );

						//let the user know there was a problem while retrieving the report data
						this.OnError(errorArgs);

						//if the event was cancelled don't display the message box
						if (!errorArgs.Cancel)
						{
							Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show(errorArgs.ErrorDescription, errorArgs.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						}
						
					}
					// On this failure path, OnPrintEnded clears the in-progress flag and releases
					// the print manager that BeginPrint created.
					this.OnPrintEnded();
				}
			}
		}
		
		#endregion // OnBeginPrint

		#region OnEndPrint

		/// <summary>
		/// Called immediately after a print operation has finished
		/// </summary>
		/// <param name="e">Contains info sent from the OS to the print driver.</param>
		protected override void OnEndPrint(System.Drawing.Printing.PrintEventArgs e)
		{
			this.isPrintInProgress = false;
			this.DisposePrintManager();
			base.OnEndPrint (e);
		}

		#endregion // OnEndPrint

		#region OnPrintPageBody

		/// <summary>
		/// Called to print the body of a page.
		/// This is a complex operation that breaks the body down 
		/// into several components that are printed out sequentially.
		/// </summary>
		/// <param name="e">Contains info provided by the OS about a specific page to be printed</param>
		protected override void OnPrintPageBody(System.Drawing.Printing.PrintPageEventArgs e)
		{
			// Reads the field instead of the property, so no print manager is created for a page
			// when BeginPrint never ran or the manager has already been disposed.
			if ( null != this.printManager )
			{
				this.printManager.PrintPage( e );
			}

			base.OnPrintPageBody (e);
		}

		#endregion // OnPrintPageBody	
    
		#region OnPagePrinting

		/// <summary>
		/// Called SYNCHRONOUSLY before an individual page is taken from the document.
		/// This method setups up the necessary values so that the asynchronous
		/// print methods can draw the page.
		/// </summary>
		protected override void OnPagePrinting(Infragistics.Win.Printing.PagePrintingEventArgs e)
		{
			// call the base class method
			base.OnPagePrinting(e);

			// PrintPageStart is skipped when the base cancelled the page. PrintPageEnd in
			// OnPagePrinted runs regardless.
			if ( !e.Cancel && null != this.printManager )
			{
				this.printManager.PrintPageStart(e);
			}
		}
		
		#endregion // OnPagePrinting
	
		#region OnPagePrinted

		/// <summary>
		/// Called SYNCHRONOUSLY after an individual page is taken from the document.
		/// This method clears up any values that were set in OnPagePrinting
		/// </summary>
		protected override void OnPagePrinted(Infragistics.Win.Printing.PagePrintedEventArgs e)
		{
			base.OnPagePrinted(e);

			if ( null != this.printManager )
			{
				this.printManager.PrintPageEnd(e);
			}
		}

		#endregion // OnPagePrinted

		#region OnPrintEnded

		/// <summary>
		/// Called after printing is complete.
		/// </summary>
		protected override void OnPrintEnded()
		{
			base.OnPrintEnded ();
			this.DisposePrintManager();
			this.isPrintInProgress = false;
		}

		#endregion // OnPrintEnded

		#endregion // Print Event Related methods

		#region Serialization/Deserialization

		#region GetObjectData

		/// <summary>
		/// Used to serialize a component.
		/// </summary>
		protected override void GetObjectData(ObjectStreamer streamer)
		{
			base.GetObjectData (streamer);

			System.Collections.IDictionary serializedProperties = streamer.Dictionary;
		}

		#endregion // GetObjectData

		#region DeserializeProperty

		/// <summary>
		/// Used internally by the deserialization
		/// </summary>
		/// <param name="entry"></param>
		protected override void DeserializeProperty(SerializationEntry entry)
		{
			string name = entry.Name;

			base.DeserializeProperty (entry);
		}

		/// <summary>
		/// An existing holder is updated in place through InitializeFrom and keeps its
		/// SubObjectPropChanged hook. A freshly deserialized holder is hooked only when it becomes
		/// the field's value. A null result leaves the field null.
		/// </summary>
		private void DeserializeAppearancePropertyHelper( System.Runtime.Serialization.SerializationEntry entry, ref AppearanceHolder appearanceHolder )
		{
			AppearanceHolder newAppHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof(AppearanceHolder), appearanceHolder );

			if ( null != appearanceHolder )
			{
				appearanceHolder.InitializeFrom( newAppHolder );
			}
			else
			{
				appearanceHolder = newAppHolder;
				if ( null != appearanceHolder )
				{
					appearanceHolder.SubObjectPropChanged += base.SubObjectPropChangeHandler;
				}
			}
		}
		
		#endregion // DeserializeProperty

		#region Reset

		/// <summary>
		/// Resets all of the properties of the object back to their default value.
		/// </summary>
		public override void Reset(bool deserializing)
		{
			// Checked before the base reset, so nothing is changed when a print is in progress.
			// This also guarantees that the Tree assignment below passes VerifyNotInPrint.
			if ( this.isPrintInProgress )
				throw new NotSupportedException( "The component cannot be reset nor can a layout be loaded while a print operation is in progress." );

			base.Reset (deserializing);

			// During deserialization the filters and the Tree reference are kept. Only a plain
			// reset clears them.
			if ( !deserializing )
			{
				this.CreationFilter = null;
				this.DrawFilter = null;
				this.Tree = null;
			}
		}
		
		#endregion // Reset	
    
		#endregion // Serialization/Deserialization	
    
		#region TotalNumberOfPages

		/// <summary>
		/// Returns the total number of pages for the current print manager.
		/// </summary>
		protected override int? TotalNumberOfPages
		{
			get
			{
				// Uses the lazy getter, so querying the page count can create a print manager.
				return this.PrintManager.TotalNumberOfPages;
			}
		}
		
		#endregion // TotalNumberOfPages
	
		#endregion // Overridden Methods

		#region Event Handlers

		#region newTree_BeforeDataNodesCollectionPopulated

		private void newTree_BeforeDataNodesCollectionPopulated( object sender, BeforeDataNodesCollectionPopulatedEventArgs e )
		{
			// Fire on the real tree since some other components may be setting up 
			// event handlers there.
			// 
			this.tree.FireEvent( TreeEventIds.BeforeDataNodesCollectionPopulated, e );
		}

		#endregion // newTree_BeforeDataNodesCollectionPopulated

		#region newTree_InitializeDataNode

		private void newTree_InitializeDataNode( object sender, InitializeDataNodeEventArgs e )
		{
			// Fire on the real tree since some other components may be setting up 
			// event handlers there.
			// 
			this.tree.FireEvent( TreeEventIds.InitializeDataNode, e );
		}

		#endregion // newTree_InitializeDataNode

		#region newTree_AfterDataNodesCollectionPopulated

		private void newTree_AfterDataNodesCollectionPopulated( object sender, AfterDataNodesCollectionPopulatedEventArgs e )
		{
			// Fire on the real tree since some other components may be setting up 
			// event handlers there.
			// 
			this.tree.FireEvent( TreeEventIds.AfterDataNodesCollectionPopulated, e );
		}

		#endregion // newTree_AfterDataNodesCollectionPopulated

		#endregion // Event Handlers	
    
		#region Events

		#region Error

		/// <summary>
		/// Occurs when an <see cref="Exception"/> is trapped (while printing).
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// If this event is not handled, and is not set to cancel, the exception information will be shown in a message box.
		/// </para>
		/// </remarks>
		[LocalizedDescription( "LD_UltraTreePrintDocument_E_Error" )]
		[LocalizedCategory( "LC_Format" )]
		public event Infragistics.Win.UltraWinTree.Printing.ErrorEventHandler Error
		{
			add
			{
				this.Events.AddHandler( UltraTreePrintDocument.EVENT_ERROR, value );
			}
			remove
			{
				this.Events.RemoveHandler( UltraTreePrintDocument.EVENT_ERROR, value );
			}
		}

		#endregion // Error		

		#region InitializeTree

		/// <summary>
		/// Invoked before the tree starts printing.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This event provides ability to customize state of the tree prior to printing.
		/// </para>
		/// </remarks>
		[LocalizedDescription( "LD_UltraTreePrintDocument_E_InitializeTree" )]
		[LocalizedCategory( "LC_Format" )]
		public event Infragistics.Win.UltraWinTree.Printing.InitializeTreeEventHandler InitializeTree
		{
			add
			{
				this.Events.AddHandler( UltraTreePrintDocument.EVENT_INITIALIZETREE, value );
			}
			remove
			{
				this.Events.RemoveHandler( UltraTreePrintDocument.EVENT_INITIALIZETREE, value );
			}
		}
		
		#endregion // InitializeTree

		#endregion // Events

		#region IUltraLicensedComponent Interface Implementation
	
		/// <summary>
		/// Returns the UltraLicense instance.
		/// </summary>
		Infragistics.Shared.UltraLicense IUltraLicensedComponent.License
		{
			get
			{
				return this.license;
			}
		}

		#endregion // IUltraLicensedComponent Interface Implementation	

		#region Constants

		/// <summary>
		/// Constant that is replaced with the vertical page number of the current page when it's embedded in a page header and footer text.
		/// </summary>
		public static readonly string VerticalPageNumberToken = "[Vertical Page #]";

		/// <summary>
		/// Constant that is replaced with the horizontal page number of the current page when it's embedded in a page header and footer text.
		/// </summary>
		public static readonly string HorizontalPageNumberToken = "[Horizontal Page #]";
		
		#endregion // Constants

		#region Constant Variables

		/// <summary>
		/// Instance-free keys for the Events list. Each key is identified by reference, so handlers
		/// for Error and InitializeTree never mix.
		/// </summary>
		private static readonly Object EVENT_INITIALIZETREE = new object();
		private static readonly Object EVENT_ERROR = new object();

		#endregion // Constant Variables
    
    }

	#endregion // UltraTreePrintDocument
}
