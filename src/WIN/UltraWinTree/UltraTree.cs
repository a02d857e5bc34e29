#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.Touch;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinTree.Design;

#endregion Using directives

namespace Infragistics.Win.UltraWinTree
{
	#region UltraTree Class

	/// <summary>
	///  A customizable control that displays hierarchical information with the 
	///  ability to data bind a virtually infinite number of child nodes within each parent node. </summary>
	public partial class UltraTree : UltraControlBase,
		Infragistics.Shared.IUltraLicensedComponent,
		ISelectionManager,
		System.ComponentModel.ISupportInitialize,
		IScrollableControl,
		ISilentTextBoxOwner,
		IImageListProvider,
		Design.ITreeDesignInfo,
		System.Configuration.IPersistComponentSettings,
		IValidatorClient,
		IGestureConsumer
	{
		#region Member Variables

		internal int keyboardSearchInterval = KEYBOARD_SEARCH_INTERVAL;
		private int imagePadding = DEFAULT_IMAGE_PADDING;
		private int indent = DEFAULT_INDENT;
		private Scrollbar scrollable = Scrollbar.Default;
		private bool showLines = true;
		private bool showRootLines = true;
		private Color nodeConnectorColor = Color.Empty;
		private Color expansionIndicatorColor = Color.Empty;
		private bool hideSelection = true;
		private Size leftImagesSize = new Size( DEFAULT_IMAGES_SIZE, DEFAULT_IMAGES_SIZE );
		private Size rightImagesSize = new Size( DEFAULT_IMAGES_SIZE, DEFAULT_IMAGES_SIZE );
		private string pathSeparator = "\\";
		private bool recalcVScrollbars = true;
		private bool recalcHScrollbars = true;
		private bool allowKeyboardSearch = true;
		private string keyboardSearchString = "";
		private int timerCount = Environment.TickCount;
		private bool allowAutoDragScrolling = true;
		private int autoDragExpandDelay = AUTO_DRAG_HOVER_INTERVAL_DEFAULT;
		private Color imageTransparentColor = Color.Empty;
		private int metricsVersion = 1;
		private string settingsKey = string.Empty;
		private UpdateMode updateMode = UpdateMode.OnActiveNodeChangeOrLostFocus;
		private ScrollBounds scrollBounds = ScrollBounds.Default;
		private int canBeSelectedVersion = int.MinValue;
		private Size expansionIndicatorSize = defaultExpansionIndicatorSize;
		private int expansionIndicatorPadding = defaultExpansionIndicatorPadding;
		/// <summary>
		/// 255 is fully opaque. The current alpha and its target start equal, so nothing is fading
		/// at first.
		/// </summary>
		internal short expansionIndicatorAlpha = 255;
		private short expansionIndicatorAlphaTarget = 255;
		private int horizontalScrollPositionTarget = int.MinValue;
		private Image[] cachedBitmaps = new Image[4];
		private System.IO.Stream[] cachedBitmapStreams = new System.IO.Stream[4];
		private int columnSetVersion = int.MinValue;

		#endregion //Member Variables

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public UltraTree() 
		{
			// Only a missing file is tolerated. The license then stays null and the constructor
			// carries on. Other exceptions from Validate, such as a license exception, propagate.
			try
			{
				this.license = System.ComponentModel.LicenseManager.Validate(typeof(UltraTree), this) as Infragistics.Shared.UltraLicense;
			}
			catch ( System.IO.FileNotFoundException )
			{
			}

			// Painting is done entirely in WM_PAINT, so the separate background erase step is
			// skipped.
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			// Resizing repaints the whole control, not just the newly exposed area.
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.Selectable, true);

			// Make sure double buffering is off even when the control is sub classed.
			//
			this.SetStyle( ControlStyles.OptimizedDoubleBuffer, false );

			// These let the base class raise Click and DoubleClick from mouse input.
			this.SetStyle( ControlStyles.StandardClick, true );
			this.SetStyle( ControlStyles.StandardDoubleClick, true );

			// Added support for transparent backcolors.
			//
			this.SetStyle( ControlStyles.SupportsTransparentBackColor, true );

            // The first root node becomes the top node only when root nodes already exist.
            if (this.nodes != null && this.nodes.Count > 0)
            {
                this.InternalTopNode = this.nodes[0];
            }

		}

		#endregion //Constructor

        #region About

