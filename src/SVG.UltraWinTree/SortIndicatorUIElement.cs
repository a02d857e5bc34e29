using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// UI element that displays the sort indicator of a column header.
	/// </summary>
	public class SortIndicatorUIElement : UIElement
    {		
		#region Private Members
		private	SortType				sortType = SortType.Ascending;
		#endregion Private Members
				
		#region Constructor
		/// <summary>
		/// Constructs a new UIElement.
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="sortType"></param>
		public SortIndicatorUIElement( UltraTreeNodeColumnHeaderUIElement    parent,
									   SortType								sortType )
			: base( parent )
		{
			this.Initialize(sortType);
		}

		/// <summary>
		/// Initializes core settings.
		/// </summary>
		/// <param name="sortType"></param>
		public void Initialize(SortType sortType)
		{
			this.sortType = ( sortType == SortType.Ascending ) ? SortType.Ascending : SortType.Descending;
		}
		#endregion Constructor		

		#region DrawBorders
		/// <summary>
		/// Draws the borders around the element.
		/// </summary>
		/// <param name="drawParams">Class containing the relevant arguments needed by DrawBorders()</param>
		/// <seealso cref="UIElementDrawParams">UIElementDrawParams</seealso>
		protected override void DrawBorders(ref UIElementDrawParams drawParams) {}
		#endregion DrawBorders

		#region DrawBackColor
		/// <summary>
		/// Draws the element's BackColor.
		/// </summary>
		/// <param name="drawParams">Class containing the relevant arguments needed by DrawBackColor()</param>
		/// <seealso cref="UIElementDrawParams">UIElementDrawParams</seealso>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams) {}
		#endregion DrawBackColor

		#region DrawImageBackground
		/// <summary>
		/// Draws the background image.
		/// </summary>
		/// <param name="drawParams">Class containing the relevant arguments needed by DrawImageBackground()</param>
		/// <seealso cref="UIElementDrawParams">UIElementDrawParams</seealso>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams) {}
		#endregion DrawImageBackground

		#region InitAppearance
		/// <summary>
		/// Resolves appearance for element.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            this.ResolveAppearance(ref appearance, ref requestedProps, this.UIRole);
		}
		#endregion InitAppearance

		#region PositionChildElements
		/// <summary>
		/// Positions child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.Image;
			this.InitAppearance(ref appearance, ref requestedProps);

			Image image = appearance.Image as Image;
			if ( image == null )
				return;

			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			ImageUIElement element = UIElement.ExtractExistingElement(oldElements, typeof(ImageUIElement), true) as ImageUIElement;
			if (element == null)
				element = new ImageUIElement(this, image);
			else
				element.Image = image;

			element.Rect = this.RectInsideBorders;
			this.ChildElements.Add(element);
		}
		#endregion PositionChildElements
		
		#region DrawForeground
		/// <summary>
		/// Draws the foreground (image and text).
		/// </summary>
		/// <param name="drawParams">Class containing the relevant arguments needed by DrawForeground()</param>
		/// <seealso cref="UIElementDrawParams">UIElementDrawParams</seealso>
		protected override void DrawForeground(ref UIElementDrawParams drawParams )
		{
			if ( drawParams.AppearanceData.Image != null )
			{
				base.DrawForeground (ref drawParams);
				return;
			}

			Rectangle rect = drawParams.ElementDrawingRect;
			bool ascending = this.sortType == SortType.Ascending;

            UltraTreeNodeColumn column = this.GetContext(typeof(UltraTreeNodeColumn)) as UltraTreeNodeColumn;

            Size sortIndicatorSize;
            Size sortIndicatorPadding;
            if (column != null)
            {
                sortIndicatorSize = column.Metrics.HeaderMetrics.SortIndicatorSize;
                sortIndicatorPadding = column.Metrics.HeaderMetrics.SortIndicatorPadding;
            }
            else
            {
                sortIndicatorSize = HeaderMetrics.sortIndicatorSize;
                sortIndicatorPadding = HeaderMetrics.sortIndicatorPadding;
            }

			Rectangle arrowRect = rect;
            arrowRect.Size = sortIndicatorSize;

			DrawUtility.AdjustHAlign(HAlign.Right, ref arrowRect, rect);
			DrawUtility.AdjustVAlign(VAlign.Middle, ref arrowRect, rect);

            arrowRect.X -= sortIndicatorPadding.Width;

			Color color = drawParams.AppearanceData.HasPropertyBeenSet(AppearancePropFlags.ForeColor) ? drawParams.AppearanceData.ForeColor : Color.Black;			
            ScaledImageDrawingHelper.DrawSortIndicator(ref drawParams, ascending, arrowRect, color);
		}
		#endregion DrawForeground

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

                UltraTreeApplicationStylingRole styleRole =
					(this.sortType == Infragistics.Win.UltraWinTree.SortType.Ascending) ? UltraTreeApplicationStylingRole.TreeSortIndicatorAscending : 
                    (this.sortType == Infragistics.Win.UltraWinTree.SortType.Descending) ? UltraTreeApplicationStylingRole.TreeSortIndicatorDescending :
                    UltraTreeApplicationStylingRole.TreeSortIndicator;

                if (role == null)
					return null;

				return role.GetRole(UltraTreeRoleInfo.ToInteger(styleRole));
            }
        }

        #endregion // UIRole

		#region ResolveAppearance

        /// <summary>
        /// Resolves the appearance of the sort indicator.
        /// </summary>
        internal void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags flags, UIRole role)
        {
            UltraTree tree = this.Control as UltraTree;
            UltraTreeRole ultraTreeRole = tree != null ? tree.ComponentRole as UltraTreeRole : null;
            ResolutionOrderInfo orderInfo = ultraTreeRole != null ? ultraTreeRole.GetResolutionOrderInfo() : new ResolutionOrderInfo(ResolutionOrder.StyleThenControl);

            // Let Application Styling resolve its values
            if (orderInfo.UseStyleBefore || orderInfo.UseStyleAfter)
                Infragistics.Win.ApplicationStylingUtilities.ResolveAppearance(role, RoleState.Normal, ref appearance, ref flags);
            
            if (TreeUtils.ShouldResolve(AppearancePropFlags.BackColor, ref appearance, ref flags, true))
                appearance.BackColor = System.Drawing.SystemColors.ControlDark;

            if (TreeUtils.ShouldResolve(AppearancePropFlags.BorderColor, ref appearance, ref flags, true))
                appearance.BorderColor = System.Drawing.Color.Black;

        }
        #endregion // ResolveAppearance

		#region SortType

		internal SortType SortType
		{
			get
			{
				return this.sortType;
			}
		}

        #endregion // SortType
    }
}
