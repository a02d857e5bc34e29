using System;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The key action mappings of the <see cref="UltraTree"/>: which <see cref="UltraTreeAction"/> a key performs,
	/// with which modifier keys and in which <see cref="UltraTreeState"/>.
	/// </summary>
	/// <remarks>
	/// <p class="body">The mappings of a key are tried in order, the tree's state being asked again before each, so the
	/// mappings of one key are laid out so that performing one does not make a later one apply (for instance the
	/// LEFT key collapses an expanded node, and moves to the parent only from a node without child nodes).</p>
	/// <p class="body">The defaults: the arrow keys, HOME, END, PAGE UP and PAGE DOWN move the active node (extending the
	/// selection with SHIFT, leaving it unchanged with CTRL) or, while a cell is active, the active cell (CTRL+HOME and
	/// CTRL+END to the first and last cell of the tree, CTRL+SHIFT+HOME and CTRL+SHIFT+END of the node's collection); RIGHT, LEFT,
	/// + and - expand and collapse, * expands all descendants, BACKSPACE goes to the parent node; SPACE toggles the check box
	/// or checks the option button of the node, or selects it (CTRL+SPACE toggles its selection); F2 edits the node's label
	/// or the active cell, ENTER ends the edit keeping the changes and ESCAPE cancels it; TAB moves between cells when the
	/// column settings say so; DELETE deletes the selected nodes; CTRL+C, CTRL+X and CTRL+V (and CTRL+INSERT, SHIFT+DELETE
	/// and SHIFT+INSERT) copy, cut and paste them.</p>
	/// </remarks>
	public class TreeKeyActionMappings : KeyActionMappingsBase
	{
		#region Constants

		private const UltraTreeState Editing		= UltraTreeState.IsEditing | UltraTreeState.CellInEditMode;
		private const UltraTreeState EditingOrCell	= UltraTreeState.IsEditing | UltraTreeState.HasActiveCell;
		private const SpecialKeys AltCtrl			= SpecialKeys.Alt | SpecialKeys.Ctrl;
		private const SpecialKeys AltShift			= SpecialKeys.Alt | SpecialKeys.Shift;

		#endregion // Constants

		#region Constructor

		/// <summary>
		/// Creates the mappings, loaded with the defaults.
		/// </summary>
		public TreeKeyActionMappings( )
			: base( )
		{
		}

		#endregion // Constructor

		#region LoadDefaultMappings

		/// <summary>
		/// Loads the default mappings of the tree.
		/// </summary>
		protected override void LoadDefaultMappings( )
		{
			// Node navigation (no label or cell edit, no active cell). SHIFT extends the selection.
			//
			this.Map( Keys.Down,		UltraTreeAction.NextNode,			EditingOrCell, 0, AltCtrl, 0 );
			this.Map( Keys.Up,			UltraTreeAction.PrevNode,			EditingOrCell, 0, AltCtrl, 0 );
			this.Map( Keys.Home,		UltraTreeAction.FirstNode,			EditingOrCell, 0, AltCtrl, 0 );
			this.Map( Keys.End,			UltraTreeAction.LastNode,			EditingOrCell, 0, AltCtrl, 0 );
			this.Map( Keys.PageDown,	UltraTreeAction.PageDown,			Editing, 0, AltCtrl, 0 );
			this.Map( Keys.PageUp,		UltraTreeAction.PageUp,				Editing, 0, AltCtrl, 0 );
			this.Map( Keys.Back,		UltraTreeAction.ParentNode,			Editing, UltraTreeState.HasParent, SpecialKeys.All, 0 );

			// CTRL moves the active node without changing the selection.
			//
			this.Map( Keys.Down,		UltraTreeAction.NextNodeNoSelect,	EditingOrCell, 0, AltShift, SpecialKeys.Ctrl );
			this.Map( Keys.Up,			UltraTreeAction.PrevNodeNoSelect,	EditingOrCell, 0, AltShift, SpecialKeys.Ctrl );
			this.Map( Keys.Home,		UltraTreeAction.FirstNodeNoSelect,	EditingOrCell, 0, AltShift, SpecialKeys.Ctrl );
			this.Map( Keys.End,			UltraTreeAction.LastNodeNoSelect,	EditingOrCell, 0, AltShift, SpecialKeys.Ctrl );
			this.Map( Keys.PageDown,	UltraTreeAction.PageDownNoSelect,	Editing, 0, AltShift, SpecialKeys.Ctrl );
			this.Map( Keys.PageUp,		UltraTreeAction.PageUpNoSelect,		Editing, 0, AltShift, SpecialKeys.Ctrl );

			// Expanding and collapsing. LEFT collapses an expanded node; from a node without child nodes it
			// moves to the parent (the collapse mapping comes first so that a node it collapses is not left).
			//
			this.Map( Keys.Right,		UltraTreeAction.ExpandNode,			EditingOrCell, UltraTreeState.CanExpand, SpecialKeys.All, 0 );
			this.Map( Keys.Left,		UltraTreeAction.CollapseNode,		EditingOrCell, UltraTreeState.CanCollapse, SpecialKeys.All, 0 );
			this.Map( Keys.Left,		UltraTreeAction.ParentNode,			EditingOrCell | UltraTreeState.HasChildren | UltraTreeState.CanCollapse, UltraTreeState.HasParent, SpecialKeys.All, 0 );
			this.Map( Keys.Add,			UltraTreeAction.ExpandNode,			Editing, UltraTreeState.CanExpand, SpecialKeys.All, 0 );
			this.Map( Keys.Oemplus,		UltraTreeAction.ExpandNode,			Editing, UltraTreeState.CanExpand, AltCtrl, 0 );
			this.Map( Keys.Subtract,	UltraTreeAction.CollapseNode,		Editing, UltraTreeState.CanCollapse, SpecialKeys.All, 0 );
			this.Map( Keys.OemMinus,	UltraTreeAction.CollapseNode,		Editing, UltraTreeState.CanCollapse, SpecialKeys.All, 0 );
			this.Map( Keys.Multiply,	UltraTreeAction.ExpandAllNode,		Editing, 0, SpecialKeys.All, 0 );

			// SPACE: check boxes, option buttons, selection.
			//
			this.Map( Keys.Space,		UltraTreeAction.ToggleCheckbox,		Editing, UltraTreeState.IsCheckbox, SpecialKeys.All, 0 );
			this.Map( Keys.Space,		UltraTreeAction.CheckOptionButton,	Editing, UltraTreeState.IsOptionButton, SpecialKeys.All, 0 );
			this.Map( Keys.Space,		UltraTreeAction.SelectActiveNode,	Editing | UltraTreeState.IsCheckbox | UltraTreeState.IsOptionButton, 0, SpecialKeys.All, 0 );
			this.Map( Keys.Space,		UltraTreeAction.ToggleSelection,	Editing, 0, AltShift, SpecialKeys.Ctrl );

			// Label editing.
			//
			this.Map( Keys.F2,			UltraTreeAction.EnterEditMode,		EditingOrCell, 0, SpecialKeys.All, 0 );
			this.Map( Keys.Enter,		UltraTreeAction.ExitEditModeAndSave, UltraTreeState.CellInEditMode, UltraTreeState.IsEditing, SpecialKeys.All, 0 );
			this.Map( Keys.Escape,		UltraTreeAction.ExitEditMode,		UltraTreeState.CellInEditMode, UltraTreeState.IsEditing, SpecialKeys.All, 0 );
			this.Map( Keys.Escape,		UltraTreeAction.UndoNodeEdit,		EditingOrCell, UltraTreeState.NodeHasCellChanges, SpecialKeys.All, 0 );

			// Deleting, copying, cutting and pasting nodes.
			//
			this.Map( Keys.Delete,		UltraTreeAction.DeleteNodes,		Editing, 0, SpecialKeys.All, 0 );
			this.Map( Keys.C,			UltraTreeAction.Copy,				Editing, UltraTreeState.CanCopy, AltShift, SpecialKeys.Ctrl );
			this.Map( Keys.Insert,		UltraTreeAction.Copy,				Editing, UltraTreeState.CanCopy, AltShift, SpecialKeys.Ctrl );
			this.Map( Keys.X,			UltraTreeAction.Cut,				Editing, UltraTreeState.CanCut, AltShift, SpecialKeys.Ctrl );
			this.Map( Keys.Delete,		UltraTreeAction.Cut,				Editing, UltraTreeState.CanCut, AltCtrl, SpecialKeys.Shift );
			this.Map( Keys.V,			UltraTreeAction.Paste,				Editing, UltraTreeState.CanPaste, AltShift, SpecialKeys.Ctrl );
			this.Map( Keys.Insert,		UltraTreeAction.Paste,				Editing, UltraTreeState.CanPaste, AltCtrl, SpecialKeys.Shift );

			// Cell navigation (a cell is active and not in edit mode).
			//
			this.Map( Keys.Right,		UltraTreeAction.NextCell,			Editing, UltraTreeState.HasActiveCell, SpecialKeys.All, 0 );
			this.Map( Keys.Left,		UltraTreeAction.PreviousCell,		Editing, UltraTreeState.HasActiveCell, SpecialKeys.All, 0 );
			this.Map( Keys.Down,		UltraTreeAction.BelowCell,			Editing, UltraTreeState.HasActiveCell, SpecialKeys.All, 0 );
			this.Map( Keys.Up,			UltraTreeAction.AboveCell,			Editing, UltraTreeState.HasActiveCell, SpecialKeys.All, 0 );
			this.Map( Keys.Home,		UltraTreeAction.FirstCellInNode,	Editing, UltraTreeState.HasActiveCell, SpecialKeys.All, 0 );
			this.Map( Keys.End,			UltraTreeAction.LastCellInNode,		Editing, UltraTreeState.HasActiveCell, SpecialKeys.All, 0 );
			this.Map( Keys.Home,		UltraTreeAction.FirstCellInTree,	Editing, UltraTreeState.HasActiveCell, AltShift, SpecialKeys.Ctrl );
			this.Map( Keys.End,			UltraTreeAction.LastCellInTree,		Editing, UltraTreeState.HasActiveCell, AltShift, SpecialKeys.Ctrl );
			this.Map( Keys.Home,		UltraTreeAction.FirstCellInNodesCollection,	Editing, UltraTreeState.HasActiveCell, SpecialKeys.Alt, SpecialKeys.ShiftCtrl );
			this.Map( Keys.End,			UltraTreeAction.LastCellInNodesCollection,	Editing, UltraTreeState.HasActiveCell, SpecialKeys.Alt, SpecialKeys.ShiftCtrl );

			// Cell editing. ESCAPE first deactivates a cell not in edit mode, then cancels the edit of one that is
			// (in that order, so that cancelling an edit does not also deactivate the cell).
			//
			this.Map( Keys.F2,			UltraTreeAction.EnterEditModeOnCell, Editing, UltraTreeState.HasActiveCell, SpecialKeys.All, 0 );
			this.Map( Keys.Enter,		UltraTreeAction.ExitEditModeOnCellSaveChanges, 0, UltraTreeState.CellInEditMode, SpecialKeys.All, 0 );
			this.Map( Keys.Escape,		UltraTreeAction.DeactivateCell,		Editing, UltraTreeState.HasActiveCell, SpecialKeys.All, 0 );
			this.Map( Keys.Escape,		UltraTreeAction.UndoCellEdit,		0, UltraTreeState.CellInEditMode, SpecialKeys.All, 0 );

			// TAB while a cell is active, as the column settings' TabNavigation says. In edit mode the next
			// cell is edited too.
			//
			this.Map( Keys.Tab,			UltraTreeAction.NextCellEnterEditMode,		0, UltraTreeState.CellInEditMode | UltraTreeState.TabNavigationNextCell, AltCtrl | SpecialKeys.Shift, 0 );
			this.Map( Keys.Tab,			UltraTreeAction.PreviousCellEnterEditMode,	0, UltraTreeState.CellInEditMode | UltraTreeState.TabNavigationNextCell, AltCtrl, SpecialKeys.Shift );
			this.Map( Keys.Tab,			UltraTreeAction.NextCell,					Editing, UltraTreeState.HasActiveCell | UltraTreeState.TabNavigationNextCell, AltCtrl | SpecialKeys.Shift, 0 );
			this.Map( Keys.Tab,			UltraTreeAction.PreviousCell,				Editing, UltraTreeState.HasActiveCell | UltraTreeState.TabNavigationNextCell, AltCtrl, SpecialKeys.Shift );
			this.Map( Keys.Tab,			UltraTreeAction.SelectNextControl,			0, UltraTreeState.CellInEditMode | UltraTreeState.TabNavigationNextControl, AltCtrl | SpecialKeys.Shift, 0 );
			this.Map( Keys.Tab,			UltraTreeAction.SelectPreviousControl,		0, UltraTreeState.CellInEditMode | UltraTreeState.TabNavigationNextControl, AltCtrl, SpecialKeys.Shift );
		}

		#endregion // LoadDefaultMappings

		#region Map

		private void Map( Keys keyCode, UltraTreeAction action, UltraTreeState stateDisallowed, UltraTreeState stateRequired,
			SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired )
		{
			this.Add( new KeyActionMappingBase( keyCode, action, (long)stateDisallowed, (long)stateRequired,
				specialKeysDisallowed, specialKeysRequired ) );
		}

		#endregion // Map
	}
}