		[DesignOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ParenthesizePropertyName(true)]
		[LocalizedDescription("LD_UltraTree_P_About")]
		[LocalizedCategory("LC_Design")]
		[Editor(typeof(AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public object About
		{
			get
			{
				// Always null. The property only exists so the designer can open the about dialog
				// through its editor.
				return null;
			}
		}

        #endregion //About

        #region Nested Interfaces

        #region IUltraLicensedComponent

        Infragistics.Shared.UltraLicense Infragistics.Shared.IUltraLicensedComponent.License
		{
			get
			{
				return this.license;
			}
		}
		#endregion IUltraLicensedComponent

		#endregion Nested Interfaces

		#region Event Handling Methods

		/// <summary>
		/// Returns an instance of a <b>SubObjectPropChangeEventHandler</b>.        
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// You typically pass a SubObjectPropChangeEventHandler delegate to a SubObject class 
		/// when instantiating it so that it is notified when one of the SubObject's properties change.
		/// You specify the name of the method that implements the delegate's functionality in 
		/// the constructor for the SubObjectPropChangeEventHandler object. 
		/// For more information on creating class instances using delegates, see "Delegates and Events" in the .NET Framework Developer's Guide.
		/// </p>
		/// </remarks>
		protected Infragistics.Shared.SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get 
			{
				// The delegate is created once and reused, so every sub-object gets the same
				// instance, and removing it matches the one that was added.
				if (this.subObjectPropChangeHandler == null)
					this.subObjectPropChangeHandler = new Infragistics.Shared.SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);
			
				return this.subObjectPropChangeHandler;
			}
		}


		/// <summary>
		/// Handles sub object property change notification
		/// </summary>
		/// <param name="propChangeInfo">Holds information about the change that occured to the subobject.</param>
		protected void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
			// While initializing, all sub-object notifications are dropped, including the sort and
			// column version bumps below.
			if ( this.initializing )
				return;

			// Changes to the column related settings are handled by OnColumnSettingsChanged.
			//
			if ( propChangeInfo.PropId is PropertyIds )
			{
				// Walks the whole trigger chain so a column-related change nested at any depth is
				// found. OnColumnSettingsChanged gets the outer change info, and the break keeps
				// it to one call however many links match.
				for ( PropChangeInfo pci = propChangeInfo; null != pci; pci = pci.Trigger )
				{
					if ( pci.PropId is PropertyIds 
						&& ( PropertyIds.Columns == (PropertyIds)pci.PropId 
						|| PropertyIds.ColumnSet == (PropertyIds)pci.PropId 
						|| PropertyIds.ShowColumns == (PropertyIds)pci.PropId 
						|| PropertyIds.ColumnSets == (PropertyIds)pci.PropId ) )
					{
						this.OnColumnSettingsChanged( propChangeInfo );
						break;
					}
				}

                // This switch still runs after a column change was handled above, so a change can
                // both bump the column set version and hit one of these cases.
                switch (((PropertyIds)propChangeInfo.PropId))
                {
                    case PropertyIds.ItemHeight :
                    case PropertyIds.ActiveNodeAppearance :
                    case PropertyIds.ExpandedNodeAppearance :
                    case PropertyIds.HotTrackingNodeAppearance :
                    case PropertyIds.NodeAppearance :
                    case PropertyIds.SelectedNodeAppearance :
                    case PropertyIds.BorderStyleNode :
                    case PropertyIds.LeftImages :
                    case PropertyIds.NodeStyle :
                    case PropertyIds.ReserveCheckBoxSpace :
                    case PropertyIds.ReserveImageSpace :
                    case PropertyIds.ImageSize :
                    case PropertyIds.ShowExpansionIndicator :
                    case PropertyIds.RightImages :
                    case PropertyIds.Editor :
                    case PropertyIds.MaxLabelWidth :
                    case PropertyIds.MaxLabelHeight :
                    case PropertyIds.Multiline :
                    case PropertyIds.UseEditor :
                    case PropertyIds.ShowEditorButtons :
                    case PropertyIds.GlyphPadding:
                        this.BumpMetricsVersion();
                        break;
                    case PropertyIds.SortComparer :
                    case PropertyIds.Sort :
                        this.OnSortCriteriaChanged();
                        break;
                    case PropertyIds.ShowBandNodes:
						this.Nodes.RefreshShowBandNode( );
						break;
					case PropertyIds.DataSource:
					case PropertyIds.DataMember:
						this.BumpColumnSetVersion();
						break;
                }
            }

			// Dispatch by source runs for every change, including ones whose PropId is not a
			// PropertyIds value.
			if ( propChangeInfo.Source == this.overrideObj )
				this.NotifyPropChange(PropertyIds.Override, propChangeInfo);
			else if ( this.HasAppearance && propChangeInfo.Source == this.appearanceHolder.RootAppearance ) 
			{
				// BackColor is synched before the Appearance notification goes out, so listeners
				// see the control's BackColor already updated.
				if ( (AppearancePropIds)( propChangeInfo.PropId ) == AppearancePropIds.BackColor )
					this.SynchBackColor( );

				this.NotifyPropChange(PropertyIds.Appearance, propChangeInfo);
			}
			else if ( propChangeInfo.Source == this.appearances )
				this.NotifyPropChange( PropertyIds.Appearances, propChangeInfo );
			else if ( propChangeInfo.Source == this.nodes ) 
			{
				// The sort version is bumped only when the innermost trigger is an item-collection
				// change or a Text, Nodes, Sort or SortComparer change. Other node changes notify
				// without marking the sort dirty.
				bool dirtyVersion = false;
				PropChangeInfo trigger = propChangeInfo.FindTrigger( null );
				if ( null != trigger && trigger.PropId is Infragistics.Shared.SubObjectBase.NotifyId
					&& Infragistics.Shared.SubObjectBase.NotifyId.Items == (Infragistics.Shared.SubObjectBase.NotifyId)trigger.PropId )
				{
					dirtyVersion = true;
				}
				else if ( null != trigger && trigger.PropId is PropertyIds )
				{
					switch ( ((PropertyIds)trigger.PropId) )
					{
						case PropertyIds.Text:
						case PropertyIds.Nodes:
						case PropertyIds.Sort:
						case PropertyIds.SortComparer:
							dirtyVersion = true;
							break;
					}
				}

				if ( dirtyVersion )
					this.sortVersion++;

				this.NotifyPropChange( PropertyIds.Nodes, propChangeInfo );
			}
			else if ( propChangeInfo.Source == this.nodeLevelOverrides )
			{
				PropChangeInfo trigger = propChangeInfo.Trigger;
				if ( null != trigger && trigger.Source is Override )
				{
					switch ( ((PropertyIds)trigger.PropId) )
					{
						case PropertyIds.ItemHeight :
						case PropertyIds.ActiveNodeAppearance :
						case PropertyIds.ExpandedNodeAppearance :
						case PropertyIds.HotTrackingNodeAppearance :
						case PropertyIds.NodeAppearance :
						case PropertyIds.SelectedNodeAppearance :
						case PropertyIds.BorderStyleNode :
						case PropertyIds.NodeStyle :
						case PropertyIds.ReserveCheckBoxSpace :
						case PropertyIds.ReserveImageSpace :
						case PropertyIds.ImageSize :
						case PropertyIds.ShowExpansionIndicator :							
                        case PropertyIds.Editor :
                        case PropertyIds.MaxLabelWidth :
                        case PropertyIds.MaxLabelHeight :
                        case PropertyIds.Multiline :
                        case PropertyIds.UseEditor :
                        case PropertyIds.ShowEditorButtons :
							this.BumpMetricsVersion();
							this.UIElement.DirtyChildElements();
							break;
						case PropertyIds.SortComparer :
						case PropertyIds.Sort :
							// With no root nodes there is nothing to re-sort, so the scroll and
							// TopNode work in OnSortCriteriaChanged is skipped.
							if ( null != this.nodes && this.nodes.Count > 0 )
								this.OnSortCriteriaChanged( );
							break;
						case PropertyIds.ColumnSet:
							this.BumpColumnSetVersion();
							break;
					}
				}

				this.NotifyPropChange( PropertyIds.NodeLevelOverrides, propChangeInfo );
			}
			else if ( propChangeInfo.Source == this.scrollbarLook )
				this.NotifyPropChange( PropertyIds.ScrollBarLook, propChangeInfo );
			else if ( propChangeInfo.Source == this.columnSettings )
			{
				this.OnColumnSettingsChanged( propChangeInfo );
			}
		}

