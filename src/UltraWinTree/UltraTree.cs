namespace Infragistics.Win.UltraWinTree
{
    // System namespaces
    //
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Configuration;
    using System.Text;

    using System.Data;
    using System.Globalization;
	  using System.Collections.Generic;

    // Infragistics namespaces
    //
    using Infragistics.Shared;
    using Infragistics.Win;
    using Infragistics.Win.Touch;
    using Infragistics.Win.Layout;
    using Infragistics.Win.DataBinding;
    using Infragistics.Win.UltraWinScrollBar;
    using Infragistics.Shared.Components.Serialization;
    using Infragistics.Win.AppStyling;
    using Infragistics.Win.AppStyling.Runtime;

    using AccessibilityNotifications = Infragistics.Win.AccessibilityNotifications;
	using ISelectableItem = Infragistics.Shared.ISelectableItem;         
    using Infragistics.Win.Printing;
    using Infragistics.Win.UltraWinTree.Design;
    using System.ComponentModel.Design.Serialization;
    using System.ComponentModel.Design;

    /// <summary>
    /// The UltraTree control displays a tree-structured view of data.
    /// </summary>
    public partial class UltraTree : 
			UltraControlBase, 
			IUltraLicensedComponent,
			ISelectionManager, 
			ISupportInitialize,
			IScrollableControl, 
			ISilentTextBoxOwner,
            IImageListProvider,
			ITreeDesignInfo,
			IPersistComponentSettings,
            IValidatorClient,
            IGestureConsumer
    {
        private void SetDataBindingHelper(object dataSource, string dataMember, bool forceUpdate)
        {
            this.Nodes.SetDataBindingHelper(dataSource, dataMember, forceUpdate);
        }

        #region Trident Band Related Code
        internal ShowBandNodes ShowBandNodes
        {
            get { return this.ColumnSettings.ShowBandNodes; }
        }
        #endregion //Trident Band Related Code

        #region Design Time Data Source Binding Support

        private void HookDesignerHostLoaded()
        {
            if (this.DesignMode == false)
                return;

            IDesignerHost designerHost = this.GetService(typeof(IDesignerHost)) as IDesignerHost;
            if (designerHost == null)
                return;

            if (designerHost.InTransaction)
            {
                designerHost.TransactionClosing += new DesignerTransactionCloseEventHandler(this.OnDesignerTransactionClosing);
            }
            else if (designerHost.Loading)
            {
                designerHost.LoadComplete += new EventHandler(this.OnDesignerHostLoadComplete);
            }
        }

        private void OnDesignerTransactionClosing(object sender, DesignerTransactionCloseEventArgs e)
        {
            this.DesignTimeDataSourceInitialization();

            IDesignerHost designerHost = this.GetService(typeof(IDesignerHost)) as IDesignerHost;
            if (designerHost != null)
            {
                designerHost.TransactionClosing -= new DesignerTransactionCloseEventHandler(this.OnDesignerTransactionClosing);
            }
        }

        private void DesignTimeDataSourceInitialization()
        {
            // Don't notify the prop change while re-binding the data.
            this.preventPropChangeNotification = true;
            try
            {
                this.SetDataBindingHelper(this.DataSource, this.DataMember, true);

                this.BoundRootDescendantCount = this.DataSource == null ? 0 : 1;
            }
            finally
            {
                this.preventPropChangeNotification = false;
            }
        }

        private void OnDesignerHostLoadComplete(object sender, EventArgs e)
        {
            this.DesignTimeDataSourceInitialization();

            IDesignerHost designerHost = this.GetService(typeof(IDesignerHost)) as IDesignerHost;
            if (designerHost != null)
            {
                designerHost.LoadComplete -= new EventHandler(this.OnDesignerHostLoadComplete);
            }
        }

        #endregion Design Time Data Source Binding Support

        #region EnsureTreeColumnSetsGenerated

        internal void EnsureTreeColumnSetsGenerated(bool ignoreDesignMode = false)
        {
            if (!this.ColumnSettings.AutoGenerateColumnSets)
            {
                return;
            }

            if (!this.IsDesignMode && !ignoreDesignMode)
            {
                return;
            }

            ArrayList processedColumnsets = new ArrayList();

            EnsureTreeColumnSetsGeneratedHelper(this.Nodes, processedColumnsets);
        }

        private void EnsureTreeColumnSetsGeneratedHelper(TreeNodesCollection nodes, ArrayList processedColumnsets)
        {
            NodeEnumerator nodeEnumerator = nodes.GetEnumerator();

            try
            {
                while (nodeEnumerator.MoveNext())
                {
                    UltraTreeNode node = nodeEnumerator.Current;


                    UltraTreeColumnSet columnSet = node.DataColumnSetResolved;

                    if (processedColumnsets.Contains(columnSet))
                    {
                        continue;
                    }

                    processedColumnsets.Add(columnSet);

                    this.EnsureTreeColumnSetsGeneratedHelper(node.Nodes, processedColumnsets);

                    continue;
                }
            }
            finally
            {
                IDisposable disposableEnum = nodeEnumerator as IDisposable;

                if (disposableEnum != null)
                {
                    disposableEnum.Dispose();
                }
            }
        }

        #endregion //EnsureTreeColumnSetsGenerated

		#region OnCreateControl

		/// <summary>
		/// The function is called when the control is being created.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			this.SetDataBindingHelper( this.DataSource, this.DataMember, true );
            this.BoundRootDescendantCount = this.DataSource == null ? 0 : 1;

            this.ComponentRole.ClearCachedPropertyValues();

            this.BumpMetricsVersion();
		}

		#endregion //OnCreateControl	
						
		#region OnVisibleChanged

		/// <summary>
		/// Raised when the Visible property has changed.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected override void OnVisibleChanged( EventArgs e )
		{
			if ( this.Visible && this.UIElement != null )
				this.UIElement.DirtyChildElements( );

			base.OnVisibleChanged( e );
		}

		#endregion // OnVisibleChanged

        #region ITreeDesignInfo Interface Implementation

        bool ITreeDesignInfo.ForceSpanResizeMode
        {
            get
            {
                return this.forceSpanResizeMode;
            }
            set
            {
                this.forceSpanResizeMode = value;
            }
        }

        bool ITreeDesignInfo.PreventColumnOverlap
        {
            get
            {
                return this.preventColumnOverlap;
            }
            set
            {
                this.preventColumnOverlap = value;
            }
        }

        event DataSourceEventHandler ITreeDesignInfo.BeforeDataSourceChanged
        {
            add { this.EventsOptimized.AddHandler(UltraTree.EVENT_BEFOREDATASOURCECHANGED, value); }
            remove { this.EventsOptimized.RemoveHandler(UltraTree.EVENT_BEFOREDATASOURCECHANGED, value); }
        }

        #endregion ITreeDesignInfo Interface Implementation

        #region Public CLR2 Properties/Methods

        #region ActiveCell

        /// <summary>
        /// Returns/sets the currently active cell.
        /// </summary>
        /// <remarks>
        /// <p class="body">Setting the ActiveCell property is exactly the same as calling the <see cref="UltraTreeNodeCell.Activate"/> method on the cell.</p>
        /// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraTreeNodeCell ActiveCell
        {
            get
            {
                UltraTreeNode node = this.ActiveNode;
                return node != null && this.activeCellColumn != null ? node.Cells[this.activeCellColumn] : null;
            }

            set
            {
				if ( null != value )
					this.SetActiveCellHelper( value.Node, value.Column );
				else
					this.SetActiveCellHelper( null, null );
            }
        }

        /// <summary>
        /// Sets the specified cell as the active cell.
        /// </summary>
		/// <param name="newActiveNode">The node that contains the cell that should become the new active cell.</param>
		/// <param name="newActiveCellColumn">The column of the cell that should become the new active cell.</param>
		/// <remarks>
		/// <p class="body">This method is exactly the same as calling the <see cref="UltraTreeNodeCell.Activate"/> method on the specified cell.</p>
		/// </remarks>
		internal bool SetActiveCellHelper( UltraTreeNode newActiveNode, UltraTreeNodeColumn newActiveCellColumn )
		{
			// Track the firing of some events so we can force a painting
			//
			bool isUpdating = this.IsUpdating;
			bool behaviorEventFired = false;
			bool vScrollPositionChanged = false;
			bool hScrollPositionChanged = false;

			// Save the vertical and horizontal scroll positions so we can
			// determine if we should disable element optimizations when
			// this method exits.
			//
            ScrollbarControl scrollbarControl = this.ScrollbarControl;
			int vScrollPositionBeforeScroll = scrollbarControl.VScrollPosition;
			int hScrollPositionBeforeScroll = scrollbarControl.HScrollPosition;

            UltraTreeNode previousActiveNode = this.activeNode;
            UltraTreeNodeColumn previousActiveCellColumn = this.activeCellColumn;

			try
			{
				if ( this.activeCellColumn == null )
				{
					if ( newActiveNode == null || newActiveCellColumn == null )
						return true;
				}

				if ( this.IsActiveCell( newActiveNode, newActiveCellColumn ) )
					return true;

				if ( null != newActiveCellColumn )
					if ( ! newActiveCellColumn.SettingsResolved.CanActivateCell( newActiveNode ) )
						return false;

				bool originalTransitionFromNullToNonNull = null == this.activeNode;

				UltraTreeNode originalTargetNode = this.ActiveNode;

				// Try to deactivate the previous cell.
				//
				if ( null != originalTargetNode && null != this.activeCellColumn )
				{
					// If the active cell is in edit mode and can't leave it, cancel
					// this request to change the active cell.
					//
					if ( this.IsCellInEditMode )
					{
						bool canEndEdit = originalTargetNode.EndCellEdit(false);

						if (!canEndEdit)
							return false;
					}    
					
					BeforeCellDeactivateEventArgs deactivateArgs = new BeforeCellDeactivateEventArgs(originalTargetNode, this.activeCellColumn); 
					this.FireEvent( TreeEventIds.BeforeCellDeactivate, deactivateArgs );
					if ( deactivateArgs.Cancel )
						return false;

					behaviorEventFired = true;

					// If the current active cell was edited but not committed, commit it here
					OnCommitCellValue(CellValueCommittedEventType.CellDeactivated);

					// Clear the activeCellColumn but not the activeNode
					//
					this.activeCellColumn = null;
				}

				bool bActiveCellNodeChanging = null != newActiveNode & originalTransitionFromNullToNonNull;

				// Set the active node if it is changing
				if ( originalTargetNode != newActiveNode && null != newActiveNode )
				{
					behaviorEventFired = true;
					this.SetActiveNode(newActiveNode, true, false, NodeActivationReason.ActiveCell);

					// If there was an error, then return false
					//
					if ( newActiveNode.Disposed )
						return false;

					// If we didn't set the active node, don't try and set the cell.
					if (this.ActiveNode != newActiveNode)
						return false;
                
					bActiveCellNodeChanging = true;
				}

				if ( bActiveCellNodeChanging &&
					 null != newActiveNode && 
					 SelectType.None != newActiveNode.SelectionTypeResolved )
				{
					this.InternalSelectItem( newActiveNode, true, true, false );
				}

				// We should bring the column region and the node region into view
				if (newActiveNode != null && newActiveCellColumn != null && this.ActiveNode == newActiveNode)
				{
					UltraTreeNodeColumn displayedColumn = null != newActiveCellColumn 
						? this.ActiveNode.GetDisplayColumnFromDataColumn(newActiveCellColumn) : null;
					
					if ( null != newActiveCellColumn && null == displayedColumn )
						throw new Exception( SR.GetString( "UltraTree_Exception_ActiveCellColumnHasNoDisplayColumn" ) );

					BeforeCellActivateEventArgs beforeActivateCellEventArgs = new BeforeCellActivateEventArgs( newActiveNode, newActiveCellColumn );
					this.FireEvent( TreeEventIds.BeforeCellActivate, beforeActivateCellEventArgs );

					if ( ! beforeActivateCellEventArgs.Cancel )
					{
						behaviorEventFired = true;

						this.activeCellColumn = newActiveCellColumn;

						if (displayedColumn != null)
							newActiveNode.BringColumnIntoViewHelper(
								displayedColumn,
								LayoutItemType.Cell );

						this.FireEvent( TreeEventIds.AfterCellActivate, new EventArgs() );
    
						if (this.ContainsFocus && this.ActiveCell != null )
						{
							int topNodeIndex = this.VisibleNodesArray.Count;

							if (topNodeIndex >= 0)
								this.AccessibilityNotifyClientsInternal(AccessibleEvents.Focus, topNodeIndex);
						}
					}
				}
				
				// Check for changes to the scroll position of the tree,
				// if there have been any, we'll want to not allow the 
				// element optimizations.
				//
				vScrollPositionChanged = vScrollPositionBeforeScroll != scrollbarControl.VScrollPosition;
				hScrollPositionChanged = hScrollPositionBeforeScroll != scrollbarControl.HScrollPosition;

				if ( behaviorEventFired )
				{
					this.NotifyPropChange( PropertyIds.ActiveCell );
        
					UIElement element = null;

					// If there were changes made to the scroll position,
					// we need to start at the top
					//
					if ( vScrollPositionChanged || hScrollPositionChanged )
						element = this.UIElement;
					else
						// Otherwise, start at the newly active node
						//
						element = newActiveNode != null ? newActiveNode.UIElement : null;

					if ( element != null )
						element.DirtyChildElements( true ); 
				}

				return true;	
			}
			finally
			{
				// Set the OptimizeElementRegeneration flag as appropriate.
				// This is done in the finally block so it gets toggled
				// back off if there was an exception or the cell activation fails.
				//
				try
				{
					if ( !this.hasPainted )
						this.OptimizeElementRegeneration = false;
					else
						this.OptimizeElementRegeneration = !vScrollPositionChanged && !hScrollPositionChanged;
				
					if ( null != newActiveCellColumn )
					{
						TreeNodeUIElement nodeElem = null;

						// Invalidate the old active cell.
						//
						if ( null != previousActiveNode && null != previousActiveCellColumn )
						{
							nodeElem = previousActiveNode.UIElement;
							UltraTreeNodeCellUIElement oldCellElem = null == nodeElem ? null
								: nodeElem.GetDescendant( typeof( UltraTreeNodeCellUIElement ), previousActiveCellColumn ) as UltraTreeNodeCellUIElement;

							if ( null != nodeElem && null != oldCellElem )
							{
								nodeElem.DirtyChildElements( true );
								nodeElem.VerifyChildElements( );

								oldCellElem.DirtyChildElements( true );
								oldCellElem.VerifyChildElements( );
							}
						}

						if ( null != newActiveNode )
						{
							nodeElem = newActiveNode.UIElement;
							UltraTreeNodeCellUIElement cellElem = null == nodeElem ? null 
								: nodeElem.GetDescendant( typeof( UltraTreeNodeCellUIElement ), newActiveCellColumn ) as UltraTreeNodeCellUIElement;

							if ( null != nodeElem && null != cellElem )
							{
								// We have to dirty the child elements of the node
								// or it will not regenerate new cells.
								//
                                nodeElem.DirtyChildElements( true );
                                nodeElem.VerifyChildElements( );
            
								cellElem.DirtyChildElements( true );
								cellElem.VerifyChildElements( );
							}
						}

						this.Invalidate();
					}
				}
				finally
				{
					this.OptimizeElementRegeneration = false;
				}
			}
		}

        #endregion // ActiveCell

        #region IsCellInEditMode

        /// <summary>
        /// Indicates by returning true if the current <see cref="ActiveCell"/> is in edit mode. Cell cannot be edited if it's not currently active.
        /// </summary>
        internal bool IsCellInEditMode
        {
            get
            {
                if ( this.HasActiveCell )
                {
                    UltraTreeNode node = this.ActiveNode;
                    UltraTreeNodeColumn column = this.ActiveCellColumn;

                    EmbeddableUIElementBase embeddableElement = null != node && null != column
                        ? node.GetCellEmbeddableElement( column ) : null;

                    if ( null != embeddableElement && embeddableElement.IsInEditMode )
                        return true;
		        }

                return false;
            }
        }

        #endregion // IsCellInEditMode

        #region HasActiveCell

        /// <summary>
        /// Indicates if there is a currently active cell.
        /// </summary>
        internal bool HasActiveCell
        {
            get { return ( null != activeCellColumn ) && ( null != ActiveNode ); }
        }

        #endregion // HasActiveCell

        #region ActiveCellColumn

        /// <summary>
        /// Returns the data column of the currently active cell. null if there is no currently active cell.
        /// </summary>
        internal UltraTreeNodeColumn ActiveCellColumn
        {
            get { return this.activeCellColumn; }
        }
	
		#region ClearActiveCellColumn
		internal void ClearActiveCellColumn()
		{
			this.activeCellColumn = null;
		}
		#endregion //ClearActiveCellColumn

		#endregion // ActiveCellColumn

        #region ActiveCellDisplayColumn

        /// <summary>
        /// Returns the display column of the currently active cell. null if there is no currently active cell.
        /// </summary>
        internal UltraTreeNodeColumn ActiveCellDisplayColumn
        {
            get
            {
				if (this.HasActiveCell)
					return this.ActiveNode.GetDisplayColumnFromDataColumn( this.ActiveCellColumn );

                return null;
            }
        }

        #endregion // ActiveCellDisplayColumn

		#region ActiveCellEditValue

		/// <summary>
		/// Indicates whether the EditValue of the ActiveCell has been modified by either edit controls or code.
		/// </summary>
		internal bool ActiveCellEditValueChanged
		{
			get { return this.activeCellEditValueChanged; }

			set { this.activeCellEditValueChanged = value; }
		}

		#endregion // ActiveCellEditValue

		#region UpdateMode

		/// <summary>
		/// Specifies when to commit changes to the datasource, active node or active cell.
		/// </summary>
		[ LocalizedDescription("LD_P_UltraTree_UpdateMode")]
		[ LocalizedCategory("LC_Behavior") ]
		public UpdateMode UpdateMode 
		{ 
			get { return this.updateMode; }

			set 
			{
				if ( value != this.updateMode )
				{
					if ( !Enum.IsDefined( typeof( UpdateMode ), value ) )
						throw new InvalidEnumArgumentException( "UpdateMode", (int)value, typeof( UpdateMode ) );

					this.updateMode = value;
					this.NotifyPropChange( PropertyIds.UpdateMode );
				}
			}
		}

		/// <summary>
		/// Indicates whether the UpdateMode property needs to be persisted.
		/// </summary>
		/// <returns>true if property value needs to be persisted</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeUpdateMode() 
		{
			return !(this.updateMode == UpdateMode.OnActiveNodeChangeOrLostFocus);
		}

		/// <summary>
		/// Resets the UpdateMode to its default value.
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetUpdateMode()
		{
            this.UpdateMode = Infragistics.Win.UltraWinTree.UpdateMode.OnActiveNodeChangeOrLostFocus;
		}

		#endregion // UpdateMode

		#endregion // Public CLR2 Properties/Methods

		#region Internal CLR2 Properties/Methods

		#region GetFirstActivateableNodeInTree

		internal UltraTreeNode GetFirstActivateableNodeInTree( bool mustDisplayCells )
		{
			// Use the flat collection of visible nodes to find the node we are concerned with
			// 
			System.Collections.ArrayList nodes = this.VisibleNodesArray;

			UltraTreeNode result = null;

			for (int index = 0; index < nodes.Count; index++)
			{
				UltraTreeNode currentNode = nodes[index] as UltraTreeNode;

				if (currentNode.EnabledResolved && currentNode.VisibleResolved)
				{
					if (mustDisplayCells == false ||
						(currentNode.DisplaysCells && currentNode.AllowCellEdit != AllowCellEdit.Disabled ) ) 
					{
						// found a matching node, get out of here
						result = currentNode;
						break;
					}
				}
			}

			return result;
		}

		#endregion //GetFirstActivateableNodeInTree

		#region GetLastActivateableNodeInTree

		internal UltraTreeNode GetLastActivateableNodeInTree( bool mustDisplayCells )
		{
			// Use the flat collection of visible nodes to find the node we are concerned with
			// 
			System.Collections.ArrayList nodes = this.VisibleNodesArray;

			UltraTreeNode result = null;

			for (int index = nodes.Count - 1; index >= 0; index--) 
			{
				UltraTreeNode currentNode = nodes[index] as UltraTreeNode;

				if (currentNode.EnabledResolved && currentNode.VisibleResolved)
				{
					if (mustDisplayCells == false ||
						(currentNode.DisplaysCells && currentNode.AllowCellEdit != AllowCellEdit.Disabled ) ) 
					{
						// found a matching node, get out of here
						result = currentNode;
						break;
					}
				}
			}

			return result;
		}

		#endregion //GetLastActivateableNodeInTree

		#region IsActiveCell

		/// <summary>
		/// Indicates whether a given node and Column combination represents the currently active cell
		/// </summary>
		/// <param name="node">The node in question</param>
		/// <param name="column">The column the node in question</param>
		/// <returns>True if the node is the active node and the column is active</returns>
        internal bool IsActiveCell( UltraTreeNode node, UltraTreeNodeColumn column )
        {
			if ( node == null || node != this.ActiveNode )
				return false;

			return ( null != column && column == this.activeCellColumn );
        }

		#endregion // IsActiveCell

		#region InternalOnKeyDown, InternalOnKeyUp, InternalOnKeyPress

		// Internal methods to allow tree elements, e.g. nodes to forward
		// their key events to the control since they don't have access 
		// to the protected methods
		//
		internal void InternalOnKeyDown( System.Windows.Forms.KeyEventArgs e )
		{
			base.OnKeyDown( e );
		}

		internal void InternalOnKeyUp( System.Windows.Forms.KeyEventArgs e )
		{
			base.OnKeyUp( e );
		}

		internal void InternalOnKeyPress( System.Windows.Forms.KeyPressEventArgs e )
		{
			base.OnKeyPress( e );
		}

		#endregion // InternalOnKeyDown, InternalOnKeyUp, InternalOnKeyPress

		#region PerformActionNextCell
		/// <summary>
		/// Activates the next cell.
		/// </summary>
		/// <returns>True if the action was successful</returns>	
		internal bool PerformActionNextCell()
		{ 
			UltraTreeNode node = this.ActiveNode;

			// If the cell is in edit mode then try to end the edit operation.
			// If we couldn't end the current edit stop processing this request
			//
            if (node != null && this.IsCellInEditMode)
            {
                bool canEndEdit = node.EndCellEdit(false);

                if ( !canEndEdit )
					return false;
			}

            CellNavigator cellNav = new CellNavigator(node);
            LightweightCell nextCell = cellNav.NextCell;
            return nextCell != null && nextCell.Node.ActivateCell(nextCell.DataColumn);
        }
		#endregion // PerformActionNextCell

		#region PerformActionPreviousCell

		/// <summary>
		/// Activates the previous cell.
		/// </summary>
		/// <returns>True if the action was successful</returns>	
		internal bool PerformActionPreviousCell()
		{ 
			UltraTreeNode node = this.ActiveNode;

			// If the cell is in edit mode then try to end the edit operation.
			// If we couldn't end the current edit stop processing this request
			//
            if (node != null && this.IsCellInEditMode)
            {
                bool canEndEdit = node.EndCellEdit( false );

                if ( !canEndEdit )
					return false;
			}

            CellNavigator cellNav = new CellNavigator(node);
            LightweightCell prevCell = cellNav.PreviousCell;
            return prevCell != null && prevCell.Node.ActivateCell(prevCell.DataColumn);
        }
		#endregion // PerformActionPreviousCell

		#region OnCommitCellValue

		/// <summary>
		/// Called when the value in the edit needs to be verified or committed to the datasource.
		/// </summary>
		internal bool OnCommitCellValue( CellValueCommittedEventType eventType )
		{
			try
			{
				UpdateMode updateMode = this.UpdateMode;
				bool commitActiveNode = false;
				bool commitActiveCell = false;
				switch ( eventType )
				{
					case CellValueCommittedEventType.CellDeactivated:
						if ( updateMode == UpdateMode.OnActiveCellChange ||
							updateMode == UpdateMode.OnActiveCellChangeOrLostFocus )
						{
							commitActiveCell = true;
						}

						break;

					case CellValueCommittedEventType.NodeDeactivated:
						if ( updateMode == UpdateMode.OnActiveNodeChange ||
							updateMode == UpdateMode.OnActiveNodeChangeOrLostFocus )
						{
							commitActiveNode = true;
						}

						break;

					case CellValueCommittedEventType.LostFocus:
						if ( updateMode == UpdateMode.OnActiveNodeChangeOrLostFocus )
						{
							commitActiveNode = true;
						}
						else if ( updateMode == UpdateMode.OnActiveCellChangeOrLostFocus )
						{
							commitActiveCell = true;
						}

						break;
				}

				if ( !commitActiveNode && !commitActiveCell )
					return true;


				UltraTreeNode node = this.ActiveNode;
				UltraTreeNodeColumn cellColumn = this.ActiveCellColumn;

				if ( null != node )
				{
					bool rowsModified = false;

					if ( commitActiveNode )
					{
						rowsModified = node.CommitCellValues();
					}
					else if ( commitActiveCell )
					{
						if ( null != cellColumn )
						{
							rowsModified = node.CommitCellValue( cellColumn );
						}
					}
					return rowsModified;
				}

				return false;
			}
			catch
			{
				return false;
			}
		}

		#endregion // OnCommitCellValue

		#region VerifyEditModeExited

        /// <summary>
        /// Checks if the current <see cref="ActiveCell"/> is in edit mode and if it is, it exits the edit mode.
        /// </summary>
		internal bool VerifyEditModeExited()
		{
            if (!this.IsCellInEditMode)
                return true;

			return ( this.ActiveNode.EndCellEdit( false ) );
		}

		#endregion // VerifyEditModeExited

		#region SetFocus
		internal bool SetFocus()
		{
			if ( this.ContainsFocus )
				return true;

			return TreeUtils.FocusControl(this);
		}
		#endregion // SetFocus

		#region CreateCellAccessibilityInstance
		/// <summary>
		/// Function that returns <see cref="T:AccessibleObject"/> for a given cell.
		/// </summary>
		protected internal virtual AccessibleObject CreateCellAccessibilityInstance(UltraTreeNodeCell cell)
		{
			UltraTreeNodeCell.CellAccessibleObject obj = new UltraTreeNodeCell.CellAccessibleObject(cell);
			return obj.AccessibleObject;
		}
		#endregion // CreateCellAccessibilityInstance
		
		#region CreateHeaderAccessibilityInstance
		protected internal virtual AccessibleObject CreateHeaderAccessibilityInstance( UltraTreeNodeColumnHeaderUIElement headerUIElement )
		{
			UltraTreeNodeColumnHeaderUIElement.HeaderAccessibleObject obj = new UltraTreeNodeColumnHeaderUIElement.HeaderAccessibleObject(headerUIElement);
			return obj.AccessibleObject;
		}
		#endregion // CreateHeaderAccessibilityInstance

		#region VerifyCanCutCopyOrPaste

        internal void VerifyCanCutCopyOrPaste( UltraTreeNode parentNode )
		{
            if ( null != parentNode )
			{
                parentNode.VerifyCanCutCopyOrPaste( );
			}
			else if ( null != this.DataSource )
			{
				throw new System.InvalidOperationException( SR.GetString("LE_Exception_54") );
			}
		}

		#endregion // VerifyCanCutCopyOrPaste

        #region CreateComponentRole

        /// <summary>
        /// Creates the <see cref="ComponentRole"/> associated with this control.
        /// </summary>
        /// <returns>An instance of <see cref="UltraTreeRole"/>.</returns>
        protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
        {
            return new UltraTreeRole(this);
        }
        #endregion //CreateComponentRole		

		#region OnApplicationStyleChanged

		internal void OnApplicationStyleChanged()
		{
			this.BumpMetricsVersion(true);
			this.DirtyBorderStyleNodeVersion();
			this.RefreshExpansionIndicators();
		}

		#endregion // OnApplicationStyleChanged

		#region SynchBackColor

		internal void SynchBackColor()
		{
			if ( this.HasAppearance && !this.initializing )
				this.BackColor = this.Appearance.BackColor;
			else
				this.BackColor = Color.Empty;
		}

		#endregion //SynchBackColor

		#region SortVersion

		/// <summary>
		/// Version number that indicates when nodes are sorted.
		/// </summary>
		internal int SortVersion
		{
			get 
			{ 
				return this.sortVersion;
			}
		}

		#endregion // SortVersion

		#region OptimizeElementRegeneration

		/// <summary>
		/// Flag that's used to adjust the element optimization performed during 
		/// element verification.
		/// </summary>
		internal bool OptimizeElementRegeneration
		{
			get 
			{
				return this.optimizeElementRegeneration;
			}

			set 
			{
				this.optimizeElementRegeneration = value;
			}
		}

		#endregion // OptimizeElementRegeneration

		#region CanSelectAcrossCollections

		internal bool CanSelectAcrossCollections
		{
			get 
			{	
                        return (this.SelectionBehavior == SelectionBehavior.ExtendedAcrossCollections ||
                                this.SelectionBehavior == SelectionBehavior.ExtendedAutoDragAcrossCollections );
		    }
		}
		#endregion // CanSelectAcrossCollections

		#region Selection Behavior Properties

		#region SelectionBehavior

		/// <summary>
		/// Returns or sets the selection behavior of the tree.
		/// </summary>
		/// <remarks>
		/// <seealso cref="IncludeCollapsedDescendantsOnRangeSelection"/>
		/// </remarks>
		[LocalizedDescription("LD_Ultratree_P_SelectionBehavior")]
		[LocalizedCategory("LC_Behavior")]
		public SelectionBehavior SelectionBehavior
		{
			get
			{
				return this.selectionBehavior;
			}

			set
			{
				if ( this.selectionBehavior != value )
				{
					if ( !Enum.IsDefined( typeof( SelectionBehavior ), value ) )
						throw new InvalidEnumArgumentException("SelectionBehavior", (int)value, typeof(SelectionBehavior) );

					this.selectionBehavior = value;

					// If off, clear selection
					//
                    if ( this.selectionBehavior == Infragistics.Win.UltraWinTree.SelectionBehavior.None )
					{
						this.SelectedNodes.Clear();
					}
					
					this.NotifyPropChange( PropertyIds.SelectionBehavior );
				}
			}
		}

		/// <summary>
		/// Indicates whether the SelectionBehavior property needs to be persisted.
		/// </summary>
		/// <returns>true if property value needs to be persisted</returns>
		protected bool ShouldSerializeSelectionBehavior() 
		{
			return ( this.selectionBehavior != SelectionBehavior.UseOverride );
		}

		/// <summary>
		/// Resets the SelectionBehavior to its default value.
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetSelectionBehavior() 
		{
			this.SelectionBehavior = SelectionBehavior.UseOverride;
		}

		#endregion // SelectionBehavior

		#region IncludeCollapsedDescendantsOnRangeSelection

		/// <summary>
		/// Indicates whether descendant nodes of collapsed nodes are selected when the selection is made using
        /// Ctrl+A or Shift+up/down arrow keys etc...
		/// </summary>
		/// <remarks>
		/// <p class="body">When range selection selects collapsed nodes (for example: when selection is made 
		/// with Ctrl+A) then this property indicates whether descendant nodes of said collapsed nodes are also selected.</p>
		/// <seealso cref="SelectionBehavior"/>
		/// </remarks>
		[LocalizedDescription("LD_Ultratree_P_IncludeCollapsedDescendantsOnRangeSelection")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean IncludeCollapsedDescendantsOnRangeSelection
		{
			get
			{
				return this.includeCollapsedDescendantsOnRangeSelection;
			}
			set
			{
				if ( this.includeCollapsedDescendantsOnRangeSelection != value )
				{
					if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new InvalidEnumArgumentException( "IncludeCollapsedDescendantsOnRangeSelection", (int)value, typeof( DefaultableBoolean ) );

					this.includeCollapsedDescendantsOnRangeSelection = value;
					this.NotifyPropChange( PropertyIds.IncludeCollapsedDescendantsOnRangeSelection );
				}
			}
		}

		/// <summary>
		/// Indicates whether the IncludeCollapsedDescendantsOnRangeSelection property needs to be persisted.
		/// </summary>
		/// <returns>true if property value needs to be persisted</returns>
		protected bool ShouldSerializeIncludeCollapsedDescendantsOnRangeSelection() 
		{
			return ( this.includeCollapsedDescendantsOnRangeSelection != DefaultableBoolean.Default );
		}

		/// <summary>
		/// Resets the IncludeCollapsedDescendantsOnRangeSelection to its default value.
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetIncludeCollapsedDescendantsOnRangeSelection() 
		{
			this.IncludeCollapsedDescendantsOnRangeSelection = DefaultableBoolean.Default;
		}

		#endregion // IncludeCollapsedDescendantsOnRangeSelection

		#endregion // Selection Behavior Properties

        #region CanBeSelectedVersion

        internal int CanBeSelectedVersion
        {
            get { return this.canBeSelectedVersion; }
        }

        private void BumpCanBeSelectedVersion()
        {
            this.canBeSelectedVersion++;
            if (this.canBeSelectedVersion == 0)
            {
                this.canBeSelectedVersion = int.MinValue;
            }
        }

        private void DirtyCanBeSelectedVersion(PropChangeInfo propChangeInfo)
        {
            if (null != propChangeInfo && propChangeInfo.PropId is PropertyIds)
            {
                bool dirty = false;
                switch ((PropertyIds)propChangeInfo.PropId)
                {
                    case PropertyIds.Enabled:
                        if (propChangeInfo.Source is UltraTreeNode) dirty = true;
                        break;

                    case PropertyIds.SelectType:
                    case PropertyIds.SelectionBehavior:
                        dirty = true;
                        break;
                }

                if (dirty)
                {
                    this.BumpCanBeSelectedVersion();
                }
            }
        }

        #endregion // CanBeSelectedVersion

        #region BuildExpansionIndicatorUIElementList

        // Builds a list of the expansion indicator elements of the
        // currently visible nodes so the animation can update them quickly
        //
        private void BuildExpansionIndicatorUIElementList()
        {
            this.expansionIndicatorUIElementList = new List<ExpansionIndicatorUIElement>( this.VisibleNodesArray.Count );

            foreach ( UltraTreeNode visibleNode in this.VisibleNodesArray )
			{
                if ( null != visibleNode.UIElement )
                {
                    ExpansionIndicatorUIElement expansionUIElement = 
						visibleNode.UIElement.GetDescendant( typeof( ExpansionIndicatorUIElement ) ) 
						as ExpansionIndicatorUIElement;

                    if ( null != expansionUIElement &&
                         this.expansionIndicatorUIElementList.Contains( expansionUIElement ) == false )
                         this.expansionIndicatorUIElementList.Add( expansionUIElement );


                }
			}
		}

        #endregion // BuildExpansionIndicatorUIElementList

		#region ClearBitmapCache

		/// <summary>
		/// Clears the cached bitmap for the control.
		/// </summary>
		private void ClearBitmapCache()
		{
			for ( int i = 0; i < cachedBitmaps.Length; i++ )
			{
				if ( null != this.cachedBitmaps[ i ] )
				{
					this.cachedBitmaps[ i ].Dispose();
					this.cachedBitmaps[ i ] = null;
				}
				
				if ( null != this.cachedBitmapStreams[ i ] )
				{
					this.cachedBitmapStreams[ i ].Close();
					this.cachedBitmapStreams[ i ] = null;
				}
			}
		}

		#endregion //ClearBitmapCache

		#region GetCachedBitmap

		/// <summary>
		/// Helper method for returning cached bitmaps.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		private Image GetCachedBitmap(CachedBitmapIndex index)
		{
			if ( null == this.cachedBitmaps[(int)index] )
			{
				string resourceName;
				switch ( index )
				{
					case CachedBitmapIndex.WindowsVistaExpansionIndicatorCollapsed:
						resourceName = "Images.WindowsVistaExpansionIndicatorCollapsed.png";
						break;
					case CachedBitmapIndex.WindowsVistaExpansionIndicatorCollapsedHotTracked:
						resourceName = "Images.WindowsVistaExpansionIndicatorCollapsedHotTracked.png";
						break;
					case CachedBitmapIndex.WindowsVistaExpansionIndicatorExpanded:
						resourceName = "Images.WindowsVistaExpansionIndicatorExpanded.png";
						break;
					case CachedBitmapIndex.WindowsVistaExpansionIndicatorExpandedHotTracked:
						resourceName = "Images.WindowsVistaExpansionIndicatorExpandedHotTracked.png";
						break;
					default:
						return null;
				}

				Type type = typeof( UltraTree );
				this.cachedBitmapStreams[(int)index] = type.Module.Assembly.GetManifestResourceStream( type, resourceName );
				System.IO.Stream strm = this.cachedBitmapStreams[(int)index];
				if( null != strm )
					this.cachedBitmaps[(int)index] = Image.FromStream(strm);
			}

			return this.cachedBitmaps[(int)index];

		}
		#endregion //GetCachedBitmap															 

		#region InvalidateExpansionIndicators

		// Invalidates all the expansion indicators
		//
		private void InvalidateExpansionIndicators()
		{
			if ( null == this.expansionIndicatorUIElementList )
				return;
		    
			foreach ( ExpansionIndicatorUIElement expansionUIElement in this.expansionIndicatorUIElementList )
				expansionUIElement.Invalidate();
		}

		#endregion // InvalidateExpansionIndicators

		#region RefreshExpansionIndicators

		private void RefreshExpansionIndicators()
		{
			switch ( this.HideExpansionIndicatorsResolved )
			{
				case HideExpansionIndicators.Never:
					this.expansionIndicatorAlphaTarget = 255;
					break;
				
				case HideExpansionIndicators.OnLostFocus:
					this.expansionIndicatorAlphaTarget = this.Focused ? (short)255 : (short)0;
					break;
				
				case HideExpansionIndicators.OnMouseLeave:
					this.expansionIndicatorAlphaTarget = this.IsMouseOverControl ? (short)255 : (short)0;
					break;
				
				case HideExpansionIndicators.OnLostFocusAndNotMouseOver:
					this.expansionIndicatorAlphaTarget = ( this.Focused || this.IsMouseOverControl )
						? (short)255 : (short)0;
					break;

				case HideExpansionIndicators.Default:
				default:
					this.expansionIndicatorAlphaTarget = 255;
					break;
			}

			this.StartExpansionIndicatorAlphaAnimationTimer();

			this.Invalidate();
		}

		#endregion // RefreshExpansionIndicators

		#region StartExpansionIndicatorAlphaAnimationTimer

		private void StartExpansionIndicatorAlphaAnimationTimer()
		{
			// stop any running timer
			this.StopExpansionIndicatorAlphaAnimationTimer();

			// don't start the timer if the target alpha has already been reached
			if ( this.expansionIndicatorAlpha == this.expansionIndicatorAlphaTarget )
				return;

			// build a list of expansion indicator elements that match up with
			// the visible nodes
			//
			this.BuildExpansionIndicatorUIElementList();

			this.ExpansionIndicatorAnimationTimer.Start();
		}

		#endregion // StartExpansionIndicatorAlphaAnimationTimer

		#region StopExpansionIndicatorAlphaAnimationTimer

		private void StopExpansionIndicatorAlphaAnimationTimer()
		{
			// stop any running timer
			if ( null != this.expansionIndicatorAnimationTimer )
				this.expansionIndicatorAnimationTimer.Stop();

			// clean up the expansion indicators list
			if ( null != this.expansionIndicatorUIElementList )
				this.expansionIndicatorUIElementList = null;
		}

		#endregion // StopExpansionIndicatorAlphaAnimationTimer

        #region StartHorizontalScrollAnimationTimer

        internal void StartHorizontalScrollAnimationTimer(int horizontalScrollPositionTarget)
        {
            if ( horizontalScrollPositionTarget < this.ScrollbarControl.HorizontalScroll.Minimum )
                horizontalScrollPositionTarget = this.ScrollbarControl.HorizontalScroll.Minimum;

            if ( horizontalScrollPositionTarget > this.ScrollbarControl.HorizontalScroll.Maximum )
                horizontalScrollPositionTarget = this.ScrollbarControl.HorizontalScroll.Maximum;

            if ( this.horizontalScrollPositionTarget == horizontalScrollPositionTarget )
                return;

            this.horizontalScrollPositionTarget = horizontalScrollPositionTarget;

            if ( this.ScrollbarControl.HScrollPosition == this.horizontalScrollPositionTarget )
                this.horizontalScrollPositionTarget = int.MinValue;

            if ( this.horizontalScrollPositionTarget == int.MinValue )
                return;

            this.HorizontalScrollAnimationTimer.Start();
        }

        private void StopHorizontalScrollAnimationTimer()
        {
            if ( null != this.horizontalScrollAnimationTimer )
            {
                this.horizontalScrollAnimationTimer.Stop();

                this.horizontalScrollPositionTarget = int.MinValue;
            }
        }

        #endregion // StartHorizontalScrollAnimationTimer

		#region MouseTimer (StartMouseTimer/StopMouseTimer)

        internal void StartMouseTimer( UltraTreeNode node )
		{
			if ( null != this.timerNode )
			{
                UltraTreeNode timerNodeInstance = this.timerNode.Target as UltraTreeNode;
                if ( null != timerNodeInstance )
                    timerNodeInstance.StopMouseTimer();
			}
			
            this.timerNode = new WeakReference( node );

			Timer timer = this.MouseDownTimer;

			timer.Tick += new System.EventHandler( node.Mouseup_Timer );
			timer.Interval = 400; // 0.4 s.
			timer.Start();
		}

        internal void StopMouseTimer( UltraTreeNode node )
        {
            if ( null != this.timerNode && null != node && node == this.timerNode.Target )
            {
                this.timerNode = null;

                Timer timer = this.MouseDownTimer;

                timer.Stop();
                timer.Tick -= new System.EventHandler( node.Mouseup_Timer );
            }
        }

		#endregion // MouseTimer (StartMouseTimer/StopMouseTimer)
		
		#region AutoScrollHorizontal

		/// <summary>
		/// Specifies whether to auto show or hide the horizontal scrollbar of the tree.
		/// </summary>
		[LocalizedDescription("LD_UltraTree_P_AutoScrollHorizontal")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean AutoScrollHorizontal
		{
			get
			{
				return this.autoScrollHorizontal;
			}

			set
			{
				if ( this.autoScrollHorizontal != value )
				{
					if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new InvalidEnumArgumentException( "AutoScrollHorizontal", (int)value, typeof( DefaultableBoolean ) );

					this.autoScrollHorizontal = value;
					this.NotifyPropChange( PropertyIds.AutoScrollHorizontal );
				}
			}
		}

		#endregion // AutoScrollHorizontal

		#endregion // Internal CLR2 Properties/Methods
    }
}
