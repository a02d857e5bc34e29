using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Infragistics.Win;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinTree
{
    /// <summary>
    /// Editor owner for one tree column. It answers editor queries by resolving the owner context,
    /// which may be a cell element, a cell, a node or a column, to a node and cell, and by falling
    /// back to the column's resolved settings.
    /// </summary>
    internal class UltraTreeNodeColumnEditorOwner : EmbeddableEditorOwnerBase
    {
		#region Private Vars

		private UltraTreeNodeColumn column;

		#endregion Private Vars 
       
		
		#region Constructor

        internal UltraTreeNodeColumnEditorOwner( UltraTreeNodeColumn column )
        {
            this.column = column;
        }

        #endregion // Constructor

		#region Base Overrides

			#region DesignMode

		/// <summary>
		/// Returns true if the owner is in DesignMode. Otherwise false is returned.
		/// </summary>
        public override bool DesignMode
        {
            get
            {
                return this.column.DesignMode;
            }
        }

			#endregion DesignMode

        #region GetEditorElement
        /// <summary>
        /// Returns the embeddable element for the editor of this owner and the specified
        /// context.
        /// </summary>
        /// <param name="ownerContext">An instance of a class the owner can use as a context to generate a list of applicable appearances.</param>
        /// <returns>An instane of <see cref="EmbeddableUIElementBase">EmbeddableUIElementBase</see> derived class. Null is returned if the embeddable element is not created for the specified context.</returns>        
        public override EmbeddableUIElementBase GetEditorElement(object ownerContext)
        {
            UltraTreeNodeCellUIElement elem = ownerContext as UltraTreeNodeCellUIElement;
            if ( null == elem )
                return null;

            // The editor element is the first embeddable descendant of the cell element. Null is
            // returned for any other context.
            return elem.GetDescendant(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;
        }
        #endregion GetEditorElement

        #region GetEditor

        /// <summary>
        /// Returns the embeddable editor.
        /// </summary>
        /// <param name="ownerContext">An instance of a class the owner can use as a context to generate a list of applicable appearances.</param>
        /// <returns>An instance of <see cref="EmbeddableEditorBase">EmbeddableEditorBase</see> derived class.</returns>
        public override EmbeddableEditorBase GetEditor(object ownerContext)
        {
            // A cell's resolved editor takes precedence. The column's resolved editor is used when
            // no cell exists for the context.
            UltraTreeNodeCell cell = this.GetCellIfItExists(ownerContext);

            if (cell == null)
                return this.column.SettingsResolved.Editor;

            return cell.EditorResolved;
        }
		#endregion GetEditor

		#region GetValue

		/// <summary>
		/// Returns the value that the element represents.
		/// </summary>
		/// <param name="ownerContext">An instance of a class the owner can use as a context to generate a list of applicable appearances.</param>
		/// <returns>The value that the element represents.</returns>
		public override object GetValue(object ownerContext)
		{
			UltraTreeNodeCellUIElement embeddableElement = ownerContext as UltraTreeNodeCellUIElement;

			if (null != embeddableElement)
			{
				// The value is read through the data column that the node maps this display column
				// to. The key check below still compares against this display column's key.
				UltraTreeNodeColumn dataColumn = embeddableElement.Node.GetDataColumnFromDisplayColumn( this.column );

				string mapToColumn = dataColumn.MapToColumn;

				// For unbound columns, MapToColumn contains the key of the unbound column, therefore
				// it will always equal the column's key. However if that condition fails, then don't
				// return the value of the column.
				//
                if (null != mapToColumn && mapToColumn.Length > 0 &&
                    null != this.column.Key && this.column.Key.Length > 0 &&
                    !mapToColumn.ToLower().Equals(this.column.Key.ToLower()))
					return null;

				// Retrieve the value through the node rather than through the cell object
				// since the element may be associated with a different column than the cell.
				// 
				return embeddableElement.Node.GetCellValueHelper( dataColumn, false );
			}
			else
			{
				// Both casts are tried: a node context is used directly, and a cell context
				// supplies its node.
				UltraTreeNodeCell cell = ownerContext as UltraTreeNodeCell;
				UltraTreeNode node = ownerContext as UltraTreeNode;

				if ( null == node && null != cell )
					node = cell.Node;

				if ( null != node )
				{
					// Retrieve the value for this column from the node in the same way
					// as the element does.
					// 
					return node.GetCellValueHelper( this.column, false );
				}
			}

			return null;
		}
		#endregion GetValue
        
        #region GetDataType

        /// <summary>
        /// Returns the <see cref="Type">type</see> of the data object bound to the element.
        /// </summary>
        /// <param name="ownerContext">An instance of a class the owner can use as a context to generate a list of applicable appearances.</param>
        /// <returns>Type of the data bound to the element. Could be null if the element is not bound to any data object.</returns>
        public override System.Type GetDataType(object ownerContext)
        {
            UltraTreeNodeCellUIElement embeddableElement = ownerContext as UltraTreeNodeCellUIElement;
            UltraTreeNodeCell cell = ownerContext as UltraTreeNodeCell;
			// The node comes from the cell element, then the cell, then the context as a node.
			// Without a node the base data type is used.
			UltraTreeNode node = null != embeddableElement ? embeddableElement.Node : ( null != cell ? cell.Node : ownerContext as UltraTreeNode );

            if ( null != node )
            {
                // The data type is asked for on the data column that the node maps to this display
                // column.
                UltraTreeNodeColumn dataColumn = node.GetDataColumnFromDisplayColumn( this.column );

                return node.GetDataType( dataColumn );
            }
            else
                return base.GetDataType(ownerContext);
        }

        #endregion GetDataType

        #region GetFormatInfo

        /// <summary>
        /// Returns the format and format provider used when displaying the element.
        /// </summary>
        /// <param name="ownerContext">An instance of a class the owner can use as a context to generate a list of applicable appearances.</param>
        /// <param name="format">If the editor supports a specific format or if the owner has one explicitly specified then that value is returned; otherwise, the default is returned.</param>
        /// <param name="provider">If the editor supports a specific provider or if the owner has one explicitly specified then that value is returned; otherwise, the default is returned.</param>
        public override void GetFormatInfo( object ownerContext, out string format, out System.IFormatProvider provider )
        {
            string editorFormat = this.column.SettingsResolved.Format;
            System.IFormatProvider editorProvider = this.column.SettingsResolved.FormatProvider;

            string defaultFormat = string.Empty;
            IFormatProvider defaultProvider = null;
            base.GetFormatInfo(ownerContext, out defaultFormat, out defaultProvider);

            // An empty format counts as unset, so "" from the column settings falls back to the
            // base format. The provider falls back only when it is null.
            format = null != editorFormat && editorFormat.Length > 0 ? editorFormat : defaultFormat;
            provider = null != editorProvider ? editorProvider : defaultProvider;
        }
        #endregion GetFormatInfo

        #region GetImageList
        /// <summary>
        /// Returns the <see cref="ImageList"/> that contains the available images for the embeddable element.
        /// </summary>
        /// <param name="ownerContext">An instance of a class the owner can use as a context to generate a list of applicable appearances.</param>
        /// <returns><see cref="ImageList"/> used by the owner; Otherwise, null is returned.</returns>
        public override System.Windows.Forms.ImageList GetImageList(object ownerContext)
        {
            UltraTree control = this.column.Control;
            return control != null ? control.ImageList : null;
        }

		#region GetImageTransparentColor

		/// <summary>
		/// Returns the transparent color for the image.
		/// </summary>
		/// <param name="ownerContext">An instance of a class the owner can use as a context to generate a list of applicable appearances.</param>
		/// <returns>The transparent color for the image.</returns>
		public override Color GetImageTransparentColor(object ownerContext)
		{
			UltraTree control = this.column.Control;
			// Without a control, the image transparent color is Color.Transparent.
			return control != null ? control.ImageTransparentColorResolved : Color.Transparent;
		}

		#endregion //GetImageTransparentColor 
        #endregion GetImageList

        #region GetNullText
        /// <summary>
        /// Returns the string that represents a null in the <see cref="EmbeddableEditorBase.NullText"/> should be used to represent a null value.
        /// </summary>
        /// <param name="ownerContext">An instance of a class the owner can use as a context to generate a list of applicable appearances.</param>
        /// <param name="nullText">If an override is provided then that value is used; otherwise, the value returned from the editor is used is returned.</param>
        /// <returns>Returns true if the null text should be set; Otherwise false should be returned indicating the nullText is not valid. In that case, 
        /// the editor's own null text will be used.</returns>
        public override bool GetNullText(object ownerContext, out string nullText)
        {
            nullText = this.column.SettingsResolved.NullText;

            // This always returns true, so the column's resolved null text replaces the editor's
            // own even when that text is empty.
            return true;
        }
        #endregion GetNullText

        #region GetValueList
        /// <summary>
        /// Returns the <see cref="ValueList"/> object used for the embeddable element for the specified context.
        /// </summary>
        /// <param name="ownerContext">An instance of a class the owner can use as a context to generate a list of applicable appearances.</param>
        /// <returns>A <see cref="ValueList"/> object.</returns>
        public override IValueList GetValueList(object ownerContext)
        {
            // The column's value list takes precedence over the base's.
            IValueList vl = column.ValueList;
            if (vl != null)
                return vl;

            return base.GetValueList(ownerContext);
        }
        #endregion GetValueList

        #region IsEnabled

        /// <summary>
        /// Returns true if the element should be enabled.
        /// </summary>
        /// <param name="ownerContext">An instance of a class the owner can use as a context to generate a list of applicable appearances.</param>
        public override bool IsEnabled(object ownerContext)
        {
			UltraTreeNodeCellUIElement embeddableElement = ownerContext as UltraTreeNodeCellUIElement;
			UltraTreeNodeCell cell = ownerContext as UltraTreeNodeCell;
			// Unlike GetDataType, a bare UltraTreeNode context is not resolved here, so the
			// settings receive a null node for it.
			UltraTreeNode node = null != embeddableElement ? embeddableElement.Node : ( null != cell ? cell.Node : null );
			return this.column.SettingsResolved.IsCellEnabled( node );
        }

        #endregion IsEnabled

        #region IsReadOnly

        /// <summary>
        /// Returns true if the element should be considered as ReadOnly.
        /// </summary>
        /// <param name="ownerContext">An instance of a class the owner can use as a context to generate a list of applicable appearances.</param>
        /// <returns>True if the element should be considered as ReadOnly; otherwise, false.</returns>
        public override bool IsReadOnly(object ownerContext)
        {
 			UltraTreeNodeCellUIElement embeddableElement = ownerContext as UltraTreeNodeCellUIElement;
			UltraTreeNodeCell cell = ownerContext as UltraTreeNodeCell;
			// As in IsEnabled, only cell element and cell contexts supply a node. Otherwise a null
			// node is passed.
			UltraTreeNode node = null != embeddableElement ? embeddableElement.Node : ( null != cell ? cell.Node : null );
			return this.column.SettingsResolved.IsCellReadOnly( node );
        }

        #endregion IsReadOnly

        #region IsMultiLine

        /// <summary>
        /// Returns true if the element should be multiline it either supports Multiline or Multiline is set to true.
        /// </summary>
        /// <param name="ownerContext">An instance of a class the owner can use as a context to generate a list of applicable appearances.</param>
        public override bool IsMultiLine(object ownerContext)
        {
			// This uses the same setting as WrapText, so multiline and wrapping always agree.
			return column.SettingsResolved.CellWrapText;
        }

        #endregion // IsMultiLine

		#region WrapText
        /// <summary>
        /// Returns true if the element should show multiple lines, if it supports them.
        /// </summary>
        /// <param name="ownerContext">An instance of a class the owner can use as a context to generate a list of applicable appearances.</param>
        public override bool WrapText(object ownerContext)
        {
			return column.SettingsResolved.CellWrapText;
        }
        #endregion WrapText

        #region ResolveAppearance
        /// <summary>
        /// Returns the resolved appearance for the embeddable element.
        /// </summary>
        /// <param name="ownerContext">An instance of a class the owner can use as a context to generate a list of applicable appearances.</param>
        /// <param name="appearance">The appearance to resolve.</param>
        /// <param name="requestedProps">The properties requested of the appearance to resolve.</param>
        /// <param name="area">The <see cref="EmbeddableEditorArea"/>.</param>
        /// <param name="hotTracking">Indicates if the element is currently hot tracked.</param>
        /// <param name="customArea">Custom area name.</param>
        public override bool ResolveAppearance(
						object ownerContext,
						ref AppearanceData appearance,
						ref AppearancePropFlags requestedProps,
						EmbeddableEditorArea area,
						bool hotTracking,
						string customArea)
        {
			//Only interested in resolving embeddable and borders, pass everything else down
			if (EmbeddableEditorArea.Default == area || EmbeddableEditorArea.Embeddable == area)
			{
				UltraTreeNodeCellUIElement embeddableElement = ownerContext as UltraTreeNodeCellUIElement;
				UltraTreeNodeCell cell = ownerContext as UltraTreeNodeCell;
				// The node comes from the cell element, then the cell, then the context itself as
				// a node. It is null for other contexts.
				UltraTreeNode node = null != embeddableElement ? embeddableElement.Node : ( null != cell ? cell.Node : ownerContext as UltraTreeNode );

				// The cell appearance settings of the column settings take precedence,
				// hence resolve through ResolveCellAppearance.
				//
				column.SettingsResolved.ResolveCellAppearance( node, ref appearance, ref requestedProps );

				// True tells the caller the cell appearance was resolved for these areas. Other
				// areas go to the base.
				return true;
			}

            return base.ResolveAppearance(ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea);
        }		
		#endregion ResolveAppearance

		#region UseDefaultEditorCursor

		/// <summary>
		/// Returns true if the element should use the cursor specified by the editor when the mouse
		/// is positioned over it. If this method returns true, then the EditGridUIElement class
		/// sets the cursor specified by the active editor's <see cref="EmbeddableEditorBase.Cursor"/> 
		/// property when the mouse is over this editor while the corresponding cell is active and is in 
		/// edit mode.
		/// </summary>
		/// <param name="ownerContext">An instance of a class the owner can use as a context to generate a list of applicable appearances.</param>
		public override bool UseDefaultEditorCursor( object ownerContext )
		{
			UltraTreeNodeCellUIElement embeddableElement = ownerContext as UltraTreeNodeCellUIElement;
			UltraTreeNodeCell cell = ownerContext as UltraTreeNodeCell;
			UltraTreeNode node = null != embeddableElement ? embeddableElement.Node : ( null != cell ? cell.Node : ownerContext as UltraTreeNode );

			// The editor's cursor is used only where the cell can enter edit mode for the resolved
			// node.
			return this.column.SettingsResolved.CanCellEnterEditMode( node );
		}

		#endregion // UseDefaultEditorCursor

		#region GetEditorContext
		/// <summary>
		/// Returns an object that can be used to store information specific to the current editor context.
		/// </summary>
		/// <param name="ownerContext">An instance of a class the owner can use as a context to generate a list of applicable appearances.</param>
		/// <returns>User defined object or null.</returns>
        public override object GetEditorContext(object ownerContext)
        {
			// Without an existing cell there is nowhere to read the stored context from, so null
			// is returned.
			UltraTreeNodeCell cell = this.GetCellIfItExists( ownerContext );
			if ( null != cell )
				return cell.EditorContext;

			return null;
        }
		#endregion GetEditorContext

		#region SetEditorContext
		/// <summary>
		/// Sets the editorContext that can be used to store information specific to the current editor context.
		/// </summary>
		/// <param name="ownerContext">An instance of a class the owner can use as a context to generate a list of applicable appearances.</param>
		/// <param name="editorContext">Instance of a user defined object or null.</param>
        public override void SetEditorContext(object ownerContext, object editorContext)
        {
			// Check if the new editor context is what we can store in the cell otherwise we
			// may end up destroying user defined editor context objects.
			// 
			if ( ! ( editorContext is int ) )
				return;

			UltraTreeNodeCellUIElement elem = ownerContext as UltraTreeNodeCellUIElement;
			UltraTreeNode treeNode = null != elem ? elem.Node : null;
			TreeNodesCollection nodes = null != treeNode ? treeNode.ParentNodesCollection : null;
			// Nothing is stored unless the context is a cell element whose node sits in a parent
			// collection, or while that collection's data source is disposing.
			if ( null == nodes || nodes.IsDataSourceDisposing )
				return;
			
			UltraTreeNodeCell cell = null != elem ? elem.Cell : cell = ownerContext as UltraTreeNodeCell;

			// If we didn't get a cell then give up.
			//
			if ( null == cell )
				return;

			// The check at the top of the method ensures the boxed value is an int here.
			cell.EditorContext = (int)editorContext;
        }
		#endregion SetEditorContext

		#region GetControl

		/// <summary>
		/// Returns the control.
		/// </summary>
		/// <param name="ownerContext">An instance of a class the owner can use as a context to generate a list of applicable appearances.</param>
		/// <returns>A <see cref="System.Windows.Forms.Control">Control</see> instance or null (Nothing in VB).</returns>
		public override Control GetControl(object ownerContext)
		{
			return this.column.Control; 
		}

		#endregion GetControl

		#region EnterEditModeOnClick

		/// <summary>
		/// Returns whether to go into edit mode when clicking on an already active cell.
		/// By default, this property returns true.
		/// </summary>
		public override bool EnterEditModeOnClick( object ownerContext )
		{
			// Clicking an already active cell never enters edit mode through this owner,
			// overriding the base default of true.
			return false;
		}

		#endregion
        #endregion // Base Overrides

		#region EditorMethods

		#region OnEditorBeforeEnterEditMode

		/// <summary>
		/// Called when editor's EnterEditMode is about to be called.
		/// </summary>
		/// <param name="editor">Editor for which this notification is being dispatched.</param>
		/// <param name="element">Owner specified element in which the editor resides.</param>
		protected override bool OnEditorBeforeEnterEditMode( EmbeddableEditorBase editor, EmbeddableUIElementBase element )
		{
			UltraTreeNodeCellUIElement cellUIElem = null == element ? null : element.GetAncestor( typeof(UltraTreeNodeCellUIElement) ) as UltraTreeNodeCellUIElement;

			// False is returned when the element is not inside a cell element, when the cell
			// cannot enter edit mode, or when no embeddable element is found beneath the cell
			// element.
			if ( null != cellUIElem && cellUIElem.Column.SettingsResolved.CanCellEnterEditMode( cellUIElem.Node ) )
			{
				// Get the elem from the cellUIElem again, because in some cases (where element is not a UltraTreeNodeCellUIElement but a
				// child of it (ValuePresentationUIElement), then it is not the one used when entering appearances were get.
				EmbeddableUIElementBase embeddableElem = cellUIElem.GetDescendant( typeof(EmbeddableUIElementBase) ) as EmbeddableUIElementBase;

				if ( null != embeddableElem )
				{
					// This will be called for the editor in the elem. In case there are more than one editors in it, hook events.
					// They will be in addition to the ones hooked in HookEditorEvents.
					cellUIElem.Column.HookEditorEvents( embeddableElem.Editor, true );

					return true;
				}
			}

			return false;
		}

		#endregion  // OnEditorBeforeEnterEditMode

		#region OnEditorMouseDown
		/// <summary>
		/// Called when embeddable editor's UIElement receives a MouseDown event.
		/// </summary>
		/// <param name="embeddableElem">UIElement that has received the MouseDown event.</param>
		/// <param name="e">MouseDown event args</param>
		public override void OnEditorMouseDown(EmbeddableUIElementBase embeddableElem, EmbeddableMouseDownEventArgs e)
		{
			// Let the node process the mouse down and have it decide whether the event is eaten.
			//
			CellMouseDownInfo mdInfo = new CellMouseDownInfo( e, ! e.IsButton );
			UltraTreeNodeCellUIElement ctui = e.EmbeddableElement.GetAncestor(typeof(UltraTreeNodeCellUIElement)) as UltraTreeNodeCellUIElement;
			// The node decides first whether the mouse down is eaten and whether the parent
			// element is notified. The cell-specific branch below can still override EatMessage.
			ctui.Node.OnCellMouseDown( mdInfo );
			e.EatMessage = mdInfo.EatMessage;
			e.NotifyParentElement = mdInfo.NotifyParentElement;

			if ( e.ElementType == EmbeddableClickEventArgs.EmbeddableElementType.Cell )
			{
				UltraTree tree = column.Control;

				CellClickAction cca = ctui.Node.CellClickActionResolved;
                bool bSelectionSuccessful = true;

                // Set the active node first before performing any selections.
                // 
                tree.SetActiveNode( ctui.Node );

				// The click counts as a successful selection only if the node really became active
				// and, unless the click action is SelectNodeOnly, the cell became active too. This
				// check is read after SetActiveNode, so activation that did not take leaves the
				// message uneaten.
				if (!ctui.Node.IsActive ||
					(cca != CellClickAction.SelectNodeOnly && !ctui.Cell.IsActive ) )
                    bSelectionSuccessful = false;

                // For cell clicks this replaces the EatMessage value the node set in
                // OnCellMouseDown. A successful selection always eats the message, and a failed
                // one never does.
                if ( bSelectionSuccessful )
                    e.EatMessage = true;
                else
                    e.EatMessage = false;
			}
		}
		#endregion OnEditorMouseDown

		#region OnEditorDoubleClick
		/// <summary>
		/// Called when the editor receives a DoubleClick
		/// </summary>
		/// <param name="embeddableElem">UIElement initiating the double-click.</param>
		/// <param name="e">Event args</param>
		public override void OnEditorDoubleClick(EmbeddableUIElementBase embeddableElem, EmbeddableClickEventArgs e)
		{
			if ( null != embeddableElem )
			{
				object owner = embeddableElem.OwnerContext;
				UltraTreeNodeCellUIElement elem = owner as UltraTreeNodeCellUIElement;
				UltraTreeNode node = null != elem ? elem.Node : null; 

				if ( null != node )
				{
					UltraTree tree = this.column.Control;
					// A double-click on the active cell while it is in edit mode is left to the
					// editor. Any other double-click goes to the node.
					bool isEditorElem = null != tree && tree.IsActiveCell( node, this.column ) && 
						( tree.IsCellInEditMode );
				
					if ( !isEditorElem )
					{
						// Simply call the ProcessDoubleClick method on the node
						// 
						node.ProcessDoubleClick( false );
					}
				}
			}
		}
		#endregion // OnEditorDoubleClick		

		#region GetBorderStyle

		/// <summary>
		/// Occurs when obtaining border style.
		/// </summary>
		/// <param name="ownerContext">User defined context.</param>
		/// <param name="borderStyle">Border style.</param>
		/// <returns>True if border style was specified.</returns>
		public override bool GetBorderStyle(object ownerContext, out UIElementBorderStyle borderStyle)
		{
			// We don't need any border.
			//
			borderStyle = UIElementBorderStyle.None;
			// Returning true makes the caller use None rather than the editor's own border style.
			return true;
		}

		#endregion // GetBorderStyle 

		#region IsKeyMapped

		/// <summary>
		/// Returns false if the key is not mapped to a valid key action.
		/// </summary>
		/// <param name="keyDataArg">The keydata to check.</param>
		/// <param name="element">The UIElement, if any, that originated the call. May be null.</param>
		/// <returns>True if the key is mapped.</returns>
		public override bool IsKeyMapped( Keys keyDataArg, EmbeddableUIElementBase element )
		{
			UltraTree tree = column.Control;
			if ( null == tree )
				return false;

			// When Tab moves to the next control, every key is reported as unmapped.
			if ( TabNavigation.NextControl == tree.ColumnSettings.TabNavigationResolved )
				return false;

			// Whether a key is mapped depends on the tree's current state flags, passed as a long.
			return tree.KeyActionMappings.IsKeyMapped( keyDataArg, (long) tree.CurrentState ); 
		}

		#endregion // IsKeyMapped 

		#region GetMaxLength

		/// <summary>
		/// Returns max length that's allowed for the editor.
		/// </summary>
		/// <param name="ownerContext">User defined context.</param>
		/// <param name="maxLength">Max length.</param>
		/// <returns>True if out param maxLength is valid.</returns>
		public override bool GetMaxLength(object ownerContext, out int maxLength)
		{
			int maxLengthFromColumn = column.MaxLength;
			// Precedence is the column's MaxLength, then the bound DataColumn's MaxLength, then
			// the base. Zero or a negative value counts as unset at both levels.
			if ( maxLengthFromColumn > 0 )
			{
				maxLength = maxLengthFromColumn;
				return true;
			}

			// Only a cell element context is checked against the DataColumn. A bare node or cell
			// context goes straight to the base once the column has no length.
			UltraTreeNodeCellUIElement embeddableElem = ownerContext as UltraTreeNodeCellUIElement;
			UltraTreeNode node = null != embeddableElem ? embeddableElem.Node : null;

			if ( null != node )
			{
				DataColumn col = this.column.GetDataColumn( node );
				if ( null != col && col.MaxLength > 0 )
				{
					maxLength = col.MaxLength;
					return true;
				}
			}

			return base.GetMaxLength( ownerContext, out maxLength );
		}

		#endregion // GetMaxLength 

		#region GetMaskInfo

		/// <summary>
		/// Returns mask.
		/// </summary>
		/// <param name="ownerContext">Owner context for which we need to obtain mask.</param>
		/// <param name="mask">Out parameter to return mask into.</param>
		/// <param name="dataMode">Out parameter to return data mode mask is to be in.</param>
		/// <param name="displayMode">Out parameter to return display mode mask is to be in.</param>
		/// <param name="clipMode">Out parameter to return clip mode mask is to be in.</param>
		/// <returns>True if mask was specified.</returns>
		public override bool GetMaskInfo(object ownerContext, out string mask, out MaskMode dataMode, out MaskMode displayMode, out MaskMode clipMode)
		{
			string maskFromBase = null;
			MaskMode dataModeFromBase = MaskMode.Raw;
			MaskMode displayModeFromBase = MaskMode.Raw;
			MaskMode clipModeFromBase = MaskMode.Raw;

			bool gotMask = base.GetMaskInfo( ownerContext, out maskFromBase, out dataModeFromBase, out displayModeFromBase, out clipModeFromBase );
			if ( gotMask )
			{
				mask = maskFromBase;
				displayMode = displayModeFromBase;
				dataMode = dataModeFromBase;
				clipMode = clipModeFromBase;
				return true;
			}

			// With no mask from the base, the method still returns true with a null mask, so
			// callers always get explicit modes: IncludeLiterals for display and Raw for data and
			// clip.
			mask = null;
            displayMode = MaskMode.IncludeLiterals;
			dataMode = MaskMode.Raw;
			clipMode = MaskMode.Raw;

			return true;
		}

		#endregion // GetMaskInfo 

		#region IsNullable

		/// <summary>
		/// Returns whether the object can accept nulls as its value.
		/// </summary>
		/// <param name="ownerContext">The context where this was called from.</param>
		/// <returns>Whether the value can be set to null.</returns>
		public override bool IsNullable(object ownerContext)
		{
			UltraTreeNodeCellUIElement embeddableElem = ownerContext as UltraTreeNodeCellUIElement;
			UltraTreeNodeCell cell = ownerContext as UltraTreeNodeCell;
			UltraTreeNode node = null != embeddableElem ? embeddableElem.Node : ( null != cell ? cell.Node : ownerContext as UltraTreeNode );
			// With no node resolvable from the context, the value is treated as nullable.
			return null == node || this.column.IsNullable( node );
		}

		#endregion // IsNullable 

		#region GetScrollBarLook
		/// <summary>
		/// Returns the <see cref="UltraWinScrollBar.ScrollBarLook"/> that should be used if and embedded element supports embedded scroll bars.
		/// </summary>
		/// <param name="ownerContext">An instance of a class the owner can use as a context to generate a list of applicable appearances.</param>
		/// <returns><see cref="UltraWinScrollBar.ScrollBarLook"/> that should be used for scroll bar embedded elements.</returns>
		public override Infragistics.Win.UltraWinScrollBar.ScrollBarLook GetScrollBarLook( object ownerContext )
		{
			UltraTree tree = column.Control;
			// Without a control there is no scroll bar look, and null is returned.
			return null == tree ? null : tree.ScrollBarLook;
		} 
		#endregion // GetScrollBarLook

		#region ResolveDefaultAppearance
		/// <summary>
		/// Resolves editor appearance.
		/// </summary>
		/// <param name="ownerContext">Owner context.</param>
		/// <param name="appearance">Appearance data bag.</param>
		/// <param name="requestedProps">Requested props.</param>
		/// <param name="area">Editor area.</param>
		/// <param name="hotTracking">Indicates whether the editor is hot tracked.</param>
		/// <param name="customArea">Custom area name.</param>
		/// <returns>True if the appearance of the editor was resolved.</returns>
		public override bool ResolveDefaultAppearance( object ownerContext,
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			EmbeddableEditorArea area,
			bool hotTracking,
			string customArea )
		{
			if ( EmbeddableEditorArea.Default == area || EmbeddableEditorArea.Embeddable == area )
			{
				// Don't resolve the transparent back color so that the appearance graphics gets drawn
				// on the edit cell.
				//
				const AppearancePropFlags flags = AppearancePropFlags.BackColor;
				// The back color is dropped from the request only when it was asked for and not
				// already set. For example, BackColor|ForeColor with no back color set becomes
				// ForeColor alone, while a back color set earlier is kept.
				if ( 0 != ( requestedProps & flags ) && ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					requestedProps = ( requestedProps & ~flags );

				// Returning true for the Default and Embeddable areas keeps the base class from
				// supplying defaults there. Other areas still fall through to the base.
				return true;
			}

			return base.ResolveDefaultAppearance( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea );
		}
		#endregion // ResolveDefaultAppearance

		#region GetTypeConverter

		/// <summary>
		/// Returns type converter that should be used to convert the input string to the underlying value of the editor.
		/// Returning null indicates that no converter is needed. Editor will first try to use the user specified TypeConverterType, 
		/// then what's returned here and if that fails; then it will try to use the default type converter.
		/// </summary>
		/// <param name="ownerContext">User defined owner context.</param>
		/// <param name="ignoreTypeConverters">When true indicates then input string can be directly converted by value of editor.GetUnderlyingDataType()</param>
		/// <returns>TypeConverter that should be used to convert string to the underlying value of the editor.</returns>
		public override System.ComponentModel.TypeConverter GetTypeConverter( object ownerContext, out bool ignoreTypeConverters )
		{
			// The out value must be assigned before any return path, and the base call below
			// overwrites it.
			ignoreTypeConverters = false;
			
			UltraTreeNodeCellUIElement elem = ownerContext as UltraTreeNodeCellUIElement;			
			UltraTreeNode node = ownerContext as UltraTreeNode;
			UltraTreeNodeCell cell = ownerContext as UltraTreeNodeCell;
			// The node is taken from the cell element first, then from the cell, and otherwise
			// from the context itself.
			if ( null != elem ) node = elem.Node;
			else if ( null != cell ) node = cell.Node;

			// Retrieve the type converter from the property descriptor.
			//
			PropertyDescriptor propDescriptor = null != node ? node.GetBoundPropertyDescriptor( this.column ) : null;
			// A converter from the bound property descriptor wins. Otherwise the base decides both
			// the converter and ignoreTypeConverters.
			if ( null != propDescriptor )
			{
				TypeConverter typeConverter = propDescriptor.Converter;
				if ( null != typeConverter )
					return typeConverter;
			}
            
			return base.GetTypeConverter( ownerContext, out ignoreTypeConverters );
		}

		#endregion // GetTypeConverter 

		#endregion // Editor Methods

		#region Private/Internal Methods

		/// <summary>
		/// Returns a cell only when the context is a cell, or is a node or cell element whose node
		/// already holds a cell for this column. For a column context or a missing cell it returns
		/// null, and callers then fall back to column-level settings.
		/// </summary>
		private UltraTreeNodeCell GetCellIfItExists( object ownerContext )
		{
			if ( ownerContext is UltraTreeNodeCell )
				return ownerContext as UltraTreeNodeCell;

			// A column context has no node, so no cell can be looked up for it.
			if ( ownerContext is UltraTreeNodeColumn )
				return null;

			UltraTreeNodeCellUIElement embeddableElement = ownerContext as UltraTreeNodeCellUIElement;
			UltraTreeNode node = ownerContext as UltraTreeNode;

			if ( null == node && null != embeddableElement )
				node = embeddableElement.Node;

			if ( null == node )
				return null;

			// HasCell is tested first so that only a cell that already exists is returned.
			if ( node.Cells.HasCell( this.column ) )
				return node.Cells[ this.column ];

			return null;
		}

		#endregion // Private/Internal Methods
	}
}
