namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The actions the <see cref="UltraTree"/> can perform, through its key action mappings
	/// (<see cref="UltraTree.KeyActionMappings"/>) or <see cref="UltraTree.PerformAction(UltraTreeAction, bool, bool)"/>.
	/// </summary>
	public enum UltraTreeAction
	{
		/// <summary>
		/// Activates and selects the next visible node.
		/// </summary>
		NextNode = 0,

		/// <summary>
		/// Activates and selects the previous visible node.
		/// </summary>
		PrevNode = 1,

		/// <summary>
		/// Activates and selects the first visible node.
		/// </summary>
		FirstNode = 2,

		/// <summary>
		/// Activates and selects the last visible node.
		/// </summary>
		LastNode = 3,

		/// <summary>
		/// Activates and selects the last node in view, scrolling down a page when it already is active.
		/// </summary>
		PageDown = 4,

		/// <summary>
		/// Activates and selects the first node in view, scrolling up a page when it already is active.
		/// </summary>
		PageUp = 5,

		/// <summary>
		/// Activates and selects the parent of the active node.
		/// </summary>
		ParentNode = 6,

		/// <summary>
		/// Activates the next visible node without changing the selection.
		/// </summary>
		NextNodeNoSelect = 7,

		/// <summary>
		/// Activates the previous visible node without changing the selection.
		/// </summary>
		PrevNodeNoSelect = 8,

		/// <summary>
		/// Activates the first node without changing the selection.
		/// </summary>
		FirstNodeNoSelect = 9,

		/// <summary>
		/// Activates the last visible node without changing the selection.
		/// </summary>
		LastNodeNoSelect = 10,

		/// <summary>
		/// Pages down without changing the selection.
		/// </summary>
		PageDownNoSelect = 11,

		/// <summary>
		/// Pages up without changing the selection.
		/// </summary>
		PageUpNoSelect = 12,

		/// <summary>
		/// Toggles the selected state of the active node.
		/// </summary>
		ToggleSelection = 13,

		/// <summary>
		/// Selects the active node.
		/// </summary>
		SelectActiveNode = 14,

		/// <summary>
		/// Clears the selection.
		/// </summary>
		ClearAllSelectedNodes = 15,

		/// <summary>
		/// Expands the active node.
		/// </summary>
		ExpandNode = 16,

		/// <summary>
		/// Expands the active node and all its descendants.
		/// </summary>
		ExpandAllNode = 17,

		/// <summary>
		/// Collapses the active node.
		/// </summary>
		CollapseNode = 18,

		/// <summary>
		/// Toggles the check box of the active node.
		/// </summary>
		ToggleCheckbox = 19,

		/// <summary>
		/// Checks the option button of the active node.
		/// </summary>
		CheckOptionButton = 20,

		/// <summary>
		/// Puts the label of the active node in edit mode.
		/// </summary>
		EnterEditMode = 21,

		/// <summary>
		/// Ends editing the label of the active node, cancelling the changes.
		/// </summary>
		ExitEditMode = 22,

		/// <summary>
		/// Ends editing the label of the active node, keeping the changes.
		/// </summary>
		ExitEditModeAndSave = 23,

		/// <summary>
		/// Cancels the pending changes of the active (bound) node.
		/// </summary>
		UndoNodeEdit = 24,

		/// <summary>
		/// Deletes the selected nodes.
		/// </summary>
		DeleteNodes = 25,

		/// <summary>
		/// Cuts the selected nodes to the clipboard.
		/// </summary>
		Cut = 26,

		/// <summary>
		/// Copies the selected nodes to the clipboard.
		/// </summary>
		Copy = 27,

		/// <summary>
		/// Pastes nodes from the clipboard.
		/// </summary>
		Paste = 28,

		/// <summary>
		/// Scrolls up by one node.
		/// </summary>
		ScrollUp = 29,

		/// <summary>
		/// Scrolls down by one node.
		/// </summary>
		ScrollDown = 30,

		/// <summary>
		/// Scrolls up by one page.
		/// </summary>
		ScrollPageUp = 31,

		/// <summary>
		/// Scrolls down by one page.
		/// </summary>
		ScrollPageDown = 32,

		/// <summary>
		/// Scrolls to the first node.
		/// </summary>
		ScrollTop = 33,

		/// <summary>
		/// Scrolls to the last node.
		/// </summary>
		ScrollBottom = 34,

		/// <summary>
		/// Activates the next cell.
		/// </summary>
		NextCell = 35,

		/// <summary>
		/// Activates the previous cell.
		/// </summary>
		PreviousCell = 36,

		/// <summary>
		/// Activates the next cell and puts it in edit mode.
		/// </summary>
		NextCellEnterEditMode = 37,

		/// <summary>
		/// Activates the previous cell and puts it in edit mode.
		/// </summary>
		PreviousCellEnterEditMode = 38,

		/// <summary>
		/// Activates the cell above the active cell.
		/// </summary>
		AboveCell = 39,

		/// <summary>
		/// Activates the cell below the active cell.
		/// </summary>
		BelowCell = 40,

		/// <summary>
		/// Activates the first cell of the active node.
		/// </summary>
		FirstCellInNode = 41,

		/// <summary>
		/// Activates the last cell of the active node.
		/// </summary>
		LastCellInNode = 42,

		/// <summary>
		/// Activates the first cell of the first node in the active node's collection.
		/// </summary>
		FirstCellInNodesCollection = 43,

		/// <summary>
		/// Activates the last cell of the last node in the active node's collection.
		/// </summary>
		LastCellInNodesCollection = 44,

		/// <summary>
		/// Activates the first cell of the first node in the tree.
		/// </summary>
		FirstCellInTree = 45,

		/// <summary>
		/// Activates the last cell of the last node in the tree.
		/// </summary>
		LastCellInTree = 46,

		/// <summary>
		/// Puts the active cell in edit mode.
		/// </summary>
		EnterEditModeOnCell = 47,

		/// <summary>
		/// Ends editing the active cell, keeping the changes.
		/// </summary>
		ExitEditModeOnCellSaveChanges = 48,

		/// <summary>
		/// Ends editing the active cell, cancelling the changes.
		/// </summary>
		UndoCellEdit = 49,

		/// <summary>
		/// Deactivates the active cell.
		/// </summary>
		DeactivateCell = 50,

		/// <summary>
		/// Ends cell editing and moves the focus to the next control.
		/// </summary>
		SelectNextControl = 51,

		/// <summary>
		/// Ends cell editing and moves the focus to the previous control.
		/// </summary>
		SelectPreviousControl = 52
	}
}
