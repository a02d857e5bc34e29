using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinTree
{
	public partial class UltraTree
	{
		#region UltraTreeStreamer

		/// <summary>
		/// The serializable image of an <see cref="UltraTree"/>'s layout: <see cref="UltraTree.SaveAsXml(System.IO.Stream)"/>
		/// and <see cref="UltraTree.SaveAsBinary(System.IO.Stream)"/> write it with a SoapFormatter or a BinaryFormatter,
		/// <see cref="UltraTree.LoadFromXml(System.IO.Stream)"/> and <see cref="UltraTree.LoadFromBinary(System.IO.Stream)"/>
		/// read it back and initialize the tree from it.
		/// </summary>
		/// <remarks>
		/// <p class="body">Values still at their defaults are not written; an entry missing from the stream leaves the
		/// default in the streamer, so that loading a layout resets whatever it does not hold.</p>
		/// </remarks>
		[Serializable]
		internal class UltraTreeStreamer : ISerializable
		{
			#region Member Variables

			// The names of these fields are those the tree's InitializeFrom reads.
			//
			internal bool allowAutoDragScrolling								= true;
			internal bool allowKeyboardSearch									= true;
			internal AppearancesCollection appearances							= null;
			internal AppearanceHolder appearanceHolder							= null;
			internal int autoDragExpandDelay									= UltraTree.AUTO_DRAG_HOVER_INTERVAL_DEFAULT;
			internal UIElementBorderStyle borderStyle							= UIElementBorderStyle.Inset;
			internal Color expansionIndicatorColor								= Color.Empty;
			internal bool fullRowSelect											= false;
			internal bool hideSelection											= true;
			internal int imagePadding											= UltraTree.DEFAULT_IMAGE_PADDING;
			internal Color imageTransparentColor								= Color.Empty;
			internal int indent													= UltraTree.DEFAULT_INDENT;
			internal Size leftImagesSize										= new Size( UltraTree.DEFAULT_IMAGES_SIZE, UltraTree.DEFAULT_IMAGES_SIZE );
			internal Color nodeConnectorColor									= Color.Empty;
			internal NodeConnectorStyle nodeConnectorStyle						= NodeConnectorStyle.Default;
			internal NodeLevelOverridesCollection nodeLevelOverrides			= null;
			internal TreeNodesCollection nodes									= null;
			internal Override overrideObj										= null;
			internal string pathSeparator										= "\\";
			internal Size rightImagesSize										= new Size( UltraTree.DEFAULT_IMAGES_SIZE, UltraTree.DEFAULT_IMAGES_SIZE );
			internal Scrollbar scrollable										= Scrollbar.Default;
			internal ScrollBarLook scrollbarLook								= null;
			internal bool showLines												= true;
			internal bool showRootLines											= true;
			internal UltraTreeColumnSettings columnSettings						= null;
			internal bool synchronizeCurrencyManager							= UltraTree.defaultSynchronizeCurrencyManager;
			internal ViewStyle viewStyle										= ViewStyle.Default;
			internal UpdateMode updateMode										= UpdateMode.OnActiveNodeChangeOrLostFocus;
			internal ScrollBounds scrollBounds									= ScrollBounds.Default;
			internal UltraTreeDisplayStyle displayStyle							= UltraTreeDisplayStyle.Default;
			internal DefaultableBoolean drawsFocusRect							= DefaultableBoolean.Default;
			internal Image expansionIndicatorImageCollapsed						= null;
			internal Image expansionIndicatorImageExpanded						= null;
			internal Image expansionIndicatorImageCollapsedHotTracked			= null;
			internal Image expansionIndicatorImageExpandedHotTracked			= null;
			internal Size expansionIndicatorSize								= UltraTree.defaultExpansionIndicatorSize;
			internal int expansionIndicatorPadding								= UltraTree.defaultExpansionIndicatorPadding;
			internal HideExpansionIndicators hideExpansionIndicators			= UltraTree.defaultHideExpansionIndicators;
			internal DefaultableBoolean autoScrollHorizontal					= DefaultableBoolean.Default;
			internal SelectionBehavior selectionBehavior						= SelectionBehavior.UseOverride;
			internal DefaultableBoolean includeCollapsedDescendantsOnRangeSelection = DefaultableBoolean.Default;

			#endregion // Member Variables

			#region Constructors

			/// <summary>
			/// Takes the layout of the specified tree.
			/// </summary>
			/// <param name="tree">The tree whose layout is saved.</param>
			internal UltraTreeStreamer( UltraTree tree )
			{
				if ( null == tree )
					throw new ArgumentNullException( "tree" );

				this.allowAutoDragScrolling = tree.allowAutoDragScrolling;
				this.allowKeyboardSearch = tree.allowKeyboardSearch;
				this.appearances = tree.appearances;
				this.appearanceHolder = tree.appearanceHolder;
				this.autoDragExpandDelay = tree.autoDragExpandDelay;
				this.borderStyle = tree.borderStyle;
				this.expansionIndicatorColor = tree.expansionIndicatorColor;
				this.fullRowSelect = tree.fullRowSelect;
				this.hideSelection = tree.hideSelection;
				this.imagePadding = tree.imagePadding;
				this.imageTransparentColor = tree.imageTransparentColor;
				this.indent = tree.indent;
				this.leftImagesSize = tree.leftImagesSize;
				this.nodeConnectorColor = tree.nodeConnectorColor;
				this.nodeConnectorStyle = tree.nodeConnectorStyle;
				this.nodeLevelOverrides = tree.nodeLevelOverrides;
				this.nodes = tree.nodes;
				this.overrideObj = tree.overrideObj;
				this.pathSeparator = tree.pathSeparator;
				this.rightImagesSize = tree.rightImagesSize;
				this.scrollable = tree.scrollable;
				this.scrollbarLook = tree.scrollbarLook;
				this.showLines = tree.showLines;
				this.showRootLines = tree.showRootLines;
				this.columnSettings = tree.columnSettings;
				this.synchronizeCurrencyManager = tree.synchronizeCurrencyManager;
				this.viewStyle = tree.viewStyle;
				this.updateMode = tree.updateMode;
				this.scrollBounds = tree.scrollBounds;
				this.displayStyle = tree.displayStyle;
				this.drawsFocusRect = tree.drawsFocusRect;
				this.expansionIndicatorImageCollapsed = tree.expansionIndicatorImageCollapsed;
				this.expansionIndicatorImageExpanded = tree.expansionIndicatorImageExpanded;
				this.expansionIndicatorImageCollapsedHotTracked = tree.expansionIndicatorImageCollapsedHotTracked;
				this.expansionIndicatorImageExpandedHotTracked = tree.expansionIndicatorImageExpandedHotTracked;
				this.expansionIndicatorSize = tree.expansionIndicatorSize;
				this.expansionIndicatorPadding = tree.expansionIndicatorPadding;
				this.hideExpansionIndicators = tree.hideExpansionIndicators;
				this.autoScrollHorizontal = tree.autoScrollHorizontal;
				this.selectionBehavior = tree.selectionBehavior;
				this.includeCollapsedDescendantsOnRangeSelection = tree.includeCollapsedDescendantsOnRangeSelection;
			}

			/// <summary>
			/// Reads a layout written by <see cref="ISerializable.GetObjectData"/>.
			/// </summary>
			/// <param name="info">The serialized values.</param>
			/// <param name="context">The streaming context.</param>
			protected UltraTreeStreamer( SerializationInfo info, StreamingContext context )
			{
				foreach ( SerializationEntry entry in info )
				{
					switch ( entry.Name )
					{
						case "AllowAutoDragScrolling":
							this.allowAutoDragScrolling = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.allowAutoDragScrolling );
							break;
						case "AllowKeyboardSearch":
							this.allowKeyboardSearch = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.allowKeyboardSearch );
							break;
						case "Appearances":
							this.appearances = (AppearancesCollection)Utils.DeserializeProperty( entry, typeof( AppearancesCollection ), null );
							break;
						case "Appearance":
							this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
							break;
						case "AutoDragExpandDelay":
							this.autoDragExpandDelay = (int)Utils.DeserializeProperty( entry, typeof( int ), this.autoDragExpandDelay );
							break;
						case "BorderStyle":
							this.borderStyle = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof( UIElementBorderStyle ), this.borderStyle );
							break;
						case "ExpansionIndicatorColor":
							this.expansionIndicatorColor = (Color)Utils.DeserializeProperty( entry, typeof( Color ), this.expansionIndicatorColor );
							break;
						case "FullRowSelect":
							this.fullRowSelect = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.fullRowSelect );
							break;
						case "HideSelection":
							this.hideSelection = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.hideSelection );
							break;
						case "ImagePadding":
							this.imagePadding = (int)Utils.DeserializeProperty( entry, typeof( int ), this.imagePadding );
							break;
						case "ImageTransparentColor":
							this.imageTransparentColor = (Color)Utils.DeserializeProperty( entry, typeof( Color ), this.imageTransparentColor );
							break;
						case "Indent":
							this.indent = (int)Utils.DeserializeProperty( entry, typeof( int ), this.indent );
							break;
						case "LeftImagesSize":
							this.leftImagesSize = (Size)Utils.DeserializeProperty( entry, typeof( Size ), this.leftImagesSize );
							break;
						case "NodeConnectorColor":
							this.nodeConnectorColor = (Color)Utils.DeserializeProperty( entry, typeof( Color ), this.nodeConnectorColor );
							break;
						case "NodeConnectorStyle":
							this.nodeConnectorStyle = (NodeConnectorStyle)Utils.DeserializeProperty( entry, typeof( NodeConnectorStyle ), this.nodeConnectorStyle );
							break;
						case "NodeLevelOverrides":
							this.nodeLevelOverrides = (NodeLevelOverridesCollection)Utils.DeserializeProperty( entry, typeof( NodeLevelOverridesCollection ), null );
							break;
						case "Nodes":
							this.nodes = (TreeNodesCollection)Utils.DeserializeProperty( entry, typeof( TreeNodesCollection ), null );
							break;
						case "Override":
							this.overrideObj = (Override)Utils.DeserializeProperty( entry, typeof( Override ), null );
							break;
						case "PathSeparator":
							this.pathSeparator = (string)Utils.DeserializeProperty( entry, typeof( string ), this.pathSeparator );
							break;
						case "RightImagesSize":
							this.rightImagesSize = (Size)Utils.DeserializeProperty( entry, typeof( Size ), this.rightImagesSize );
							break;
						case "Scrollable":
							this.scrollable = (Scrollbar)Utils.DeserializeProperty( entry, typeof( Scrollbar ), this.scrollable );
							break;
						case "ScrollBarLook":
							this.scrollbarLook = (ScrollBarLook)Utils.DeserializeProperty( entry, typeof( ScrollBarLook ), null );
							break;
						case "ShowLines":
							this.showLines = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.showLines );
							break;
						case "ShowRootLines":
							this.showRootLines = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.showRootLines );
							break;
						case "ColumnSettings":
							this.columnSettings = (UltraTreeColumnSettings)Utils.DeserializeProperty( entry, typeof( UltraTreeColumnSettings ), null );
							break;
						case "SynchronizeCurrencyManager":
							this.synchronizeCurrencyManager = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.synchronizeCurrencyManager );
							break;
						case "ViewStyle":
							this.viewStyle = (ViewStyle)Utils.DeserializeProperty( entry, typeof( ViewStyle ), this.viewStyle );
							break;
						case "UpdateMode":
							this.updateMode = (UpdateMode)Utils.DeserializeProperty( entry, typeof( UpdateMode ), this.updateMode );
							break;
						case "ScrollBounds":
							this.scrollBounds = (ScrollBounds)Utils.DeserializeProperty( entry, typeof( ScrollBounds ), this.scrollBounds );
							break;
						case "DisplayStyle":
							this.displayStyle = (UltraTreeDisplayStyle)Utils.DeserializeProperty( entry, typeof( UltraTreeDisplayStyle ), this.displayStyle );
							break;
						case "DrawsFocusRect":
							this.drawsFocusRect = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.drawsFocusRect );
							break;
						case "ExpansionIndicatorImageCollapsed":
							this.expansionIndicatorImageCollapsed = (Image)Utils.DeserializeProperty( entry, typeof( Image ), null );
							break;
						case "ExpansionIndicatorImageExpanded":
							this.expansionIndicatorImageExpanded = (Image)Utils.DeserializeProperty( entry, typeof( Image ), null );
							break;
						case "ExpansionIndicatorImageCollapsedHotTracked":
							this.expansionIndicatorImageCollapsedHotTracked = (Image)Utils.DeserializeProperty( entry, typeof( Image ), null );
							break;
						case "ExpansionIndicatorImageExpandedHotTracked":
							this.expansionIndicatorImageExpandedHotTracked = (Image)Utils.DeserializeProperty( entry, typeof( Image ), null );
							break;
						case "ExpansionIndicatorSize":
							this.expansionIndicatorSize = (Size)Utils.DeserializeProperty( entry, typeof( Size ), this.expansionIndicatorSize );
							break;
						case "ExpansionIndicatorPadding":
							this.expansionIndicatorPadding = (int)Utils.DeserializeProperty( entry, typeof( int ), this.expansionIndicatorPadding );
							break;
						case "HideExpansionIndicators":
							this.hideExpansionIndicators = (HideExpansionIndicators)Utils.DeserializeProperty( entry, typeof( HideExpansionIndicators ), this.hideExpansionIndicators );
							break;
						case "AutoScrollHorizontal":
							this.autoScrollHorizontal = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.autoScrollHorizontal );
							break;
						case "SelectionBehavior":
							this.selectionBehavior = (SelectionBehavior)Utils.DeserializeProperty( entry, typeof( SelectionBehavior ), this.selectionBehavior );
							break;
						case "IncludeCollapsedDescendantsOnRangeSelection":
							this.includeCollapsedDescendantsOnRangeSelection = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.includeCollapsedDescendantsOnRangeSelection );
							break;
					}
				}
			}

			#endregion // Constructors

			#region ISerializable

			/// <summary>
			/// Writes the layout: every value that differs from its default, and every sub-object the tree has.
			/// </summary>
			[SecurityPermission( SecurityAction.LinkDemand, SerializationFormatter = true )]
			void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
			{
				if ( !this.allowAutoDragScrolling )
					Utils.SerializeProperty( info, "AllowAutoDragScrolling", this.allowAutoDragScrolling );

				if ( !this.allowKeyboardSearch )
					Utils.SerializeProperty( info, "AllowKeyboardSearch", this.allowKeyboardSearch );

				if ( null != this.appearances && this.appearances.Count > 0 )
					Utils.SerializeProperty( info, "Appearances", this.appearances );

				if ( null != this.appearanceHolder && this.appearanceHolder.ShouldSerialize( ) )
					Utils.SerializeProperty( info, "Appearance", this.appearanceHolder );

				if ( UltraTree.AUTO_DRAG_HOVER_INTERVAL_DEFAULT != this.autoDragExpandDelay )
					Utils.SerializeProperty( info, "AutoDragExpandDelay", this.autoDragExpandDelay );

				if ( UIElementBorderStyle.Inset != this.borderStyle )
					Utils.SerializeProperty( info, "BorderStyle", this.borderStyle );

				if ( !this.expansionIndicatorColor.IsEmpty )
					Utils.SerializeProperty( info, "ExpansionIndicatorColor", this.expansionIndicatorColor );

				if ( this.fullRowSelect )
					Utils.SerializeProperty( info, "FullRowSelect", this.fullRowSelect );

				if ( !this.hideSelection )
					Utils.SerializeProperty( info, "HideSelection", this.hideSelection );

				if ( UltraTree.DEFAULT_IMAGE_PADDING != this.imagePadding )
					Utils.SerializeProperty( info, "ImagePadding", this.imagePadding );

				if ( !this.imageTransparentColor.IsEmpty )
					Utils.SerializeProperty( info, "ImageTransparentColor", this.imageTransparentColor );

				if ( UltraTree.DEFAULT_INDENT != this.indent )
					Utils.SerializeProperty( info, "Indent", this.indent );

				if ( this.leftImagesSize != new Size( UltraTree.DEFAULT_IMAGES_SIZE, UltraTree.DEFAULT_IMAGES_SIZE ) )
					Utils.SerializeProperty( info, "LeftImagesSize", this.leftImagesSize );

				if ( !this.nodeConnectorColor.IsEmpty )
					Utils.SerializeProperty( info, "NodeConnectorColor", this.nodeConnectorColor );

				if ( NodeConnectorStyle.Default != this.nodeConnectorStyle )
					Utils.SerializeProperty( info, "NodeConnectorStyle", this.nodeConnectorStyle );

				if ( null != this.nodeLevelOverrides && this.nodeLevelOverrides.Count > 0 )
					Utils.SerializeProperty( info, "NodeLevelOverrides", this.nodeLevelOverrides );

				if ( null != this.nodes )
					Utils.SerializeProperty( info, "Nodes", this.nodes );

				if ( null != this.overrideObj )
					Utils.SerializeProperty( info, "Override", this.overrideObj );

				if ( "\\" != this.pathSeparator )
					Utils.SerializeProperty( info, "PathSeparator", this.pathSeparator );

				if ( this.rightImagesSize != new Size( UltraTree.DEFAULT_IMAGES_SIZE, UltraTree.DEFAULT_IMAGES_SIZE ) )
					Utils.SerializeProperty( info, "RightImagesSize", this.rightImagesSize );

				if ( Scrollbar.Default != this.scrollable )
					Utils.SerializeProperty( info, "Scrollable", this.scrollable );

				if ( null != this.scrollbarLook )
					Utils.SerializeProperty( info, "ScrollBarLook", this.scrollbarLook );

				if ( !this.showLines )
					Utils.SerializeProperty( info, "ShowLines", this.showLines );

				if ( !this.showRootLines )
					Utils.SerializeProperty( info, "ShowRootLines", this.showRootLines );

				if ( null != this.columnSettings )
					Utils.SerializeProperty( info, "ColumnSettings", this.columnSettings );

				if ( UltraTree.defaultSynchronizeCurrencyManager != this.synchronizeCurrencyManager )
					Utils.SerializeProperty( info, "SynchronizeCurrencyManager", this.synchronizeCurrencyManager );

				if ( ViewStyle.Default != this.viewStyle )
					Utils.SerializeProperty( info, "ViewStyle", this.viewStyle );

				if ( UpdateMode.OnActiveNodeChangeOrLostFocus != this.updateMode )
					Utils.SerializeProperty( info, "UpdateMode", this.updateMode );

				if ( ScrollBounds.Default != this.scrollBounds )
					Utils.SerializeProperty( info, "ScrollBounds", this.scrollBounds );

				if ( UltraTreeDisplayStyle.Default != this.displayStyle )
					Utils.SerializeProperty( info, "DisplayStyle", this.displayStyle );

				if ( DefaultableBoolean.Default != this.drawsFocusRect )
					Utils.SerializeProperty( info, "DrawsFocusRect", this.drawsFocusRect );

				if ( null != this.expansionIndicatorImageCollapsed )
					Utils.SerializeProperty( info, "ExpansionIndicatorImageCollapsed", this.expansionIndicatorImageCollapsed );

				if ( null != this.expansionIndicatorImageExpanded )
					Utils.SerializeProperty( info, "ExpansionIndicatorImageExpanded", this.expansionIndicatorImageExpanded );

				if ( null != this.expansionIndicatorImageCollapsedHotTracked )
					Utils.SerializeProperty( info, "ExpansionIndicatorImageCollapsedHotTracked", this.expansionIndicatorImageCollapsedHotTracked );

				if ( null != this.expansionIndicatorImageExpandedHotTracked )
					Utils.SerializeProperty( info, "ExpansionIndicatorImageExpandedHotTracked", this.expansionIndicatorImageExpandedHotTracked );

				if ( UltraTree.defaultExpansionIndicatorSize != this.expansionIndicatorSize )
					Utils.SerializeProperty( info, "ExpansionIndicatorSize", this.expansionIndicatorSize );

				if ( UltraTree.defaultExpansionIndicatorPadding != this.expansionIndicatorPadding )
					Utils.SerializeProperty( info, "ExpansionIndicatorPadding", this.expansionIndicatorPadding );

				if ( UltraTree.defaultHideExpansionIndicators != this.hideExpansionIndicators )
					Utils.SerializeProperty( info, "HideExpansionIndicators", this.hideExpansionIndicators );

				if ( DefaultableBoolean.Default != this.autoScrollHorizontal )
					Utils.SerializeProperty( info, "AutoScrollHorizontal", this.autoScrollHorizontal );

				if ( SelectionBehavior.UseOverride != this.selectionBehavior )
					Utils.SerializeProperty( info, "SelectionBehavior", this.selectionBehavior );

				if ( DefaultableBoolean.Default != this.includeCollapsedDescendantsOnRangeSelection )
					Utils.SerializeProperty( info, "IncludeCollapsedDescendantsOnRangeSelection", this.includeCollapsedDescendantsOnRangeSelection );
			}

			#endregion // ISerializable
		}

		#endregion // UltraTreeStreamer
	}
}
