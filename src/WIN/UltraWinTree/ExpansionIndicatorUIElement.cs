using System.Drawing;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinTree
{
    /// <summary>
	/// ExpansionIndicatorUIElement class.
	/// </summary>
    public class ExpansionIndicatorUIElement : Infragistics.Win.ExpansionIndicatorUIElement
    {

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		public ExpansionIndicatorUIElement( UIElement parent ) : base( parent ) 
        {
			UltraTree ultraTree = this.Control as UltraTree;

			if ( null != ultraTree )
				ultraTree.AddExpansionIndicatorToAnimationListIfNeeded(this);
        }

        /// <summary>
        /// Initializes the appearance.
        /// </summary>
        /// <param name="appearance">The appearance.</param>
        /// <param name="requestedProps">The requested properties.</param>
        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
			AppearancePropFlags flags = ApplicationStylingUtilities.BackgroundPropFlags |
				ApplicationStylingUtilities.ForegroundPropFlags |
				ApplicationStylingUtilities.BorderPropFlags |
				ApplicationStylingUtilities.ImagePropFlags;

			// only resolve the requested props
			requestedProps &= flags;

            this.Node.ResolveExpansionIndicatorAppearance( ref appearance, ref requestedProps, this.IsMouseOver );

            // Remove the prop flags after we resolve them. Apparently this doesn't happen
            // in the caller.
            //
            requestedProps &= ~ ApplicationStylingUtilities.ImagePropFlags;
        }

		/// <summary>
		/// Gets the node that the ExpansionIndicatorUIElement is associted with. 
		/// </summary>
		public UltraTreeNode Node
		{
			get
			{
				return (UltraTreeNode)this.GetContext( typeof( UltraTreeNode ) );
			}
		}

		/// <summary>
		/// Toggles the entry.
		/// </summary>
        protected override void Toggle() 
		{
            UltraTreeNode node = this.Node;
            UltraTree ultraTree = null != node ? node.Control : null;
            bool tryRestore = false;
         
            if ( null != ultraTree )
            {
                UltraTreeNode activeNode = ultraTree.ActiveNode;

                if ( null != activeNode )
                {
                    tryRestore = activeNode.IsEditing || ultraTree.IsCellInEditMode;

                    if ( activeNode.IsEditing )
                        activeNode.EndEdit( false );
                    else if ( ultraTree.IsCellInEditMode )
                        activeNode.EndCellEdit( false );

                    // if the node could not exit edit mode then
                    // tossout this mouse down notification since we
                    // don't know what state we're in at this point
                    if ( activeNode.IsEditing || ultraTree.IsCellInEditMode )
                        return;
                }
            }

			if (this.Node.EnabledResolved)
				this.Node.Toggle();

            if ( tryRestore )
            {
                ((UIElement)ultraTree.UIElement).DirtyChildElements(true);

                ((UIElement)ultraTree.UIElement).VerifyChildElements();
            }
		}

		/// <summary>
		/// Returns true if the node is currently expanded. 
		/// </summary>
		public override bool IsOpen
		{
			get
			{
				return this.Node.Expanded;
			}
		}

		/// <summary>
		/// Internal API
		/// </summary>
		internal void ToggleInternal()
		{
			this.Toggle();
		}

		/// <summary>
		/// The UIRole associated with the given element.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				UltraTree tree = this.Control as UltraTree;
				UltraTreeRole role = tree != null ? tree.ComponentRole as UltraTreeRole : null;

				if (role == null)
					return null;

				return role.GetRole( UltraTreeRoleInfo.ToInteger( UltraTreeApplicationStylingRole.TreeNodeExpansionIndicator ) );
			}
		}

		/// <summary>
		/// Determines whether the element contains the specified point.
		/// </summary>
        /// <param name="point">The point to test</param>
		/// <param name="ignoreClipping">true to determine the element even if it is clipped; otherwise, false.</param>
		/// <returns>true if the element contains the point; otherwise, false.</returns>
        public override bool Contains(System.Drawing.Point point, bool ignoreClipping)
        {
            if (this.AreTouchMetricsEnabled && ignoreClipping)
            {
                System.Drawing.Size touchSize = Infragistics.Win.Touch.TouchUtilities.GetTouchElementSize(this.Control, Infragistics.Win.Touch.TouchElementSizes.None);

                System.Drawing.Rectangle drawingRect = this.DrawingRect;

                // center the touch size over the element
                System.Drawing.Rectangle touchRect = new Rectangle(
                    drawingRect.X - (touchSize.Width / 2),
                    drawingRect.Y - (touchSize.Height / 2),
                    touchSize.Width,
                    touchSize.Height);

                return touchRect.Contains(point);
            }

            return base.Contains(point, ignoreClipping);
        }
    }
}
