using System;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Configuration;
using Infragistics.Shared;
using Infragistics.Win;
namespace Infragistics.Win.UltraWinTree
{
    public partial class UltraTree : UltraControlBase,
        IUltraLicensedComponent,
        Infragistics.Win.ISelectionManager,
        System.ComponentModel.ISupportInitialize,
        IScrollableControl,
        ISilentTextBoxOwner,
        Infragistics.Win.IImageListProvider,
        Infragistics.Win.UltraWinTree.Design.ITreeDesignInfo,
        System.Configuration.IPersistComponentSettings,
        IValidatorClient, 
        Infragistics.Win.Touch.IGestureConsumer
    {

        #region Events

        /// <summary>
        /// Occurs when the nodes collection of a node is initially populated from the data source.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// When a node is expanded for the first time, and its <see cref="UltraTreeNode.HasNodes"/> flag is true, this event occurs to allow the application to populate the node's Nodes (<see cref="UltraTreeNode.Nodes"/>) collection from the data source.
        /// </p>
        /// </remarks>
        /// <value>EVENTID: EventsOptimized[EVENT_BEFORENODESCOLLECTIONPOPULATED]</value>
        [LocalizedDescription("LD_UltraTree_E_BeforeDataNodesCollectionPopulated")]
        [LocalizedCategory("LC_Behavior")]
        public event BeforeDataNodesCollectionPopulatedEventHandler BeforeDataNodesCollectionPopulated
        {
            add
            {
                EventsOptimized.AddHandler(EVENT_BEFORENODESCOLLECTIONPOPULATED, value);
            }

            remove
            {
                EventsOptimized.RemoveHandler(EVENT_BEFORENODESCOLLECTIONPOPULATED, value);
            }
        }

        /// <summary>
        /// Occurs when the nodes collection of a node has been initially populated from the data source.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// When a node is expanded for the first time, and its <see cref="UltraTreeNode.HasNodes"/> flag is true until after the new child nodes have been created and added to the node's <see cref="UltraTreeNode.Nodes"/> collection, this event occurs to so the application may perform any final operations on the nodes.
        /// </p>
        /// </remarks>
        /// <see cref="BeforeDataNodesCollectionPopulated"/>
        /// <value>EVENTID: EventsOptimized[EVENT_AFTERNODESCOLLECTIONPOPULATED]</value>
        [LocalizedDescription("LD_UltraTree_E_AfterDataNodesCollectionPopulated")]
        [LocalizedCategory("LC_Behavior")]
        public event AfterDataNodesCollectionPopulatedEventHandler AfterDataNodesCollectionPopulated
        {
            add
            {
                EventsOptimized.AddHandler(EVENT_AFTERNODESCOLLECTIONPOPULATED, value);
            }

            remove
            {
                EventsOptimized.RemoveHandler(EVENT_AFTERNODESCOLLECTIONPOPULATED, value);
            }
        }


        /// <summary>
        /// Occurs after the column set for a node is generated.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// Handling this event allows applications to specify the columns to display as cells on the nodes of an <see cref="UltraTree"/>. 
        /// </p>
        /// </remarks>
        /// <see cref="UltraTreeNode.Columns"/>
        /// <value>EVENTID: EventsOptimized[EVENT_COLUMNSETGENERATED]</value>
        [LocalizedDescription("LD_UltraTree_E_ColumnSetGenerated")]
        [LocalizedCategory("LC_Behavior")]
        public event ColumnSetGeneratedEventHandler ColumnSetGenerated
        {
            add
            {
                EventsOptimized.AddHandler(EVENT_COLUMNSETGENERATED, value);
            }

            remove
            {
                EventsOptimized.RemoveHandler(EVENT_COLUMNSETGENERATED, value);
            }
        }

        /// <summary>
        /// Occurs before columns are relocated within the tree.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// This event occurs before an operation causes one or more columns to be moved within the tree.
        /// </p>
        /// </remarks>
        /// <see cref="UltraTreeNode.Columns"/>
        /// <value>EVENTID: EventsOptimized[EVENT_BEFORECOLUMNMOVED]</value>
        [LocalizedDescription("LD_UltraTree_E_BeforeColumnMoved")]
        [LocalizedCategory("LC_Behavior")]
        public event BeforeColumnMovedEventHandler BeforeColumnMoved
        {
            add
            {
                EventsOptimized.AddHandler(EVENT_BEFORECOLUMNMOVED, value);
            }

            remove
            {
                EventsOptimized.RemoveHandler(EVENT_BEFORECOLUMNMOVED, value);
            }
        }

        /// <summary>
        /// Occurs after columns are relocated within the tree.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// This event occurs after an operation causes one or more columns to be moved within the tree.
        /// </p>
        /// </remarks>
        /// <see cref="UltraTreeNode.Columns"/>
        /// <value>EVENTID: EventsOptimized[EVENT_AFTERCOLUMNMOVED]</value>
        [LocalizedDescription("LD_UltraTree_E_AfterColumnMoved")]
        [LocalizedCategory("LC_Behavior")]
        public event AfterColumnMovedEventHandler AfterColumnMoved
        {
            add
            {
                EventsOptimized.AddHandler(EVENT_AFTERCOLUMNMOVED, value);
            }

            remove
            {
                EventsOptimized.RemoveHandler(EVENT_AFTERCOLUMNMOVED, value);
            }
        }

        /// <summary>
        /// Occurs before the span of an item in a node layout style is resized at run-time.
        /// </summary>
        /// <value>EVENTID: EventsOptimized[EVENT_BEFORENODELAYOUTITEMSPANRESIZE]</value>
        [LocalizedDescription("LD_UltraTree_E_BeforeNodeLayoutItemSpanResize")]
        [LocalizedCategory("LC_Behavior")]
        public event BeforeNodeLayoutItemSpanResizeEventHandler BeforeNodeLayoutItemSpanResize
        {
            add
            {
                EventsOptimized.AddHandler(EVENT_BEFORENODELAYOUTITEMSPANRESIZE, value);
            }

            remove
            {
                EventsOptimized.RemoveHandler(EVENT_BEFORENODELAYOUTITEMSPANRESIZE, value);
            }
        }

        /// <summary>
        /// Occurs after the span of an item in a node layout style is resized at run-time.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// This event occurs after the <see cref="BeforeNodeLayoutItemSpanResize"/> event.
        /// </p>
        /// </remarks>
        /// <value>EVENTID: EventsOptimized[EVENT_AFTERNODELAYOUTITEMSPANRESIZE]</value>
        [LocalizedDescription("LD_UltraTree_E_AfterNodeLayoutItemSpanResize")]
        [LocalizedCategory("LC_Behavior")]
        public event AfterNodeLayoutItemSpanResizeEventHandler AfterNodeLayoutItemSpanResize
        {
            add
            {
                EventsOptimized.AddHandler(EVENT_AFTERNODELAYOUTITEMSPANRESIZE, value);
            }

            remove
            {
                EventsOptimized.RemoveHandler(EVENT_AFTERNODELAYOUTITEMSPANRESIZE, value);
            }
        }

        /// <summary>
        /// Occurs before a cell is activated.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// Activation the process in which the UI designates a cell as the focus of the user's attension through some means. This may include the target cell being highlighted, the content flashing, or the cell becoming editable.
        /// </p>
        /// <p class="note">
        /// <b>NOTE:</b> So that a tree is able to have cells, the <see cref="Nodes"/> must be programmaticlaly or through the data source defined to have columns. Please see topic in the help for <see cref="UltraTreeNode.Columns"/> propery for more information.
        /// </p>
        /// </remarks>
        /// <seealso cref="UltraTreeNode.Columns"/>
        /// <value>EVENTID: EventsOptimized[EVENT_BEFORECELLACTIVATE]</value>
        [LocalizedDescription("LD_UltraTree_E_BeforeCellActivate")]
        [LocalizedCategory("LC_Behavior")]
        public event BeforeCellActivateEventHandler BeforeCellActivate
        {
            add
            {
                EventsOptimized.AddHandler(EVENT_BEFORECELLACTIVATE, value);
            }

            remove
            {
                EventsOptimized.RemoveHandler(EVENT_BEFORECELLACTIVATE, value);
            }
        }

        /// <summary>
        /// Occurs before a cell is deactivated.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// Deactivation is the process by which, through some means, the UI designation a cell as the focus of the user's attension is removed. This may include removing any highlighting applied to the target cell, the setting the content of the cell to its natural state, or the fact that the cell is no longer editable.
        /// </p>
        /// <p class="note">
        /// <b>NOTE:</b> So that a tree is able to have cells, the <see cref="Nodes"/> must be programmaticlaly or through the data source defined to have columns. Please see topic in the help for <see cref="UltraTreeNode.Columns"/> propery for more information.
        /// </p>
        /// </remarks>
        /// <seealso cref="UltraTreeNode.Columns"/>
        /// <value>EVENTID: EventsOptimized[EVENT_BEFORECELLDEACTIVATE]</value>
        [LocalizedDescription("LD_UltraTree_E_BeforeCellDeactivate")]
        [LocalizedCategory("LC_Behavior")]
        public event BeforeCellDeactivateEventHandler BeforeCellDeactivate
        {
            add
            {
                EventsOptimized.AddHandler(EVENT_BEFORECELLDEACTIVATE, value);
            }

            remove
            {
                EventsOptimized.RemoveHandler(EVENT_BEFORECELLDEACTIVATE, value);
            }
        }

        /// <summary>
        /// Occurs after a cell is activated.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// Activation the process in which the UI designates a cell as the focus of the user's attension through some means. This may include the target cell being highlighted, the content flashing, or the cell becoming editable.
        /// </p>
        /// <p class="note">
        /// <b>NOTE:</b> So that a tree is able to have cells, the <see cref="Nodes"/> must be programmaticlaly or through the data source defined to have columns. Please see topic in the help for <see cref="UltraTreeNode.Columns"/> propery for more information.
        /// </p>
        /// </remarks>
        /// <seealso cref="UltraTreeNode.Columns"/>
        /// <value>EVENTID: EventsOptimized[EVENT_AFTERCELLACTIVATE]</value>
        [LocalizedDescription("LD_UltraTree_E_AfterCellActivate")]
        [LocalizedCategory("LC_Behavior")]
        public event EventHandler AfterCellActivate
        {
            add
            {
                EventsOptimized.AddHandler(EVENT_AFTERCELLACTIVATE, value);
            }

            remove
            {
                EventsOptimized.RemoveHandler(EVENT_AFTERCELLACTIVATE, value);
            }
        }

        /// <summary>
        /// Occurs before a cell enters edit mode.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// This event occurs before UI element representing the Cell of the Ultra Tree is placed into edit mode to allow the user to enter or modify the data for the node and/or column. Applications may use the event to cancel the operation to prevent the UI for the cell from allowing the user to enter edit mode to modify data.</p>
        /// </remarks>
        /// <value>EVENTID: EventsOptimized[EVENT_BEFORECELLENTEREDITMODE]</value>
        [LocalizedDescription("LD_E_UltraTree_BeforeCellEnterEditMode")]
        [LocalizedCategory("LC_Behavior")]
        public event BeforeCellEnterEditModeEventHandler BeforeCellEnterEditMode
        {
            add
            {
                EventsOptimized.AddHandler(EVENT_BEFORECELLENTEREDITMODE, value);
            }

            remove
            {
                EventsOptimized.RemoveHandler(EVENT_BEFORECELLENTEREDITMODE, value);
            }
        }

        /// <summary>
        /// Occurs after a cell enters edit mode.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// This event occurs after UI element representing the Cell of the Ultra Tree has been placed into edit mode to allow the user to enter or modify the data for the node and/or column. <see cref="BeforeCellEnterEditMode"/></p>
        /// </remarks>
        /// <value>EVENTID: EventsOptimized[EVENT_AFTERCELLENTEREDITMODE]</value>
        [LocalizedDescription("LD_E_UltraTree_AfterCellEnterEditMode")]
        [LocalizedCategory("LC_Behavior")]
        public event AfterCellEnterEditModeEventHandler AfterCellEnterEditMode
        {
            add
            {
                EventsOptimized.AddHandler(EVENT_AFTERCELLENTEREDITMODE, value);
            }

            remove
            {
                EventsOptimized.RemoveHandler(EVENT_AFTERCELLENTEREDITMODE, value);
            }
        }

        /// <summary>
        /// Occurs before a cell exits edit mode.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// This event occurs before UI element representing the Cell of the Ultra Tree is placed out of edit mode. <see cref="AfterCellExitEditMode"/></p>
        /// </remarks>
        /// <seealso cref="BeforeCellEnterEditMode"/>
        /// <seealso cref="AfterCellEnterEditMode"/>
        /// <seealso cref="AfterCellExitEditMode"/>
        /// <value>EVENTID: EventsOptimized[EVENT_BEFORECELLEXITEDITMODE]</value>
        [LocalizedDescription("LD_E_UltraTree_BeforeCellExitEditMode")]
        [LocalizedCategory("LC_Behavior")]
        public event BeforeCellExitEditModeEventHandler BeforeCellExitEditMode
        {
            add
            {
                EventsOptimized.AddHandler(EVENT_BEFORECELLEXITEDITMODE, value);
            }

            remove
            {
                EventsOptimized.RemoveHandler(EVENT_BEFORECELLEXITEDITMODE, value);
            }
        }

        /// <summary>
        /// Occurs after a cell is taken out of edit mode.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// This event occurs after UI element representing the Cell of the Ultra Tree has been taken out of edit mode to prevent the user from entering or modifying the data for the node and/or column. <see cref="BeforeCellExitEditMode"/></p>
        /// <seealso cref="BeforeCellEnterEditMode"/>
        /// <seealso cref="AfterCellEnterEditMode"/>
        /// <seealso cref="BeforeCellExitEditMode"/>
        /// </remarks>
        /// <value>EVENTID: EventsOptimized[EVENT_AFTERCELLEXITEDITMODE]</value>
        [LocalizedDescription("LD_E_UltraTree_AfterCellExitEditMode")]
        [LocalizedCategory("LC_Behavior")]
        public event AfterCellExitEditModeEventHandler AfterCellExitEditMode
        {
            add
            {
                EventsOptimized.AddHandler(EVENT_AFTERCELLEXITEDITMODE, value);
            }

            remove
            {
                EventsOptimized.RemoveHandler(EVENT_AFTERCELLEXITEDITMODE, value);
            }
        }

        /// <summary>
        /// Occurs after the value of a cell has changed.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// This event occurs after the value of the cell has changed such as after the user has modified the data of the cell.
        /// </p>
        /// </remarks>
        /// <seealso cref="DataError"/>
        /// <value>EVENTID: EventsOptimized[EVENT_CELLVALUECHANGED]</value>
        [LocalizedDescription("LD_E_UltraTree_CellValueChanged")]
        [LocalizedCategory("LC_Data")]
        public event CellValueChangedEventHandler CellValueChanged
        {
            add
            {
                EventsOptimized.AddHandler(EVENT_CELLVALUECHANGED, value);
            }

            remove
            {
                EventsOptimized.RemoveHandler(EVENT_CELLVALUECHANGED, value);
            }
        }

        /// <summary>
        /// Occurs when an error happens while referencing or manipulating data.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// This event occurs when an error happens while working with a control's data object. Applications can handle this event to gain control and to display custom prompts.
        /// </p>
        /// </remarks>
        /// <seealso cref="CellValueChanged"/>
        /// <value>EVENTID: EventsOptimized[EVENT_DATAERROR]</value>
        [LocalizedDescription("LD_E_UltraTree_DataError")]
        [LocalizedCategory("LC_Data")]
        public event DataErrorEventHandler DataError
        {
            add
            {
                EventsOptimized.AddHandler(EVENT_DATAERROR, value);
            }

            remove
            {
                EventsOptimized.RemoveHandler(EVENT_DATAERROR, value);
            }
        }

        /// <summary>
        /// Occurs when the value of the cell fails due to a cell validation error.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// This event occurs when the value of the cell fails to validate due to a validation error. For example, this event would occur if the user attempted to move focus to another cell on the same tree without correcting an invalid value in the current cell.
        /// </p>
        /// </remarks>
        /// <value>EVENTID: EventsOptimized[EVENT_CELLVALIDATIONERROR]</value>
        [LocalizedDescription("LD_E_UltraTree_CellValidationError")]
        [LocalizedCategory("LC_Data")]
        public event CellValidationErrorEventHandler CellValidationError
        {
            add
            {
                EventsOptimized.AddHandler(EVENT_CELLVALIDATIONERROR, value);
            }

            remove
            {
                EventsOptimized.RemoveHandler(EVENT_CELLVALIDATIONERROR, value);
            }
        }

        /// <summary>
        /// Occurs prior to committing changes to a node
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// This event occurs before the application commits the changes to a node. This event occurs when the <see cref="UltraTreeNode.Update"/> method is invoked to explicitly commit changes to a node, or when the code implicitly invokes a commit operation such as when an operation causes the selection to move from the node.
        /// </p></remarks>
        /// <seealso cref="UltraTreeNode.Update"/>
        /// <value>EVENTID: EventsOptimized[EVENT_BEFORENODEUPDATE]</value>
        [LocalizedDescription("LD_E_UltraTree_BeforeNodeUpdate")]
        [LocalizedCategory("LC_Data")]
        public event BeforeNodeUpdateEventHandler BeforeNodeUpdate
        {
            add
            {
                EventsOptimized.AddHandler(EVENT_BEFORENODEUPDATE, value);
            }

            remove
            {
                EventsOptimized.RemoveHandler(EVENT_BEFORENODEUPDATE, value);
            }
        }

        /// <summary>
        /// Occurs after changes to a node are committed
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// This event occurs after the application commits the changes to a node. This event occurs when the <see cref="UltraTreeNode.Update"/> method is invoked to explicitly commit changes to a node, or when the code implicitly invokes a commit operation such as when an operation causes the selection to change from the node.
        /// </p></remarks>
        /// <seealso cref="UltraTreeNode.Update"/>
        /// <value>EVENTID: EventsOptimized[EVENT_AFTERNODEUPDATE]</value>
        [LocalizedDescription("LD_E_UltraTree_AfterNodeUpdate")]
        [LocalizedCategory("LC_Data")]
        public event AfterNodeUpdateEventHandler AfterNodeUpdate
        {
            add
            {
                EventsOptimized.AddHandler(EVENT_AFTERNODEUPDATE, value);
            }

            remove
            {
                EventsOptimized.RemoveHandler(EVENT_AFTERNODEUPDATE, value);
            }
        }

        /// <summary>
        /// Occurs prior to canceling edits to a node.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// This event occurs before the application edits made to a node are canceled. This event occurs prior to the <see cref="UltraTreeNode.CancelUpdate"/> method is actually invoked.
        /// </p>
        /// </remarks>
        /// <seealso cref="UltraTreeNode.Update"/>
        /// <value>EVENTID: EventsOptimized[EVENT_BEFORENODECANCELUPDATE]</value>
        [LocalizedDescription("LD_E_UltraTree_BeforeNodeUpdate")]
        [LocalizedCategory("LC_Data")]
        public event BeforeNodeCancelUpdateEventHandler BeforeNodeCancelUpdate
        {
            add
            {
                EventsOptimized.AddHandler(EVENT_BEFORENODECANCELUPDATE, value);
            }

            remove
            {
                EventsOptimized.RemoveHandler(EVENT_BEFORENODECANCELUPDATE, value);
            }
        }

        /// <summary>
        /// Occurs after edits to a node are canceled.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// This event occurs after the application edits made to a node are canceled. This event occurs after the <see cref="UltraTreeNode.CancelUpdate"/> method is actually invoked.
        /// </p>
        /// </remarks>
        /// <seealso cref="UltraTreeNode.CancelUpdate"/>
        /// <value>EVENTID: EventsOptimized[EVENT_AFTERNODECANCELUPDATE]</value>
        [LocalizedDescription("LD_E_UltraTree_AfterNodeCancelUpdate")]
        [LocalizedCategory("LC_Data")]
        public event AfterNodeCancelUpdateEventHandler AfterNodeCancelUpdate
        {
            add
            {
                EventsOptimized.AddHandler(EVENT_AFTERNODECANCELUPDATE, value);
            }

            remove
            {
                EventsOptimized.RemoveHandler(EVENT_AFTERNODECANCELUPDATE, value);
            }
        }

        /// <summary>
        /// Occurs after check synchronization has completed.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// Occurs after check synchronization for the control has completed and the nodes have been checked or unchecked as needed to maintain synchronization of node and column level checking states.
        /// </p>
        /// </remarks>
        /// <value>EVENTID: EventsOptimized[EVENT_AFTERCHECKSYNCHRONIZATIONCOMPLETE]</value>
        [LocalizedDescription("LD_UltraTree_E_AfterCheckSynchronizationComplete")]
        public event EventHandler<AfterCheckSynchronizationCompleteEventArgs> AfterCheckSynchronizationComplete
        {
            add
            {
                EventsOptimized.AddHandler(EVENT_AFTERCHECKSYNCHRONIZATIONCOMPLETE, value);
            }

            remove
            {
                EventsOptimized.RemoveHandler(EVENT_AFTERCHECKSYNCHRONIZATIONCOMPLETE, value);
            }
        }

        /// <summary>
        /// Raises the AfterActivate event.
        /// </summary>
        /// <param name="e">A NodeEventArgs that contains the event data.</param>
        protected virtual void OnAfterActivate(NodeEventArgs e)
        {
            AfterNodeChangedEventHandler eventDelegate = (AfterNodeChangedEventHandler)this.EventsOptimized[EVENT_AFTERACTIVATE];
            if (eventDelegate != null)
                eventDelegate(this, e);
        }


        /// <summary>
        /// Raises the AfterCheck event.
        /// </summary>
        /// <param name="e">A NodeEventArgs that contains the event data.</param>
        protected virtual void OnAfterCheck(NodeEventArgs e)
        {
            AfterNodeChangedEventHandler eventDelegate = (AfterNodeChangedEventHandler)this.EventsOptimized[EVENT_AFTERCHECK];
            if (eventDelegate != null)
                eventDelegate(this, e);
        }

        
        /// <summary>
        /// Raises the AfterCollapse event.
        /// </summary>
        /// <param name="e">A NodeEventArgs that contains the event data.</param>
        protected virtual void OnAfterCollapse(NodeEventArgs e)
        {
            AfterNodeChangedEventHandler eventDelegate = (AfterNodeChangedEventHandler)this.EventsOptimized[EVENT_AFTERCOLLAPSE];
            if (eventDelegate != null)
                eventDelegate(this, e);
        }


        /// <summary>
        /// Raises the AfterCopy event.
        /// </summary>
        /// <param name="e">A WinTree.AfterCopyEventArgs that contains the event data.</param>
        protected virtual void OnAfterCopy(AfterCopyEventArgs e)
        {
            AfterCopyEventHandler eventDelegate = (AfterCopyEventHandler)this.EventsOptimized[EVENT_AFTERCOPY];
            if (eventDelegate != null)
                eventDelegate(this, e);
        }


        /// <summary>
        /// Raises the AfterCut event.
        /// </summary>
        /// <param name="e">A WinTree.AfterCutEventArgs that contains the event data.</param>
        protected virtual void OnAfterCut(AfterCutEventArgs e)
        {
            AfterCutEventHandler eventDelegate = (AfterCutEventHandler)this.EventsOptimized[EVENT_AFTERCUT];
            if (eventDelegate != null)
                eventDelegate(this, e);
        }


        /// <summary>
        /// Raises the AfterDelete event.
        /// </summary>
        /// <param name="e">A EventArgs that contains the event data.</param>
        protected virtual void OnAfterDelete(EventArgs e)
        {
            ChangedEventHandler eventDelegate = (ChangedEventHandler)this.EventsOptimized[EVENT_AFTERDELETE];
            if (eventDelegate != null)
                eventDelegate(this, e);
        }


        /// <summary>
        /// Raises the AfterExpand event.
        /// </summary>
        /// <param name="e">A NodeEventArgs that contains the event data.</param>
        protected virtual void OnAfterExpand(NodeEventArgs e)
        {
            AfterNodeChangedEventHandler eventDelegate = (AfterNodeChangedEventHandler)this.EventsOptimized[EVENT_AFTEREXPAND];
            if (eventDelegate != null)
                eventDelegate(this, e);
        }


        /// <summary>
        /// Raises the AfterLabelEdit event.
        /// </summary>
        /// <param name="e">A NodeEventArgs that contains the event data.</param>
        protected virtual void OnAfterLabelEdit(NodeEventArgs e)
        {
            AfterNodeChangedEventHandler eventDelegate = (AfterNodeChangedEventHandler)this.EventsOptimized[EVENT_AFTERLABELEDIT];
            if (eventDelegate != null)
                eventDelegate(this, e);
        }


        /// <summary>
        /// Raises the AfterPaste event.
        /// </summary>
        /// <param name="e">A WinTree.AfterPasteEventArgs that contains the event data.</param>
        protected virtual void OnAfterPaste(AfterPasteEventArgs e)
        {
            AfterPasteEventHandler eventDelegate = (AfterPasteEventHandler)this.EventsOptimized[EVENT_AFTERPASTE];
            if (eventDelegate != null)
                eventDelegate(this, e);
        }


        /// <summary>
        /// Raises the AfterSelect event.
        /// </summary>
        /// <param name="e">A WinTree.SelectEventArgs that contains the event data.</param>
        protected virtual void OnAfterSelect(SelectEventArgs e)
        {
            AfterNodeSelectEventHandler eventDelegate = (AfterNodeSelectEventHandler)this.EventsOptimized[EVENT_AFTERSELECT];

            if (null != eventDelegate)
                eventDelegate(this, e);

            if (0 == e.NewSelections.Count)
                return;

            bool dirty = false;

            foreach (UltraTreeNode node in e.NewSelections)
            {
                if (node.HasSelectedNodeAppearance)
                {
                    dirty = true;
                    node.RecalcSize = true;
                }
            }

            if (dirty && null != this.UIElement)
                this.UIElement.DirtyChildElements();
        }

        /// <summary>
        /// Raises the BeforeActivate event.
        /// </summary>
        /// <param name="e">A WinTree.CancelableNodeEventArgs that contains the event data.</param>
        protected virtual void OnBeforeActivate(CancelableNodeEventArgs e)
        {
            BeforeNodeChangedEventHandler eventDelegate = (BeforeNodeChangedEventHandler)this.EventsOptimized[EVENT_BEFOREACTIVATE];
            if (eventDelegate != null)
                eventDelegate(this, e);
        }


        /// <summary>
        /// Raises the BeforeCheck event.
        /// </summary>
        /// <param name="e">A BeforeCheckEventArgs that contains the event data.</param>
        protected virtual void OnBeforeCheck(BeforeCheckEventArgs e)
        {
            BeforeCheckEventHandler eventDelegate = (BeforeCheckEventHandler)this.EventsOptimized[EVENT_BEFORECHECK];
            if (eventDelegate != null)
                eventDelegate(this, e);
        }

        
        /// <summary>
        /// Raises the BeforeCollapse event.
        /// </summary>
        /// <param name="e">A WinTree.CancelableNodeEventArgs that contains the event data.</param>
        protected virtual void OnBeforeCollapse(CancelableNodeEventArgs e)
        {
            BeforeNodeChangedEventHandler eventDelegate = (BeforeNodeChangedEventHandler)this.EventsOptimized[EVENT_BEFORECOLLAPSE];
            if (eventDelegate != null)
                eventDelegate(this, e);
        }


        /// <summary>
        /// Raises the BeforeCopy event.
        /// </summary>
        /// <param name="e">A WinTree.BeforeCopyEventArgs that contains the event data.</param>
        protected virtual void OnBeforeCopy(BeforeCopyEventArgs e)
        {
            BeforeCopyEventHandler eventDelegate = (BeforeCopyEventHandler)this.EventsOptimized[EVENT_BEFORECOPY];
            if (eventDelegate != null)
                eventDelegate(this, e);
        }


        /// <summary>
        /// Raises the BeforeCut event.
        /// </summary>
        /// <param name="e">A WinTree.BeforeCutEventArgs that contains the event data.</param>
        protected virtual void OnBeforeCut(BeforeCutEventArgs e)
        {
            BeforeCutEventHandler eventDelegate = (BeforeCutEventHandler)this.EventsOptimized[EVENT_BEFORECUT];
            if (eventDelegate != null)
                eventDelegate(this, e);
        }


        /// <summary>
        /// Raises the BeforeDelete event.
        /// </summary>
        /// <param name="e">A BeforeNodesDeletedEventArgs that contains the event data.</param>
        protected virtual void OnBeforeDelete(BeforeNodesDeletedEventArgs e)
        {
            BeforeNodeDeleteChangedEventHandler eventDelegate = (BeforeNodeDeleteChangedEventHandler)this.EventsOptimized[EVENT_BEFOREDELETE];
            if (eventDelegate != null)
                eventDelegate(this, e);
        }


        /// <summary>
        /// Raises the BeforeExpand event.
        /// </summary>
        /// <param name="e">A WinTree.CancelableNodeEventArgs that contains the event data.</param>
        protected virtual void OnBeforeExpand(CancelableNodeEventArgs e)
        {
            BeforeNodeChangedEventHandler eventDelegate = (BeforeNodeChangedEventHandler)this.EventsOptimized[EVENT_BEFOREEXPAND];
            if (eventDelegate != null)
                eventDelegate(this, e);
        }


        /// <summary>
        /// Raises the BeforeLabelEdit event.
        /// </summary>
        /// <param name="e">A WinTree.CancelableNodeEventArgs that contains the event data.</param>
        protected virtual void OnBeforeLabelEdit(CancelableNodeEventArgs e)
        {
            BeforeNodeChangedEventHandler eventDelegate = (BeforeNodeChangedEventHandler)this.EventsOptimized[EVENT_BEFORELABELEDIT];
            if (eventDelegate != null)
                eventDelegate(this, e);
        }


        /// <summary>
        /// Raises the BeforePaste event.
        /// </summary>
        /// <param name="e">A WinTree.BeforePasteEventArgs that contains the event data.</param>
        protected virtual void OnBeforePaste(BeforePasteEventArgs e)
        {
            BeforePasteEventHandler eventDelegate = (BeforePasteEventHandler)this.EventsOptimized[EVENT_BEFOREPASTE];
            if (eventDelegate != null)
                eventDelegate(this, e);
        }


        /// <summary>
        /// Raises the BeforeSelect event.
        /// </summary>
        /// <param name="e">A WinTree.BeforeSelectEventArgs that contains the event data.</param>
        protected virtual void OnBeforeSelect(BeforeSelectEventArgs e)
        {
            BeforeNodeSelectEventHandler eventDelegate = (BeforeNodeSelectEventHandler)this.EventsOptimized[EVENT_BEFORESELECT];
            if (eventDelegate != null)
                eventDelegate(this, e);
        }


        /// <summary>
        /// Raises the PasteError event.
        /// </summary>
        /// <param name="e">A WinTree.PasteErrorEventArgs that contains the event data.</param>
        protected virtual void OnPasteError(PasteErrorEventArgs e)
        {
            PasteErrorEventHandler eventDelegate = (PasteErrorEventHandler)this.EventsOptimized[EVENT_PASTEERROR];
            if (eventDelegate != null)
                eventDelegate(this, e);
        }

        /// <summary>
        /// Raises the Scroll event.
        /// </summary>
        /// <param name="e">A WinTree.TreeScrollEventArgs that contains the event data.</param>
        protected virtual void OnScroll(TreeScrollEventArgs e)
        {
            TreeScrollEventHandler eventDelegate = (TreeScrollEventHandler)this.EventsOptimized[EVENT_SCROLL];
            if (eventDelegate != null)
                eventDelegate(this, e);
        }

        /// <summary>
        /// Raises the SelectionDragStart event.
        /// </summary>
        protected virtual void OnSelectionDragStart()
        {
            EventHandler eventDelegate = (EventHandler)this.EventsOptimized[EVENT_SELECTIONDRAGSTART];
            if (eventDelegate != null)
                eventDelegate(this, new EventArgs());
        }

        /// <summary>
        /// Raises the ValidateLabelEdit event.
        /// </summary>
        /// <param name="e">A WinTree.ValidateLabelEditEventArgs that contains the event data.</param>
        protected virtual void OnValidateLabelEdit(ValidateLabelEditEventArgs e)
        {
            ValidateLabelEditEventHandler eventDelegate = (ValidateLabelEditEventHandler)this.EventsOptimized[EVENT_VALIDATELABELEDIT];
            if (eventDelegate != null)
                eventDelegate(this, e);
        }

        /// <summary>
        /// Raises the AfterNodeLayoutItemResize event.
        /// </summary>
        protected virtual void OnAfterNodeLayoutItemResize(AfterNodeLayoutItemResizeEventArgs e)
        {
            AfterNodeLayoutItemResizeEventHandler eventDelegate = (AfterNodeLayoutItemResizeEventHandler)this.EventsOptimized[EVENT_AFTERNODELAYOUTITEMRESIZE];
            if (null != eventDelegate)
                eventDelegate(this, e);
        }

        /// <summary>
        /// Raises the AfterSortChange event.
        /// </summary>
        protected virtual void OnAfterSortChange(AfterSortChangeEventArgs e)
        {
            AfterSortChangeEventHandler eventDelegate = (AfterSortChangeEventHandler)this.EventsOptimized[EVENT_AFTERSORTCHANGE];
            if (null != eventDelegate)
                eventDelegate(this, e);
        }

        /// <summary>
        /// Raises the BeforeNodeLayoutItemResize event.
        /// </summary>
        protected virtual void OnBeforeNodeLayoutItemResize(BeforeNodeLayoutItemResizeEventArgs e)
        {
            BeforeNodeLayoutItemResizeEventHandler eventDelegate = (BeforeNodeLayoutItemResizeEventHandler)this.EventsOptimized[EVENT_BEFORENODELAYOUTITEMRESIZE];
            if (null != eventDelegate)
                eventDelegate(this, e);
        }

        /// <summary>
        /// Raises the BeforeSortChange event.
        /// </summary>
        protected virtual void OnBeforeSortChange(BeforeSortChangeEventArgs e)
        {
            BeforeSortChangeEventHandler eventDelegate = (BeforeSortChangeEventHandler)this.EventsOptimized[EVENT_BEFORESORTCHANGE];
            if (null != eventDelegate)
                eventDelegate(this, e);
        }

        /// <summary>
        /// Raises the InitializeDataNode event.
        /// </summary>
        /// <param name="e">Event arguments are passed via an InitializeDataNodeEventArgs object.</param>
        /// <exclude/>
        protected virtual void OnInitializeDataNode(InitializeDataNodeEventArgs e)
        {
            InitializeDataNodeEventHandler eventDelegate = (InitializeDataNodeEventHandler)this.EventsOptimized[EVENT_INITIALIZEDATANODE];
            if (null != eventDelegate)
                eventDelegate(this, e);
        }

        /// <summary>
        /// Raises the BeforeDataNodesCollectionPopulated event.
        /// </summary>
        /// <param name="e">Event arguments are passed via an BeforeDataNodesCollectionPopulatedEventArgs object.</param>
        protected virtual void OnBeforeDataNodesCollectionPopulated(BeforeDataNodesCollectionPopulatedEventArgs e)
        {
            BeforeDataNodesCollectionPopulatedEventHandler eventDelegate = (BeforeDataNodesCollectionPopulatedEventHandler)this.EventsOptimized[EVENT_BEFORENODESCOLLECTIONPOPULATED];
            if (null != eventDelegate)
                eventDelegate(this, e);
        }

        /// <summary>
        /// Raises the AfterDataNodesCollectionPopulated event.
        /// </summary>
        /// <param name="e">Event arguments are passed via an AfterDataNodesCollectionPopulatedEventArgs object.</param>
        protected virtual void OnAfterDataNodesCollectionPopulated(AfterDataNodesCollectionPopulatedEventArgs e)
        {
            AfterDataNodesCollectionPopulatedEventHandler eventDelegate = (AfterDataNodesCollectionPopulatedEventHandler)this.EventsOptimized[EVENT_AFTERNODESCOLLECTIONPOPULATED];
            if (null != eventDelegate)
                eventDelegate(this, e);
        }

        /// <summary>
        /// Raises the ColumnSetGenerated event.
        /// </summary>
        /// <param name="e">Event arguments are passed via an ColumnSetGeneratedEventArgs object.</param>
        protected virtual void OnColumnSetGenerated(ColumnSetGeneratedEventArgs e)
        {
            ColumnSetGeneratedEventHandler eventDelegate = (ColumnSetGeneratedEventHandler)this.EventsOptimized[EVENT_COLUMNSETGENERATED];
            if (null != eventDelegate)
                eventDelegate(this, e);
        }

        /// <summary>
        /// Raises the OnBeforeDataSourceChanged event
        /// Called by designer proxy
        /// </summary>
        /// <param name="e"></param>
        /// <exclude/>
        internal void OnBeforeDataSourceChanged(Infragistics.Win.UltraWinTree.Design.DataSourceEventArgs e)
        {
            // Designer type event raised before changing datasource of the ultratree.
            Infragistics.Win.UltraWinTree.Design.DataSourceEventHandler handler = (Infragistics.Win.UltraWinTree.Design.DataSourceEventHandler)this.EventsOptimized[EVENT_BEFOREDATASOURCECHANGED];

            if (null != handler)
                handler(this, e);
        }

        /// <summary>
        /// Raises the BeforeColumnMoved event.
        /// </summary>
        /// <param name="e">Event arguments are passed via an BeforeColumnMovedEventArgs object.</param>
        protected virtual void OnBeforeColumnMoved(BeforeColumnMovedEventArgs e)
        {   
            BeforeColumnMovedEventHandler handler = (BeforeColumnMovedEventHandler)this.EventsOptimized[EVENT_BEFORECOLUMNMOVED];

            if ( null != handler )
                handler( this, e );
        }

        /// <summary>
        /// Raises the AfterColumnMoved event.
        /// </summary>
        /// <param name="e">Event arguments are passed via an AfterColumnMovedEventArgs object.</param>
        protected virtual void OnAfterColumnMoved(AfterColumnMovedEventArgs e)
        {   
            AfterColumnMovedEventHandler handler = (AfterColumnMovedEventHandler)this.EventsOptimized[EVENT_AFTERCOLUMNMOVED];

            if ( null != handler )
                handler( this, e );
        }

        /// <summary>
        /// Raises the BeforeNodeLayoutItemSpanResize event.
        /// </summary>
        /// <param name="e">Event arguments are passed via an BeforeNodeLayoutItemSpanResizeEventArgs object.</param>
        protected virtual void OnBeforeNodeLayoutItemSpanResize(BeforeNodeLayoutItemSpanResizeEventArgs e)
        {   
            BeforeNodeLayoutItemSpanResizeEventHandler handler = (BeforeNodeLayoutItemSpanResizeEventHandler)this.EventsOptimized[EVENT_BEFORENODELAYOUTITEMSPANRESIZE];

            if ( null != handler )
                handler( this, e );
        }

        /// <summary>
        /// Raises the AfterNodeLayoutItemSpanResize event.
        /// </summary>
        /// <param name="e">Event arguments are passed via an AfterNodeLayoutItemSpanResizeEventArgs object.</param>
        protected virtual void OnAfterNodeLayoutItemSpanResize(AfterNodeLayoutItemSpanResizeEventArgs e)
        {   
            AfterNodeLayoutItemSpanResizeEventHandler handler = (AfterNodeLayoutItemSpanResizeEventHandler)this.EventsOptimized[EVENT_AFTERNODELAYOUTITEMSPANRESIZE];

            if ( null != handler )
                handler( this, e );
        }

        /// <summary>
        /// Raises the BeforeCellActivate event.
        /// </summary>
        /// <param name="e">Event arguments are passed via an BeforeCellActivateEventArgs object.</param>
        protected virtual void OnBeforeCellActivate(BeforeCellActivateEventArgs e)
        {   
            BeforeCellActivateEventHandler handler = (BeforeCellActivateEventHandler)this.EventsOptimized[EVENT_BEFORECELLACTIVATE];

            if ( null != handler )
                handler( this, e );
        }

        /// <summary>
        /// Raises the BeforeCellDeactivate event.
        /// </summary>
        /// <param name="e">Event arguments are passed via an BeforeCellDeactivateEventArgs object.</param>
        protected virtual void OnBeforeCellDeactivate(BeforeCellDeactivateEventArgs e)
        {   
            BeforeCellDeactivateEventHandler handler = (BeforeCellDeactivateEventHandler)this.EventsOptimized[EVENT_BEFORECELLDEACTIVATE];

            if ( null != handler )
                handler( this, e );
        }

        /// <summary>
        /// Raises the AfterCellActivate event.
        /// </summary>
        /// <param name="e">Event arguments are passed via an System.EventArgs object.</param>
        protected virtual void OnAfterCellActivate(System.EventArgs e)
        {   
            EventHandler handler = (EventHandler)this.EventsOptimized[EVENT_AFTERCELLACTIVATE];

            if ( null != handler )
                handler( this, e );
        }

        /// <summary>
        /// Raises the BeforeCellEnterEditMode event.
        /// </summary>
        /// <param name="e">Event arguments are passed via an BeforeCellEnterEditModeEventArgs object.</param>
        protected virtual void OnBeforeCellEnterEditMode(BeforeCellEnterEditModeEventArgs e)
        {   
            BeforeCellEnterEditModeEventHandler handler = (BeforeCellEnterEditModeEventHandler)this.EventsOptimized[EVENT_BEFORECELLENTEREDITMODE];

            if ( null != handler )
                handler( this, e );
        }

        /// <summary>
        /// Raises the AfterCellEnterEditMode event.
        /// </summary>
        /// <param name="e">Event arguments are passed via an AfterCellEnterEditModeEventArgs object.</param>
        protected virtual void OnAfterCellEnterEditMode(AfterCellEnterEditModeEventArgs e)
        {   
            AfterCellEnterEditModeEventHandler handler = (AfterCellEnterEditModeEventHandler)this.EventsOptimized[EVENT_AFTERCELLENTEREDITMODE];

            if ( null != handler )
                handler( this, e );
        }

        /// <summary>
        /// Raises the BeforeCellExitEditMode event.
        /// </summary>
        /// <param name="e">Event arguments are passed via an BeforeCellExitEditModeEventArgs object.</param>
        protected virtual void OnBeforeCellExitEditMode(BeforeCellExitEditModeEventArgs e)
        {   
            BeforeCellExitEditModeEventHandler handler = (BeforeCellExitEditModeEventHandler)this.EventsOptimized[EVENT_BEFORECELLEXITEDITMODE];

            if ( null != handler )
                handler( this, e );
        }

        /// <summary>
        /// Raises the AfterCellExitEditMode event.
        /// </summary>
        /// <param name="e">Event arguments are passed via an AfterCellExitEditModeEventArgs object.</param>
        protected virtual void OnAfterCellExitEditMode(AfterCellExitEditModeEventArgs e)
        {   
            AfterCellExitEditModeEventHandler handler = (AfterCellExitEditModeEventHandler)this.EventsOptimized[EVENT_AFTERCELLEXITEDITMODE];

            if ( null != handler )
                handler( this, e );
        }

        /// <summary>
        /// Raises the CellValueChanged event.
        /// </summary>
        /// <param name="e">Event arguments are passed via an CellValueChangedEventArgs object.</param>
        protected virtual void OnCellValueChanged(CellValueChangedEventArgs e)
        {   
            CellValueChangedEventHandler handler = (CellValueChangedEventHandler)this.EventsOptimized[EVENT_CELLVALUECHANGED];

            if ( null != handler )
                handler( this, e );
        }

        /// <summary>
        /// Raises the DataError event.
        /// </summary>
        /// <param name="e">Event arguments are passed via an DataErrorEventArgs object.</param>
        protected virtual void OnDataError(DataErrorEventArgs e)
        {   
            DataErrorEventHandler handler = (DataErrorEventHandler)this.EventsOptimized[EVENT_DATAERROR];

            if ( null != handler )
                handler( this, e );
        }

        /// <summary>
        /// Raises the CellValidationError event.
        /// </summary>
        /// <param name="e">Event arguments are passed via an CellValidationErrorEventArgs object.</param>
        protected virtual void OnCellValidationError(CellValidationErrorEventArgs e)
        {   
            CellValidationErrorEventHandler handler = (CellValidationErrorEventHandler)this.EventsOptimized[EVENT_CELLVALIDATIONERROR];

            if ( null != handler )
                handler( this, e );
        }

        /// <summary>
        /// Raises the BeforeNodeUpdate event.
        /// </summary>
        /// <param name="e">Event arguments are passed via an CancelableNodeEventArgs object.</param>
        protected virtual void OnBeforeNodeUpdate(CancelableNodeEventArgs e)
        {   
            BeforeNodeUpdateEventHandler handler = (BeforeNodeUpdateEventHandler)this.EventsOptimized[EVENT_BEFORENODEUPDATE];

            if ( null != handler )
                handler( this, e );
        }

        /// <summary>
        /// Raises the AfterNodeUpdate event.
        /// </summary>
        /// <param name="e">Event arguments are passed via an NodeEventArgs object.</param>
        protected virtual void OnAfterNodeUpdate(NodeEventArgs e)
        {   
            AfterNodeUpdateEventHandler handler = (AfterNodeUpdateEventHandler)this.EventsOptimized[EVENT_AFTERNODEUPDATE];

            if ( null != handler )
                handler( this, e );
        }

        /// <summary>
        /// Raises the BeforeNodeCancelUpdate event.
        /// </summary>
        /// <param name="e">Event arguments are passed via an CancelableNodeEventArgs object.</param>
        protected virtual void OnBeforeNodeCancelUpdate(CancelableNodeEventArgs e)
        {   
            BeforeNodeCancelUpdateEventHandler handler = (BeforeNodeCancelUpdateEventHandler)this.EventsOptimized[EVENT_BEFORENODECANCELUPDATE];

            if ( null != handler )
                handler( this, e );
        }

        /// <summary>
        /// Raises the AfterNodeCancelUpdate event.
        /// </summary>
        /// <param name="e">Event arguments are passed via an NodeEventArgs object.</param>
        protected virtual void OnAfterNodeCancelUpdate(NodeEventArgs e)
        {   
            AfterNodeCancelUpdateEventHandler handler = (AfterNodeCancelUpdateEventHandler)this.EventsOptimized[EVENT_AFTERNODECANCELUPDATE];

            if ( null != handler )
                handler( this, e );
        }

        /// <summary>
        /// Raises the AfterCheckSynchronizationComplete event.
        /// </summary>
        /// <param name="e">Event arguments are passed via a AfterCheckSynchronizationCompleteEventArgs object.</param>
        protected virtual void OnAfterCheckSynchronizationComplete(AfterCheckSynchronizationCompleteEventArgs e)
        {
            EventHandler<AfterCheckSynchronizationCompleteEventArgs> handler = (EventHandler<AfterCheckSynchronizationCompleteEventArgs>)this.EventsOptimized[EVENT_AFTERCHECKSYNCHRONIZATIONCOMPLETE];
            if (handler != null)
                handler(this, e);
        }
        #endregion Events
    }
}