		private void OnColumnSettingsChanged( PropChangeInfo propChangeInfo )
		{
			// Column setting changes always bump the column set version and mark the scroll size
			// dirty, even when metrics are refreshed lazily.
			this.BumpColumnSetVersion();
			this.VisibleNodesManager.IsScrollSizeDirty = true;
			// Determine whether the property that changed was the SortType.
			//
			bool sortTypeChanged = null != propChangeInfo.FindPropId( PropertyIds.SortType );

			// Cells are checked again only when AllowCellEdit changed, because that can make the
			// active cell no longer activatable.
			if ( null != propChangeInfo.FindPropId( PropertyIds.AllowCellEdit ) )
				this.VerifyActiveCell( );

            // Only do an immediate refresh of the metrics when the SortType changes.
            //
			this.BumpMetricsVersion(sortTypeChanged);

			if ( null != this.UIElement )
				this.UIElement.DirtyChildElements( true );

			this.NotifyPropChange( PropertyIds.ColumnSettings, propChangeInfo );
		}

		internal int ColumnSetVersion
		{
			get { return this.columnSetVersion; }
		}

		private void BumpColumnSetVersion( )
		{
			// Starts at int.MinValue and only moves forward. Callers should compare for
			// inequality, not ordering, since an unchecked increment would wrap.
			this.columnSetVersion++;
		}

