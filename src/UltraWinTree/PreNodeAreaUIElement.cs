#region Using directives
using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
#endregion // Using directives

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The indentation area before a node: the part of the <see cref="TreeNodeUIElement"/> left of the node's
	/// check box and selectable area, one indent wide, through the middle of which the connector lines of the
	/// node's level run. It holds the node's expansion indicator. In OutlookExpress view it stands in the cell of the
	/// expansion indicator column instead (<see cref="UltraTreeNodeCellUIElement"/>).
	/// </summary>
	/// <remarks>
	/// <p class="body">The vertical connector lines are <see cref="NodeConnectorUIElement"/>s of the client area;
	/// this element positions the node's <see cref="ExpansionIndicatorUIElement"/>, centered in its rectangle, when
	/// the node displays one (<see cref="UltraTreeNode.HasExpansionIndicator"/>).</p>
	/// </remarks>
	public class PreNodeAreaUIElement : UIElement
	{
		#region Constructor

		/// <summary>
		/// Creates the element.
		/// </summary>
		/// <param name="parent">The parent element (the node's <see cref="TreeNodeUIElement"/>).</param>
		public PreNodeAreaUIElement( UIElement parent )
			: base( parent )
		{
		}

		#endregion // Constructor

		#region Properties

		#region Node

		/// <summary>
		/// The node whose indentation area the element is.
		/// </summary>
		public UltraTreeNode Node
		{
			get { return (UltraTreeNode)this.GetContext( typeof( UltraTreeNode ) ); }
		}

		#endregion // Node

		#endregion // Properties

		#region Overrides

		#region PositionChildElements

		/// <summary>
		/// Positions the node's expansion indicator in the middle of the area.
		/// </summary>
		protected override void PositionChildElements( )
		{
			UIElementsCollection oldElements = this.childElementsCollection;

			this.childElementsCollection = null;

			UltraTreeNode node = this.Node;
			UltraTree tree = null != node ? node.Control : null;

			if ( null == tree || ! node.HasExpansionIndicator )
				return;

			Rectangle rect = this.Rect;
			Size size = tree.ExpansionIndicatorSizeResolved;

			size.Width = Math.Min( size.Width, rect.Width );
			size.Height = Math.Min( size.Height, rect.Height );

			if ( size.Width <= 0 || size.Height <= 0 )
				return;

			ExpansionIndicatorUIElement indicator = (ExpansionIndicatorUIElement)
				ExtractExistingElement( oldElements, typeof( ExpansionIndicatorUIElement ), true );

			if ( null == indicator )
				indicator = new ExpansionIndicatorUIElement( this );

			indicator.Rect = new Rectangle(
				rect.X + ( rect.Width - size.Width ) / 2,
				rect.Y + ( rect.Height - size.Height ) / 2,
				size.Width,
				size.Height );

			this.ChildElements.Add( indicator );
		}

		#endregion // PositionChildElements

		#region DrawBackColor

		/// <summary>
		/// The indentation area shows the background of the tree behind it.
		/// </summary>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		#endregion // DrawBackColor

		#region DrawImageBackground

		/// <summary>
		/// The indentation area shows the background of the tree behind it.
		/// </summary>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
		}

		#endregion // DrawImageBackground

		#region DrawForeground

		/// <summary>
		/// Draws the horizontal connector line from the vertical connector of the node's level (the
		/// <see cref="NodeConnectorUIElement"/> through the middle of the area) to the node, when the tree shows lines.
		/// The expansion indicator is drawn over it.
		/// </summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			UltraTreeNode node = this.Node;
			UltraTree tree = null != node ? node.Control : null;

			if ( null == tree || !tree.ShowLinesResolved || ( 0 == node.Level && !tree.ShowRootLinesResolved ) )
				return;

			Rectangle rect = this.Rect;
			Rectangle lineRect = new Rectangle( rect.X + rect.Width / 2, rect.Y + rect.Height / 2, rect.Right - ( rect.X + rect.Width / 2 ), 1 );

			if ( lineRect.Width <= 0 || !drawParams.InvalidRect.IntersectsWith( rect ) )
				return;

			drawParams.DrawBorders( tree.NodeConnectorBorderStyle, Border3DSide.Top, tree.NodeConnectorColorResolved, lineRect, drawParams.InvalidRect );
		}

		#endregion // DrawForeground

		#endregion // Overrides
	}
}
