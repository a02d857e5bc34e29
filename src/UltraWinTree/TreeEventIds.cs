namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Identifies the events of the <see cref="UltraTree"/>, for <see cref="TreeEventManager"/> (enabling, disabling and
	/// checking whether an event is in progress) and for firing them.
	/// </summary>
	/// <remarks>
	/// <p class="body">A few members are other names of the same event (for example <see cref="TreeEventIds.Collapse"/>
	/// and <see cref="TreeEventIds.BeforeCollapse"/>), so that enabling or disabling either name acts on the one event.
	/// The events the tree raises have the values 0 to 60; the members after them only name events of the event groups.</p>
	/// </remarks>
	public enum TreeEventIds
	{
		/// <summary>
		/// Occurs after the tree becomes the active tree.
		/// </summary>
		AfterActivate = 0,

		/// <summary>
		/// Occurs after the check state of a node changes.
		/// </summary>
		AfterCheck = 1,

		/// <summary>
		/// Occurs after a node is collapsed.
		/// </summary>
		AfterCollapse = 2,

		/// <summary>
		/// Occurs after the selected nodes are copied.
		/// </summary>
		AfterCopy = 3,

		/// <summary>
		/// Occurs after the selected nodes are cut.
		/// </summary>
		AfterCut = 4,

		/// <summary>
		/// Occurs after nodes are deleted.
		/// </summary>
		AfterDelete = 5,

		/// <summary>
		/// Occurs after a node is expanded.
		/// </summary>
		AfterExpand = 6,

		/// <summary>
		/// Occurs after a node's label is edited.
		/// </summary>
		AfterLabelEdit = 7,

		/// <summary>
		/// Occurs after nodes are pasted.
		/// </summary>
		AfterPaste = 8,

		/// <summary>
		/// Occurs after the selection changes.
		/// </summary>
		AfterSelect = 9,

		/// <summary>
		/// Occurs before a node is activated.
		/// </summary>
		BeforeActivate = 10,

		/// <summary>
		/// Occurs before the check state of a node changes.
		/// </summary>
		BeforeCheck = 11,

		/// <summary>
		/// Occurs before a node is collapsed.
		/// </summary>
		BeforeCollapse = 12,

		/// <summary>
		/// Occurs before the selected nodes are copied.
		/// </summary>
		BeforeCopy = 13,

		/// <summary>
		/// Occurs before the selected nodes are cut.
		/// </summary>
		BeforeCut = 14,

		/// <summary>
		/// Occurs before nodes are deleted.
		/// </summary>
		BeforeDelete = 15,

		/// <summary>
		/// Occurs before a node is expanded.
		/// </summary>
		BeforeExpand = 16,

		/// <summary>
		/// Occurs before a node's label enters edit mode.
		/// </summary>
		BeforeLabelEdit = 17,

		/// <summary>
		/// Occurs before nodes are pasted.
		/// </summary>
		BeforePaste = 18,

		/// <summary>
		/// Occurs before the selection changes.
		/// </summary>
		BeforeSelect = 19,

		/// <summary>
		/// Occurs when pasting nodes fails.
		/// </summary>
		PasteError = 20,

		/// <summary>
		/// Occurs when the user starts dragging the selected nodes.
		/// </summary>
		SelectionDragStart = 21,

		/// <summary>
		/// Occurs when an edited label is validated.
		/// </summary>
		ValidateLabelEdit = 22,

		/// <summary>
		/// Occurs when the tree is scrolled.
		/// </summary>
		Scroll = 23,

		/// <summary>
		/// Occurs after a cell or label of a node layout is resized.
		/// </summary>
		AfterNodeLayoutItemResize = 24,

		/// <summary>
		/// Occurs before a cell or label of a node layout is resized.
		/// </summary>
		BeforeNodeLayoutItemResize = 25,

		/// <summary>
		/// Occurs after the sorted columns change.
		/// </summary>
		AfterSortChange = 26,

		/// <summary>
		/// Occurs before the sorted columns change.
		/// </summary>
		BeforeSortChange = 27,

		/// <summary>
		/// Occurs when a node is created for a data row.
		/// </summary>
		InitializeDataNode = 28,

		/// <summary>
		/// Occurs before a collection of bound nodes is populated.
		/// </summary>
		BeforeDataNodesCollectionPopulated = 29,

		/// <summary>
		/// Occurs after a collection of bound nodes is populated.
		/// </summary>
		AfterDataNodesCollectionPopulated = 30,

		/// <summary>
		/// Occurs after a column set is generated for a data band.
		/// </summary>
		ColumnSetGenerated = 31,

		/// <summary>
		/// Occurs before a column is moved.
		/// </summary>
		BeforeColumnMoved = 32,

		/// <summary>
		/// Occurs after a column is moved.
		/// </summary>
		AfterColumnMoved = 33,

		/// <summary>
		/// Occurs before the span of a node layout item is changed.
		/// </summary>
		BeforeNodeLayoutItemSpanResize = 34,

		/// <summary>
		/// Occurs after the span of a node layout item is changed.
		/// </summary>
		AfterNodeLayoutItemSpanResize = 35,

		/// <summary>
		/// Occurs before a cell is activated.
		/// </summary>
		BeforeCellActivate = 36,

		/// <summary>
		/// Occurs after a cell is activated.
		/// </summary>
		AfterCellActivate = 37,

		/// <summary>
		/// Occurs before a cell is deactivated.
		/// </summary>
		BeforeCellDeactivate = 38,

		/// <summary>
		/// Occurs before a cell enters edit mode.
		/// </summary>
		BeforeCellEnterEditMode = 39,

		/// <summary>
		/// Occurs after a cell enters edit mode.
		/// </summary>
		AfterCellEnterEditMode = 40,

		/// <summary>
		/// Occurs before a cell exits edit mode.
		/// </summary>
		BeforeCellExitEditMode = 41,

		/// <summary>
		/// Occurs after a cell exits edit mode.
		/// </summary>
		AfterCellExitEditMode = 42,

		/// <summary>
		/// Occurs when the value of a cell in edit mode changes.
		/// </summary>
		CellValueChanged = 43,

		/// <summary>
		/// Occurs when writing a value to the data source fails.
		/// </summary>
		DataError = 44,

		/// <summary>
		/// Occurs when the value entered in a cell is not valid.
		/// </summary>
		CellValidationError = 45,

		/// <summary>
		/// Occurs before the changes of a bound node are committed.
		/// </summary>
		BeforeNodeUpdate = 46,

		/// <summary>
		/// Occurs after the changes of a bound node are committed.
		/// </summary>
		AfterNodeUpdate = 47,

		/// <summary>
		/// Occurs before the changes of a bound node are cancelled.
		/// </summary>
		BeforeNodeCancelUpdate = 48,

		/// <summary>
		/// Occurs after the changes of a bound node are cancelled.
		/// </summary>
		AfterNodeCancelUpdate = 49,

		/// <summary>
		/// Occurs when the mouse enters a UI element of the tree.
		/// </summary>
		MouseEnterElement = 50,

		/// <summary>
		/// Occurs when the mouse leaves a UI element of the tree.
		/// </summary>
		MouseLeaveElement = 51,

		/// <summary>
		/// Occurs when a touch gesture is about to be recognised.
		/// </summary>
		GestureQueryStatus = 52,

		/// <summary>
		/// Occurs when a touch gesture starts.
		/// </summary>
		GestureStarting = 53,

		/// <summary>
		/// Occurs when a touch gesture completes.
		/// </summary>
		GestureCompleted = 54,

		/// <summary>
		/// Occurs on a pan gesture.
		/// </summary>
		PanGesture = 55,

		/// <summary>
		/// Occurs on a press-and-hold gesture.
		/// </summary>
		PressAndHoldGesture = 56,

		/// <summary>
		/// Occurs on a press-and-tap gesture.
		/// </summary>
		PressAndTapGesture = 57,

		/// <summary>
		/// Occurs on a rotate gesture.
		/// </summary>
		RotateGesture = 58,

		/// <summary>
		/// Occurs on a two-finger tap gesture.
		/// </summary>
		TwoFingerTapGesture = 59,

		/// <summary>
		/// Occurs on a zoom gesture.
		/// </summary>
		ZoomGesture = 60,

		/// <summary>
		/// Occurs after a cell is deactivated.
		/// </summary>
		CellDeactivated = 61,

		/// <summary>
		/// Occurs when a cell is clicked.
		/// </summary>
		CellClick = 62,

		/// <summary>
		/// Occurs when the tree is clicked.
		/// </summary>
		Click = 63,

		/// <summary>
		/// Occurs when the tree is double-clicked.
		/// </summary>
		DoubleClick = 64,

		/// <summary>
		/// Occurs when a mouse button is pressed over the tree.
		/// </summary>
		MouseDown = 65,

		/// <summary>
		/// Occurs when a mouse button is released over the tree.
		/// </summary>
		MouseUp = 66,

		/// <summary>
		/// Occurs when a node is expanded (grouped with the before events).
		/// </summary>
		Expanded = 67,

		/// <summary>
		/// Occurs when a column set is about to be generated for a data band.
		/// </summary>
		ColumnSetGenerating = 68,

		/// <summary>
		/// Same event as <see cref="TreeEventIds.BeforeCellActivate"/>.
		/// </summary>
		CellActivate = BeforeCellActivate,

		/// <summary>
		/// Same event as <see cref="TreeEventIds.AfterCellActivate"/>.
		/// </summary>
		CellActivated = AfterCellActivate,

		/// <summary>
		/// Same event as <see cref="TreeEventIds.BeforeCellDeactivate"/>.
		/// </summary>
		CellDeactivate = BeforeCellDeactivate,

		/// <summary>
		/// Same event as <see cref="TreeEventIds.BeforeCellEnterEditMode"/>.
		/// </summary>
		CellEnteringEditMode = BeforeCellEnterEditMode,

		/// <summary>
		/// Same event as <see cref="TreeEventIds.BeforeCollapse"/>.
		/// </summary>
		Collapse = BeforeCollapse,

		/// <summary>
		/// Same event as <see cref="TreeEventIds.BeforeDelete"/>.
		/// </summary>
		BeforeNodesDeleted = BeforeDelete,

		/// <summary>
		/// Same event as <see cref="TreeEventIds.AfterColumnMoved"/>.
		/// </summary>
		ColumnMoved = AfterColumnMoved
	}
}