		/// <summary>
		/// Verifies if the current active cell or cell collection is valid.
		/// </summary>
		internal void VerifyActiveCell( )
		{
			// The active cell is cleared only when there is both an active column and an active
			// node, and that column's resolved settings refuse the node.
			if ( null != this.activeCellColumn
				&& null != this.ActiveNode
				&& !this.activeCellColumn.SettingsResolved.CanActivateCell( this.ActiveNode ) )
				this.ActiveCell = null;
		}

		/// <summary>
		/// Called right after one a property is changed.
		/// </summary>
		/// <param name="e">Event arguments specifying what property changed and the old and new values.</param>
		protected override void OnPropertyChanged( PropertyChangedEventArgs e )
		{
            // This return comes before the try, so no work is done and base.OnPropertyChanged is
            // not called either. Listeners get no event at all while notifications are suppressed.
            if (this.preventPropChangeNotification)
            {
                return;
            }

			try
			{
				// Before the handle exists or during initialization, only the finally block runs,
				// which still raises the base event.
				if (this.Created && !this.initializing)
				{
					PropChangeInfo trigger = e.ChangeInfo.FindTrigger(null);

					if (trigger != null &&
						trigger.PropId is PropertyIds)
					{
						switch ((PropertyIds)trigger.PropId)
						{
							// Expansion, visibility, enabled and check-state changes only need the
							// child elements rebuilt. Returning here also skips the active cell
							// and version checks below, but the finally block still raises the
							// event.
							case PropertyIds.IsExpanded:
							case PropertyIds.Visible:
							case PropertyIds.Enabled:
							case PropertyIds.CheckedState:
							{
								this.UIElement.DirtyChildElements(true);								
								return;
							}
						}
					}


                    // Only changes raised by the control itself are switched on by PropId. Changes
                    // forwarded from sub-objects just dirty the child elements.
                    if (e.ChangeInfo.Source == this && e.ChangeInfo.PropId is PropertyIds)
                    {
                        switch ((PropertyIds)e.ChangeInfo.PropId)
                        {
                            case PropertyIds.ActiveNodeAppearance:
                            case PropertyIds.ExpandedNodeAppearance:
                            case PropertyIds.HotTrackingNodeAppearance:
                            case PropertyIds.NodeAppearance:
                            case PropertyIds.SelectedNodeAppearance:
                            case PropertyIds.Appearance:
                                {
                                    PropChangeInfo change = e.ChangeInfo.Trigger;

                                    if (change != null 
                                        && change.PropId is AppearancePropIds)
                                    {
                                        // Only font and background image changes can alter node
                                        // metrics. Other appearance changes just dirty the visible
                                        // nodes and repaint.
                                        switch ((AppearancePropIds)change.PropId)
                                        {
                                            case AppearancePropIds.FontData:
                                            case AppearancePropIds.ImageBackground:
                                            case AppearancePropIds.ImageBackgroundStyle:
                                                this.BumpMetricsVersion();
                                                break;
                                        }

                                    }

                                    this.VisibleNodesManager.IsDirty = true;
                                    this.UIElement.DirtyChildElements(true);
                                    break;
                                }
							case PropertyIds.NodeConnectorColor:
							case PropertyIds.NodeConnectorStyle:
							case PropertyIds.ImageTransparentColor:
							case PropertyIds.ExpansionIndicatorColor:
							case PropertyIds.DisplayStyle:
							case PropertyIds.DrawsFocusRect:
							case PropertyIds.ExpansionIndicatorImageCollapsed:
							case PropertyIds.ExpansionIndicatorImageExpanded:
							case PropertyIds.ExpansionIndicatorImageCollapsedHotTracked:
							case PropertyIds.ExpansionIndicatorImageExpandedHotTracked:
							case PropertyIds.ExpansionIndicatorSize:
							case PropertyIds.ExpansionIndicatorPadding:
							case PropertyIds.HideExpansionIndicators:
								// Cached property values are cleared first so
								// RefreshExpansionIndicators reads the new settings rather than
								// stale resolved ones.
								this.ComponentRole.ClearCachedPropertyValues();
								this.RefreshExpansionIndicators();
								this.VisibleNodesManager.IsDirty = true;
								this.UIElement.DirtyChildElements(true);
								break;
							case PropertyIds.LabelEdit:
							case PropertyIds.ActiveNode:
							case PropertyIds.PathSeparator:
							case PropertyIds.TopNode:
							case PropertyIds.ActiveCell:
								// These properties need no layout or visible-node refresh from
								// here.
								break;
							case PropertyIds.ColumnSettings:
							{
								// The overlap correction applies only when PreventColumnOverlap is
								// on. Only Visible, SpanX and SpanY changes can make a column
								// overlap.
								if ( !((ITreeDesignInfo)this).PreventColumnOverlap )
									break;

								PropChangeInfo columnTrigger = e.ChangeInfo.FindTrigger( null );
								if ( !( columnTrigger.PropId is PropertyIds ) )
									break;

								PropertyIds columnPropId = (PropertyIds)columnTrigger.PropId;
								UltraTreeNodeColumn column = null;

								if ( PropertyIds.Visible == columnPropId )
								{
									column = columnTrigger.Source as UltraTreeNodeColumn;
								}
								else if ( PropertyIds.SpanX == columnPropId || PropertyIds.SpanY == columnPropId )
								{
									UltraTreeNodeLayoutInfo layoutInfo = columnTrigger.Source as UltraTreeNodeLayoutInfo;
									column = null != layoutInfo ? layoutInfo.Column : null;
								}

								// Make sure the changed column doesn't overlap other columns.
								//
								if ( null != column && column.Visible )
									GridBagLayoutDragManager.EnsureItemDoesntOverlap( column, true, true, PropertyIds.SpanY == columnPropId );

								break;
							}
                            // When HideSelection changes, we need to invalidate the tree.
                            //
                            case PropertyIds.HideSelection:
                                this.UIElement.Invalidate( );
                                break;
							// Bump the column set version when the ViewStyle property changes.
							//
							case PropertyIds.ViewStyle:
								this.BumpColumnSetVersion( );
								this.VisibleNodesManager.IsDirty = true;
								this.UIElement.DirtyChildElements( true );
								break;
							default:
								this.VisibleNodesManager.IsDirty = true;
								this.UIElement.DirtyChildElements( true );
								break;
						}
					}
					else
                    {   
						((UIElement)this.UIElement).DirtyChildElements(true);
					}
                    
                    
					// Verify current active cell
					//
					trigger = e.ChangeInfo.FindTrigger( null );
					// Active cell checks and version bumps use the innermost trigger, so a change
					// to a column or override deep in the chain is still seen.
					if ( trigger.PropId is PropertyIds )
					{
						PropertyIds triggerPropId = (PropertyIds)trigger.PropId;

						switch ( triggerPropId )
						{
							case PropertyIds.AllowCellEdit :
							case PropertyIds.AllowEdit :
								this.VerifyActiveCell( );
								break;
						}

						// Dirty the versions when the column structure changes.
						//
						if ( trigger.Source is Override )
						{
							// Any change on an Override dirties the border style node version. The
							// column structure version is bumped only for a ColumnSet change on
							// the control's Override or a node level override.
							this.DirtyBorderStyleNodeVersion();

							if ( ( e.ChangeInfo.Source is NodeLevelOverridesCollection 
								|| e.ChangeInfo.Source == this.Override )
								&& PropertyIds.ColumnSet == triggerPropId )
								this.BumpColumnStructureVersion();
						}
						else if ( trigger.Source is UltraTreeNodeColumn )
						{
							if ( PropertyIds.Visible == triggerPropId 
								|| PropertyIds.IsChaptered == triggerPropId )
								this.BumpColumnStructureVersion();
						}
						else if ( trigger.Source is TreeColumnsCollection )
						{
							if ( PropertyIds.Columns == triggerPropId ) 
								this.BumpColumnStructureVersion();
						}
						else if ( trigger.Source is ColumnSetsCollection )
						{
							if ( PropertyIds.ColumnSets == triggerPropId )
								this.BumpColumnStructureVersion();
						}

						// Dirty the can be selected versions.
						// 
						this.DirtyCanBeSelectedVersion( trigger );
					}
				}
			}
			finally
			{
				// Raise the OnPropertyChanged event
				base.OnPropertyChanged( e );
			}
		}

