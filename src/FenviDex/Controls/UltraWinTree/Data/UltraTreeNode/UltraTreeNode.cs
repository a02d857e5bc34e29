namespace Infragistics.Win.UltraWinTree
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Diagnostics;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    
    
    using Infragistics.Shared;
    using Infragistics.Win.UltraWinTree;

    using System.Runtime.Serialization;
    
    using System.Collections.Generic;
    using System.Data;

    using System.Linq;
    using Infragistics.Win.Notifications;

    /// <summary>A single node (leaf) in the UIPElement tree hierachry of nodes</summary>
    /// <remarks>
    /// <para class="body">The <see cref="UltraTreeNode"/> class represents a single node in the tree control. The ability to nest multiple <see cref="UltraTreeNode"/> objects give the control its ability to store and display hierarchical information treeview style.</para>
    /// </remarks>
    public partial class UltraTreeNode : KeyedSubObjectBase, ISerializable, ICloneable, IComparable, ISelectableItem, IDeserializationCallback, INotificationBadgeProvider
	{
		#region Cell Values

		#region ListObjectEndEdit

		internal bool ListObjectEndEdit( UltraTreeNodeColumn column )
		{
			// A list object that is not an IEditableObject has nothing to commit, so this counts
			// as success.
			IEditableObject editableObject = this.ListObject as IEditableObject;

			if ( null == editableObject )
				return true;

			try
			{
				editableObject.EndEdit( );
				return true;
			}
			catch ( Exception exception )
			{
				// The exception is swallowed. It is reported through the DataError event, and a
				// message box is shown only if the handler leaves DisplayMessageBox set. Returning
				// false lets the caller treat the commit as failed.
				if ( null != this.owningControl )
				{
					DataErrorEventArgs e = new DataErrorEventArgs( this, column, exception, null );
					this.owningControl.FireEvent( TreeEventIds.DataError, e );

					if ( e.DisplayMessageBox )
						Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show( e.ErrorTextResolved, SR.GetString( "DataError_MessageBox_Title" ), MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
				}

				return false;
			}
		}

		#endregion // ListObjectEndEdit

		#region UndoEdit

		internal void UndoEdit( bool dirtyElements, bool fireEvents )
		{
			// Canceling BeforeNodeCancelUpdate aborts the whole undo. Nothing is reset and
			// AfterNodeCancelUpdate is not fired.
			if ( fireEvents && null != this.owningControl )
			{
				CancelableNodeEventArgs e = new CancelableNodeEventArgs( this );
				this.owningControl.FireEvent( TreeEventIds.BeforeNodeCancelUpdate, e );

				if ( e.Cancel )
					return;
			}

			// The bound edit is canceled before the changed-cell flags and pending values are
			// cleared, so the data source and the node's caches end up consistent.
			if ( this.IsBound( ) )
			{
				this.ListObjectCancelEdit( );
				this.ResetChangedBoundCellsHash( );
			}

			this.ResetPendingCellValues( );

			if ( dirtyElements && null != this.owningControl )
			{
				Infragistics.Win.UIElement controlElement = this.owningControl.UIElement;

				if ( null != controlElement )
					controlElement.DirtyChildElements( );
			}

			if ( fireEvents && null != this.owningControl )
			{
				NodeEventArgs e = new NodeEventArgs( this );
				this.owningControl.FireEvent( TreeEventIds.AfterNodeCancelUpdate, e );
			}
		}

		#endregion // UndoEdit

		#region SetCellValue

		/// <summary>
		/// Sets the value of the cell of the specified column in this node.
		/// </summary>
		/// <param name="column">The <see cref="UltraTreeNodeColumn"/> of the cell.</param>
		/// <param name="value">The new value of the cell.</param>
		public void SetCellValue( UltraTreeNodeColumn column, object value )
		{
			// The old value comes from pending, stored or bound data, never from an active editor.
			// An equal value returns before conversion, sorting and change notification.
			object oldValue = this.GetCellValueHelper( column, false );

			if ( object.Equals( oldValue, value ) )
				return;

			string errorMessage = string.Empty;

			// Fire the DataError event if the value can't be converted to the column's data type.
			//
			if ( null != this.owningControl && null == column.ConvertValueToDataType( this, value, out errorMessage ) )
			{
				DataErrorEventArgs e = new DataErrorEventArgs( this, column, null, value, errorMessage, false );
				this.owningControl.FireEvent( TreeEventIds.DataError, e );

				if ( e.DisplayMessageBox )
					Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show( e.ErrorTextResolved, SR.GetString( "DataError_MessageBox_Title" ), MessageBoxButtons.OK, MessageBoxIcon.Asterisk );

				return;
			}

			if ( this.IsBound( column ) )
			{
				this.SetBoundCellValue( column, value );
			}
			else
			{
				// Clears any pending value for this column so GetCellValueHelper returns the newly
				// stored value rather than a stale pending one.
				if ( null != this.pendingCellValues )
					this.SetPendingCellValue( column, null );

				Hashtable cellValuesHash = this.CellValues;

				if ( cellValuesHash.ContainsKey( column ) )
					cellValuesHash[column] = value;
			}

			SortType sortType = null != this.owningControl && null != column
				? column.SettingsResolved.SortType
				: SortType.None;

			if ( sortType != SortType.None )
				column.ColumnSet.DirtySortForAssociatedNodesCollections( this.owningControl );

			this.NotifyPropChange( PropertyIds.Value );
		}

		#endregion // SetCellValue

		#region SetBoundCellValue

		private void SetBoundCellValue( UltraTreeNodeColumn column, object value )
		{
			if ( ! this.IsBound( column ) )
				return;

			PropertyDescriptor pd = this.GetBoundPropertyDescriptor( column );

			if ( null == pd )
				return;

			// The property is written inside an edit on the list object, which ListObjectEndEdit
			// later commits.
			this.ListObjectBeginEdit( );

			object oldValue = pd.GetValue( this.listObject );

			if ( ! object.Equals( oldValue, value ) )
				pd.SetValue( this.listObject, value );

			// The flag is recorded even when the bound value was equal and not written.
			Hashtable changedCells = this.ChangedBoundCellsHash;

			// The changed flag is set only for columns already present in the hash, as populated
			// by VerifyCachedCellValues.
			if ( changedCells.ContainsKey( column ) )
				changedCells[column] = true;
		}

		#endregion // SetBoundCellValue

		#region GetCellValue

		/// <summary>
		/// Returns the value of the cell of the specified column in this node.
		/// </summary>
		/// <param name="column">The <see cref="UltraTreeNodeColumn"/> of the cell.</param>
		/// <returns>The value of the cell.</returns>
		public object GetCellValue( UltraTreeNodeColumn column )
		{
			return this.GetCellValueHelper( column, false );
		}

		internal object GetCellValueHelper( UltraTreeNodeColumn column, bool useEditorValueWhenInEditMode )
		{
			if ( null == column )
				throw new ArgumentNullException( );

			// If the cell is in edit mode, use the editor's value.
			//
			if ( useEditorValueWhenInEditMode && this.IsActive && null != this.owningControl
				&& this.owningControl.ActiveCellColumn == column && this.owningControl.IsCellInEditMode )
			{
				EmbeddableUIElementBase embeddableElement = this.GetCellEmbeddableElement( column );

				if ( null == embeddableElement )
					return null;

				return embeddableElement.Editor.Value;
			}

			Hashtable pendingValuesHash = this.PendingCellValues;
			object pendingValue = pendingValuesHash.ContainsKey( column ) ? pendingValuesHash[column] : null;

			// A null pending value means "no pending value", so null cannot be staged. The lookup
			// falls through to the stored or bound value.
			if ( null != pendingValue )
				return pendingValue;

			PropertyDescriptor pd = this.GetBoundPropertyDescriptor( column );

			if ( null == pd )
			{
				Hashtable cellValuesHash = this.CellValues;

				if ( cellValuesHash.ContainsKey( column ) )
					return cellValuesHash[column];

				ViewStyle viewStyle = null != this.owningControl ? this.owningControl.ViewStyleResolved : ViewStyle.Standard;

				// In OutlookExpress view a band node with no stored value shows its own Text in
				// the expansion indicator column.
				if ( viewStyle == ViewStyle.OutlookExpress && this.IsBandNode && column.IsExpansionIndicatorColumn )
					return this.Text;

				return null;
			}

			object listObject = this.ListObjectResolved;

			// The placeholder list object returns sample data of the property's type instead of
			// being read.
			if ( listObject == UltraTree.dummyListObject )
				return DataBindingUtils.GetSampleDataForType( pd.PropertyType );

			// Exceptions thrown by the property getter are swallowed and reported as null, which
			// GetCellText shows as the column's NullText.
			try
			{
				return pd.GetValue( listObject );
			}
			catch
			{
				return null;
			}
		}

		#endregion // GetCellValue

		#region GetCellText

		/// <summary>
		/// Returns the text of the cell of the specified column in this node.
		/// </summary>
		/// <param name="column">The <see cref="UltraTreeNodeColumn"/> of the cell.</param>
		/// <returns>The cell's value as text, or the column's null text if the value is null.</returns>
		public string GetCellText( UltraTreeNodeColumn column )
		{
			object value = this.GetCellValue( column );

			// DBNull is treated the same as null and displays the column's NullText.
			if ( null == value || value == DBNull.Value )
				return column.SettingsResolved.NullText;

			UltraTreeNodeCell cell = this.Cells.HasCell( column ) ? this.Cells[column] : null;
			EmbeddableEditorBase editor = column.SettingsResolved.GetEditor( cell );

			object ownerContext = column;

			// An existing cell is preferred as the owner context, so cell-level settings apply.
			// The Cells indexer is only used when HasCell is true.
			if ( null != cell )
				ownerContext = cell;

			return editor.DataValueToText( value, column.EditorOwner, ownerContext );
		}

		#endregion // GetCellText

		#endregion // Cell Values

		#region Column Mapping

		internal UltraTreeNodeColumn GetDataColumnFromDisplayColumn( UltraTreeNodeColumn displayColumn )
		{
			return this.GetDataColumnFromDisplayColumn( displayColumn, false );
		}

		internal UltraTreeNodeColumn GetDataColumnFromDisplayColumn( UltraTreeNodeColumn displayColumn, bool allowNull )
		{
			if ( null == displayColumn )
				return null;

			UltraTreeColumnSet displayColumnSet = this.DisplayColumnSetResolved;
			UltraTreeColumnSet dataColumnSet = this.DataColumnSetResolved;

			return displayColumnSet.DataColumnCache.DataColumnFromDisplayColumn( dataColumnSet, displayColumn );
		}

		internal UltraTreeNodeColumn GetDisplayColumnFromDataColumn( UltraTreeNodeColumn dataColumn )
		{
			if ( null == dataColumn )
				return null;

			UltraTreeColumnSet displayColumnSet = this.DisplayColumnSetResolved;
			UltraTreeColumnSet dataColumnSet = this.DataColumnSetResolved;

			// When display and data come from the same column set, the mapping is the identity.
			if ( displayColumnSet == dataColumnSet )
				return dataColumn;

			VisibleColumnsCollection displayColumns = displayColumnSet.VisibleColumns;
			VisibleColumnsCollection dataColumns = dataColumnSet.VisibleColumns;

			// Map by the MapToColumn first, then by key and finally by index.
			//
			string mapToColumn = dataColumn.MapToColumn;

			if ( null != mapToColumn && mapToColumn.Length > 0 && displayColumns.Exists( mapToColumn ) )
				return displayColumns[mapToColumn];

			if ( null != dataColumn.Key && dataColumn.Key.Length > 0 && displayColumns.Exists( dataColumn.Key ) )
				return displayColumns[dataColumn.Key];

			// The index fallback uses the full Columns collection, not VisibleColumns. For
			// example, data column index 2 maps to displayColumnSet.Columns[2] even if that column
			// is hidden.
			if ( dataColumn.Index >= 0 && dataColumn.Index < displayColumnSet.Columns.Count )
				return displayColumnSet.Columns[dataColumn.Index];

			return null;
		}

		/// <summary>
		/// Returns the column set that provides the data columns of this node.
		/// </summary>
		public UltraTreeColumnSet DataColumnSetResolved
		{
			get { return this.GetColumnSet( NodeColumnRelationship.Data ); }
		}

		/// <summary>
		/// Returns the column set that determines the columns displayed by this node.
		/// </summary>
		public UltraTreeColumnSet DisplayColumnSetResolved
		{
			get { return this.GetColumnSet( NodeColumnRelationship.Display ); }
		}

		#endregion // Column Mapping

		#region BringIntoView

		/// <summary>
		/// Scrolls the cell of the specified column into view.
		/// </summary>
		/// <param name="column">The <see cref="UltraTreeNodeColumn"/> of the cell.</param>
		public void BringCellIntoView( UltraTreeNodeColumn column )
		{
			this.BringColumnIntoViewHelper( column, LayoutItemType.Cell );
		}

		/// <summary>
		/// Scrolls the label of the specified column into view.
		/// </summary>
		/// <param name="column">The <see cref="UltraTreeNodeColumn"/> of the label.</param>
		public void BringLabelIntoView( UltraTreeNodeColumn column )
		{
			this.BringColumnIntoViewHelper( column, LayoutItemType.Header );
		}

		internal void BringColumnIntoViewHelper( UltraTreeNodeColumn column, LayoutItemType layoutItemType )
		{
			if ( null == this.owningControl )
				return;

			UltraTreeColumnSet columnSet = this.DisplayColumnSetResolved;

			// A column outside the display column set throws rather than being ignored.
			if ( null == columnSet || ! columnSet.Columns.Contains( column ) )
				throw new Exception( SR.GetString( "UltraTreeNode_Exception_BringCellIntoView" ) );

			NodeLayoutLabelPosition labelPosition = columnSet.SettingsResolved.LabelPosition;
			NodeLayoutLabelStyle labelStyle = columnSet.SettingsResolved.LabelStyle;

			// Nothing to do if the requested item is not displayed in the node.
			//
			if ( layoutItemType == LayoutItemType.Header )
			{
				if ( labelPosition == NodeLayoutLabelPosition.None || labelStyle == NodeLayoutLabelStyle.Separate )
					return;
			}

			if ( layoutItemType == LayoutItemType.Cell && labelPosition == NodeLayoutLabelPosition.LabelOnly )
				return;

			// The node is scrolled into view vertically first, so the layout rectangle computed
			// next belongs to a visible node.
			this.BringIntoViewHelper( false, false );

			ColumnSetLayoutManager.LayoutPositionCalculator calculator = new ColumnSetLayoutManager.LayoutPositionCalculator( this );
			Rectangle itemRect = calculator[column, layoutItemType];

			int indentation = this.Indentation;

			// The root-level indent applies only below level 0. For example, Indentation 20 and
			// IndentResolved 16 with ShouldIndentRootLevel give an offset of 36.
			if ( this.Level > 0 )
			{
				int rootIndentation = this.owningControl.ShouldIndentRootLevel ? this.owningControl.IndentResolved : 0;
				indentation += rootIndentation;
			}

			int scrollPosition = this.owningControl.ScrollbarControl.HScrollPosition;
			int left = itemRect.Left + indentation;
			int right = itemRect.Right + indentation;
			System.Drawing.Size viewableSize = this.owningControl.ViewableArea.Size;

			// Already in view.
			//
			if ( left >= scrollPosition && right < scrollPosition + viewableSize.Width )
				return;

			// An item cut off on the left is aligned to the left edge of the viewport.
			if ( left < scrollPosition )
			{
				this.owningControl.ScrollbarControl.HScrollPosition = left;
				return;
			}

			if ( right > scrollPosition + itemRect.Width )
			{
				// An item wider than the viewport is aligned to its left edge so its start stays
				// visible.
				if ( itemRect.Width > viewableSize.Width )
				{
					this.owningControl.ScrollbarControl.HScrollPosition = left;
					return;
				}

				// Otherwise the item is aligned to the right edge. For example, left 500, item
				// width 100 and viewable width 300 give position 300, so the item ends at 600, the
				// right edge.
				left -= viewableSize.Width - itemRect.Width;
				this.owningControl.ScrollbarControl.HScrollPosition = left;
			}
		}

		#endregion // BringIntoView

		#region DataBinding

		#region ListIndex

		/// <summary>
		/// Returns the index of this node in the bound list of its parent nodes collection, or -1 if the node is not bound.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced)]
		[ Browsable( false ) ]
		public int ListIndex
		{
			get
			{
				if ( null == this.ParentNodesCollection || null == this.ParentNodesCollection.BoundNodeList )
					return -1;

				// IndexOf also yields -1 when the node is absent from the bound list.
				return this.ParentNodesCollection.BoundNodeList.IndexOf( this );
			}
		}

		#endregion // ListIndex

		#region ListObject

		/// <summary>Associates a bound object bound to this node with the node by index.</summary>
		/// <remarks>
		/// <para class="note"><b>Note: </b> altering the value of the <see cref="UltraTreeNode.ListObject"/> property while in <see cref="Control.DataBinding">databinding</see> mode will have no effect, as the property does not reflect changes to this objects value</para>
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced)]
		[ Browsable( false ) ]
		public object ListObject
		{
			get 
			{
				// The data list version tells whether the cached list object still
				// belongs to the current data list.
				//
				if ( this.IsBound( ) && this.verifiedDataListVersion != this.ParentNodesCollection.dataListVersion )
				{
					int index = this.ListIndex;
					if ( index != -1 )
					{
						this.listObject = this.ParentNodesCollection.DataList[index];
						this.verifiedDataListVersion = this.ParentNodesCollection.dataListVersion;
					}
				}

				return this.listObject; 
			}
		}

		/// <summary>
		/// Returns a true if this node holds a reference to a bound band.
		/// </summary>
		[ Browsable( false ) ]
		public bool IsBandNode { get { return this.isBandNode; } }

		/// <summary>
		/// If this node is bound, this property returns the name of the ADO.NET Data Table to bind this node to.
		/// </summary>
		[ Browsable( false ) ]
		public string BandName
		{
			get
			{
				// A band node takes its name from its first chaptered property. Other nodes use
				// their collection's data member.
				if ( this.IsBandNode )
					return this.propertyDescriptorInfo.GetFirstChapteredPropertyDescriptorName( );
				else 
					return this.ParentNodesCollection.dataMember;
			}			
		}


		#endregion // ListObject

		// Keeps track of how many bound root descendants this node has in its sub tree.
		//
		#region BoundRootDescendantCount

		internal int BoundRootDescendantCount
		{
			get
			{
				return this.boundRootDescendantCount;
			}
			set
			{
				if ( this.boundRootDescendantCount == value )
					return;

				// A negative count is clamped to 0 and asserted in debug builds.
				if ( value < 0 )
				{
					this.boundRootDescendantCount = 0;

					// This should never occur, so assert.
					//
					Debug.Assert( false, "Negative BoundRootDescendantCount" );
				}
				else
				{
					this.boundRootDescendantCount = value;
				}
			}
		}
        #endregion //BoundRootDescendantCount

        #region Decrement/Increment BoundRootDescendantCount

		internal void DecrementBoundRootDescendantCount( )
		{
			this.DecrementBoundRootDescendantCount( 1 );
		}

		/// <summary>
		/// The same delta is applied to this node and every ancestor, and finally to the control
		/// when this node is at the root. A zero count skips the whole walk.
		/// </summary>
		internal void DecrementBoundRootDescendantCount( int count )
		{
			if ( 0 == count ) return;

			this.BoundRootDescendantCount -= count;

			if ( null != this.Parent )
				this.parent.DecrementBoundRootDescendantCount( count );
			else if ( null != this.ParentNodesCollection && null != this.Control )
				this.Control.DecrementBoundRootDescendantCount( count );
		}

		/// <summary>
		/// Each increment walks up to the root and then to the control, so every ancestor's count
		/// includes this node.
		/// </summary>
		internal void IncrementBoundRootDescendantCount( )
		{
			this.BoundRootDescendantCount++;

			if ( null != this.Parent )
				this.parent.IncrementBoundRootDescendantCount( );
			else if ( null != this.ParentNodesCollection && null != this.Control )
				this.Control.IncrementBoundRootDescendantCount( );
		}

		#endregion // Decrement/Increment BoundRootDescendantCount

		#region GetBoundPropertyDescriptor

		internal PropertyDescriptor GetBoundPropertyDescriptor( UltraTreeNodeColumn column )
		{
			if ( null == column )
				throw new System.NullReferenceException( "column" );

			string propName = column.Key;

			// If the PropertyDescriptorInfo is null then return null
			//
			if ( null == this.PropertyDescriptorInfo )
				return null;

			if ( null == this.PropertyDescriptorInfo )
				return null;

			// Get the property descriptor for the column's key, first from the
			// non-chaptered and then from the chaptered property descriptors.
			//
			PropertyDescriptor pd = this.PropertyDescriptorInfo.
				GetNonChapteredPropertyDescriptor( propName );

			if ( null != pd )
				return pd;

			pd = this.PropertyDescriptorInfo.GetChapteredPropertyDescriptor( propName );

			if ( null != pd )
				return pd;

			return null;
		}

		#endregion // GetBoundPropertyDescriptor

		#region GetDataType

		internal Type GetDataType( UltraTreeNodeColumn column )
		{
			if ( null == column )
				throw new System.NullReferenceException( "column" );

			// Columns with an empty key skip the binding lookup and use the column's own DataType.
			if ( 0 != column.Key.Length )
			{
				PropertyDescriptor pd = this.GetBoundPropertyDescriptor( column );

				if (null != pd)
					return pd.PropertyType;
			}

			return column.DataType;
		}

		#endregion // GetDataType

		#region GetNodesWithoutVerification

        internal TreeNodesCollection GetNodesWithoutVerification()
		{
			if ( ! this.HasNodesWithoutVerification  )
				return null;

			return this.nodes;
		}

		#endregion // GetNodesWithoutVerification

		#region HasNodesWithoutVerification

		internal bool HasNodesWithoutVerification
		{
			// The children collection is reported only when it has been created and holds at least
			// one node. Otherwise GetNodesWithoutVerification returns null.
			get { return this.HasNodesCollectionBeenCreated && this.nodes.ListCount > 0; }
		}

		#endregion // HasNodesWithoutVerification

		#region IsBound(UltraTreeNodeColumn)

        /// <summary>
        /// Checks if a column is bound.
        /// </summary>
		internal bool IsBound( UltraTreeNodeColumn column )
		{
			if ( null == column )
				throw new System.NullReferenceException( "column" );

			PropertyDescriptor pd = this.GetBoundPropertyDescriptor( column );

			return null != pd;
		}

		#endregion // IsBound(UltraTreeNodeColumn)

		#region IsBoundOrHasBoundDescendant

		// Checks if the node is bound or has a bound descendant.
		//
		private bool IsBoundOrHasBoundDescendant
		{
			get
			{
				// A node in a bound collection counts as bound. Otherwise a non-zero descendant
				// count means a bound node exists somewhere below it.
				if ( null != this.ParentNodesCollection && this.ParentNodesCollection.IsBound )
					return true;

				return boundRootDescendantCount != 0;
			}
		}

		#endregion // IsBoundOrHasBoundDescendant

		#region ListObjectResolved

		internal object ListObjectResolved
		{
			get
			{
				object listObject = null;

				// A band node reads its parent's list object. A band node without a parent has
				// none.
				if ( ! this.isBandNode )
					listObject = this.ListObject;
				else if ( null != this.parent )
					listObject = this.parent.ListObject;

				return listObject;
			}
		}

		#endregion // ListObjectResolved
		
		#region PropertyDescriptorInfo

        /// <summary>
        /// Returns/sets the propertyDescriptor collection.
        /// </summary>
        internal PropertyDescriptorInfo PropertyDescriptorInfo
		{
			get { return this.propertyDescriptorInfo;  }
			set 
			{ 
				this.propertyDescriptorInfo = value; 
			}
		}

		#endregion // PropertyDescriptorInfo

		#region SparseArrayOwnerData (Internal)

		// Sometimes we will need to keep reference to the data object in parent list. This will
		// happen the first time the data is sparcely added. For example, after dragging a node
		// with no data object into a node with data, SparseArrayOwnerData will be set on that 
		// node and the sparse array code will use that to keep track that we have already been
		// added to the list. If not external data list will not updated. Once the Update() or 
		// CancelUpdate() is called on the parent node, the SparseArrayOwnerData will be set back
		// to null.
		//
		internal object SparseArrayOwnerData
		{
			get
			{
				return this.sparseArrayOwnerData;
			}
			set
			{
				this.sparseArrayOwnerData = value;
			}
		}

		#endregion // SparseArrayOwnerData

		#region VerifyCanCutCopyOrPaste

		internal void VerifyCanCutCopyOrPaste( )
		{
			// Throwing rather than returning makes the refusal visible to the caller.
			if ( this.IsBoundOrHasBoundDescendant )
			{
				// Throw an exception. Don't just return because this way the user will know that
				// rows originating from a data source or that have descendant rows originating from
				// a data source can't be copied/cut or pasted.
				//
				throw new InvalidOperationException( SR.GetString( "LE_Exception_54" ) );
			}
		}

		#endregion // VerifyCanCutCopyOrPaste

		#region VerifyCanRepositionNode

		// Throws an exception if the node can't be repositioned.
		//
		private void VerifyCanReposition( TreeNodesCollection originalNodesCollection, TreeNodesCollection newNodesCollection )
		{
			// A node can be moved neither out of nor into a bound collection.
			if ( null != originalNodesCollection && originalNodesCollection.IsBound )
				throw new InvalidOperationException( SR.GetString( "LE_Exception_52" ) );

			if ( null != newNodesCollection && newNodesCollection.IsBound )
				throw new InvalidOperationException( SR.GetString( "LE_Exception_53" ) );
		}

		#endregion // VerifyCanRepositionNode

		#endregion // DataBinding

		#region Index (Internal)

		// Needed to add this method instead of making the index variable accessible
		// internally because for some reason the VS debbgger is refusing to display 
		// the value of a node's index if we decalre the variable internal.
		//
		internal void InitializeIndex( int index )
		{
			this.index = index;
		}

		#endregion // Index (Internal)

		#region CellClickActionResolved (Internal)

		internal CellClickAction CellClickActionResolved
		{
			get
			{
				// The Node Override has precedence, then the Collection's Override, then the control's
				// NodeLevelOverride and finally the Control's Override
				//
				Override nodeOverride = this.HasOverride && this.Override.ShouldSerializeCellClickAction( ) ?
					this.Override : null;

				Override collectionOverride = null == nodeOverride &&
					this.ParentNodesCollection.HasOverride && this.ParentNodesCollection.Override.ShouldSerializeCellClickAction( ) ?
					this.ParentNodesCollection.Override : null;

				Override nodeLevelOverride = null == collectionOverride &&  
					null != this.owningControl && this.owningControl.HasNodeLevelOverride( this.Level ) &&
					this.owningControl.NodeLevelOverrides[this.Level].ShouldSerializeCellClickAction( ) ?
					this.owningControl.NodeLevelOverrides[this.Level] : null;

				Override controlOverride = null == nodeLevelOverride && null != this.owningControl &&
					this.owningControl.Override.ShouldSerializeCellClickAction( ) ?
					this.owningControl.Override : null;

				// If none of the override properties are set then return SelectNodeOnly.
				//
				if ( null != nodeOverride )
					return nodeOverride.CellClickAction;
				else if ( null != collectionOverride )
					return collectionOverride.CellClickAction;
				else if ( null != nodeLevelOverride )
					return nodeLevelOverride.CellClickAction;
				else if ( null != controlOverride )
					return controlOverride.CellClickAction;
				else
					return CellClickAction.SelectNodeOnly;
			}
		}

		#endregion // CellClickActionResolved

		#region CellPositions

		internal Hashtable CellPositions
		{
			get
			{
				// A node without a control has no layout, so null is returned and DisplaysCells
				// reports false.
				if ( null == this.owningControl )
					return null;

				// The layout calculator is created on first use and reused on later reads.
				if ( null == layoutPositionCalculator )
					layoutPositionCalculator = new ColumnSetLayoutManager.LayoutPositionCalculator( this );

				return layoutPositionCalculator.CellPositions;
			}
		}

		#endregion // CellPositions

		#region DisplaysCells

		internal bool DisplaysCells
        {
			get
			{
				if ( !this.ShowColumnsResolved )
					return false;

				Hashtable visibleCellsHash = this.CellPositions;

				if( visibleCellsHash == null )
					return false;

				// The display columns are derived from the display column set.
				// 
				UltraTreeColumnSet displayColumnSet = this.DisplayColumnSetResolved;
				if ( null == displayColumnSet )
					return false;

				VisibleColumnsCollection visibleColumns = displayColumnSet.VisibleColumns;

				for ( int i = 0; i < visibleColumns.Count; i ++ )
				{
					UltraTreeNodeColumn column = visibleColumns[i];

					// At least one visible column must have a non-empty layout rectangle for the
					// node to count as displaying cells.
					if ( visibleCellsHash.Contains( column ) 
						// Checking IsEmpty is more expensive, so check Contains first.
						// 
						&& !(((Rectangle)visibleCellsHash[column]).IsEmpty) )
						return true;
				}

				return false;
			}
		}

		#endregion // DisplaysCells

		#region AllowCellEdit
		/// <summary>
		/// Returns or sets whether the cells are read only, can be in edit mode, can be enterd via F2 etc.
		/// </summary>
		[LocalizedDescription("LD_P_UltraTreeNode_AllowCellEdit")]
		[LocalizedCategory("LC_Behavior")]
		public AllowCellEdit AllowCellEdit 
		{
			get { return this.allowCellEdit; }

			set
			{
				if ( value != this.allowCellEdit )
				{
					this.allowCellEdit = value;
					this.NotifyPropChange( PropertyIds.AllowCellEdit );
				}
			}
		}

		/// <summary>
		/// Determines if the <see cref="AllowCellEdit"/> property is to be persisted
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeAllowCellEdit()
		{
			return AllowCellEdit.Default != this.allowCellEdit;
		}

		/// <summary>
		/// Resets <see cref="AllowCellEdit"/> to its default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAllowCellEdit()
		{
			this.AllowCellEdit = AllowCellEdit.Default;
		}
		#endregion //AllowCellEdit

		#region Private CanCellEnterEditMode, IsCellReadonly and AllowCellActivation

		internal bool CanCellEnterEditMode( UltraTreeNodeColumn column )
		{
			return column != null && column.SettingsResolved.CanCellEnterEditMode(this);
		}

		internal bool IsCellReadOnly( UltraTreeNodeColumn column )
		{
			return column != null && column.SettingsResolved.IsCellReadOnly(this);
		}

		internal bool IsCellEnabled( UltraTreeNodeColumn column )
		{
			return column != null && column.SettingsResolved.IsCellEnabled(this);
		}

		#endregion //Private CanCellEnterEditMode, IsCellReadonly and AllowCellActivation

		#region GetFirstActivateableNodeInCollection

		internal UltraTreeNode GetFirstActivateableNodeInCollection( bool mustDisplayCells )
		{
			UltraTreeNode firstNode = null;

			TreeNodesCollection nodes = this.ParentNodesCollection;

			if ( nodes != null )
			{
				// Nodes under a collapsed parent are never activatable, so null is returned.
				if ( nodes.ParentNode == null || nodes.ParentNode.Expanded )
				{
					int count = nodes.Count;

					for (int i = 0; i < count; i++)
					{
						UltraTreeNode node = nodes[i];

						if ( node.EnabledResolved && node.VisibleResolved )
						{
							// && binds tighter than ||. When mustDisplayCells is true, a node
							// qualifies only if it displays cells and AllowCellEdit is not
							// Disabled.
							if ( ! mustDisplayCells 
								|| node.DisplaysCells && node.AllowCellEdit != AllowCellEdit.Disabled )
							{
								firstNode = node;
								break;
							}
						}
					}
				}
			}		

			return firstNode;
		}
		#endregion //GetFirstActivateableNodeInCollection

		#region GetLastActivateableNodeInCollection

		internal UltraTreeNode GetLastActivateableNodeInCollection( bool mustDisplayCells )
		{
			UltraTreeNode lastNode = null;

			TreeNodesCollection nodes = this.ParentNodesCollection;

			if ( nodes != null )
			{
				if ( nodes.ParentNode == null || nodes.ParentNode.Expanded )
				{
					int count = nodes.Count;

					for ( int i = count -1; i >= 0; i-- )
					{
						UltraTreeNode node = nodes[i];

						if ( node.EnabledResolved && node.VisibleResolved )
						{
							if ( !mustDisplayCells 
								|| node.DisplaysCells && node.AllowCellEdit != AllowCellEdit.Disabled )
							{
								lastNode = node;
								break;
							}
						}
					}
				}
			}		

			return lastNode;
		}
		#endregion //GetLastActivateableNodeInCollection

		#region Public ActivateCell
		/// <summary>
		/// Activates the specific column's cell in this row
		/// </summary>
		/// <param name="column">The <see cref="UltraTreeNodeColumn"/> of the cell to activate.</param>
		/// <returns>True if activation succeeds, false otherwise</returns>
		/// <remarks>
		/// <para class="body">Callng this method will remove focus from an edit if in edit mode.</para>
		/// <seealso cref="UltraTreeNode.Activate"/>
		/// <seealso cref="UltraTree.ActiveRow"/>
		/// <seealso cref="UltraTree.ActiveCell"/>
		/// </remarks>
		public bool ActivateCell( UltraTreeNodeColumn column )
		{
			if (this.owningControl != null)
				return this.owningControl.SetActiveCellHelper( this, column );

			return false;
		}
		#endregion //ActivateCell
		
		#region Public BeginCellEdit
		/// <summary>
		/// Activates the specific column's cell in this row and enters edit mode
		/// </summary>
		/// <param name="column">The <see cref="UltraTreeNodeColumn"/> of the cell to activate and edit.</param>
		/// <returns>True if both activation and edit mode entry succeed, otherwise false</returns>
		/// <remarks>
		/// <para class="body">Callng this method will remove focus from an edit if in edit mode of another node.</para>
		/// <seealso cref="UltraTreeNode.BeginEdit"/>
		/// <seealso cref="UltraTree.ActiveRow"/>
		/// <seealso cref="UltraTree.ActiveCell"/>
		/// <seealso cref="UltraTree.IsCellInEditMode"/>
		/// </remarks>
		public bool BeginCellEdit( UltraTreeNodeColumn column )
		{	
			if (this.owningControl != null)
			{
				// Edit mode is entered only after activation succeeds. Any later failure returns
				// false but leaves the cell activated.
				bool result = this.ActivateCell( column );

				if ( result )
				{
					// BeforeCellEnterEditMode and AfterCellEnterEditMode are two events that are
					// fired during cell editing process, but can be fired ONLY in response to
					// user's actions. Programmatically trying to enter or exit the edit mode of
					// a cell has no effect during the processing of these events - trying to do
					// so will simply do nothing and return false.
					//
					if (this.owningControl.EventManager.InProgress(TreeEventIds.BeforeCellEnterEditMode) ||
						this.owningControl.EventManager.InProgress(TreeEventIds.AfterCellEnterEditMode))
						return false;

					// Make sure the control has the focus.
					//
					if (!this.owningControl.SetFocus())
						return false;
				
					// Get the UIElement of the cell.
					//
					EmbeddableUIElementBase embeddableElement = this.GetCellEmbeddableElement(this.owningControl.ActiveCellColumn);

					if (embeddableElement != null)
					{
						EmbeddableEditorBase editor = embeddableElement.Editor;

						// Check if the editor supports editing of our data type
						//
						if ( editor.CanEditType ( column.DataType ) )
						{
							// Enter Edit Mode
							//
							return editor.EnterEditMode(embeddableElement);
						}
					}
				}
			}

			return false;
		}
        #endregion //BeginCellEdit

        #region Public EndCellEdit

        /// <summary>
        /// Exits edit mode on this row and focus to it
        /// </summary>
        /// <param name="cancel">Exit edit mode without updating values to the underlying data source if true.</param>
        /// <returns>True if existing edit mode of embeddable UIElement was successful, otherwise false</returns>
        /// <remarks>
        /// <seealso cref="UltraTreeNode.IsInEditMode"/>
        /// <seealso cref="UltraTreeNode.BeginEdit"/>
        /// <seealso cref="UltraTree.ActiveRow"/>
        /// <seealso cref="UltraTree.ActiveCell"/>
        /// <seealso cref="UltraTree.IsCellInEditMode"/>
        /// </remarks>
        public bool EndCellEdit(bool cancel)
        {
            if (this.owningControl != null &&
                this.owningControl.IsCellInEditMode &&
                this.IsActive)
            {
                // BeforeCellExitEditMode and AfterCellExitEditMode are two events that are
                // fired during cell editing process, but can be fired ONLY in response to
                // user's actions. Programmatically trying to enter or exit the edit mode of
                // a cell has no effect during the processing of these events - trying to do
                // so will simply do nothing and return false.
                //
                if (this.owningControl.EventManager.InProgress(TreeEventIds.BeforeCellExitEditMode) ||
                    this.owningControl.EventManager.InProgress(TreeEventIds.AfterCellExitEditMode))
                    return false;

                bool result = true;

                EmbeddableUIElementBase embeddableElement = this.GetCellEmbeddableElement(this.owningControl.ActiveCellColumn);

                if (embeddableElement != null)
                {
                    EmbeddableEditorBase editor = embeddableElement.Editor;

                    // Exit edit mode
                    //
                    result = editor.ExitEditMode(false, !cancel);

                    // If exiting fails, focus returns to the editor so the user stays in the cell.
                    if (!result && editor.CanFocus)
                        editor.Focus();
                }

                return result;
            }
            else
                return false;
        }

        #endregion //EndCellEdit

        #region Private OnCellMouseDown
        // Handles the cell activation and editing on mouse down.
        // 
        internal void OnCellMouseDown( CellMouseDownInfo info )
        {
            // if were already in edit mode then just return and let the
            // notify parent proceed
            //
            if (this.owningControl != null && 
                this.owningControl.IsActiveCell(this, info.CellElement.DataColumn) && 
                this.owningControl.IsCellInEditMode)
            {
                    return;
            }
            if (this.owningControl != null &&
                this.owningControl.IsCellInEditMode)
            {
                //Try to exit edit mode and cancel all events if not
                //
                bool result = this.owningControl.ActiveNode.EndCellEdit(false);

                if (!result)		//We didn't exit or UpdateMode failed for some reason - don't do anything.
                {
                    info.EatMessage = true;
                    info.NotifyParentElement = false;
                    return;
                }
            }

            UltraTreeNode node = info.CellElement != null ? info.CellElement.Node : null;

            if (node != null && node.Control == null)
                return;

            // A cell that cannot be activated eats the click, so the node is not selected either.
            if (!info.CellElement.Column.SettingsResolved.CanActivateCell(info.CellElement.Node))
            {
                info.EatMessage = true;
                info.NotifyParentElement = false;
                return;
            }

            CellClickAction cellClickAction = this.CellClickActionResolved;

            switch (cellClickAction)
            {
                case CellClickAction.SelectNodeOnly:
                    // Just select the node
                    info.EatMessage = false;
                    info.NotifyParentElement = true;
                    break;
                case CellClickAction.EditCell:
                case CellClickAction.ActivateCell:
                case CellClickAction.EditCellSelectText:
                    // Don't activate the cell if the Shift or Ctrl key is down.
                    if ( cellClickAction == CellClickAction.ActivateCell)
                        if ((System.Windows.Forms.Control.ModifierKeys & Keys.Shift) == Keys.Shift || 
                            (System.Windows.Forms.Control.ModifierKeys & Keys.Control) == Keys.Control)
                        {
                            info.EatMessage = false;
                            info.NotifyParentElement = true;	
                            break;
                        }

                    // Only the left button activates a cell. For other buttons the info flags are
                    // left as they were.
                    if (info.MouseEventArgs.Button == MouseButtons.Left)
                    {	
                        UltraTreeNodeColumn column = info.CellElement.DataColumn;

						bool result = this.ActivateCell( column );

						if (result)
						{
							// Edit mode starts from the button area whenever the cell is editable
							// and not read-only. From the edit area it starts only for the
							// EditCell actions, so ActivateCell just activates.
							if ( (info.PointInButtonArea && column.SettingsResolved.CanCellEnterEditMode( this ) && !column.SettingsResolved.IsCellReadOnly(this) )
								|| ( info.PointInEditArea && ( cellClickAction == CellClickAction.EditCell || cellClickAction == CellClickAction.EditCellSelectText ) ) )
							{
								// enter edit mode if appropriate
								this.BeginCellEdit( column );
								info.EatMessage = true;
								info.NotifyParentElement = false;
							}
						}
						else
						{
							// Bypass the system processing
							//
							info.EatMessage = true;
							info.NotifyParentElement = false;
						}
					
					}
					
					break;
				default :
					// Shouldn't get here
					Debug.Fail( "Unknown CellClickAction value!" );
					break;
			}
		}
		#endregion //Private OnCellMouseDown

		#region Private GetPreviousNextVisibleNodeAtSameLevel

		internal UltraTreeNode GetPreviousVisibleNodeAtSameLevel()
		{
			int visibleIndex = this.VisibleIndex;

			if ( this.owningControl == null || visibleIndex == -1  )
				return null;

			IList list = this.owningControl.VisibleNodesArray;

			// Scans the flat visible-node list backwards, skipping disabled nodes and nodes of
			// other levels. The match may belong to a different parent.
			for (int i = visibleIndex -1; i >= 0; i--)
			{
				UltraTreeNode node = list[i] as UltraTreeNode;

				if ( node.EnabledResolved && node.Level == this.Level )
					return node;
			}

			return null;
		}

		internal UltraTreeNode GetNextVisibleNodeAtSameLevel()
		{
			int visibleIndex = this.VisibleIndex;

			if ( this.owningControl == null || visibleIndex == -1  )
				return null;

			IList list = this.owningControl.VisibleNodesArray;
			int count = list.Count;

            // Same scan forwards. A node that is not in the visible list (index -1) has no
            // neighbours.
            for (int i = visibleIndex + 1; i < count; i++)
			{
				UltraTreeNode node = list[i] as UltraTreeNode;

				if ( node.EnabledResolved && node.Level == this.Level )
					return node;
			}

			return null;
		}
		#endregion //Private GetPreviousNextVisibleNodeAtSameLevel

		#region Embeddable Element Methods
		internal EmbeddableUIElementBase GetCellEmbeddableElement( UltraTreeNodeColumn dataColumn )
		{
			UltraTreeNodeCellUIElement cellElement = this.GetCellElement( dataColumn );

			if ( cellElement != null )
			{
				// Returns the first embeddable element found under the cell element, or null if
				// there is none.
				return cellElement.GetDescendant(typeof( EmbeddableUIElementBase )) as EmbeddableUIElementBase;
			}

			return null;
		}
		#endregion Embeddable Element Methods
		#region Private GetCellElement

		internal UltraTreeNodeCellUIElement GetCellElement(UltraTreeNodeColumn dataColumn)
		{
			TreeNodeUIElement nodeElem = this.UIElement;

			if (nodeElem != null)
			{
				// When switching layouts the column nodes might not have been
				// regenerated yet so we need to map the data column to a display column
				//
				UltraTreeNodeColumn displayColumn = this.GetDisplayColumnFromDataColumn( dataColumn );

				if ( displayColumn != null )
				{
					return nodeElem.GetDescendant(typeof( UltraTreeNodeCellUIElement ), displayColumn) as UltraTreeNodeCellUIElement;
				}
			}

			return null;
		}
		#endregion //Private GetCellElement

		#region Update

		/// <summary>   
		/// Exits edit mode and updates changes made to the cells to the underlying data source.
		/// </summary>
		/// <returns>True if update and exit edit mode succeed, false otherwise.<br></br>
		/// The reason this method can fail is if the data being entered is invalid
		/// such as entering text in a currency column.</returns>
		/// <seealso cref="UltraTreeNode.CancelUpdate"/>
		/// <seealso cref="UltraTree.UpdateMode"/>
		/// <seealso cref="UltraTree.PerformAction(Infragistics.Win.UltraWinTree.UltraTreeAction)"/>
		public bool Update( )
		{
			// Without an owning control nothing is committed and true is returned.
			if ( null == this.owningControl )
				return true;

			if ( this.owningControl.IsCellInEditMode )
			{
				// Edit mode is exited with commit first. If that fails, the cell values are not
				// committed.
				if ( ! this.EndCellEdit( false ) )
					return false;
			}

			return this.CommitCellValues( );
		}

		#endregion // Update
		
		#region CancelUpdate

		/// <summary>
		/// Discards the changes made to the cell values.
		/// </summary>
		/// <remarks>
		/// <p class="body">Exits edit mode without updating changes made to the cells.</p>
		/// </remarks>
		/// <seealso cref="UltraTreeNode.Update"/>
		/// <seealso cref="UltraTree.UpdateMode"/>
		/// <seealso cref="UltraTree.PerformAction(Infragistics.Win.UltraWinTree.UltraTreeAction)"/>
		public void CancelUpdate()
		{
			// Without an owning control pending values are kept and no events fire.
			if ( null == this.owningControl )
				return;

			if ( this.owningControl.IsCellInEditMode )
			{
				// If edit mode cannot be exited, the undo is skipped.
				if ( ! this.EndCellEdit( true ) )
					return;
			}

			this.UndoEdit(true, true);
		}

		#endregion // CancelUpdate

		#region VerifyCachedCellValues

		private void VerifyCachedCellValues( )
		{
			UltraTreeColumnSet columnSet = this.DataColumnSetResolved;

			bool resetColumnsCollection = false;

			if ( null != columnSet && null != this.cellValues )
			{
				UltraTreeNodeColumn column = null;

				// All keys are assumed to come from one column set, so the first column key found
				// identifies the set the cached values were built for. If there are no column
				// keys, valColumnSet is null and the caches are reset.
				foreach ( object key in this.cellValues.Keys )
				{
					column = key as UltraTreeNodeColumn;
					if ( null != column )
						break;
				}

				UltraTreeColumnSet valColumnSet = null != column ? column.ColumnSet : null;
				if ( valColumnSet != columnSet )
				{
					resetColumnsCollection = true;

					// Reset the hashtables, since our cachedness of the node layout is stale.
					//
					this.cellValues = null;
					this.pendingCellValues = null;
				}
			}

			if ( null != columnSet )
			{	
				// Resynchronizes only when the caches were reset or the column set's
				// ColumnsCollectionVersion changed since the last pass.
				if ( resetColumnsCollection || this.columnsCollectionVersion != columnSet.ColumnsCollectionVersion )
				{
					this.columnsCollectionVersion = columnSet.ColumnsCollectionVersion;

					TreeColumnsCollection columns = columnSet.Columns;

					// After a reset both fields were just set to null, so the hashes are read
					// through the properties. Otherwise only hashes that already exist are
					// synchronized, and the method returns early when there are none.
					Hashtable cellValuesHash = resetColumnsCollection ? this.CellValues : this.cellValues;
					Hashtable pendingCellValuesHash = resetColumnsCollection ? this.PendingCellValues : this.pendingCellValues;

					if ( null == cellValuesHash && null == pendingCellValuesHash )
						return;

					// Remove columns that don't exist in the columns collection anymore.
					//					
					ArrayList rejectedColumns = new ArrayList( );
					// Rejected keys are gathered first and removed afterwards because a Hashtable
					// cannot be modified while it is being enumerated.
					if ( null != cellValuesHash )
					{
						foreach ( System.Collections.DictionaryEntry entry in cellValuesHash )
						{
							UltraTreeNodeColumn column = entry.Key as UltraTreeNodeColumn;

							if ( null != column && ! columns.Contains( column ) )
								rejectedColumns.Add( column );
						}

						foreach ( object key in rejectedColumns )
						{
							UltraTreeNodeColumn column = key as UltraTreeNodeColumn;

							cellValuesHash.Remove( column );
						}
					}
					
					if ( null != pendingCellValuesHash )
					{
						rejectedColumns.Clear( );
						foreach ( System.Collections.DictionaryEntry entry in pendingCellValuesHash )
						{
							UltraTreeNodeColumn column = entry.Key as UltraTreeNodeColumn;

							if ( null != column && ! columns.Contains( column ) )
								rejectedColumns.Add( column );
						}

						foreach ( object key in rejectedColumns )
						{
							UltraTreeNodeColumn column = key as UltraTreeNodeColumn;

							pendingCellValuesHash.Remove( column );
						}
					}
                    
					Hashtable changedBoundCellsHash = this.changedBoundCellsHash;
					if ( null != changedBoundCellsHash )
					{
						rejectedColumns.Clear( );
						foreach ( System.Collections.DictionaryEntry entry in changedBoundCellsHash )
						{
							UltraTreeNodeColumn column = entry.Key as UltraTreeNodeColumn;

							if ( null != column && ! columns.Contains( column ) )
								rejectedColumns.Add( column );
						}

						foreach ( object key in rejectedColumns )
						{
							UltraTreeNodeColumn column = key as UltraTreeNodeColumn;

							changedBoundCellsHash.Remove( column );
						}
					}
					
					// Every current column gets an entry (null, or false for changed flags).
					// SetCellValue and SetBoundCellValue only write to keys that already exist, so
					// a column missing here would have its assignment silently dropped.
					for ( int i = 0; i < columns.Count; i++ )
					{
						UltraTreeNodeColumn column = columns[i];

						if ( null != cellValuesHash && ! cellValuesHash.Contains( column ) )
							cellValuesHash.Add( column, null );

						if ( null != pendingCellValuesHash && ! pendingCellValuesHash.Contains( column ) )
							pendingCellValuesHash.Add( column, null );

						if ( null != changedBoundCellsHash && ! changedBoundCellsHash.Contains( column ) )
							changedBoundCellsHash.Add( column, false );
					}
				}
			}
		}

		#endregion // VerifyCachedCellValues
	}
}
