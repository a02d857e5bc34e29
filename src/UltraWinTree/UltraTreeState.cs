using System;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The states of the <see cref="UltraTree"/> that key action mappings require or exclude
	/// (see <see cref="UltraTree.CurrentState"/>).
	/// </summary>
	[Flags]
	public enum UltraTreeState
	{
		/// <summary>
		/// The label of the active node is in edit mode.
		/// </summary>
		IsEditing = 1 << 0,

		/// <summary>
		/// The active node can be expanded.
		/// </summary>
		CanExpand = 1 << 1,

		/// <summary>
		/// The active node can be collapsed.
		/// </summary>
		CanCollapse = 1 << 2,

		/// <summary>
		/// The active node has a parent node.
		/// </summary>
		HasParent = 1 << 3,

		/// <summary>
		/// The active node is the first visible node.
		/// </summary>
		FirstNode = 1 << 4,

		/// <summary>
		/// The active node is expanded or has no child nodes.
		/// </summary>
		NodeExpandedOrNoChildren = 1 << 5,

		/// <summary>
		/// The active node has child nodes.
		/// </summary>
		HasChildren = 1 << 6,

		/// <summary>
		/// The active node shows a check box.
		/// </summary>
		IsCheckbox = 1 << 7,

		/// <summary>
		/// The active node shows an option button.
		/// </summary>
		IsOptionButton = 1 << 8,

		/// <summary>
		/// Nodes can be pasted.
		/// </summary>
		CanPaste = 1 << 9,

		/// <summary>
		/// Some selected node can be copied.
		/// </summary>
		CanCopy = 1 << 10,

		/// <summary>
		/// Some selected node can be cut.
		/// </summary>
		CanCut = 1 << 11,

		/// <summary>
		/// There is an active cell.
		/// </summary>
		HasActiveCell = 1 << 12,

		/// <summary>
		/// The active cell is in edit mode.
		/// </summary>
		CellInEditMode = 1 << 13,

		/// <summary>
		/// The active cell is the first cell of its node.
		/// </summary>
		FirstCellInNode = 1 << 14,

		/// <summary>
		/// The active cell is the last cell of its node.
		/// </summary>
		LastCellInNode = 1 << 15,

		/// <summary>
		/// The active cell is in the first logical column of its node's layout.
		/// </summary>
		InFirstLogicalColumn = 1 << 16,

		/// <summary>
		/// The active cell is in the last logical column of its node's layout.
		/// </summary>
		InLastLogicalColumn = 1 << 17,

		/// <summary>
		/// The active cell is on the first logical row of its node's layout.
		/// </summary>
		OnFirstLogicalRow = 1 << 18,

		/// <summary>
		/// The active cell is on the last logical row of its node's layout.
		/// </summary>
		OnLastLogicalRow = 1 << 19,

		/// <summary>
		/// TAB moves the focus to the next control.
		/// </summary>
		TabNavigationNextControl = 1 << 20,

		/// <summary>
		/// TAB moves to the next cell.
		/// </summary>
		TabNavigationNextCell = 1 << 21,

		/// <summary>
		/// The active node is the first node of the tree that can be activated.
		/// </summary>
		FirstActivateableNodeInTree = 1 << 22,

		/// <summary>
		/// The active node is the last node of the tree that can be activated.
		/// </summary>
		LastActivateableNodeInTree = 1 << 23,

		/// <summary>
		/// The active node displays cells.
		/// </summary>
		NodeDisplaysCells = 1 << 24,

		/// <summary>
		/// The previous visible node displays cells, or there is none.
		/// </summary>
		PrevNodeDisplaysCells = 1 << 25,

		/// <summary>
		/// The next visible node displays cells, or there is none.
		/// </summary>
		NextNodeDisplaysCells = 1 << 26,

		/// <summary>
		/// The active node has cell changes not yet committed.
		/// </summary>
		NodeHasCellChanges = 1 << 27,

		/// <summary>
		/// The tree does not draw a focus rectangle.
		/// </summary>
		NoFocusRect = 1 << 28
	}
}