		/// <summary>
		/// Sort criteria.
		/// </summary>
		private void OnSortCriteriaChanged( )
		{
			// The version is bumped before re-sorting so anything comparing against the old
			// version treats its cached order as stale.
			this.sortVersion++;

			int originOffset = this.VScrollOriginOffSet;

			// Re-sort all the nodes
			this.RefreshNodesSort(this.Nodes, true );

			// After resorting we need to set the TopNode so that the scroll position
			// stays in sync with the new order of the nodes.
			//
			if ( this.VisibleNodesArray.Count > 0 )
				this.TopNode = this.VisibleNodesArray[0] as UltraTreeNode;

			// Scrolling is corrected only when some visible nodes are out of view and there is an
			// active node. The value is reset to 0 first so ScrollNodeIntoView starts from the top
			// of the new order.
			if ( !this.AllVisibleNodesAreInView && null != this.ActiveNode )
			{
				// Reset the scroll position and call the ScrollNodeIntoView.
				//
				this.ScrollbarControl.VerticalScroll.Value = 0;
				this.ScrollNodeIntoView( this.ActiveNode, false );
			}

			this.UIElement.DirtyChildElements( true );
		}

		/// <summary>
		/// Sorts tree nodes based on the current sort criteria.
		/// </summary>
		/// <remarks>
		/// <p class="body">Call this method to re-sort the tree nodes based on the current sort criteria.
		/// This method is automatically called whenever <see cref="Infragistics.Win.UltraWinTree.UltraTree.Sort"/> or <see cref="Infragistics.Win.UltraWinTree.UltraTree.SortComparer"/> is
		/// changed.</p>
		/// </remarks>
		public void RefreshSort( )
		{
			this.RefreshSort( this.Nodes, true );
		}

