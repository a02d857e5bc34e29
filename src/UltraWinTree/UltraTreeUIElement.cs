using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The main (control) UI element of the <see cref="UltraTree"/>. Inside the control's border it positions the
	/// column header area of the OutlookExpress view style at the top, the node client area
	/// (<see cref="NodeClientAreaUIElement"/>) and the vertical and horizontal scroll bars.
	/// </summary>
	public class UltraTreeUIElement : ControlUIElementBase
	{
		#region Constructor

		/// <summary>
		/// Creates the main element of the specified tree.
		/// </summary>
		/// <param name="tree">The tree the element displays.</param>
		public UltraTreeUIElement( UltraTree tree )
			: base( tree, tree )
		{
		}

		#endregion // Constructor

		#region Properties

		#region Tree

		/// <summary>
		/// The tree the element displays.
		/// </summary>
		public UltraTree Tree
		{
			get { return this.Control as UltraTree; }
		}

		#endregion // Tree

		#region NodeClientAreaUIElement

		/// <summary>
		/// The element of the area displaying the nodes, or null when the tree has no room for it.
		/// </summary>
		public NodeClientAreaUIElement NodeClientAreaUIElement
		{
			get
			{
				this.VerifyChildElements( );

				if ( !this.HasChildElements )
					return null;

				foreach ( UIElement child in this.ChildElements )
				{
					NodeClientAreaUIElement clientArea = child as NodeClientAreaUIElement;
					if ( null != clientArea )
						return clientArea;
				}

				return null;
			}
		}

		#endregion // NodeClientAreaUIElement

		#region BorderStyle

		/// <summary>
		/// The border style of the tree (<see cref="UltraTree.BorderStyle"/> resolved).
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				UltraTree tree = this.Tree;
				return null != tree ? tree.BorderStyleResolved : UIElementBorderStyle.None;
			}
		}

		#endregion // BorderStyle

		#region BorderSides

		/// <summary>
		/// The element has a border on all sides.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get { return Border3DSide.All; }
		}

		#endregion // BorderSides

		#region UIRole

		/// <summary>
		/// The control area role of the tree's application style.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				UltraTree tree = this.Tree;
				UltraTreeRole role = null != tree ? tree.ComponentRole as UltraTreeRole : null;

				return null != role ? role.GetRole( UltraTreeRoleInfo.ToInteger( UltraTreeApplicationStylingRole.TreeControlArea ) ) : null;
			}
		}

		#endregion // UIRole

		#endregion // Properties

		#region Overrides

		#region InitAppearance

		/// <summary>
		/// Resolves the appearance of the tree's background (its control area).
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraTree tree = this.Tree;

			if ( null != tree )
				tree.ResolveClientAreaAppearance( ref appearance, ref requestedProps );

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		#endregion // InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Positions the column header area of the OutlookExpress view style, the node client area and the scroll bars.
		/// </summary>
		protected override void PositionChildElements( )
		{
			UltraTree tree = this.Tree;
			UIElementsCollection oldElements = this.ChildElements;

			this.childElementsCollection = null;

			if ( null == tree )
				return;

			Rectangle rectInsideBorders = this.RectInsideBorders;

			if ( rectInsideBorders.Width <= 0 || rectInsideBorders.Height <= 0 )
				return;

			// The scroll bars take the right and bottom edges of the area inside the borders. Their ranges and
			// visibility are read again, as the nodes may have been expanded, collapsed, added or resized.
			//
			ScrollbarControl scrollbarControl = tree.ScrollbarControl;
			scrollbarControl.SetVScrollbarDirty( true );
			scrollbarControl.SetHScrollbarDirty( true );
			Rectangle vScrollRect = Rectangle.Intersect( scrollbarControl.VScrollRect, rectInsideBorders );
			Rectangle hScrollRect = Rectangle.Intersect( scrollbarControl.HScrollRect, rectInsideBorders );

			Rectangle workRect = rectInsideBorders;
			if ( !vScrollRect.IsEmpty )
				workRect.Width = Math.Max( 0, vScrollRect.Left - workRect.Left );
			if ( !hScrollRect.IsEmpty )
				workRect.Height = Math.Max( 0, hScrollRect.Top - workRect.Top );

			int hScrollPosition = scrollbarControl.HScrollPosition;

			// In the OutlookExpress view style the column headers of the displayed column set form a separate
			// area at the top, scrolled horizontally with the nodes.
			//
			UltraTreeColumnSettings columnSettings = tree.ColumnSettings;
			UltraTreeColumnSet headerColumnSet = null != columnSettings
				&& columnSettings.SettingsResolved.HasSeparateHeaderAreaInOutlookExpressViewStyle
				? columnSettings.OutlookExpressDisplayColumnSet
				: null;

			if ( null != headerColumnSet )
			{
				Size headerAreaSize = headerColumnSet.LayoutManager.HeaderAreaSize;
				int headerHeight = Math.Min( headerAreaSize.Height, workRect.Height );

				ColumnHeaderAreaUIElement headerArea = UIElement.ExtractExistingElement( oldElements, typeof( ColumnHeaderAreaUIElement ), true ) as ColumnHeaderAreaUIElement;

				if ( null == headerArea )
					headerArea = new ColumnHeaderAreaUIElement( this, headerColumnSet );
				else
					headerArea.Initialize( headerColumnSet );

				headerArea.Rect = new Rectangle(
					workRect.Left - hScrollPosition,
					workRect.Top,
					Math.Max( headerAreaSize.Width, workRect.Width + hScrollPosition ),
					headerHeight );

				this.ChildElements.Add( headerArea );

				workRect.Y += headerHeight;
				workRect.Height -= headerHeight;
			}

			// The node client area.
			//
			if ( workRect.Width > 0 && workRect.Height > 0 )
			{
				NodeClientAreaUIElement clientArea = UIElement.ExtractExistingElement( oldElements, typeof( NodeClientAreaUIElement ), true ) as NodeClientAreaUIElement;

				if ( null == clientArea )
					clientArea = new NodeClientAreaUIElement( this );

				clientArea.Rect = workRect;
				this.ChildElements.Add( clientArea );
			}

			// The scroll bars.
			//
			if ( !vScrollRect.IsEmpty )
			{
				VerticalScrollbarUIElement vScrollElement = UIElement.ExtractExistingElement( oldElements, typeof( VerticalScrollbarUIElement ), true ) as VerticalScrollbarUIElement;

				if ( null == vScrollElement )
					vScrollElement = new VerticalScrollbarUIElement( this, scrollbarControl.VerticalScroll );

				vScrollElement.initialize( tree );
				vScrollElement.Rect = vScrollRect;
				this.ChildElements.Add( vScrollElement );
			}

			if ( !hScrollRect.IsEmpty )
			{
				HorizontalScrollbarUIElement hScrollElement = UIElement.ExtractExistingElement( oldElements, typeof( HorizontalScrollbarUIElement ), true ) as HorizontalScrollbarUIElement;

				if ( null == hScrollElement )
					hScrollElement = new HorizontalScrollbarUIElement( this, scrollbarControl.HorizontalScroll );

				hScrollElement.initialize( tree );
				hScrollElement.Rect = hScrollRect;
				this.ChildElements.Add( hScrollElement );
			}
		}

		#endregion // PositionChildElements

		#endregion // Overrides
	}
}
