using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinTree
{

    /// <summary>
    /// The UltraTree control
    /// </summary>
    public partial class UltraTree : UltraControlBase, Infragistics.Shared.IUltraLicensedComponent, ISelectionManager, System.ComponentModel.ISupportInitialize, IScrollableControl, ISilentTextBoxOwner, IImageListProvider,
        Infragistics.Win.UltraWinTree.Design.ITreeDesignInfo,
        System.Configuration.IPersistComponentSettings,
        IValidatorClient,
        Infragistics.Win.Touch.IGestureConsumer
    {
		#region ISilentTextBoxOwner Members

		void ISilentTextBoxOwner.OnKeyDown( System.Windows.Forms.KeyEventArgs e )
		{
			this.OnKeyDown( e );
		}

		void ISilentTextBoxOwner.OnKeyPress( System.Windows.Forms.KeyPressEventArgs e )
		{
			this.OnKeyPress( e );
		}

		void ISilentTextBoxOwner.OnKeyUp( System.Windows.Forms.KeyEventArgs e )
		{
			this.OnKeyUp( e );
		}

		bool ISilentTextBoxOwner.ShouldProcessDialogKey( System.Windows.Forms.Keys keyData )
		{
			// Keys the tree takes as input are not treated as dialog keys.
			return !this.IsInputKey( keyData );
		}

		#endregion // ISilentTextBoxOwner Members

		#region IImageListProvider Members

		System.Windows.Forms.ImageList IImageListProvider.ImageList
		{
			get
			{
				return this.imageList;
			}
		}

		#endregion // IImageListProvider Members

		#region Protected Overrides

		/// <summary>
		/// Called when the <see cref="E:System.Windows.Forms.Control.DragEnter"></see> event occurs.
		/// </summary>
		/// <param name="drgevent"></param>
		/// <remarks>
		/// <p class="note"><b>Note: </b>Before calling this base event, be sure to set the 
		/// Object's Effect property to the appropriate effect.</p>
		/// </remarks>
		protected override void OnDragEnter(DragEventArgs drgevent)		
		{
			// This lets hover expansion work for drags that start outside the tree.
			this.isInExternalDragDropOperation = true;

			base.OnDragEnter (drgevent);
		}

		/// <summary>
		/// Called when the <see cref="E:System.Windows.Forms.Control.DragLeave"></see> event occurs.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected override void OnDragLeave( EventArgs e )
		{
			try
			{
				base.OnDragLeave( e );
			}
			finally
			{
				// Cleared in finally so the flag is reset even if a DragLeave handler throws.
				this.isInExternalDragDropOperation = false;
			}
		}

		/// <summary>
		/// Called when the <see cref="E:System.Windows.Forms.Control.DragDrop"></see> event occurs.
		/// </summary>
		/// <param name="drgevent">A <see cref="DragEventArgs"/>that contains the event data.</param>
		/// 
		protected override void OnDragDrop(DragEventArgs drgevent)
		{
			try
			{
				base.OnDragDrop (drgevent);
			}
			finally
			{
				this.isInExternalDragDropOperation = false;
			}
		}

		/// <summary>
		/// Called when the <see cref="E:System.Windows.Forms.Control.DragOver"></see> event occurs.
		/// </summary>
		/// <param name="drgevent"></param>
		/// <remarks>
		/// <p class="note"><b>Note: </b>Before calling this base event, be sure to set the 
		/// Object's Effect property to the appropriate effect.</p>
		/// </remarks>
		protected override void OnDragOver(DragEventArgs drgevent)		
		{
			// Hot tracking is cleared while something is dragged over the tree.
			if ( null != this.HotTrackingNode )
				this.HotTrackingNode = null;

			#region Auto drag scrolling vertically and horizontally

			if ( this.allowAutoDragScrolling )
			{
				Rectangle r = this.DisplayRectangle;

				Point testPoint = this.PointToClient( new Point(drgevent.X, drgevent.Y) );

				ScrollDragArea area = this.IsInDragScrollArea( testPoint );

				if ( this.IsVerticalScrollShown )
				{
					if ( 0 != ( ScrollDragArea.VerticalBottom & area ) )
						this.ScrollbarControl.ScrollVertical( ScrollEventType.SmallIncrement );
					if ( 0 != ( ScrollDragArea.VerticalTop & area ) )
						this.ScrollbarControl.ScrollVertical( ScrollEventType.SmallDecrement );
				}

				if ( this.IsHorizontalScrollShown )
				{
					if ( 0 != ( ScrollDragArea.HorizontalLeft & area ) )
						this.ScrollbarControl.ScrollHorizontal( ScrollEventType.SmallDecrement );
					if ( 0 != ( ScrollDragArea.HorizontalRight & area ) )
						this.ScrollbarControl.ScrollHorizontal( ScrollEventType.SmallIncrement );
				}
			}

			#endregion // Auto drag scrolling vertically and horizontally

			Point tmpPoint = new Point(drgevent.X, drgevent.Y);
			tmpPoint = this.PointToClient( tmpPoint );
			UltraTreeNode hoverNode = this.GetNodeFromPoint( tmpPoint );

			// Restart the hover timer whenever the drag point moves onto a different node.
			//
			if ( hoverNode != this.lastHoverNode )
			{
				// The timer is created on demand and discarded by its tick handler. Each hover
				// over a new node therefore gets a fresh timer that uses the current delay.
				if ( null == this.dragHoverTimer )
				{
					this.dragHoverTimer = Utilities.CreateTimer( );
					this.dragHoverTimerTickHandler = new EventHandler( this.OnDragHoverTimerTick );
					this.dragHoverTimer.Tick += this.dragHoverTimerTickHandler;
					this.dragHoverTimer.Interval = this.autoDragExpandDelay;
				}

				// This may become null over empty space, and the tick then expands nothing.
				this.lastHoverNode = hoverNode;
				this.dragHoverTimer.Enabled = true;
			}

			base.OnDragOver( drgevent );
		}

		/// <summary>
		/// Called when the <see cref="E:System.Windows.Forms.Control.OnMouseWheel"></see> event occurs.
		/// </summary>
		/// <param name="e"></param>
		/// 
		protected override void OnMouseWheel( MouseEventArgs e )
		{
			// Base runs first so MouseWheel handlers can set Handled and suppress the tree's own
			// scrolling.
			base.OnMouseWheel( e );

            HandledMouseEventArgs handledMouseArgs = e as HandledMouseEventArgs;
            if ( null != handledMouseArgs )
            {
                if ( handledMouseArgs.Handled )
                    return;

                // Marked handled so the same wheel message is not also given default processing.
                handledMouseArgs.Handled = true;
            }

			// If all the visible nodes are completely in view, then we don't need to
			// scroll.
			//
			if ( this.AllVisibleNodesAreInView )
				return;

            // If the last item is in view, then we should not scroll down.
            //
            if (!this.CanScrollDown && e.Delta < 0)
                return;

            // AllVisibleNodesAreInView returns true for fewer than two visible nodes, so TopNode
            // is only read here when at least two nodes are visible.
            int scrollUnits = this.GetMouseWheelScrollUnits(handledMouseArgs);

			// With the top node at visible index 10 and 3 units up, the new value is 7. Negative
			// units scroll down and are reported as SmallIncrement.
			int newValue = this.TopNode.VisibleIndex - scrollUnits;
			ScrollEventType eventType = scrollUnits < 0 ? ScrollEventType.SmallIncrement : ScrollEventType.SmallDecrement;

			ScrollEventArgs newArgs = new ScrollEventArgs( eventType, newValue );

			this.ScrollbarControl.OnVerticalScroll( null, newArgs );
		}

		/// <summary>
		/// From the args, this will return an integer value indicating how many units to scroll, doing the calculations for how many lines to scroll in one mouse wheel click,
		/// as well as how small motions cause a buffer to fill up and for several small wheel scrolls will have an equivalent impact on the number of units scrolled.
		/// </summary>
		/// <param name="args">The <b>HandledMouseEventArgs</b> sent by the OnMouseWheel event.</param>
		/// <returns>An integer Value indicating the number of units to scroll.</returns>
		/// <remarks>
		/// Positive number indicates scroll up, negative indicates scroll down.
		/// Applies to vertical scrolling only.
		/// </remarks>
		private int GetMouseWheelScrollUnits( System.Windows.Forms.HandledMouseEventArgs args )
		{
			// Plain MouseEventArgs carry no Handled flag, so they scroll nothing and leave the
			// buffer untouched.
			if ( null == args )
				return 0;

			int smallestScroll	= SystemInformation.MouseWheelScrollDelta;	// 120
			int wheelDelta		= args.Delta;                               // 120
			
			// A zero delta has sign 0, so any partial scroll held in the buffer is discarded.
			int sign			= System.Math.Sign( wheelDelta );
			// If the sign of the buffer isn't the same as the sign of the wheelDelta
			// then we'll just zero out the buffer since we've changed the direction
			if (sign != System.Math.Sign(this.mouseWheelBuffer))
				this.mouseWheelBuffer = 0;

            // get the whole steps and the remainder (which is the distance
            // to add to the buffer)
			int remainder = 0;
			// DivRem gives the remainder the sign of wheelDelta. With a 120 notch, 300 gives 2
			// steps and 60 left over, and -300 gives -2 and -60. The buffer always stays below one
			// notch in size, so the remainder plus the buffer stays below two notches and one
			// extra step is always enough. For example, three moves of 40 leave the buffer at 40,
			// then 80, then reach 120, so the third call returns 1 and leaves 0.
			int steps = System.Math.DivRem( wheelDelta, smallestScroll, out remainder );

            // add the existing buffer
			remainder += this.mouseWheelBuffer;
			
            // check to see if we've exceeded the width/height of a column/row because
            // we could be accumulating several small wheel scrolls
			if ( System.Math.Abs( remainder ) >= smallestScroll )
			{
				// add another step
				steps += sign;

				// subtract one "step" from the remainder - the sign will
                // be in that product
				remainder -= smallestScroll * sign;
			}
			
            // set the new buffer to the remainder
			this.mouseWheelBuffer = remainder;

            // this logic says that we need to handle the event if 1) we have a small
            // wheel scroll that caused the buffer to contain a small value and 2) we
			// haven't scrolled in this instance of the handler because the steps are 0
			if ( 0 != this.mouseWheelBuffer && 0 == steps )
				args.Handled = true;

			// Positive for wheel-up. OnMouseWheel subtracts this from the top node's visible
			// index, so a positive result moves toward the first node.
			return steps;

		}
		#endregion


		#region OnResize

        /// <summary>
        /// Provides notification of a change in the size of the control.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize( e );

            this.OnResizeHelper( );
        }

		private void OnResizeHelper( )
		{
			// Column autofitting doesn't work if you preauto size and then resize the layout.
			//
            if (this.IsViewStyleOutlookExpress && this.ColumnSettings.SettingsResolved.AutoFitColumns)
            {
                this.BumpMetricsVersion();
            }

            // Dirty the scrollbars so their Min and Max get recalculated.
			//
            this.ScrollbarControl.SetVScrollbarDirty(true);
            this.ScrollbarControl.SetHScrollbarDirty(true);

			// Since the node height could've changed along with the scroll bars, there might be
			// lot more nodes visible now and hence we need to recalculate the visible nodes.
			//
			if (!this.initializing)
			{
				// Dirtied before the scroll bars are recalculated, so the recalculation does not
				// use the max top index from the old size.
				this.VisibleNodesManager.DirtyMaxTopNodeVisibleIndex( );

                this.ScrollbarControl.RecalcHScroll();
                this.ScrollbarControl.RecalcVScroll();

				// If we were scrolled down all the way to the last row then we want to
				// keep the last row at the bottom of the view area. A new function
				// helps determine this by checking if all the rows are "in view" - i.e.
				// if the scrolling is adjusted such that we'd see all the rows, then 
				// they are in view.
				//
				bool allInView = this.AllVisibleNodesAreInView;

				if ( this.VisibleNodesArray.Count > 0 )
				{
					// When everything fits, the view starts again at the first node so no blank
					// space is left at the bottom.
					if ( allInView )
						this.TopNode = this.VisibleNodesArray[0] as UltraTreeNode;
					else
						this.VisibleNodesManager.VerifyScrollBoundsForTopNode( );
				}
			}
		}

		#endregion // OnResize

		#region IsPointDesignTimeActive

		/// <summary>
		/// Returns whether the specified point should be handled by the control at design time.
		/// </summary>
		/// <param name="pt">The point in client coordinates.</param>
		/// <returns>True if the point is over an element that is active at design time.</returns>
		protected override bool IsPointDesignTimeActive( Point pt )
		{
			// Walks from the deepest element up through its ancestors, so a match anywhere in the
			// chain counts.
			for ( Infragistics.Win.UIElement element = this.ControlUIElement.ElementFromPoint( pt ); null != element; element = element.Parent )
			{
				if ( element is ExpansionIndicatorUIElement || element is OptionButtonUIElement
					|| element is CheckBoxUIElement || element is UltraTreeNodeColumnHeaderUIElement )
					return true;

				// A cell counts only where the element under the pointer can be adjusted, such as
				// a resize area.
				if ( element is UltraTreeNodeCellUIElement
					&& this.ControlUIElement.AdjustableElementFromPoint( pt, UIElementInputType.Mouse ) is UltraTreeNodeCellUIElement )
					return true;
			}

			return base.IsPointDesignTimeActive( pt );
		}

		#endregion // IsPointDesignTimeActive

		/// <summary>
		/// Returns whether the ScrollBarLook property needs to be persisted.
		/// </summary>
		/// <returns>True if ScrollBarLook has been allocated and has one or more relevant properties set to a non-default value.</returns>
		protected bool ShouldSerializeScrollBarLook( )
		{
			// Reads the field so checking serialization never creates a ScrollBarLook.
			return null != this.scrollbarLook && this.scrollbarLook.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the ScrollBarLook property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetScrollBarLook( )
		{
			if ( null != this.scrollbarLook )
				this.scrollbarLook.Reset( );
		}

		internal Infragistics.Win.UltraWinScrollBar.ScrollBarLook GetScrollBarLookIfAllocated( )
		{
			return this.scrollbarLook;
		}

		/// <summary>
		/// The ScrollBarLook for scroll bars.
		/// </summary>
		/// <remarks>
		/// <para class="body">The properties on this object are only valid if the UseOsThemes property is resolved to false for the corresponding role. By default the value is obtained from <see cref="Infragistics.Win.Role.OSThemedScrollbarsDefault"/>.</para>
		/// </remarks>
		[
		DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ),
		Infragistics.Shared.LocalizedCategory("LC_Appearance"),
		Infragistics.Shared.LocalizedDescription("LD_UltraTree_P_ScrollBarLook")
		]
		public Infragistics.Win.UltraWinScrollBar.ScrollBarLook ScrollBarLook
		{
			get
			{
				// A disposed instance is replaced as well as a missing one.
				if ( null == this.scrollbarLook || this.scrollbarLook.Disposed )
				{
					this.scrollbarLook = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook( this.Appearances );
					
					// Uses the field, so reading this property never creates the scroll bar
					// control.
					if ( null != this.scrollbarControl )
					{
						if ( null != this.ScrollbarControl.VerticalScroll )
							this.ScrollbarControl.VerticalScroll.ScrollBarLook = this.scrollbarLook;
						if ( null != this.ScrollbarControl.HorizontalScroll )
							this.ScrollbarControl.HorizontalScroll.ScrollBarLook = this.scrollbarLook;

						this.scrollbarLook.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						
						this.scrollbarLook.InitializeAppearances( Appearances );
					}
				}

				return this.scrollbarLook;
			}
			set
			{
				// Assigning the same instance does nothing and raises no property change.
				if ( this.scrollbarLook == value )
					return;
				
				// The old instance is unhooked before it is replaced, so it no longer forwards its
				// changes.
				if ( null != this.scrollbarLook )
					this.scrollbarLook.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				this.scrollbarLook = value;

				if ( null != this.scrollbarControl )
				{
					if ( null != this.ScrollbarControl.VerticalScroll )
						this.ScrollbarControl.VerticalScroll.ScrollBarLook = this.scrollbarLook;
					if ( null != this.ScrollbarControl.HorizontalScroll )
						this.ScrollbarControl.HorizontalScroll.ScrollBarLook = this.scrollbarLook;
				}

				if ( null != this.scrollbarLook )
				{
					this.scrollbarLook.SubObjectPropChanged += this.SubObjectPropChangeHandler;

					this.scrollbarLook.InitializeAppearances( Appearances );
				}

				// Inform the parent element that it needs to recreate the elements that
				// depend on this property.
				//
				base.NotifyPropChange( PropertyIds.ScrollBarLook, null );
			}
		}


		/// <summary>
		/// Resets the expansion indicator on all the nodes in the node hierarchy.
		/// </summary>
		public void ResetExpansionIndicator( )
		{
			this.ResetExpansionIndicator( this.Nodes, true );
		}

		/// <summary>
		/// Resets the expansion indicator up to the given depth (level).
		/// </summary>
		/// <param name="level">the depth or level to go to which to reset expansion indicator. Exception will be raised if level is negative.</param>
		public void ResetExpansionIndicator( int level )
		{
			if ( level < 0 )
				throw new ArgumentException( Infragistics.Shared.SR.GetString("LE_ArgumentException_29") );

			
			int count = this.Nodes.Count;

			for ( int i = 0; i < count; i++ )
			{
				UltraTreeNode childNode = this.nodes[ i ];
				// Level 0 resets only the root nodes. A higher level is passed on to each root
				// node.
				if ( level > 0 )
					childNode.ResetForceSuppresionOfExpansionIndicator( level );
				else
					childNode.ForceSuppresionOfExpansionIndicator = false;
			}

			this.UIElement.DirtyChildElements( );
		}

		/// <summary>
		/// Resets the expansion indicator on the specifed node.
		/// </summary>
		/// <param name="node">The node on which to reset the expansion indicator.</param>
		public void ResetExpansionIndicator( UltraTreeNode node )
		{
			if ( null == node )
				throw new ArgumentException( Infragistics.Shared.SR.GetString("LE_ArgumentException_30") );

			node.ForceSuppresionOfExpansionIndicator = false;

			this.UIElement.DirtyChildElements( );
		}
		
		/// <summary>
		/// Resets expansion indicator on specified nodes collection. If resetAllDescendants is true then the descendants of the specified nodes 
		/// in the collection are affected as well. Otherwise only the expansion indicator is reset on the specified nodes.
		/// </summary>
		/// <param name="nodesCollection">The nodes collection on which to reset the expansion indicator</param>
		/// <param name="resetAllDescendants">If true then the expansion indicator of all the descendants of the specifed nodes are reset as well. 
		/// If false, then only the specifed nodes in the collection are affected.</param>
		public void ResetExpansionIndicator( TreeNodesCollection nodesCollection, bool resetAllDescendants )
		{
			if ( null == nodesCollection )
				throw new ArgumentException( Infragistics.Shared.SR.GetString("LE_ArgumentException_31") );

			for ( int i = 0; i < nodesCollection.Count; i++ )
			{
				UltraTreeNode node = nodesCollection[i];
				if ( resetAllDescendants	)
					node.ResetForceSuppresionOfExpansionIndicator( );
				else
					node.ForceSuppresionOfExpansionIndicator = false;
			}

			this.UIElement.DirtyChildElements( );
		}
		
		private void OnKeyboardTimerTick( object sender, System.EventArgs args )
		{
			this.keyboardTimer.Enabled = false;
			this.keyboardTimer.Tick -= this.keyboardTimerTickHandler;
			this.keyboardTimer = null;
			// After the delay the incremental search text starts over and the timer is discarded.
			this.keyboardSearchString = "";
		}

		// Timer used for expanding a hovered node while dragging.
		//
		private void OnDragHoverTimerTick( object sender, System.EventArgs args )
		{
			// One-shot timer: it is unhooked and dropped before anything else runs.
			this.dragHoverTimer.Enabled = false;
			this.dragHoverTimer.Tick -= this.dragHoverTimerTickHandler;
			this.dragHoverTimerTickHandler = null;
			this.dragHoverTimer = null;

			// The drag may have ended before the delay ran out.
			if ( ! this.dragInProgress && ! this.isInExternalDragDropOperation )
				return;

			Point p = System.Windows.Forms.Cursor.Position;
			p = this.PointToClient( p );

			UltraTreeNode node = this.GetNodeFromPoint( p );

			// If we are currently scrolling because drag point is in the scroll threshold area then
			// don't do this logic because it will cause unexpected behavior. We don't want to expand
			// a node while the drag point is in the threshold area.
			//
			if ( this.IsVerticalScrollShown && ScrollDragArea.None != this.IsInDragScrollArea( p ) )
				return;

			// The node expands only if the cursor is still over the node that started the timer.
			if ( null !=  node && node == this.lastHoverNode && 
				node.ShouldExpandOnHover( ) )
			{
				node.Expanded = true;
			}
		}

        #region Drag to Scroll

        /// <summary>
        /// The flags can combine. Near a corner, a vertical flag and a horizontal flag are both
        /// set.
        /// </summary>
        private ScrollDragArea IsInDragScrollArea(Point pointToCheck)
        {
            ScrollDragArea sda = ScrollDragArea.None;
            Rectangle r = this.DisplayRectangle;

            // Points outside the display rectangle never scroll, even when they are close to its
            // edge.
            if (!r.Contains(pointToCheck))
                return ScrollDragArea.None;

            if (pointToCheck.Y > r.Bottom - UltraTree.autoDragScrollThreshold)
                sda |= ScrollDragArea.VerticalBottom;

            if (pointToCheck.Y < r.Top + UltraTree.autoDragScrollThreshold)
                sda |= ScrollDragArea.VerticalTop;

            if (pointToCheck.X < r.Left + UltraTree.autoDragScrollThreshold)
                sda |= ScrollDragArea.HorizontalLeft;

            if (pointToCheck.X > r.Right - UltraTree.autoDragScrollThreshold)
                sda |= ScrollDragArea.HorizontalRight;

            return sda;
        }
		
		#endregion

		#region FullRowSelect property

		/// <summary>
		/// Returns the tooltip used by the tree, creating it if necessary.
		/// </summary>
		internal ToolTip ToolTip
		{
			get
			{
				if ( null == this.toolTip )
				{
					this.toolTip = new ToolTip( this );
					
                    this.toolTip.AutoPopDelay = 5000;
                    this.toolTip.InitialDelay = 0;
                    this.toolTip.TopMost = false;
					toolTip.RightMargin = 2;
				}

				// Resolved on every access, so a display style change also applies to an already
				// created tooltip.
				switch ( this.DisplayStyleResolved )
				{
					case UltraTreeDisplayStyle.Standard :
                        this.toolTip.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Standard;
						this.toolTip.DisplayShadow = false;
						break;
					case UltraTreeDisplayStyle.WindowsVista :
                        this.toolTip.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.WindowsVista;
						this.toolTip.DisplayShadow = true;
						break;
					case UltraTreeDisplayStyle.Default :
					default :
                        // Default resolves to the same look as Standard.
                        this.toolTip.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Standard;
						this.toolTip.DisplayShadow = false;
						break;
				}

				return this.toolTip;
			}
		}

		internal bool IsInFullRowSelectMode
		{
			get
			{
				// Full row select applies only in the standard view style with no lines and no
				// root lines shown.
				return this.IsViewStyleStandard && this.FullRowSelect && ! this.ShowLinesResolved && ! this.ShowRootLinesResolved;
			}
		}

		#endregion // FullRowSelect
		
		#region OnKeyDownForwarded
		internal void OnKeyDownForwarded( System.Windows.Forms.KeyEventArgs e )
		{
			this.OnKeyDown( e );
		}
		#endregion

		#region AllVisibleNodesAreInView

		internal bool AllVisibleNodesAreInView
		{
			get
			{
				// Zero or one visible node always counts as fully in view.
				if ( this.VisibleNodesArray.Count < 2 )
					return true;

				// Use RectInsideBorders because we have to exclude the borders. Also
				// we need to exclude the header for OE.
				// 
				// ----------------------------------------------------------------------------
				Rectangle rect = ((IScrollableControl)this).RectInsideBorders;

				if ( this.ColumnSettings.SettingsResolved.HasSeparateHeaderAreaInOutlookExpressViewStyle )
				{
					UltraTreeColumnSet columnSet = this.ColumnSettings.OutlookExpressDisplayColumnSet;
					if ( null != columnSet )
					{
						int headerHeight = columnSet.LayoutManager.HeaderAreaSize.Height;
						rect.Height -= headerHeight;
						rect.Y += headerHeight;
					}
				}
				// ----------------------------------------------------------------------------

				Size scrollSize = this.VisibleNodesManager.ScrollSize;

				if ( rect.Height < scrollSize.Height )
					return false;

				int vScrollbarWidth, hScrollbarHeight;
				GetScrollBarExtents( out vScrollbarWidth, out hScrollbarHeight );

				// With an inner height of 200, a horizontal bar of 17 and nodes 180 tall, 183 >
				// 180, so the nodes fit even with a horizontal scroll bar shown.
				if ( rect.Height - hScrollbarHeight > scrollSize.Height )
					return true;
				
				// Here the nodes fit only while no horizontal scroll bar takes room, so the answer
				// depends on the scroll bar setting.
				switch ( this.ScrollableResolved )
				{
					case Scrollbar.Show :
						return false;
					case Scrollbar.Hide :
					case Scrollbar.ShowVertical :
					case Scrollbar.ShowVerticalIfNeeded :
						// Vertical scroll bar would be hidden in these cases so all the nodes
						// are in view.
						// 
						return true;
					case Scrollbar.ShowIfNeeded :
						if ( rect.Width - vScrollbarWidth > scrollSize.Width )
							return true;
						return false;
					default :
						return false;
				}				
			}
		}
		
		// This takes into account BorderStyle in addition to Role.ScrollbarsBorderStyle.
		// 
		internal void GetScrollBarExtents( out int vertical, out int horizontal )
		{
			// Uses the accessor that does not allocate, so measuring never creates a
			// ScrollBarLook. Null is passed when none exists.
			Infragistics.Win.UltraWinScrollBar.ScrollBarLook sbLookInst = this.GetScrollBarLookIfAllocated( );
			vertical  = Infragistics.Win.UltraWinScrollBar.ScrollBarLook.GetVerticalScrollBarWidthResolved( this, sbLookInst, this.ComponentRole );
			horizontal = Infragistics.Win.UltraWinScrollBar.ScrollBarLook.GetHorizontalScrollBarHeightResolved( this, sbLookInst, this.ComponentRole );
		}
		#endregion

		#region HasUnmanagedCodeRights

		internal static bool HasUnmanagedCodeRights
		{
			get
			{
				try
				{
					System.Security.Permissions.SecurityPermission permission = new System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode );

					// The assert stops the stack walk at this frame, so the Demand tests only this
					// assembly's own grant. Any exception is reported as false.
					if ( Utilities.CanAssert )
						permission.Assert( );

					permission.Demand( );
					return true;
				}
				catch
				{
					return false;
				}
			}
		}

		#endregion // HasUnmanagedCodeRights

		#region ApplyTransparentColor

		internal static void ApplyTransparentColor( ImageUIElement imageElement, Color transparentColor )
		{
			// Color.Transparent means no mapping, and any color maps already on the element are
			// left alone.
			if ( transparentColor != Color.Transparent )
			{
				System.Drawing.Imaging.ColorMap[] colorMaps = new System.Drawing.Imaging.ColorMap[1];
				colorMaps[0] = new System.Drawing.Imaging.ColorMap( );
				colorMaps[0].NewColor = Color.Transparent;
				colorMaps[0].OldColor = transparentColor;
				imageElement.ColorMaps = colorMaps;
			}
		}

		#endregion // ApplyTransparentColor

		#region VisibleNodesManager

		internal VisibleNodesManager VisibleNodesManager
		{
			get
			{ 
				if ( null == this.visibleNodesManager )
					this.visibleNodesManager = new VisibleNodesManager( this );

				return this.visibleNodesManager;
			}
		}

		internal ArrayList VisibleNodesArray
		{
			get
			{
				return this.VisibleNodesManager.VisibleNodes;
			}
		}

		#endregion // VisibleNodesManager

		#region TopRootNode

		// The node could be scrolled above the root node. In that case we want to return
		// the root node itself since we want to make sure root node borders get drawn.
		// 
		internal UltraTreeNode TopRootNode
		{
			get
			{
				if ( null == this.TopNode )
					return null;

				if ( null != this.TopNode && 0 == this.TopNode.Level )
					return this.TopNode;

				UltraTreeNode parent = this.TopNode.Parent;
				while ( null != parent )
				{
					if ( 0 == parent.Level )
						return parent;
					parent = parent.Parent;
				}

				// Return this.TopNode if no ancestors with level zero.
				// 
				return this.TopNode;
			}
		}

		#endregion // TopRootNode

		#region VerticalPositionVersion

		// Used along with the node's cached overall top to optimize getting node's
		// OverallTop and OverallBottom.
		// 
		internal uint VerticalPositionVersion
		{
			get
			{
				return this.verticalPositionVersion;
			}
			set
			{
				this.verticalPositionVersion = value;
			}
		}

		/// <summary>
		/// -1 marks an uncached top. One miss fills the cache for every visible node in a single
		/// pass. With spacing 2 before, height 16 and spacing 2 after, the tops are 0, 20, 40 and
		/// so on.
		/// </summary>
		internal int GetOverallTop( UltraTreeNode node )
		{
			if ( -1 != node.cachedOverallTop )
				return node.cachedOverallTop;

			ArrayList visibleNodesArray = this.VisibleNodesManager.VisibleNodes;
			
			int curOverallTop = 0;

			int count = visibleNodesArray.Count;
			for ( int i = 0; i < count; i++ )
			{
				UltraTreeNode n = visibleNodesArray[ i ] as UltraTreeNode;

				n.cachedOverallTop = curOverallTop;
				int adjustment = n.NodeSpacingBeforeResolved + n.ItemHeightResolved + n.NodeSpacingAfterResolved;
				curOverallTop += adjustment;
			}

			// A node not in the visible list keeps whatever was cached, -1 if nothing was.
			return node.cachedOverallTop;
		}

		#endregion // VerticalPositionVersion

		#region IsScrollingVertically

		internal bool IsScrollingVertically
		{
			get
			{
				return this.isScrollingVertically;
			}
			set
			{
				this.isScrollingVertically = value;
			}
		}

		/// <summary>
		/// prevScrollPos and arg.NewValue are indexes into VisibleNodesArray. Where possible the
		/// already painted rows are moved by the scrolled distance instead of repainting
		/// everything.
		/// </summary>
		private void DoVerticalScroll( System.Windows.Forms.ScrollEventArgs arg, UltraTreeNode prevTopNode, int prevScrollPos )
		{
			// No need to handle the scrolling if the new value is the same as the previous one.
			//
			if ( prevScrollPos == arg.NewValue )
				return;

			// If we can't optimize trigger a full repaint and return
			//
			if ( !this.CanOptimizeVerticalScroll )
			{
				this.UIElement.DirtyChildElements( true );
				return;
			}

            switch (arg.Type)
            {
                // Nothing is scrolled or repainted for these event types.
                case ScrollEventType.ThumbPosition:
                case ScrollEventType.EndScroll:
                    return;

                case ScrollEventType.First:
                case ScrollEventType.Last:
                    {
                        this.UIElement.DirtyChildElements(true);
                        return;
                    }

                default:
                    // Do a full repaint when scrolling close to either end of the
                    // visible nodes.
                    bool scrollingNearMax = arg.NewValue > prevScrollPos && arg.NewValue >= this.VisibleNodesArray.Count - this.ScrollbarControl.LargeVerticalChange - 2;
                    // With 100 visible nodes and a large change of 10, moving down to index 88 or
                    // beyond, or up to index 12 or below, repaints everything instead of moving
                    // pixels.
                    bool scrollingNearMin = arg.NewValue < prevScrollPos && arg.NewValue <= this.ScrollbarControl.LargeVerticalChange + 2;

                    if (scrollingNearMax && arg.NewValue > prevScrollPos || scrollingNearMin && arg.NewValue < prevScrollPos)
                    {
                        this.UIElement.DirtyChildElements(true);
                        return;
                    }

                    if (null == prevTopNode)
                        prevTopNode = this.VisibleNodesArray[0] as UltraTreeNode;

                    this.UIElement.DirtyChildElements(false);

                    // handle any pending updates
                    this.Update();

                    Rectangle zoomedViewable = Utilities.GetRectangleForZoomFactor(ViewableArea, this.ZoomFactor, false);
                    Rectangle zoomedClip = zoomedViewable;
                    Rectangle rectInvalidated = new Rectangle();

                    int zoomedDistance = 0;
                    int distance = 0;
                    UltraTreeNode scrollNode = null;

                    // The distance is the summed height of the nodes passed over. Scrolling from
                    // index 4 to 6 over two nodes 20 pixels tall gives 40.
                    if (arg.NewValue > prevScrollPos)
                    {
                        for (int i = prevScrollPos; i < arg.NewValue; ++i)
                        {
                            scrollNode = this.VisibleNodesArray[i] as UltraTreeNode;
                            distance += scrollNode.ItemHeightResolvedWithSpacing;
                        }
                    }
                    else
                    {
                        for (int i = arg.NewValue; i < prevScrollPos; ++i)
                        {
                            scrollNode = this.VisibleNodesArray[i] as UltraTreeNode;
                            distance += scrollNode.ItemHeightResolvedWithSpacing;
                        }
                    }

                    zoomedDistance = Utilities.GetZoomedValue(distance, this.ZoomFactor, false);

                    // Moving to a higher index shifts the content up, so deltaY is negative.
                    int deltaY = arg.NewValue > prevScrollPos ? -zoomedDistance : zoomedDistance;

                    // The clip is offset and intersected so only pixels that stay inside the
                    // viewable area are copied.
                    zoomedClip.Offset(0, deltaY);
                    zoomedClip = Rectangle.Intersect(zoomedClip, zoomedViewable);

                    this.ScrollControl(0, deltaY, zoomedViewable, zoomedClip,
                        ref rectInvalidated, true, true, true, 0);

                    // The whole viewable area is invalidated and painted right away, so rows
                    // uncovered by the move are drawn at once.
                    this.Invalidate(zoomedViewable);
                    this.Update();
                    break;
            }
		}

		/// <summary>
		/// Moved rows keep the background they were drawn with. Only backgrounds that moving can't
		/// misplace allow it: no image, one of the listed gradient styles, or no second gradient
		/// color. Any view style other than standard always repaints.
		/// </summary>
		internal bool CanOptimizeVerticalScroll
		{
			get
			{
				if ( ! this.IsViewStyleStandard)
					return false;

				if ( ! this.HasAppearance )
					return true;

				if ( null != this.Appearance.ImageBackground )
					return false;

				switch ( this.Appearance.BackGradientStyle )
				{
					case GradientStyle.Default:
					case GradientStyle.None:
					case GradientStyle.Horizontal:
					case GradientStyle.HorizontalBump:
						return true;
					default:
						return this.Appearance.BackColor2 == Color.Empty;
				}
			}
		}
		#endregion // IsScrollingVertically

		#region IsOnNodePropertyEditor

		// Returns true if UltraTree is the parent control of a control embeddable in
		// some form of active editor.
		// 
		internal bool IsOnNodePropertyEditor
		{
			get
			{
				return this.isOnNodePropertyEditor;
			}
			set
			{
				this.isOnNodePropertyEditor = value;
			}
		}
		#endregion // IsOnNodePropertyEditor

		#region ShowingTipForNode

		// We need to reset ShowingTipForNode to null from within the event handler.
		// 
		internal UltraTreeNode ShowingTipForNode
		{
			get
			{
				return this.showingTipForNode;
			}
			set
			{
				this.showingTipForNode = value;
			}
		}

		#endregion // ShowingTipForNode	
    }
}