		/// <summary>
		/// Sorts nodes in the TreeNodesCollection and it's sub nodes recursively based on the current sort criteria.
		/// </summary>
		/// <param name="nodes">The TreeNodesCollection to sort.</param>
		/// <remarks>Call this method to re-sort the tree nodes based on the current sort criteria.</remarks>
		public void RefreshSort( TreeNodesCollection nodes )
		{
			this.RefreshSort( nodes, true );
		}

		/// <summary>
		/// Sorts nodes in the TreeNodesCollection recursively(optionally) based on the current sort criteria.
		/// </summary>
		/// <param name="nodes">The TreeNodesCollection to sort.</param>
		/// <param name="recursive">True to re-sort sub nodes recursively.</param>
		/// <remarks>Call this method to re-sort the tree nodes based on the current sort criteria.</remarks>
		public void RefreshSort( TreeNodesCollection nodes, bool recursive )
		{
			this.RefreshNodesSort( nodes, recursive );
		}

		/// <summary>
		/// Sorts nodes at the specified level based on the current sort criteria 
		/// </summary>
		/// <param name="level">Specifies the depth of the nodes that should be sorted. 0 specifies root nodes, 1 specifies the first subnodes and so on.</param>
		/// <remarks>
		/// <p class="body">Call this method to re-sort the tree nodes at the specified level based on the current sort criteria.</p>
		/// </remarks>
		public void RefreshSort( int level )
		{
			// Sorts only collections whose nodes are at the given depth. Unlike the recursive
			// overload, it doesn't dirty each collection's sort version first.
			this.RefreshNodesSort( this.Nodes, level );

			if ( null != this.nodes.Control && null != this.nodes.Control.UIElement )
				this.nodes.Control.UIElement.DirtyChildElements( true );
		}

		private void RefreshNodesSort( TreeNodesCollection nodes, bool recursive )
		{
			// Collections resolved to SortType.None keep their order, but their child collections
			// are still visited when recursing.
			if ( SortType.None != nodes.SortResolved )
			{
				nodes.DirtySortVersion();
				nodes.ApplySort();
			}

			// A non-recursive sort touches only this collection and repaints.
			if ( !recursive )
			{
				if ( null != nodes.Control && null != nodes.Control.UIElement )
					nodes.Control.UIElement.DirtyChildElements( true );
				return;
			}

			int index;

			for ( index = 0; index< nodes.Count; index++ )
			{
				if ( nodes[index].HasNodes )
					this.RefreshNodesSort( nodes[index].Nodes, recursive ); 
			}

			// Invalidate the UIElement so that the nodes are sorted on
			// screen after sorting the nodes.
			if ( null != nodes.Control && null != nodes.Control.UIElement )
				nodes.Control.UIElement.DirtyChildElements( true );
		}

