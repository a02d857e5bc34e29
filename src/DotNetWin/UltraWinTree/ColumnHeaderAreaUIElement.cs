namespace Infragistics.Win.UltraWinTree
{
	#region Using Directives

    using System;
    using System.Windows.Automation.Provider;
    using Infragistics.Win.Layout;
	using System.Drawing;
	using System.Windows.Forms;

	using System.Collections.Generic;
	

    #endregion Using Directives
    #region ColumnBorderStyleCache [Class]
    internal class ColumnBorderStyleCache
    {
        public Infragistics.Win.UIElementBorderStyle borderStyleCell;
        public Infragistics.Win.UIElementBorderStyle borderStyleColumnHeader;
        // The version number should never be less than 0, so we know that, if it is negative, the resolved value is not set yet.
        private int versionNumber = int.MinValue;

        public void Reset()
        {
            this.borderStyleCell = 0;
            this.borderStyleColumnHeader = 0;
        }

        public void VerifyVersionNumber(UltraTreeColumnSettings columnSettings)
        {
            if (columnSettings != null &&
                columnSettings.BorderStyleVersionNumber != this.versionNumber)
            {
                this.versionNumber = columnSettings.BorderStyleVersionNumber;
                this.Reset();
            }
        }
    }

    #endregion ColumnBorderStyleCache [Class]

    /// <summary>
    /// Class that represents a display element for the column headers
    /// area of a node display area within the UltraTree control.
    /// </summary>
    public class ColumnHeaderAreaUIElement : UIElement
    {
        #region Private Members

        private UltraTreeColumnSet columnSet;
        private Dictionary<UltraTreeNodeColumn, Rectangle> headerRects;
        private UltraTreeNode node;

        #endregion // Private Members

        #region Constructors

        /// <summary>
        /// Creates a new instance of the <see cref="ColumnHeaderAreaUIElement"/> class.
        /// </summary>
        /// <param name="parent">This is the <see cref="UltraTreeUIElement"/> that
        /// represents the tree itself.</param>
        /// <param name="columnSet">The <see cref="UltraTreeColumnSet"/> that
        /// contains the columns for which to create elements.</param>
        public ColumnHeaderAreaUIElement( UltraTreeUIElement parent, UltraTreeColumnSet columnSet ) : base (parent)
        {
            this.Initialize( columnSet, null );
        }

        /// <summary>
        /// Creates a new instance of the <see cref="ColumnHeaderAreaUIElement"/> class.
        /// </summary>
        /// <param name="parent">The <see cref="NodeClientAreaUIElement"/> that contains the element.</param>
        /// <param name="columnSet">The <see cref="UltraTreeColumnSet"/> that
        /// contains the columns for which to create elements.</param>
        public ColumnHeaderAreaUIElement(NodeClientAreaUIElement parent, UltraTreeColumnSet columnSet)
            : this(parent, columnSet, null)
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="ColumnHeaderAreaUIElement"/> class.
        /// </summary>
        /// <param name="parent">The <see cref="NodeClientAreaUIElement"/> that contains the element.</param>
        /// <param name="columnSet">The <see cref="UltraTreeColumnSet"/> that
        /// contains the columns for which to create elements.</param>
        /// <param name="node">The <see cref="UltraTreeNode"/> for which to create the element.</param>
        public ColumnHeaderAreaUIElement(NodeClientAreaUIElement parent, UltraTreeColumnSet columnSet, UltraTreeNode node)
            : base(parent)
        {
            this.Initialize(columnSet, node);
        }
        
        /// <summary>
        /// Initializes the <see cref="ColumnHeaderAreaUIElement.ColumnSet"/>
        /// </summary>
        /// <param name="columnSet">The <see cref="UltraTreeColumnSet"/>
        /// that contains the columns for the element.</param>
        public void Initialize(UltraTreeColumnSet columnSet)
        {
            this.Initialize( columnSet, null);
        }

        /// <summary>
        /// Initializes the <see cref="ColumnHeaderAreaUIElement.ColumnSet"/> and node
        /// </summary>
        /// <param name="columnSet">The <see cref="UltraTreeColumnSet"/>
        /// that contains the columns for the element.</param>
        /// <param name="node">The <see cref="UltraTreeNode"/>
        /// for the element.</param>
        public void Initialize(UltraTreeColumnSet columnSet, UltraTreeNode node)
        {
            this.columnSet = columnSet;
            this.PrimaryContext = this.columnSet;
            this.node = node;
        }

        #endregion // Constructors

        #region Properties

        /// <summary>
        /// Gets the <see cref="UltraTreeColumnSet"/> associated with the element.
        /// </summary>
        public UltraTreeColumnSet ColumnSet
        {
            get { return this.columnSet; }
        }

        /// <summary>
        /// Gets the <see cref="UltraTree"/> control that contains the element.
        /// </summary>
        public UltraTree UltraTree
        {
            get { return this.Control as UltraTree; }
        }

        internal bool DesignMode
        {
            get { return this.UltraTree.IsDesignMode; }
        }

        internal bool IsInNodeClientArea
        {
            get { return this.Parent is NodeClientAreaUIElement; }
        }

        #endregion // Properties

        #region Overrides

        /// <summary>
        /// Border sides are undefined for this element.
        /// </summary>
        public override Border3DSide BorderSides
        {
            get { return 0; }
        }

        /// <summary>
        /// Border style is undefined for this element
        /// </summary>
        public override Infragistics.Win.UIElementBorderStyle BorderStyle
        {
            get { return UIElementBorderStyle.None; }
        }

        /// <summary>
        /// Returns <b>true</b> since the cell and row header elements determine the vertical region of
        /// the client area of the control.
        /// </summary>
        protected override bool ClipSelf
        {
            get { return true; }
        }

        /// <summary>
        /// Gets the node associated with the element
        /// </summary>
        public UltraTreeNode Node
        {
            get { return this.node; }
        }

        /// <summary>
        /// Positions the various columns
        /// </summary>
        protected override void PositionChildElements()
        {
			UltraTreeColumnSet columnSet = this.columnSet;

			Rectangle innerRect = this.RectInsideBorders;
			UIElementsCollection childElementsCollection = this.ChildElements;

            this.childElementsCollection = null;
            this.headerRects = null;

			// Use the LayoutManager to position the headers
            ColumnSetLayoutManager layoutManager = columnSet.LayoutManager;
			Infragistics.Win.Layout.GridBagLayoutManager headerLayoutManager = layoutManager.HeaderAreaLayoutManager;

			Rectangle layoutRect = new Rectangle(new Point(innerRect.Left, innerRect.Top), layoutManager.HeaderAreaSize);

			HeaderAreaLayoutContainer layoutContainer = new HeaderAreaLayoutContainer( this, layoutRect, childElementsCollection );

			headerLayoutManager.LayoutContainer( layoutContainer, null );
        }

		/// <summary>
        /// Returns the context associated with this element using the context type and check flag
        /// </summary>
        /// <param name="type">The data type of the context to return</param>
        /// <param name="checkParentElementContexts">indicates whether to check the parent elements if there is no match in this element's context</param>
        public override object GetContext(System.Type type, bool checkParentElementContexts)
        {
            if (type != null)
            {
                // if it's a match for columnset or it's derived type
                // then return the columnset reference
                if (type == typeof(UltraTreeColumnSet) || type.IsSubclassOf(typeof(UltraTreeColumnSet)))
                    return this.ColumnSet;
                else if (type == typeof(UltraTreeNode) || type.IsSubclassOf(typeof(UltraTreeNode)))
                    return this.Node;
            }

            return base.GetContext(type, checkParentElementContexts);
        }

        /// <summary>
        /// Draws the backcolor of the element. Overriden since default functionality is not needed.
        /// </summary>
        /// <param name="drawParams"></param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// Do nothing since we don't need the base class's functionality.
		}

        /// <summary>
        /// Draws the foreground image of the element. Overriden since default functionality is not needed.
        /// </summary>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			// Do nothing since we don't need the base class's functionality.
		}

        /// <summary>
        /// Returns true
        /// </summary>
        protected override bool ClipChildren
        {
            get { return true; }
        }

        /// <summary>
        /// Returns rect within the control's traversable area
        /// </summary>
        protected override Rectangle ClipRectChildren
        {
            get
            {
                UIElement control = this.ControlElement;

                Rectangle result = control != null ? control.RectInsideBorders : Rectangle.Empty;

                if (result.IsEmpty)
                    return base.ClipRectChildren;

                return result;
            }
        }

        // Returns the rect of the header element for the supplied column
		internal Rectangle GetHeaderRect(UltraTreeNodeColumn column)
		{
			// If the child elements have been cleared because something was changed which requires the element heirarchy
			// to be changed, we need to call VerifyChildElements to make sure we are going to look for this rect in
			// child elements that are valid.
			this.VerifyChildElements();
		
			if ( this.headerRects == null )
				this.headerRects = new Dictionary<UltraTreeNodeColumn, Rectangle>();

			Rectangle rect;

			if ( this.headerRects.TryGetValue( column, out rect ) )
				return rect;

			UltraTreeNodeColumnHeaderUIElement columnHeaderElement = this.GetDescendant( typeof( UltraTreeNodeColumnHeaderUIElement ), column ) as UltraTreeNodeColumnHeaderUIElement;

			rect = columnHeaderElement != null ?
				columnHeaderElement.Rect : Rectangle.Empty;

			if ( columnHeaderElement != null )
				this.headerRects.Add( column, rect );

			return rect;
		}

		#region CreateUIAutomationProvider

		protected override System.Windows.Automation.Provider.IRawElementProviderFragment CreateUIAutomationProvider()
		{
			return new ColumnHeaderAreaUIElementUiaProviderStub( this ).Provider;
		}

		internal class ColumnHeaderAreaUIElementUiaProviderStub : UIElementUIAProviderStub
		{
			internal ColumnHeaderAreaUIElementUiaProviderStub( ColumnHeaderAreaUIElement columnHeaderAreaUIElement )
				: base( columnHeaderAreaUIElement )
			{
			}

			public ColumnHeaderAreaUIElement ColumnHeaderAreaUIElement
			{
				get { return this.Context as ColumnHeaderAreaUIElement; }
			}

			protected override string GetAutomationId()
			{
				UltraTreeNode node = this.ColumnHeaderAreaUIElement.Node;

				if ( node != null )
					return string.Format( "Node {0} Column Headers", node.GetUiaProviderStub().GetAutomationIDInternal() );

				return "Column Headers";
			}

			// We need to provide the control type so the Windows automation server properly interprets what type of element this is.
			public override System.Windows.Automation.ControlType GetControlType()
			{
				return System.Windows.Automation.ControlType.Header;
			}

			// This element should not be navigatable with the keyboard.
			protected override bool GetIsKeyboardFocusable()
			{
				return false;
			}

			public override IRawElementProviderFragment GetParent()
			{
				if ( this.ColumnHeaderAreaUIElement.IsInNodeClientArea == false )
					return this.ColumnHeaderAreaUIElement.UltraTree.UIAutomationProvider;

				UltraTreeNode node = this.ColumnHeaderAreaUIElement.GetContext( typeof( UltraTreeNode ) ) as UltraTreeNode;
				NodeClientAreaUIElement clientArea = this.ColumnHeaderAreaUIElement.GetAncestor( typeof( NodeClientAreaUIElement ) ) as NodeClientAreaUIElement;
				if ( clientArea != null )
				{
					TreeNodeUIElement nodeElement = clientArea.GetNodeElement( node );
					if ( nodeElement != null )
						return nodeElement.UIAutomationProvider;
				}

				return base.GetParent();
			}
		}

		#endregion // CreateUIAutomationProvider

		#region IsUiaElement

		public override bool IsUiaElement
		{
			get { return true; }
		}

		#endregion // IsUiaElement

		// The Node's native stub should not be the parent of its own element.
		#region UIAutomationProvider

		public override IRawElementProviderFragment UIAutomationProvider
		{
			get
			{
				if ( this.Node != null )
					return this.Node.GetColumnHeaderAreaUiaProviderStub().Provider;

				return base.UIAutomationProvider;
			}
		}

		#endregion // UIAutomationProvider
		#endregion // Overrides
	}
}
