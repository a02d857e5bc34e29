using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The part of a node's element that selects the node when clicked: the node's label area (left images, image,
	/// text or editor, right images) or, for a node that displays columns, its cells (and column headers), laid out by
	/// the node's column set.
	/// </summary>
	/// <remarks>
	/// <p class="body">It sits in the <see cref="TreeNodeUIElement"/> to the right of the node's indent, expansion
	/// indicator and check box.</p>
	/// </remarks>
	public class NodeSelectableAreaUIElement : UIElement
	{
		#region Private Members

		private bool isToolTipElement = false;

		// The selection strategy tracking the mouse between a mouse down on the node and the mouse up.
		//
		private ISelectionStrategy mouseSelectionStrategy = null;

		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// Creates the element.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		public NodeSelectableAreaUIElement( UIElement parent )
			: base( parent )
		{
		}

		#endregion // Constructor

		#region Properties

		#region Node

		/// <summary>
		/// The node the element belongs to.
		/// </summary>
		public UltraTreeNode Node
		{
			get { return this.PrimaryContext as UltraTreeNode; }
		}

		#endregion // Node

		#region IsToolTipElement

		/// <summary>
		/// True if the element is a copy drawn into a tool tip rather than a part of the tree's element tree.
		/// </summary>
		internal bool IsToolTipElement
		{
			get { return this.isToolTipElement; }
			set { this.isToolTipElement = value; }
		}

		#endregion // IsToolTipElement

		#region SelectableItem

		/// <summary>
		/// The node, which the element selects.
		/// </summary>
		public override ISelectableItem SelectableItem
		{
			get { return this.Node; }
		}

		#endregion // SelectableItem

		#region BorderStyle

		/// <summary>
		/// The border of the node's label (<see cref="UltraTreeNode.BorderStyleNodeResolved"/>); none around cells.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				UltraTreeNode node = this.Node;

				if ( null == node || node.DisplaysCells )
					return UIElementBorderStyle.None;

				return node.BorderStyleNodeResolved;
			}
		}

		#endregion // BorderStyle

		#region BorderSides

		/// <summary>
		/// Borders are drawn on all sides.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get { return Border3DSide.All; }
		}

		#endregion // BorderSides

		#region Enabled

		/// <summary>
		/// True if the node is enabled.
		/// </summary>
		public override bool Enabled
		{
			get
			{
				UltraTreeNode node = this.Node;
				return null != node && node.EnabledResolved;
			}
		}

		#endregion // Enabled

		#region DrawsFocusRect

		/// <summary>
		/// The label of the active node shows the focus rectangle while the tree has the focus, unless the whole row
		/// shows it (full row select) or the tree draws no focus rectangle.
		/// </summary>
		protected override bool DrawsFocusRect
		{
			get
			{
				UltraTree tree = this.Control as UltraTree;
				UltraTreeNode node = this.Node;

				if ( null == tree || null == node || this.isToolTipElement )
					return false;

				return node.IsActive
					&& !node.IsEditing
					&& !node.DisplaysCells
					&& tree.Focused
					&& tree.DrawsFocusRectResolved
					&& !tree.IsInFullRowSelectMode;
			}
		}

		#endregion // DrawsFocusRect

		#endregion // Properties

		#region Methods

		#region InitializeNode

		/// <summary>
		/// Associates the element with a node.
		/// </summary>
		/// <param name="node">The node.</param>
		internal void InitializeNode( UltraTreeNode node )
		{
			if ( this.PrimaryContext != node )
			{
				this.PrimaryContext = node;
				this.DirtyChildElements( false );
			}
		}

		#endregion // InitializeNode

		#region InternalExtractExistingElement

		/// <summary>
		/// Takes an element of the type out of a collection of old child elements, for reuse.
		/// </summary>
		internal static UIElement InternalExtractExistingElement( UIElementsCollection elements, Type type, bool remove )
		{
			return UIElement.ExtractExistingElement( elements, type, remove );
		}

		#endregion // InternalExtractExistingElement

		#region InitAppearance

		/// <summary>
		/// Resolves the node's appearance (selected, active, hot tracked, ... states included).
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraTreeNode node = this.Node;

			if ( null != node )
				node.ResolveAppearance( ref appearance, ref requestedProps );

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		#endregion // InitAppearance

		#region DrawBackColor

		/// <summary>
		/// Draws the node's back color, except while the node's label is edited (the editor draws it) and behind
		/// cells (each cell draws its own).
		/// </summary>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			UltraTreeNode node = this.Node;

			if ( null != node && ( node.IsEditing || node.DisplaysCells ) )
				return;

			base.DrawBackColor( ref drawParams );
		}

		#endregion // DrawBackColor

		#region PositionChildElements

		/// <summary>
		/// Positions the cells of a node that displays columns, or else the images and the text (or editor) of the
		/// node's label.
		/// </summary>
		protected override void PositionChildElements( )
		{
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			UltraTreeNode node = this.Node;
			UltraTree tree = null != node ? node.Control : null;

			if ( null == node || null == tree )
				return;

			Rectangle rect = this.RectInsideBorders;

			if ( node.DisplaysCells )
			{
				this.PositionCells( node, rect, oldElements );
				return;
			}

			this.PositionLabel( node, tree, rect, oldElements );
		}

		// Lays the node's cells (and its column headers when the node shows them) out with the layout manager of
		// the node's column set.
		//
		private void PositionCells( UltraTreeNode node, Rectangle rect, UIElementsCollection oldElements )
		{
			UltraTreeColumnSet columnSet = node.DisplayColumnSetResolved;
			if ( null == columnSet )
				return;

			ColumnSetLayoutManager layoutManager = columnSet.LayoutManager;
			layoutManager.VerifyNodeLayoutItems( );

			NodeLayoutContainer container = new NodeLayoutContainer( this, rect, oldElements );
			layoutManager.NodeLayoutManager.LayoutContainer( container, null );

			node.TextRectangle = Rectangle.Empty;
		}

		// Lays the label out as the node measured it (UltraTreeNode.CalcItemSizeInternal): left images, the node's
		// image (or the space reserved for it), the text and the right images.
		//
		private void PositionLabel( UltraTreeNode node, UltraTree tree, Rectangle rect, UIElementsCollection oldElements )
		{
			int left = rect.Left;
			int right = rect.Right;

			// Left images.
			//
			if ( node.HasLeftImages && node.LeftImages.Count > 0 )
			{
				Size imagesSize = tree.LeftImagesSize;

				for ( int i = 0; i < node.LeftImages.Count && left < right; i++ )
				{
					Image image = GetImage( tree, node.LeftImages[i] );

					if ( null != image )
						this.AddImageElement( oldElements, image, new Rectangle( left, AlignTop( rect, imagesSize.Height, node.LeftImagesAlignment ), imagesSize.Width, imagesSize.Height ) );

					left += imagesSize.Width + UltraTreeNode.IMAGE_PADDING;
				}
			}

			// The node's image, or the space reserved for one.
			//
			Size imageSize = node.ImageSizeResolved;

			if ( imageSize.Width > 0 )
			{
				Image image = node.HasImage ? node.Image : null;

				if ( null != image )
					this.AddImageElement( oldElements, image, new Rectangle( left, AlignTop( rect, imageSize.Height, VAlign.Middle ), imageSize.Width, imageSize.Height ) );

				left += imageSize.Width + UltraTreeNode.IMAGE_PADDING;
			}

			// Right images, from the right edge.
			//
			if ( node.HasRightImages && node.RightImages.Count > 0 )
			{
				Size imagesSize = tree.RightImagesSize;
				int imagesWidth = node.RightImages.Count * ( imagesSize.Width + UltraTreeNode.IMAGE_PADDING );
				int imageLeft = Math.Max( left, right - imagesWidth ) + UltraTreeNode.IMAGE_PADDING;

				for ( int i = 0; i < node.RightImages.Count; i++ )
				{
					Image image = GetImage( tree, node.RightImages[i] );

					if ( null != image )
						this.AddImageElement( oldElements, image, new Rectangle( imageLeft, AlignTop( rect, imagesSize.Height, node.RightImagesAlignment ), imagesSize.Width, imagesSize.Height ) );

					imageLeft += imagesSize.Width + UltraTreeNode.IMAGE_PADDING;
				}

				right = Math.Max( left, right - imagesWidth );
			}

			// The text, or the editor that displays it.
			//
			Rectangle textRect = new Rectangle( left, rect.Top, Math.Max( 0, right - left ), rect.Height );

			if ( !this.isToolTipElement )
				node.TextRectangle = textRect;

			EmbeddableEditorBase editor = node.EditorResolved;

			if ( null != editor )
			{
				EmbeddableUIElementBase previous = null;

				if ( null != oldElements )
				{
					foreach ( UIElement element in oldElements )
					{
						previous = element as EmbeddableUIElementBase;
						if ( null != previous )
							break;
					}
				}

				EmbeddableUIElementBase editorElement = editor.GetEmbeddableElement( this, tree.EditorOwner, node, previous );

				if ( null != editorElement )
				{
					editorElement.Rect = textRect;
					this.ChildElements.Add( editorElement );
				}

				return;
			}

			NodeTextUIElement textElement = UIElement.ExtractExistingElement( oldElements, typeof( NodeTextUIElement ), true ) as NodeTextUIElement;

			string text = node.TextToRender;

			if ( null == textElement )
				textElement = new NodeTextUIElement( this, text );
			else
				textElement.Text = text;

			textElement.MultiLine = node.MultilineCached;
			textElement.WrapText = node.MultilineCached;

			Rectangle textElementRect = textRect;
			textElementRect.Inflate( -UltraTreeNode.LABEL_PADDING_HORIZONTAL, -UltraTreeNode.LABEL_PADDING_VERTICAL );

			textElement.Rect = textElementRect;
			this.ChildElements.Add( textElement );
		}

		private void AddImageElement( UIElementsCollection oldElements, Image image, Rectangle imageRect )
		{
			ImageUIElement imageElement = UIElement.ExtractExistingElement( oldElements, typeof( ImageUIElement ), true ) as ImageUIElement;

			if ( null == imageElement )
				imageElement = new ImageUIElement( this, image );
			else
				imageElement.Image = image;

			imageElement.Rect = imageRect;
			this.ChildElements.Add( imageElement );
		}

		// The top of an extent of the specified height aligned vertically within the rect.
		//
		private static int AlignTop( Rectangle rect, int height, VAlign alignment )
		{
			switch ( alignment )
			{
				case VAlign.Top:
					return rect.Top;
				case VAlign.Bottom:
					return rect.Bottom - height;
				default:
					return rect.Top + ( rect.Height - height ) / 2;
			}
		}

		// An entry of a node's images collection: an image, or the index or key of an image of the tree's image list.
		//
		private static Image GetImage( UltraTree tree, object imageEntry )
		{
			Image image = imageEntry as Image;
			if ( null != image )
				return image;

			ImageList imageList = null != tree ? tree.ImageList : null;
			if ( null == imageList )
				return null;

			if ( imageEntry is int )
			{
				int index = (int)imageEntry;
				return index >= 0 && index < imageList.Images.Count ? imageList.Images[index] : null;
			}

			string key = imageEntry as string;
			if ( null != key && imageList.Images.ContainsKey( key ) )
				return imageList.Images[key];

			return null;
		}

		#endregion // PositionChildElements

		#region Mouse

		/// <summary>
		/// A mouse press on the node activates and selects it through the tree's selection strategy for the node,
		/// which then tracks the mouse (range selection, dragging) until the button goes up.
		/// </summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			this.mouseSelectionStrategy = null;

			UltraTreeNode node = this.Node;
			UltraTree tree = this.Control as UltraTree;

			if ( null == node || null == tree || this.isToolTipElement || !node.EnabledResolved )
				return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

			ISelectionManager selectionManager = tree.GetSelectionManagerInternal( );
			ISelectionStrategy strategy = null != selectionManager ? selectionManager.GetSelectionStrategy( node ) : null;

			if ( null == strategy )
				return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

			MouseMessageInfo messageInfo = new MouseMessageInfo( e );

			if ( strategy.OnMouseDown( node, ref messageInfo ) )
			{
				this.mouseSelectionStrategy = strategy;
				captureMouseForElement = this;
			}

			return true;
		}

		/// <summary>
		/// Passes the mouse moves to the selection strategy while it tracks the mouse.
		/// </summary>
		protected override void OnMouseMove( MouseEventArgs e )
		{
			ISelectionStrategy strategy = this.mouseSelectionStrategy;

			if ( null != strategy && strategy.IsMouseDown )
			{
				MouseMessageInfo messageInfo = new MouseMessageInfo( e );
				strategy.OnMouseMove( ref messageInfo );
				return;
			}

			base.OnMouseMove( e );
		}

		/// <summary>
		/// Ends the tracking of the mouse by the selection strategy.
		/// </summary>
		protected override bool OnMouseUp( MouseEventArgs e )
		{
			ISelectionStrategy strategy = this.mouseSelectionStrategy;
			this.mouseSelectionStrategy = null;

			if ( null != strategy )
			{
				MouseMessageInfo messageInfo = new MouseMessageInfo( e );
				strategy.OnMouseUp( ref messageInfo );
				return true;
			}

			return base.OnMouseUp( e );
		}

		/// <summary>
		/// Makes the node the control's hot tracking node while the mouse is over it.
		/// </summary>
		protected override void OnMouseEnter( )
		{
			UltraTree tree = this.Control as UltraTree;

			if ( null != tree && null != this.Node && this.Node.Control == tree )
				tree.HotTrackingNode = this.Node;

			base.OnMouseEnter( );
		}

		/// <summary>
		/// Clears the control's hot tracking node when the mouse leaves the node.
		/// </summary>
		protected override void OnMouseLeave( )
		{
			UltraTree tree = this.Control as UltraTree;

			if ( null != tree && tree.HotTrackingNode == this.Node )
				tree.HotTrackingNode = null;

			base.OnMouseLeave( );
		}

		#endregion // Mouse

		#region ContinueDescendantSearch

		/// <summary>
		/// When the search names a node, only the element of that node is searched.
		/// </summary>
		protected override bool ContinueDescendantSearch( Type type, object[] contexts )
		{
			if ( null == contexts )
				return true;

			for ( int i = 0; i < contexts.Length; i++ )
			{
				UltraTreeNode node = contexts[i] as UltraTreeNode;
				if ( null != node )
					return this.Node == node;
			}

			return true;
		}

		#endregion // ContinueDescendantSearch

		#endregion // Methods
	}
}