		private void RefreshNodesSort( TreeNodesCollection nodes, int level )
		{
			// if the first node has a level that is the same
			// as the target level, sort all nodes in this
			// collection
			//
			if ( nodes.Count > 0 && 
				nodes[0].Level == level &&
				SortType.None != nodes.SortResolved )
			{
				nodes.ApplySort();
			}

			int index;

			for ( index = 0; index< nodes.Count; index++ )
			{
				// sort subnodes if any
				if ( nodes[index].HasNodes )
					this.RefreshNodesSort( nodes[index].Nodes, level ); 
			}
		}

		/// <summary>
		/// This method is called internally by the UltraTree control when it needs to repaint a certain portion of the control.
		/// </summary>
		/// <param name="pe">The PaintEventArgs object containing information about the update request paint event.</param>
		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint( pe );

			// hasPainted is set before the first-paint work, so a paint triggered from inside that
			// work won't run it again.
			bool firstPaint = !this.hasPainted;
			this.hasPainted = true;

			// Check whether this is the first paint.
			//
			if ( firstPaint )
			{
				this.OnResizeHelper( );
				this.VerifyPendingBringIntoViewInfo( );
			}
		}

		internal bool HasPainted
		{
			get { return this.hasPainted; }
		}

		#endregion Event Handling Methods

        #region ControlUIElement

        /// <summary>
        /// Returns the ControlUIElement
        /// </summary>
        protected override Infragistics.Win.ControlUIElementBase ControlUIElement
        {
            get
            {
                return this.UIElement;
            }
        }
        #endregion //ControlUIElement

        #region Public Properties Region

        /// <summary>
		/// Returns the control's main user interface element.
		/// </summary>
		/// <returns>A UltraTree UI Element that is the top level user interface element. With this element the control can be manipulated directly (change its position, interact to user's mouse clicking, etc.).</returns>
		/// <remarks>
		/// <p class="body">This property is an extension of <see cref="Infragistics.Win.UltraControlBase.UIElement"/> property and it returns the instance of the top level user interface element. With this instance you can directly manipulate the UltraTree that can be useful for performance tweaking and other customizations.</p>
		/// </remarks>
		[  Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public UltraTreeUIElement UIElement
		{
			get 
			{
				// The element is created lazily. Its rect is taken from Bounds only while it is
				// still empty and the control has non-empty bounds. Later bounds changes are not
				// applied here.
				if ( null == this.element )
					this.element = new UltraTreeUIElement( this );

				Rectangle testRect = this.Bounds;
				if ( !testRect.IsEmpty )
				{
					if ( this.element.Rect.IsEmpty )
						this.element.Rect = testRect;
				}

				return this.element;
			}
		}

		
		#endregion Public Properties Region

		#region BorderStyle

		/// <summary>
		/// Returns or sets a value indicating the border style of the UltraTree control.
		/// </summary>
		/// <remarks>
		/// <p class="body">You can use this property to set the border style so that the control takes on an 
		/// appearance similar to other Windows borders or utilizes a custom painted border.</p>
		/// </remarks>
		[LocalizedDescription("LD_Ultratree_P_BorderStyle")]
		[LocalizedCategory("LC_Appearance")]
		public new UIElementBorderStyle BorderStyle
		{
			get
			{ 
				return this.borderStyle; 
			}

			set
			{
				if ( value != this.borderStyle )
				{
					// Only a changed value is validated. Undefined enum values throw before any
					// state changes.
					if ( ! System.Enum.IsDefined( typeof( UIElementBorderStyle ), value ) )
						throw new System.ComponentModel.InvalidEnumArgumentException( "BorderStyle", (int)value, typeof( UIElementBorderStyle ) );

					this.borderStyle = value;
					// The repaint happens before the notification, so listeners see the control
					// already drawn with the new border.
					this.Refresh( );
					this.NotifyPropChange( PropertyIds.BorderStyle );
				}
			}
		}

		/// <summary>
		/// This method is used to determine whether the border style of this instance should be persisted.
		/// </summary>
		/// <returns>True if the property has been modified; otherwise false.</returns>
		protected bool ShouldSerializeBorderStyle( ) 
		{
			// Default is not persisted. Its effective look comes from BorderStyleResolved.
			return UIElementBorderStyle.Default != this.borderStyle;
		}

		/// <summary>
		/// This method is used to reset the border style of this instance to its default value.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method is called during deserialization or when the development environment resets the property during design time.</p>
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetBorderStyle( ) 
		{
			this.BorderStyle = UIElementBorderStyle.Default;
		}

		internal UIElementBorderStyle BorderStyleResolved 
		{ 
			get 
			{
				UltraTreeRole role = this.ComponentRole as UltraTreeRole;

				// Without an UltraTreeRole, only the control's own setting is used, with no app
				// style before or after it.
				ResolutionOrderInfo resInfo = null != role ? role.GetResolutionOrderInfo( ) : new ResolutionOrderInfo( ResolutionOrder.ControlInfo );
				UIRole diRole = null != role ? role.GetRole( UltraTreeRoleInfo.ToInteger( UltraTreeApplicationStylingRole.TreeControlArea ) ) : null;

				UIElementBorderStyle UIElementBorderStyleDI = null != diRole ? diRole.BorderStyle : UIElementBorderStyle.Default;

				UIElementBorderStyle borderStyleThisProp = this.BorderStyle;
				UIElementBorderStyle borderStyleResolved =  UIElementBorderStyle.Default;

				// Order is app style before, then the BorderStyle property, then app style after.
				// The first non-Default value wins, and Default at the end means Inset. For
				// example, with no style set and BorderStyle left at Default, the result is Inset.
				if ( resInfo.UseStyleBefore )
					borderStyleResolved = UIElementBorderStyleDI;

				if ( UIElementBorderStyle.Default == borderStyleResolved && resInfo.UseControlInfo ) borderStyleResolved =  borderStyleThisProp;
				if ( UIElementBorderStyle.Default == borderStyleResolved && resInfo.UseStyleAfter ) borderStyleResolved =  UIElementBorderStyleDI;

				if ( UIElementBorderStyle.Default == borderStyleResolved ) return UIElementBorderStyle.Inset;
				return borderStyleResolved; 
			}
		}

		#endregion // BorderStyle

		#region Overriden Properties

		#region BackColor

		/// <summary>
		/// Returns or sets the background color of the control.
		/// </summary>
		// The back color is hidden from the property grid.
		//
		[ EditorBrowsable( EditorBrowsableState.Never ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false ) ]
		public override Color BackColor
		{
			get{ return base.BackColor; }
			
			set
			{
				base.BackColor = value;
			}
		}

		#endregion BackColor

		#region ForeColor

		/// <summary>
		/// Returns or sets the foreground color of the control. This 
		/// property isn't supported by the UltraTree control.
		/// </summary>
		// Since we don't support forecolor, we should hide it from the propertygrid.
		//
        [ EditorBrowsable( EditorBrowsableState.Never ) ]
        [ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public Color ForeColor
		{
			// The getter always returns Color.Empty, and setting it through this property throws.
			// This member hides rather than overrides Control.ForeColor, so code holding a Control
			// reference reaches the base property instead.
			get{  return Color.Empty; }
			set
			{
				throw new NotSupportedException( SR.GetString("LE_NotSupportedException_22") );
			}
		}

		#endregion ForeColor

		#region Text

		/// <summary>
		/// Returns or sets the text that will be associated with the UltraTree.
		/// </summary>
		// Since we don't support text, we should hide it from the propertygrid.
		//
        [ EditorBrowsable( EditorBrowsableState.Never ) ]
        [ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public string Text
		{
			// The getter always returns an empty string, and setting it through this property
			// throws. As with ForeColor, access through a Control reference goes to the base Text.
			get{ return "" ; }
			set
			{
				throw new NotSupportedException( SR.GetString("LE_NotSupportedException_23") );
			}
		}

		#endregion Text
		
		#region Cursor
		/// <summary>Sets the cursor image that will be used when the tree is active and user moves the cursor over any UI element in the control.
		/// It can be changed dynamically for different UI elements using the OnMouseEnter and OnMouseExit events. This is the same as that of the 
		/// Cursor property of Windows.Forms.Control class</summary>

        // The Cursor property is hidden from the property grid and not serialized.
        //
        [Browsable(false)]
        [EditorBrowsable( EditorBrowsableState.Never ), 
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override System.Windows.Forms.Cursor Cursor
		{
			get { return base.Cursor; }
			set { base.Cursor = value; }
		}

		#endregion //Cursor

		#region BackgroundImage
		/// <summary>Gets or sets the background image of the tree.</summary>
		/// <returns> An <see cref="System.Drawing.Image"/> that represents the image to display in the background of the tree.</returns> 

        [Browsable(false)]
        [EditorBrowsable( EditorBrowsableState.Never ), 
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override System.Drawing.Image BackgroundImage
		{
            get { return base.BackgroundImage; }
            set { base.BackgroundImage = value; }
        }

		#endregion //BackgroundImage
		#endregion Overriden Properties
	}

	#endregion UltraTree Class
}
