using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Displays a cell of a node that shows columns. The value is displayed (and edited) by the embeddable element of
	/// the column's editor; the edges of the element resize the cell when the column settings allow it.
	/// </summary>
	public class UltraTreeNodeCellUIElement : UIElement
	{
		#region Member Variables

		// The cell element the mouse is over, if any.
		//
		internal static UltraTreeNodeCellUIElement hotTrackingElement = null;

		private UltraTreeNode node;
		private UltraTreeNodeColumn column;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Creates the element of the cell of the specified (display) column in the node of the parent element.
		/// </summary>
		/// <param name="parent">The node's selectable area element.</param>
		/// <param name="column">The column of the node's display column set the cell belongs to.</param>
		public UltraTreeNodeCellUIElement( NodeSelectableAreaUIElement parent, UltraTreeNodeColumn column )
			: base( parent )
		{
			this.Initialize( null != parent ? parent.Node : null, column );
		}

		/// <summary>
		/// Associates the element with a node and a (display) column.
		/// </summary>
		/// <param name="node">The node.</param>
		/// <param name="column">The column.</param>
		public void Initialize( UltraTreeNode node, UltraTreeNodeColumn column )
		{
			if ( this.node != node || this.column != column )
			{
				this.node = node;
				this.column = column;
				this.PrimaryContext = column;
				this.DirtyChildElements( false );
			}
		}

		#endregion // Constructor

		#region Properties

		#region Node

		/// <summary>
		/// The node the cell belongs to.
		/// </summary>
		public UltraTreeNode Node
		{
			get { return this.node; }
		}

		#endregion // Node

		#region Column

		/// <summary>
		/// The column of the node's display column set the element stands in.
		/// </summary>
		public UltraTreeNodeColumn Column
		{
			get { return this.column; }
		}

		#endregion // Column

		#region DataColumn

		/// <summary>
		/// The column of the node's data that supplies the value of the cell (the display column, or the data column
		/// it is mapped to).
		/// </summary>
		public UltraTreeNodeColumn DataColumn
		{
			get
			{
				if ( null == this.node || null == this.column )
					return this.column;

				UltraTreeNodeColumn dataColumn = this.node.GetDataColumnFromDisplayColumn( this.column );
				return null != dataColumn ? dataColumn : this.column;
			}
		}

		#endregion // DataColumn

		#region Cell

		/// <summary>
		/// The cell the element displays.
		/// </summary>
		public UltraTreeNodeCell Cell
		{
			get
			{
				UltraTreeNodeColumn dataColumn = this.DataColumn;

				if ( null == this.node || null == dataColumn )
					return null;

				return this.node.Cells[ dataColumn ];
			}
		}

		#endregion // Cell

		#region UltraTree

		/// <summary>
		/// The tree that displays the cell.
		/// </summary>
		public UltraTree UltraTree
		{
			get { return this.Control as UltraTree; }
		}

		#endregion // UltraTree

		#region BorderStyle / BorderSides

		/// <summary>
		/// The cell border style of the column.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return null != this.column ? this.column.SettingsResolved.BorderStyleCell : UIElementBorderStyle.None; }
		}

		/// <summary>
		/// Borders are drawn on all sides.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get { return Border3DSide.All; }
		}

		#endregion // BorderStyle / BorderSides

		#region Enabled

		/// <summary>
		/// True if the node is enabled.
		/// </summary>
		public override bool Enabled
		{
			get { return null != this.node && this.node.EnabledResolved; }
		}

		#endregion // Enabled

		#region UIRole

		/// <summary>
		/// The cell role of the tree's application style.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				UltraTree tree = this.UltraTree;
				UltraTreeRole role = null != tree ? tree.ComponentRole as UltraTreeRole : null;

				return null != role ? role.GetRole( UltraTreeRoleInfo.ToInteger( UltraTreeApplicationStylingRole.TreeCell ) ) : null;
			}
		}

		#endregion // UIRole

		#region ClipSelf

		/// <summary>
		/// The cell's content is clipped to the cell.
		/// </summary>
		protected override bool ClipSelf
		{
			get { return true; }
		}

		#endregion // ClipSelf

		#region Sizing

		private IAdjustableLayoutItem AdjustableLayoutItem
		{
			get { return this.column; }
		}

		private bool AllowResize
		{
			get { return null != this.column && this.column.SettingsResolved.AllowCellSizing != LayoutSizing.None; }
		}

		private bool AllowSpanResize
		{
			get { return null != this.column && this.column.SettingsResolved.AllowCellSpanSizing != GridBagLayoutAllowSpanSizing.None; }
		}

		/// <summary>
		/// The cell can be resized (or its span changed) when the column settings allow it.
		/// </summary>
		public override bool Adjustable
		{
			get { return this.AllowResize || this.AllowSpanResize; }
		}

		#endregion // Sizing

		#endregion // Properties

		#region Methods

		#region InitAppearance

		/// <summary>
		/// Resolves the cell appearance of the column for the node.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( null != this.column )
				this.column.SettingsResolved.ResolveCellAppearance( this.node, ref appearance, ref requestedProps );

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		#endregion // InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Positions the embeddable element of the column's editor, which displays the cell's value, and in
		/// OutlookExpress view the node's expansion indicator.
		/// </summary>
		protected override void PositionChildElements( )
		{
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			if ( null == this.node || null == this.column )
				return;

			UltraTreeNodeColumnEditorOwner owner = this.column.EditorOwner;
			EmbeddableEditorBase editor = owner.GetEditor( this );

			if ( null == editor )
				return;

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

			EmbeddableUIElementBase editorElement = editor.GetEmbeddableElement( this, owner, this, previous );
			Rectangle valueRect = this.RectInsideBorders;
			UltraTree tree = this.UltraTree;

			// In OutlookExpress view the expansion indicator column's cell shows the node's level indent and an indent
			// wide area holding its expansion indicator before the value (ColumnSetLayoutManager.GetCellWidth sizes it).
			//
			if ( null != tree && tree.IsViewStyleOutlookExpress && this.column.IsExpansionIndicatorColumn )
			{
				PreNodeAreaUIElement preNodeElement = (PreNodeAreaUIElement)ExtractExistingElement( oldElements, typeof( PreNodeAreaUIElement ), true )
					?? new PreNodeAreaUIElement( this );

				preNodeElement.Rect = new Rectangle( valueRect.X + this.node.Level * tree.IndentResolved, valueRect.Y, tree.IndentResolved, valueRect.Height );
				this.ChildElements.Add( preNodeElement );
				valueRect.Width = Math.Max( 0, valueRect.Right - preNodeElement.Rect.Right );
				valueRect.X = preNodeElement.Rect.Right;
			}

			if ( null != editorElement )
			{
				editorElement.Rect = valueRect;
				this.ChildElements.Add( editorElement );
			}
		}

		#endregion // PositionChildElements

		#region GetContext

		/// <summary>
		/// Returns the column, the node or the cell for the requested type.
		/// </summary>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( null != type )
			{
				if ( typeof( UltraTreeNodeColumn ).IsAssignableFrom( type ) )
					return this.column;

				if ( typeof( UltraTreeNode ).IsAssignableFrom( type ) && null != this.node )
					return this.node;

				if ( typeof( UltraTreeNodeCell ).IsAssignableFrom( type ) && null != this.node && null != this.column
					&& this.node.Cells.HasCell( this.DataColumn ) )
					return this.node.Cells[ this.DataColumn ];
			}

			return base.GetContext( type, checkParentElementContexts );
		}

		#endregion // GetContext

		#region GetDescendant

		/// <summary>
		/// Finds the element of a node and column (passed as two contexts) or of a cell.
		/// </summary>
		public override UIElement GetDescendant( Type type, object[] contexts )
		{
			if ( null != type && type.IsInstanceOfType( this ) && null != contexts )
			{
				if ( contexts.Length == 2 )
				{
					UltraTreeNode contextNode = contexts[0] as UltraTreeNode ?? contexts[1] as UltraTreeNode;
					UltraTreeNodeColumn contextColumn = contexts[0] as UltraTreeNodeColumn ?? contexts[1] as UltraTreeNodeColumn;

					if ( null != contextNode && contextNode == this.node && null != contextColumn && contextColumn == this.column )
						return this;
				}
				else if ( contexts.Length == 1 )
				{
					UltraTreeNodeCell cell = contexts[0] as UltraTreeNodeCell;

					if ( null != cell && cell.Node == this.node
						&& cell.Node.GetDisplayColumnFromDataColumn( cell.Column ) == this.column )
						return this;
				}
			}

			return base.GetDescendant( type, contexts );
		}

		#endregion // GetDescendant

		#region Adjustment

		/// <summary>
		/// True if the point is on an edge that resizes the cell horizontally.
		/// </summary>
		public override bool SupportsLeftRightAdjustmentsFromPoint( Point point )
		{
			if ( !this.Adjustable || !this.AdjustableLayoutItem.SupportsLeftRightAdjustmentsFromPoint( point, true ) )
				return false;

			return base.SupportsLeftRightAdjustmentsFromPoint( point );
		}

		/// <summary>
		/// True if the point is on an edge that resizes the cell vertically.
		/// </summary>
		public override bool SupportsUpDownAdjustmentsFromPoint( Point point )
		{
			if ( !this.Adjustable || !this.AdjustableLayoutItem.SupportsUpDownAdjustmentsFromPoint( point, true ) )
				return false;

			return base.SupportsUpDownAdjustmentsFromPoint( point );
		}

		/// <summary>
		/// Resizes the cell (through the column's layout item).
		/// </summary>
		public override void ApplyAdjustment( Point delta )
		{
			this.AdjustableLayoutItem.ApplyAdjustment( delta, this );
		}

		/// <summary>
		/// The range within which the cell can be resized.
		/// </summary>
		public override void GetAdjustmentRange( Point point, out UIElementAdjustmentRangeParams range )
		{
			this.AdjustableLayoutItem.GetAdjustmentRange( point, out range, this, this.GetResizeDirection( point ) );
		}

		/// <summary>
		/// Whether a resize can start with this mouse press.
		/// </summary>
		protected override bool CanStartAdjustment( MouseEventArgs e )
		{
			Orientation swapOrientation = this.SupportsLeftRightAdjustmentsFromPoint( new Point( e.X, e.Y ) ) ? Orientation.Horizontal : Orientation.Vertical;

			return this.AdjustableLayoutItem.CanStartAdjustment( e, this.AllowSpanResize, swapOrientation, this );
		}

		/// <summary>
		/// Tracks the horizontal resize.
		/// </summary>
		protected override void OnNewDeltaX( int newDeltaX )
		{
			this.AdjustableLayoutItem.OnNewDeltaX( newDeltaX, this );
			base.OnNewDeltaX( newDeltaX );
		}

		/// <summary>
		/// Tracks the vertical resize.
		/// </summary>
		protected override void OnNewDeltaY( int newDeltaY )
		{
			this.AdjustableLayoutItem.OnNewDeltaY( newDeltaY, this );
			base.OnNewDeltaY( newDeltaY );
		}

		/// <summary>
		/// The resize cursor for the point.
		/// </summary>
		public override Cursor GetAdjustableCursor( Point point )
		{
			Cursor cursor = this.AdjustableLayoutItem.GetAdjustableCursor( point, this.AllowSpanResize, this.GetResizeDirection( point ) );

			return null != cursor ? cursor : base.GetAdjustableCursor( point );
		}

		/// <summary>
		/// The resize was aborted.
		/// </summary>
		public override void OnElementAdjustmentAborted( )
		{
			this.AdjustableLayoutItem.OnElementAdjustmentAborted( );
		}

		/// <summary>
		/// A double click on a resizing edge sizes the column to its content.
		/// </summary>
		protected override void OnDoubleClick( bool adjustableArea )
		{
			if ( adjustableArea && null != this.column && this.column.SettingsResolved.CanResizeCellHorizontal )
			{
				this.column.PerformAutoResizeHelper( this, this.column.SettingsResolved.AutoSizeMode );
				return;
			}

			base.OnDoubleClick( adjustableArea );
		}

		private LayoutItemResizeDirection GetResizeDirection( Point point )
		{
			bool supportsLR = this.SupportsLeftRightAdjustmentsFromPoint( point );
			bool supportsUD = this.SupportsUpDownAdjustmentsFromPoint( point );

			return supportsLR && supportsUD ? LayoutItemResizeDirection.Diagnonal :
				supportsLR ? LayoutItemResizeDirection.Horizontal :
				LayoutItemResizeDirection.Vertical;
		}

		#endregion // Adjustment

		#region Hot tracking

		/// <summary>
		/// Records the cell as the hot tracked cell and repaints it.
		/// </summary>
		protected override void OnMouseEnter( )
		{
			hotTrackingElement = this;
			this.Invalidate( );
			this.ShowToolTipIfNeeded( );
			base.OnMouseEnter( );
		}

		/// <summary>
		/// Clears the hot tracked cell and repaints it.
		/// </summary>
		protected override void OnMouseLeave( )
		{
			if ( hotTrackingElement == this )
				hotTrackingElement = null;

			if ( toolTipElement == this )
			{
				toolTipElement = null;

				UltraTree tree = this.UltraTree;
				if ( null != tree )
					tree.ToolTip.Hide( );
			}

			this.Invalidate( );
			base.OnMouseLeave( );
		}

		#endregion // Hot tracking

		#region Tool tip

		// The cell element whose tool tip is showing, if any.
		//
		private static UltraTreeNodeCellUIElement toolTipElement = null;

		// Shows the cell's text in the tree's tool tip when the column's TipStyleCell (resolved through the column
		// set and the column settings, ColumnSettingsResolved.DisplaysCellTooltips) asks for it and the text does
		// not fit in the cell.
		//
		private void ShowToolTipIfNeeded( )
		{
			UltraTree tree = this.UltraTree;
			UltraTreeNodeCell cell = this.Cell;

			if ( null == tree || null == cell || null == this.column || !this.column.SettingsResolved.DisplaysCellTooltips )
				return;

			if ( tree.IsCellInEditMode )
				return;

			string text = cell.Text;
			Rectangle rect = this.RectInsideBorders;

			if ( null == text || 0 == text.Length
				|| TextRenderer.MeasureText( text, tree.Font ).Width <= rect.Width )
				return;

			toolTipElement = this;
			tree.ToolTip.ToolTipText = text;
			tree.ToolTip.Show( tree.PointToScreen( new Point( rect.Left, rect.Bottom ) ) );
		}

		#endregion // Tool tip

		#region OnDispose

		/// <summary>
		/// Forgets the element as the hot tracked cell.
		/// </summary>
		protected override void OnDispose( )
		{
			if ( hotTrackingElement == this )
				hotTrackingElement = null;

			base.OnDispose( );
		}

		#endregion // OnDispose

		#endregion // Methods
	}
}
