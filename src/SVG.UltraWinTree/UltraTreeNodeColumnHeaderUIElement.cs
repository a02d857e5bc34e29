using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization;
using Infragistics.Shared;
using Infragistics.Win;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;
using Infragistics.Win.UIAutomation;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// UIElement representing the header of a column.
	/// </summary>
	#region UltraTreeNodeColumnHeaderUIElement

    public class UltraTreeNodeColumnHeaderUIElement : HeaderUIElementBase
    {
        #region Constructor
        /// <summary>
        /// Initializes a new <see cref="UltraTreeNodeColumnHeaderUIElement"/>
        /// </summary>
        /// <param name="parent">Parent element.</param>
        /// <param name="column"></param>
        public UltraTreeNodeColumnHeaderUIElement(NodeSelectableAreaUIElement parent, UltraTreeNodeColumn column) :
            base(parent, true, true)
        {
            // Both constructors share Initialize, so the column and the primary context are set
            // the same way for either kind of parent.
            this.Initialize(column);
        }

        /// <summary>
        /// Initializes a new <see cref="UltraTreeNodeColumnHeaderUIElement"/>
        /// </summary>
        /// <param name="parent">Parent element.</param>
        /// <param name="column"></param>
        public UltraTreeNodeColumnHeaderUIElement(ColumnHeaderAreaUIElement parent, UltraTreeNodeColumn column) :
            base(parent, true, true)
        {
            this.Initialize(column);
        }

		/// <summary>
		/// Initializes core settings.
		/// </summary>
		/// <param name="column"></param>
        public void Initialize(UltraTreeNodeColumn column)
        {
            // The column becomes the primary context, so context lookups on this element resolve
            // to it.
            this.column = column;
            this.PrimaryContext = this.column;
        }
        #endregion Constructor

        #region Member Variables

        private UltraTreeNodeColumn column;
        private System.Windows.Forms.AccessibleObject accessibilityObject;

        #endregion Member Variables

        #region Properties

        #region Node

        /// <summary>
        /// Returns the associated <see cref="UltraTreeNode"/>
        /// </summary>
        public UltraTreeNode Node
        {
            // A header can sit inside a node's selectable area or inside the column header area,
            // which match the two constructors. With any other parent there is no node, and null
            // is returned.
            get
            {
                NodeSelectableAreaUIElement nodeElement = this.Parent as NodeSelectableAreaUIElement;

                if (nodeElement != null)
                    return nodeElement.Node;

                ColumnHeaderAreaUIElement parent = this.Parent as ColumnHeaderAreaUIElement;

                if (parent == null)
                    return null;

                return parent.Node;
            }
        }

        #endregion // Node
        
        #region Column

        /// <summary>
		/// Returns the associated <see cref="UltraTreeNodeColumn"/>
		/// </summary>
		public UltraTreeNodeColumn Column
		{
            get
            {
                return this.column;
            }
		}

        #endregion // Column
        
        #region UltraTree

        /// <summary>
		/// Returns the associated <see cref="UltraTree"/>
		/// </summary>
		public UltraTree UltraTree
		{
			get
			{
                return this.Control as UltraTree;
			}
		}

        #endregion // UltraTree

        #region DesignMode

        /// <summary>
        /// Returns true if the associated control is in design mode.
        /// </summary>
        internal bool DesignMode
        {
            get
            {
                return this.column.DesignMode;   
            }
        }
		#endregion // DesignMode
		
		#region BorderSides

        #region BorderSides

        /// <summary>
        /// Indicates which borders should be drawn.
        /// </summary>
        public override Border3DSide BorderSides
        {
            get
            {
                return Border3DSide.All;
            }
        }

		#endregion // BorderSides

        #endregion // BorderSides

        #region BorderStyle

        /// <summary>
        /// Returns the border style of the element.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return this.Column.SettingsResolved.BorderStyleColumnHeader;
            }
        }

        #endregion // BorderStyle

        #region ActiveThemeMouseTracking

        /// <summary>
        /// Returns if active themes are supported.
        /// </summary>
        protected override bool ActiveThemeMouseTracking
        {
            get
            {
                return true;
            }
        }

        #endregion // ActiveThemeMouseTracking

        #region Adjustable
        /// <summary>
        /// Returns whether the element's boundary can be adjusted.
        /// </summary>
        public override bool Adjustable
        {
            get
            {
                return true;
            }
        }
        #endregion // Adjustable

        #region RequiresSeparator

        /// <summary>
        /// Always returns true since the element requires a separator.
        /// </summary>
        protected override bool RequiresSeparator
        {
            get
            {
                return true;
            }
        }

        #endregion // RequiresSeparator

        #region ClipSelf

        /// <summary>
        /// Always returns true so that the element is clipped to its own bounds.
        /// </summary>
        protected override bool ClipSelf
        {
            get
            {
                return true;
            }
        }

        #endregion // ClipSelf

        #region ColumnSizing Properties

        private bool AllowSort
        {
            get
            {
                return this.column.SettingsResolved.AllowSorting;
            }
        }

        private bool AllowResize
        {
            get
            {
                return this.column.SettingsResolved.AllowLabelSizing != LayoutSizing.None;
            }
        }

		private bool AllowSpanResize
		{
			get
			{
                return this.column.SettingsResolved.AllowLabelSpanSizing != Layout.GridBagLayoutAllowSpanSizing.None;
			}
		}

        private bool AllowReposition
        {
            get
            {
                return this.column.SettingsResolved.AllowMoving;
            }
        }

        #endregion // ColumnSizing Properties

        private IAdjustableLayoutItem AdjustableLayoutItem
        {
            get
            {
                return this.column;
            }
        }

		#region HeaderStyle

		/// <summary>
		/// Returns the header style
		/// </summary>
		protected override HeaderStyle HeaderStyle
		{
			get
			{ 
				return this.Column.SettingsResolved.HeaderStyle;
			}
		}

		#endregion

		#region UIRole

		/// <summary>
		/// Returns the <see cref="UIRole"/> to use for re-bucketing a control based on the role or state of the control.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraTree tree = this.Control as UltraTree;
				UltraTreeRole role = tree != null ? tree.ComponentRole as UltraTreeRole : null;

				// Returns null when the control is not an UltraTree or its component role is not
				// an UltraTreeRole.
				if (role == null)
					return null;

				return role.GetRole(UltraTreeRoleInfo.ToInteger(UltraTreeApplicationStylingRole.TreeColumnHeader));
			}
		}

		#endregion // UIRole


		#endregion // Properties

		#region Methods

		#region Virtual
		/// <summary>
		/// Overridden. Resolves default settings for the draw params then calls its base.
		/// </summary>
		/// <param name="drawParams">Class containing the relevant arguments needed by DrawTheme()</param>
		/// <returns>True if the element is rendered using visual styles, otherwise false.</returns>
		/// <seealso cref="UIElementDrawParams">UIElementDrawParams</seealso>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{            
			// Short-circuits when themes are inactive. The base theme drawing is then never
			// attempted, and false is returned so the element is drawn without visual styles.
			return this.UltraTree.ThemesActive && base.DrawTheme(ref drawParams);
		}        
   
		/// <summary>
		/// Initializes the AppearanceData associated with the element.
		/// </summary>
		/// <param name="appearance">AppearanceData to init.</param>
		/// <param name="requestedProps">Flags indicating what props should be added to the AppearanceData.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            // Delegates to the internal resolver so the same three-step resolution is also
            // available to internal callers.
            this.InitAppearanceInternal(ref appearance, ref requestedProps);
		}

		#endregion Virtual

        #region PositionChildElements

        /// <summary>
        /// Positions child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
            // Rebuilds the child elements on every layout pass. Image, sort indicator and text
            // elements are reused from the previous children where possible, and the text gets
            // whatever space the image, text padding and sort indicator leave over.
            UltraTreeNodeColumn column = this.Column;
            ColumnSettingsResolved settingsResolved = column.SettingsResolved;
            UltraTree tree = this.UltraTree;

            Rectangle remainingRect = this.RectInsideBorders;

            String text = column.SettingsResolved.Text;

            SortType sortType = this.column.SettingsResolved.SortType;
            bool drawSortIndicator = settingsResolved.ShowSortIndicators && sortType != SortType.None;

            // Keep the current children before the field is cleared, so that existing elements can
            // be extracted from them below instead of being created again.
            UIElementsCollection oldElements = this.ChildElements;
            this.childElementsCollection = null;

            // Only the alignment and image flags are requested. The resolved values go into a
            // local copy that is used only to place the children.
            AppearanceData appDataCopy = new AppearanceData();
            AppearancePropFlags requestedProps = AppearancePropFlags.TextHAlign | AppearancePropFlags.Image | AppearancePropFlags.TextVAlign
                | AppearancePropFlags.ImageHAlign  | AppearancePropFlags.ImageVAlign;
            InitAppearance(ref appDataCopy, ref requestedProps);

            // The image is resolved first because its size and alignment decide how much of the
            // rectangle is left for the text.
            ImageUIElement imageElement = GetImageUIElement(oldElements, ref appDataCopy);
            Rectangle rect = remainingRect;
            // A Left or Right horizontal alignment takes precedence. The vertical alignment only
            // reduces the text area when the image is neither left- nor right-aligned, for example
            // when it is centred. Example: image width 16, padding width 2, rect X=0 Width=100.
            // Left gives X=18 Width=82, and Right gives Width=82.
            if (imageElement != null)
            {
                Size imagePadding = this.column.Metrics.HeaderMetrics.ImagePadding;
                if (appDataCopy.ImageHAlign == HAlign.Left)
                {
                    rect.X += (imageElement.Rect.Width + imagePadding.Width);
                    rect.Width -= (imageElement.Rect.Width + imagePadding.Width);
                }
                else if (appDataCopy.ImageHAlign == HAlign.Right)
                {
                    rect.Width -= (imageElement.Rect.Width + imagePadding.Width);
                }
                else if (appDataCopy.ImageVAlign == VAlign.Top)
                {
                    rect.Y += (imageElement.Rect.Height + imagePadding.Height);
                    rect.Height -= (imageElement.Rect.Height + imagePadding.Height);
                }
                else if (appDataCopy.ImageVAlign == VAlign.Bottom)
                {
                    rect.Height -= (imageElement.Rect.Height + imagePadding.Height);
                }
            }

            // Apply the text padding
            Size textPadding = this.column.Metrics.HeaderMetrics.TextPadding;
            // Inflating by negative amounts shrinks the rectangle on both sides. Example: padding
            // 3x2 on an 82x20 rect gives 76x16, offset by 3 and 2.
            rect.Inflate(textPadding.Width * -1, textPadding.Height * -1);

            // Now figure out where to place SortIndicator
			if ( drawSortIndicator )
			{
                Size sortIndicatorSize = this.column.Metrics.HeaderMetrics.SortIndicatorSize;
                Size sortIndicatorPadding = this.column.Metrics.HeaderMetrics.SortIndicatorPadding;
				// The padding applies on both sides of the indicator. Example: size 8x8 with
				// padding 2x2 gives a 12x12 slot.
				Size sortIndicatorDim = new Size(sortIndicatorSize.Width + sortIndicatorPadding.Width*2, sortIndicatorSize.Height + sortIndicatorPadding.Height*2);

                // Right-aligned within the text area and centred vertically. Example: rect Top=2
                // Height=16 with a 12-high slot gives Y = 2 + 8 - 6 = 4.
                Rectangle sortIndicatorRect = new Rectangle(rect.Right - sortIndicatorDim.Width, rect.Top + rect.Height / 2 - sortIndicatorDim.Height / 2, sortIndicatorDim.Width, sortIndicatorDim.Height);

                // An existing indicator is reused and re-initialized with the current sort type. A
                // new one is created only when none can be extracted.
                SortIndicatorUIElement sortIndicatorElement = UIElement.ExtractExistingElement(oldElements, typeof(SortIndicatorUIElement), true) as SortIndicatorUIElement;
                if (sortIndicatorElement == null)
                    sortIndicatorElement = new SortIndicatorUIElement(this, sortType);
                else
                    sortIndicatorElement.Initialize(sortType);
                sortIndicatorElement.Rect = sortIndicatorRect;
                
				this.ChildElements.Add(sortIndicatorElement);

                // The indicator's slot is taken off the text width, so the text rectangle ends
                // where the indicator begins.
                rect.Width -= sortIndicatorDim.Width;
			}

            // The text element is built last because it uses the rectangle left after the image,
            // padding and indicator have been removed.
            TextUIElement textElement = GetTextUIElement(oldElements, rect, ref appDataCopy);
            if (imageElement != null)
                this.ChildElements.Add(imageElement);
            if (textElement != null)
                this.ChildElements.Add(textElement);
        }
        #endregion PositionChildElements

		#region GetContext
		/// <summary>
		/// Returns the context associated with the specified type.
		/// </summary>
		/// <param name="type">Type of object associated with the element (e.g. typeof(UltraTreeNodeColumn))</param>
		/// <param name="checkParentElementContexts">If true, this instance's ParentElement contexts will be checked if the element does not have a matching context.</param>
		/// <returns>The requested context or null if the element does not have a context of the requested type.</returns>
		public override object GetContext(System.Type type, bool checkParentElementContexts)
		{
			// Matches UltraTreeNodeColumn and its subclasses. Every other type, and a null type,
			// is passed to the base lookup.
			if (type != null)
			{
				if (type == typeof(UltraTreeNodeColumn) || type.IsSubclassOf(typeof(UltraTreeNodeColumn)))
					return this.column;
			}					

			return base.GetContext (type, checkParentElementContexts);
		}

		#endregion // GetContext

        #region GetDescendant

        /// <summary>
        /// Overridden. Implemented to return a header column element from a Cell or cell.Column.
        /// </summary>
        /// <param name="type">the UIElement type being sought</param>
        /// <param name="contexts">a list of objects to match</param>
        /// <returns>A descendant UIElement of the requested type and context(s)</returns>
        public override UIElement GetDescendant(System.Type type, object[] contexts)
        {
            // Matches only this element's own type or a subclass of it. Anything else falls
            // through to the base search.
            if (((type != null) && (type == this.GetType())) ||
                    type.IsSubclassOf(this.GetType()))
            {
                UltraTreeNode node = null;
                UltraTreeNodeColumn column_ = null;
                // With two contexts, the node and the column may appear in either order. Both must
                // be present and must equal this element's node and column.
                if (contexts != null && contexts.Length == 2)
                {
                    node = contexts[0] is UltraTreeNode ? (UltraTreeNode)contexts[0] : contexts[1] is UltraTreeNode ? (UltraTreeNode)contexts[1] : null;
                    column_ = contexts[0] is UltraTreeNodeColumn ? (UltraTreeNodeColumn)contexts[0] : contexts[1] is UltraTreeNodeColumn ? (UltraTreeNodeColumn)contexts[1] : null;

                    if ((node != null && node == this.Node) &&
                        (column_ != null && column_ == this.column))
                        return this;
                }
                else if (contexts != null && contexts.Length == 1)
                {
                    // With a single context, only a cell is recognised. Its data column is mapped
                    // to the node's display column before being compared with this header's
                    // column.
                    UltraTreeNodeCell cell = contexts[0] as UltraTreeNodeCell;
                    if (cell != null)
                    {
                        node = cell.Node;
                        column_ = cell.Node.GetDisplayColumnFromDataColumn(cell.Column);
                        if ((node != null && node == this.Node) &&
                            (column_ != null && column_ == this.column))
                            return this;
                    }
                }
            }

            return base.GetDescendant(type, contexts);
        }
        #endregion // GetDescendant
        
        #region SupportsLeftRightAdjustmentsFromPoint

        /// <summary>
        /// Returns whether the element supports left-right adjustments from a <see cref="Point"/>.
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public override bool SupportsLeftRightAdjustmentsFromPoint(Point point)
        {
            // The layout item can veto the adjustment at this point, using the system tolerance.
            // The base check is consulted only when the layout item allows it.
            if (this.AdjustableLayoutItem.SupportsLeftRightAdjustmentsFromPoint(point, /*withinSystemTolerance*/true) == false)
                return false;

            return base.SupportsLeftRightAdjustmentsFromPoint(point);
        }

        #endregion // SupportsLeftRightAdjustmentsFromPoint

        #region SupportsUpDownAdjustmentsFromPoint

        /// <summary>
        /// Returns whether the element supports up-down adjustments from a <see cref="Point"/>.
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public override bool SupportsUpDownAdjustmentsFromPoint(Point point)
        {
            // Same rule as for left-right adjustments: the layout item's answer is checked first,
            // and the base check follows only when it is true.
            if (this.AdjustableLayoutItem.SupportsUpDownAdjustmentsFromPoint(point, /*withinSystemTolerance*/true) == false)
                return false;

            return base.SupportsUpDownAdjustmentsFromPoint(point);
        }

        #endregion // SupportsUpDownAdjustmentsFromPoint		

		#region ApplyAdjustment

        /// <summary>
        /// Applies the specified adjustment.
        /// </summary>
        /// <param name="delta">The horizontal and vertical deltas.</param>
        public override void ApplyAdjustment(Point delta)
        {
            this.AdjustableLayoutItem.ApplyAdjustment(delta, this);
        }

        #endregion // ApplyAdjustment

        #region GetAdjustmentRange

        /// <summary>
        /// Returns the range in which the element can be adjusted.
        /// </summary>
        /// <param name="point">The starting point (typically that of a mouse down operation near a separator line.)</param>
        /// <param name="range">The valid range of adjustments.</param>
        public override void GetAdjustmentRange(Point point, out UIElementAdjustmentRangeParams range)
        {
            bool supportsLR = this.SupportsLeftRightAdjustmentsFromPoint(point);
            bool supportsUD = this.SupportsUpDownAdjustmentsFromPoint(point);

            // Both directions give diagonal, and left-right alone gives horizontal. Every other
            // case is treated as vertical, including the case where neither direction is
            // supported.
            LayoutItemResizeDirection resizeDirection =
                supportsLR && supportsUD ? LayoutItemResizeDirection.Diagnonal :
                supportsLR ? LayoutItemResizeDirection.Horizontal :
                             LayoutItemResizeDirection.Vertical;

            this.AdjustableLayoutItem.GetAdjustmentRange(point, out range, this, resizeDirection);
        }

        #endregion GetAdjustmentRange
		
        #region OnMouseDown

        /// <summary>
		/// Called when the mouse is pressed in the element.
		/// </summary>
		/// <param name="e">The MouseEventArgs associated with the event.</param>
		/// <param name="adjustableArea">True if the mouse down occurred in the adjustable area of the element.</param>
        /// <param name="captureMouseForElement">The out param that will capture the element area that captures the mouse.</param>
        /// <returns>True if the message shouldn't be passed on to the control</returns>
        protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
			if ( adjustableArea == false )
			{
                // Only do this is sorting is allowed or reorder since we 
                // don't want any flashing
				if ( this.AllowSort || this.AllowReposition )
				{
                    UltraTree tree = this.Control as UltraTree;


                    // Normally this will happen when the MouseUp occurs, but 
                    // that isn't necessarily the case, so go ahead and update
                    // the selected band right now
                    tree.SetSelectedColumn(this.column);
				}
			}

			// The mouse is captured for this element only during a span-resize drag, and only when
			// span sizing is allowed for the column.
			if ( adjustableArea && this.AllowSpanResize && this.UltraTree.GridBagLayoutDragManager.IsInSpanResizeMode )
			{
				captureMouseForElement = this;
			}

			// Pass the mouse down to base
			return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);
		}

        #endregion // OnMouseDown

        #region OnDoubleClick

        /// <summary>
        /// Called when the mouse is double clicked in the element.
        /// </summary>
        /// <param name="adjustableArea">True if the mouse double click occurred in the adjustable area of the element.</param>
        protected override void OnDoubleClick(bool adjustableArea)
        {
            // Double-clicking the adjustable edge auto-sizes the column when horizontal header
            // resizing is allowed. Any other double-click goes to the base element.
            if ( adjustableArea && this.column.SettingsResolved.CanResizeHeaderHorizontal )
            {
                ColumnAutoSizeMode autoSizeMode = this.column.SettingsResolved.AutoSizeMode;
				this.column.PerformAutoResizeHelper(this, autoSizeMode);
            }
            else
            {				
				// forward on to base
				base.OnDoubleClick (adjustableArea);				
            }
			
        }
        #endregion // OnDoubleClick

        #region CanStartAdjustment

        /// <summary>
        /// Returns true if the resizing indicator should be shown.
        /// </summary>
        /// <param name="e">Event args of the mouse event (if it triggered this).</param>
        /// <returns>True if the resizing indicator should be given to the user,
        /// else false</returns>
        protected override bool CanStartAdjustment(MouseEventArgs e)
        {
            // The orientation passed on depends on whether a left-right adjustment is possible at
            // the mouse point. Otherwise vertical is assumed.
            Orientation swapOrientation = this.SupportsLeftRightAdjustmentsFromPoint(new Point(e.X, e.Y)) ? Orientation.Horizontal : Orientation.Vertical;

            return this.AdjustableLayoutItem.CanStartAdjustment(e, this.AllowSpanResize, swapOrientation, this);
        }

        #endregion // CanStartAdjustment

        #region OnNewDeltaX

        /// <summary>
        /// Called when the user adjusts this element horizontally.
        /// </summary>
        /// <param name="newDeltaX">The new horizontal delta.</param>
        protected override void OnNewDeltaX(int newDeltaX)
        {
            // The layout item sees the new delta before the base element handles it.
            this.AdjustableLayoutItem.OnNewDeltaX(newDeltaX, this);
            base.OnNewDeltaX(newDeltaX);
        }

        #endregion // OnNewDeltaX    

        #region OnNewDeltaY

        /// <summary>
        /// Called when the user adjusts this element vertically.
        /// </summary>
        /// <param name="newDeltaY">The new vertical delta.</param>
        protected override void OnNewDeltaY(int newDeltaY)
        {
            // The layout item sees the new delta before the base element handles it.
            this.AdjustableLayoutItem.OnNewDeltaY(newDeltaY, this);
            base.OnNewDeltaY(newDeltaY);
        }

        #endregion // OnNewDeltaY

        #region GetAdjustableCursor

        /// <summary>
        /// Returns the mouse cursor to be used based on the specified point.
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public override System.Windows.Forms.Cursor GetAdjustableCursor(Point point)
        {
            bool supportsLR = this.SupportsLeftRightAdjustmentsFromPoint(point);
            bool supportsUD = this.SupportsUpDownAdjustmentsFromPoint(point);

            // Uses the same direction rules as GetAdjustmentRange, so the cursor matches the range
            // that will be applied.
            LayoutItemResizeDirection resizeDirection =
                supportsLR && supportsUD ? LayoutItemResizeDirection.Diagnonal :
                supportsLR ? LayoutItemResizeDirection.Horizontal :
                             LayoutItemResizeDirection.Vertical;

            // A cursor from the layout item wins. The base cursor is used only when it returns
            // null.
            Cursor c = this.AdjustableLayoutItem.GetAdjustableCursor(point, this.AllowSpanResize, resizeDirection);
            if (c != null)
                return c;

            return base.GetAdjustableCursor(point);
        }

        #endregion // GetAdjustableCursor

        #region OnElementAdjustmentAborted

        /// <summary>
        /// Called when an active element adjustment operation has been aborted.
        /// </summary>
        public override void OnElementAdjustmentAborted()
        {
            this.AdjustableLayoutItem.OnElementAdjustmentAborted();
        }

		#endregion // OnElementAdjustmentAborted

        #region InitAppearanceInternal
        internal void InitAppearanceInternal(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // The order matters. The column's header appearance is resolved first, the base
            // element fills in after it, and the ultimate defaults come last, so they only supply
            // what the earlier steps did not.
            this.Column.SettingsResolved.ResolveColumnHeaderAppearance(ref appearance, ref requestedProps, false);

            base.InitAppearance(ref appearance, ref requestedProps);

            this.Column.SettingsResolved.ResolveColumnHeaderAppearanceUltimateDefaults(ref appearance, ref requestedProps);
        }
        #endregion Internal InitAppearance

		#region Private Methods

		/// <summary>
		/// Returns null when there is no image or when the configured image size has a zero
		/// dimension. In either case no image element is added and the text keeps the full width.
		/// </summary>
		private ImageUIElement GetImageUIElement(UIElementsCollection oldElements, ref AppearanceData appData)
		{
            UltraTree tree = this.UltraTree;
			
			Image image = appData.GetImage(tree.ImageList);
			if ( image == null )
				return null;

			// The image is positioned inside the full area within the borders, not inside the
			// reduced rectangle used for the text.
			Rectangle remainingRect = this.RectInsideBorders;
            Size imagePadding = this.column.Metrics.HeaderMetrics.ImagePadding;
            ImageUIElement element = UIElement.ExtractExistingElement(oldElements, typeof(ImageUIElement), true) as ImageUIElement;
			if (element == null)
				element = new ImageUIElement(this, image);
			else
				element.Image = image;

            Size imageSize = this.column.SettingsResolved.ColumnHeaderImageSize;
            if (imageSize.Width == 0 || imageSize.Height == 0)
                return null;

            // The aspect ratio is taken from the configured size so the width can be scaled to
            // match when the height is clamped.
            double ratio = ((double)imageSize.Width) / ((double)imageSize.Height);
            // The height is limited to the inside height minus the padding above and below.
            // Example: configured 32x16, inside height 14, padding height 1 gives height min(16,
            // 12) = 12.
            imageSize.Height = Math.Min(imageSize.Height, remainingRect.Height - (imagePadding.Height * 2));
            // The width is rescaled only when the height was actually reduced. In the example
            // above, 12 * 2.0 gives width 24.
            if (imageSize.Height < this.column.SettingsResolved.ColumnHeaderImageSize.Height)
                imageSize.Width = (int)(((double)imageSize.Height) * ratio);
			
			Point targetPoint = new Point(remainingRect.Left + remainingRect.Width / 2, remainingRect.Top + remainingRect.Height / 2);
			
			// Left and Center are handled explicitly. Any other horizontal alignment places the
			// image against the right edge, inset by the padding.
			int left = ( appData.ImageHAlign == HAlign.Left )  ? remainingRect.Left + imagePadding.Width :
						   ( appData.ImageHAlign == HAlign.Center ) ? targetPoint.X - imageSize.Width / 2 :
																	 remainingRect.Right - imageSize.Width - imagePadding.Width;
			// Top and Middle are handled explicitly. Any other vertical alignment places the image
			// against the bottom edge, inset by the padding.
			int top  = ( appData.ImageVAlign == VAlign.Top ) ? remainingRect.Top + imagePadding.Height :
						   ( appData.ImageVAlign == VAlign.Middle ) ? targetPoint.Y - imageSize.Height / 2 :
																	 remainingRect.Bottom - imageSize.Height - imagePadding.Height;
			element.Rect = new Rectangle(new Point(left, top), imageSize);

            Color transparentColor = tree.ImageTransparentColorResolved;
			// A colour map is set only when a transparent colour is resolved. That colour is then
			// drawn as transparent.
			if ( transparentColor != Color.Transparent )
			{
				ColorMap[] colorMaps = new ColorMap[] { new ColorMap() };
				colorMaps[0].NewColor = Color.Transparent;
				colorMaps[0].OldColor = transparentColor;
				element.ColorMaps = colorMaps;
			}
			
			// Marks the element as scaled whenever the placed size differs from the image's own
			// size, including after the clamping above.
			element.Scaled = imageSize.Width != image.Size.Width || imageSize.Height != image.Size.Height;

			return element;
		}

		private TextUIElement GetTextUIElement(UIElementsCollection oldElements, Rectangle containingRect, ref AppearanceData appData)
		{
            UltraTree tree = this.UltraTree;
			Rectangle remainingRect = this.RectInsideBorders;
			
            ColumnSettingsResolved settingsResolved = this.column.SettingsResolved;
			string text = settingsResolved.Text;

			// A null or empty caption produces no text element, so the header holds only its image
			// and/or sort indicator.
			if (text == null || text.Length == 0)
				return null;

			TextUIElement element = UIElement.ExtractExistingElement(oldElements, typeof(TextUIElement), true) as TextUIElement;
			if ( element == null )
				element = new TextUIElement(this, text);
			else
				element.Text = text;
			
            element.Rect = containingRect;
			element.TextHAlign = appData.TextHAlign;
			element.TextVAlign = appData.TextVAlign;
			// Multi-line is always on. Whether text wraps is controlled separately by
			// HeaderWrapText.
			element.MultiLine = true;
            element.WrapText = settingsResolved.HeaderWrapText;

			return element;	
		}
		#endregion Private Methods

		#endregion // Methods

		#region AccessibilityObject

		#region IsAccessibleElement

		/// <summary>
		/// Returns true if the element can be accessed by accessibility clients.
		/// </summary>
		public override bool IsAccessibleElement
		{
			get
			{
				return true;
			}
		}

		#endregion // IsAccessibleElement

		#region AccessibilityInstance
		/// <summary>
		/// Returns an accessibility object for the <see cref="UIElement"/> that typically manages one or more <see cref="AccessibleObject"/> instances. This implementation returns the
		/// <see cref="UltraTreeNodeColumnHeaderUIElement"/>'s AccessibilityObject as the accessibility instance for this header. When overridden, accessible elements clients will call
		/// one of the <see cref="AccessibleObject"/> instance methods to interact with the element - this will then call the element's corresponding
		/// method to relay the request.
		/// </summary>
		/// <value></value>
		public override System.Windows.Forms.AccessibleObject AccessibilityInstance
		{
			get
			{
                return AccessibilityObject;
			}
		}

		#endregion // AccessibilityInstance

		#region AccessibilityObject
		private System.Windows.Forms.AccessibleObject AccessibilityObject
		{
			
			get
			{
                // The accessible object is created on first use and cached. If the control is not
                // an UltraTree it stays null, and creation is attempted again on the next access.
                if (this.accessibilityObject == null)
				{
                    UltraTree tree = this.Control as UltraTree;
					if ( tree != null )
						this.accessibilityObject = tree.CreateHeaderAccessibilityInstance(this);
				}

				return this.accessibilityObject;
			}
		}

		#endregion // AccessibilityObject

		#region HeaderAccessibleObject class

		/// <summary>
		/// A class that encapsulates data about an element and implements the interface IAccessible.
		/// This class implements the System.Windows.Forms.AccessibleObject class.
		/// </summary>
        public class HeaderAccessibleObject : AccessibleObjectWrapper
		{
			#region Private Variables

			private UltraTreeNodeColumnHeaderUIElement headerUIElement;
			
			#endregion 

			#region Constructor

			/// <summary>
			/// Initializes a new <see cref="HeaderAccessibleObject"/>
			/// </summary>
			/// <param name="headerUIElement">The associated header element.</param>
			public HeaderAccessibleObject(UltraTreeNodeColumnHeaderUIElement headerUIElement)
			{
				// The wrapped header is required, because every member below reads from it.
				if (headerUIElement == null)
				{
					throw new ArgumentNullException("headerUIElement");
				}

				this.headerUIElement = headerUIElement;
			}
			#endregion // Constructor		    
            
			#region Bounds
			/// <summary>
			/// Returns the location and size of the header in screen coordinates.
			/// </summary>
			public override Rectangle Bounds
			{
				get
				{
					UIElement element = this.headerUIElement;
					// An empty rectangle is returned for a disposed element or one with no
					// control. State then reports Offscreen.
					if ( element == null || element.Disposed )
						return Rectangle.Empty;

					Control owner = element.Control;
					if ( owner == null )
						return Rectangle.Empty;

					// Uses the clip rectangle, so only the visible part of the header is reported,
					// converted to screen coordinates.
					return owner.RectangleToScreen( element.ClipRect );					
				}
			}
			#endregion Bounds

			#region DefaultAction

			/// <summary>
			/// Returns the default action description for the object.
			/// </summary>
			public override string DefaultAction
			{
				get
				{
					// The sort action is advertised only when sorting is allowed. Otherwise there
					// is no default action.
					if ( this.headerUIElement.AllowSort )
						return Infragistics.Shared.SR.GetString("DefaultAction_Sort");
					else return null;
				}
			}
			#endregion DefaultAction
    
			#region DoDefaultAction

			/// <summary>
			/// Performs the default action of the object.
			/// </summary>
			public override void DoDefaultAction()
			{
				if ( this.headerUIElement.AllowSort )
				{
					bool clearExisting = true;

					SortType sortType = this.headerUIElement.Column.SettingsResolved.SortType;
					// Toggles the sort. Ascending becomes Descending, and any other current sort
					// type becomes Ascending.
					SortType newSortType = (sortType == SortType.Ascending) ? SortType.Descending : SortType.Ascending;

					// clearExisting is always passed as true here.
					this.headerUIElement.Column.ColumnSet.Sort(this.headerUIElement.Column, newSortType, this.headerUIElement.Control as UltraTree, clearExisting);
				}
			}

			#endregion DoDefaultAction

			#region GetChild
			/// <summary>
			/// Returns the child object at the specified index.
			/// </summary>
			/// <param name="index">Index of the child object to return</param>
			/// <returns>Child Object</returns>
			public override AccessibleObject GetChild(int index)
			{
				// The headercolumn does not have any children.
				return null;
			}
			#endregion GetChild
    
			#region GetChildCount

			/// <summary>
			/// Returns the number of children belonging to an object.
			/// </summary>
			/// <returns>Number of children</returns>
			public override int GetChildCount()
			{
				// The headercolumn does not have any children.
				return 0;
			}

			#endregion GetChildCount

			#region GetFocused

			/// <summary>
			/// Returns the currently focused child, if any.
			/// </summary>
			/// <returns>Currently focused child</returns>
			public override AccessibleObject GetFocused()
			{
				// State as defined below only ever sets Offscreen, so this returns null.
				if ((this.State & AccessibleStates.Focused) != AccessibleStates.Focused)
					return null;

				return this.AccessibleObject;
			}

			#endregion GetFocused

			#region GetMarshallingControl

            /// <summary>
            ///  It allows the AccessibleObjectWrapper to call an InvokeRequired&amp;Invoke on the control to get things marshalled on onto the UI thread.
            /// </summary>
            /// <returns>The headerUIElement.Control.</returns>
            protected override Control GetMarshallingControl()
            {
                return this.headerUIElement.Control;
            }		
			#endregion GetMarshallingControl
            
			#region GetSelected

			/// <summary>
			/// Returns the currently selected child, if any.
			/// </summary>
			/// <returns>Currently selected child</returns>
			public override AccessibleObject GetSelected()
			{
				// State as defined below only ever sets Offscreen, so this returns null.
				if ((this.State & AccessibleStates.Selected) != AccessibleStates.Selected)
					return null;

				return this.AccessibleObject;
			}

			#endregion GetSelected

			#region Name
			/// <summary>
			/// Returns the name of the headerUIElement.
			/// </summary>
			[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters")]
			public override string Name
			{
				get
				{
					// An explicitly assigned name takes precedence. Otherwise the column's
					// resolved caption is used.
					string name = base.Name;
                    
					if (name != null && name.Length > 0)
						return name;

					return this.headerUIElement.Column.TextResolved;
				}
		    
				set
				{
					base.Name = value;
				}
			}

			#endregion Name

			#region Navigate

            // Going left or right from a header element goes to the
            // adjacent header element in the respective direction.
			[SuppressMessage("Microsoft.Security", "CA2123:OverrideLinkDemandsShouldBeIdenticalToBase")]
            public override AccessibleObject Navigate(AccessibleNavigation navdir)
            {
				// For objects that don't have children return null unless
				// we are going vertically or forward/backward
				switch (navdir) 
                {
                    case AccessibleNavigation.FirstChild:
                    case AccessibleNavigation.LastChild:
                        return null;                    
                    case AccessibleNavigation.Down:
                    case AccessibleNavigation.Up:
                    case AccessibleNavigation.Left:
                    case AccessibleNavigation.Right:
                        // Directional navigation is limited to other column header elements.
                        return this.headerUIElement.Navigate(navdir, new Type[] { typeof(UltraTreeNodeColumnHeaderUIElement) });
                    case AccessibleNavigation.Next:
                        // Next and Previous are treated as moving right and left across the
                        // headers.
                        return this.headerUIElement.Navigate(AccessibleNavigation.Right, new Type[] { typeof(UltraTreeNodeColumnHeaderUIElement) });
                    case AccessibleNavigation.Previous:
                        return this.headerUIElement.Navigate(AccessibleNavigation.Left, new Type[] { typeof(UltraTreeNodeColumnHeaderUIElement) });
                    default:
                        return base.Navigate( navdir );
                }
            }
			#endregion Navigate
    
			#region Parent

			/// <summary>
			/// Returns the parent of this object.
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					return this.headerUIElement.Control.AccessibilityObject;
				}
			}

			#endregion Parent

			#region Role
            /// <summary>
            /// Returns the Role of this AccessibleObject.
            /// </summary>
            public override AccessibleRole Role
            {
                get { return AccessibleRole.ColumnHeader; }
            }

			#endregion Role

			#region State
			/// <summary>
			/// Returns the state of this AccessibleObject.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates state = AccessibleStates.None;

					// An empty rectangle means the header is disposed, has no control, or has no
					// visible area.
					if (this.Bounds.IsEmpty)
						state |= AccessibleStates.Offscreen;

					return state;
				}
			}
			#endregion State
    
			#region Value
			/// <summary>
			/// Returns the value.
			/// </summary>
			public override string Value
			{
				get
				{
					// Reports the column key, not the caption. The caption is exposed through
					// Name.
					return this.headerUIElement.column.Key;
				}

				set
				{
					
				}
			}
			#endregion Value


		}
		#endregion //HeaderAccessibleObject

		#endregion //AccessibilityObject

        #region UIAutomation

        #region IsUiaElement

        /// <summary>
        /// Specifies if the element supports UI automation.  This implementation returns true.
        /// </summary>
        public override bool IsUiaElement
        {
            get { return true; }
        }

        #endregion // IsUiaElement



        #region CreateUIAutomationProvider

        /// <summary>
        /// This implementation returns an instance of a <see cref="UIElementUIAProviderStub"/>
        /// or a derived class if the element is associated with an object.
        /// </summary>
        protected override System.Windows.Automation.Provider.IRawElementProviderFragment CreateUIAutomationProvider() 
        {
            // Wraps this element in its own provider stub and returns the stub's provider.
            return new UltraTreeNodeColumnHeaderUIElementUiaProviderStub(this).Provider;
        }

        #endregion //CreateUIAutomationProvider

        #region UIAutomationProvider

        /// <summary>
        /// Returns the <see cref="IRawElementProviderFragment"/> instance associated with this element. 
        /// </summary>
        public override System.Windows.Automation.Provider.IRawElementProviderFragment UIAutomationProvider
        {
            get 
            {
                // Headers inside a node element return the node's header stub
                TreeNodeUIElement nodeUIElement = this.GetAncestor(typeof(TreeNodeUIElement)) as TreeNodeUIElement;
                
                if (nodeUIElement != null)
                    return this.Node.GetHeaderUiaProviderStub( this.column ).Provider;

                // Handle top header area
                ColumnHeaderAreaUIElement topHeaderElem = this.GetAncestor(typeof(ColumnHeaderAreaUIElement)) as ColumnHeaderAreaUIElement;
                // In the top header area, the area's node supplies the provider. With no node, the
                // base provider is used.
                if ( topHeaderElem != null )
                {
                    UltraTreeNode node = topHeaderElem.Node;
                    if ( node != null )
                        return node.GetHeaderUiaProviderStub( this.column ).Provider;
                }

                return base.UIAutomationProvider;
            }
        }

        #endregion // UIAutomationProvider

		#region UltraTreeNodeColumnHeaderUIElementUiaProviderStub class

		/// <summary>
		/// Header UIElement uia provider stub implementation
		/// </summary>
		internal class UltraTreeNodeColumnHeaderUIElementUiaProviderStub : UIElementUIAProviderStub, 
            System.Windows.Automation.Provider.IScrollItemProvider
		{
			#region Constructor

			internal UltraTreeNodeColumnHeaderUIElementUiaProviderStub(UltraTreeNodeColumnHeaderUIElement columnHeaderUIElement) 
				: base (columnHeaderUIElement)
			{
			}

			#endregion // Constructor

			#region UltraTreeNodeColumnHeaderUIElement

			/// <summary>
			/// Returns the <see cref="UltraTreeNodeColumnHeaderUIElement"/>
			/// </summary>
			public UltraTreeNodeColumnHeaderUIElement UltraTreeNodeColumnHeaderUIElement
			{
				get { return this.Context as UltraTreeNodeColumnHeaderUIElement; }
			}

            #endregion // UltraTreeNodeColumnHeaderUIElement

            #region GetAutomationId

            /// <summary>
            /// This implementation returns an automation Id constructed from the information in the
            /// UltraTreeNodeColumn.
            /// </summary>
            protected override string GetAutomationId()
            {
                UltraTreeNodeColumn column = this.UltraTreeNodeColumnHeaderUIElement.Column;
                string columnIdentifier = column.Key;

                // When the column has no key, its index is used instead. Example: index 3 gives
                // "[Column Header] 3".
                if ( System.String.IsNullOrEmpty( columnIdentifier ) )
                {
                    columnIdentifier = column.Index.ToString();
                    column.ColumnSet.Columns.Exists(columnIdentifier);
                }
                return $"[Column Header] {columnIdentifier}";
            }

            #endregion // GetAutomationId


            #region GetControlType

            /// <summary>
            /// Returns the control type (e.g. HeaderItem)
            /// </summary>
            /// <returns>ControlType.HeaderItem</returns>
            public override System.Windows.Automation.ControlType GetControlType()
            {
                return System.Windows.Automation.ControlType.HeaderItem;
            }
            #endregion // GetControlType

            #region GetDefaultName

            /// <summary>
            /// Returns the header text
            /// </summary>
            protected override string GetDefaultName()
            {
                return this.UltraTreeNodeColumnHeaderUIElement.Column.TextResolved;
            }
            #endregion // GetDefaultName


            #region GetIsKeyboardFocusable

            /// <summary>
            /// Overriden. This implementation returns false as the header is not keyboard focusable.
            /// </summary>
            protected override bool GetIsKeyboardFocusable()
            {
                return false;
            }
            #endregion // GetIsKeyboardFocusable


            #region IScrollItemProvider

            /// <summary>
            /// Brings the column into view.
            /// </summary>
            void System.Windows.Automation.Provider.IScrollItemProvider.ScrollIntoView()
            {
                UltraTreeNodeColumn column = this.UltraTreeNodeColumnHeaderUIElement.Column;
                UltraTree tree = column.Control;
                UltraTreeNode firstVisibleNode = tree.FirstVisibleNode;
                // Scrolls through the first visible node's cell in this column. When no node is
                // visible, nothing happens.
                if (firstVisibleNode != null)
                    firstVisibleNode.BringCellIntoView(column);
            }

            #endregion //IScrollItemProvider 
		}

            #endregion UltraTreeNodeColumnHeaderUIElementUiaProviderStub
        #endregion //UIAutomation
    }

		#endregion UltraTreeNodeColumnHeaderUIElement
}
