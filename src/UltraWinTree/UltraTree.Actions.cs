/*
 * Runs keyboard-style actions on the tree. PerformAction first asks KeyActionMappings whether an
 * action is allowed, using the flag set that CurrentState builds from the active node, the
 * selection, the active cell and the paste settings. It then runs clipboard actions, node moves,
 * expand and collapse, editing, cell navigation and scrolling, each driven by ActiveNode.
 * Selection moves fall through to GetSelectableItem, which picks the target node and may scroll
 * TopNode, before SelectNode applies the choice. IsInputKey checks the same mappings and state, so
 * mapped keys reach the control. BeginEdit starts label editing, and small helpers search by
 * prefix, hit-test, count nodes and check visibility.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinTree
{
	public partial class UltraTree
	{
		#region ShouldIndentRootLevel

		/// <summary>
		/// Returns whether the root level nodes are indented.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool ShouldIndentRootLevel
		{
			get
			{
				// Root-level indentation follows the resolved root-lines setting, so hiding root
				// lines also removes the root indent.
				return this.ShowRootLinesResolved;
			}
		}

		#endregion // ShouldIndentRootLevel

		#region HasNodeLevelOverride

		/// <summary>
		/// Returns whether an override has been allocated for the specified node level.
		/// </summary>
		/// <param name="index">The node level.</param>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasNodeLevelOverride( int index )
		{
			// True only when the override list exists, has a slot at index and that slot holds an
			// allocated override. A list shorter than index + 1 gives false instead of being read
			// past its end.
			if ( null != this.nodeLevelOverrides
				&& this.nodeLevelOverrides.Count > index
				&& null != this.nodeLevelOverrides[index] )
				return true;

			return false;
		}

		#endregion // HasNodeLevelOverride

		#region Key action support

		/// <summary>
		/// Adapter members used by the generic key-action processing: they expose the mapping
		/// table, the state flags and the action entry point in base types.
		/// </summary>
		internal KeyActionMappingsBase GetKeyActionMappings( )
		{
			return this.KeyActionMappings;
		}

		/// <summary>
		/// Widens the UltraTreeState flags to long, the form that the mapping table compares
		/// against.
		/// </summary>
		internal long GetCurrentState( )
		{
			return (long)this.CurrentState;
		}

		/// <summary>
		/// The generic Enum action code is cast to UltraTreeAction and passed on with the modifier
		/// flags unchanged.
		/// </summary>
		internal bool PerformKeyAction( Enum actionCode, bool shiftKeyDown, bool ctlKeyDown )
		{
			return this.PerformAction( (UltraTreeAction)actionCode, shiftKeyDown, ctlKeyDown );
		}

		#endregion // Key action support

		#region PerformAction

		/// <summary>
		/// Performs the specified action.
		/// </summary>
		/// <param name="actionCode">The action to perform.</param>
		/// <param name="shift">Whether the shift key is considered down.</param>
		/// <param name="control">Whether the control key is considered down.</param>
		/// <returns>True if the action was performed.</returns>
		public virtual bool PerformAction( UltraTreeAction actionCode, bool shift, bool control )
		{
			// The mapping table judges the action against the current state flags. A disallowed
			// action does nothing and reports false.
			if ( !this.KeyActionMappings.IsActionAllowed( actionCode, (long)this.CurrentState ) )
				return false;

			// Cut, Copy and Paste come before the active-node check because they don't use
			// ActiveNode, and their result is the helper's own result.
			switch ( actionCode )
			{
				case UltraTreeAction.Cut:
					return this.CutSelectedNodesHelper( false, true );
				case UltraTreeAction.Copy:
					return this.CopySelectedNodesHelper( false, true );
				case UltraTreeAction.Paste:
					return this.PasteNodes( );
			}

			// Every action below reads ActiveNode, so without one nothing can be performed.
			if ( null == this.ActiveNode )
				return false;

			switch ( actionCode )
			{
				case UltraTreeAction.ExpandNode:
					this.ActiveNode.Expanded = true;
					return true;

				case UltraTreeAction.ExpandAllNode:
					// Nodes whose expansion indicator resolves to CheckOnExpand are expanded with
					// ExpandAllType.Always, and other nodes use the parameterless ExpandAll.
					if ( this.ActiveNode.ShowExpansionIndicatorResolved == ShowExpansionIndicator.CheckOnExpand )
						this.ActiveNode.ExpandAll( ExpandAllType.Always );
					else
						this.ActiveNode.ExpandAll( );
					return true;

				case UltraTreeAction.CollapseNode:
					this.ActiveNode.Expanded = false;
					return true;

				case UltraTreeAction.EnterEditMode:
					this.ActiveNode.BeginEdit( false );
					return true;

				case UltraTreeAction.ExitEditMode:
				case UltraTreeAction.ExitEditModeAndSave:
				{
					// cancel is true for ExitEditMode and false for ExitEditModeAndSave. Bound
					// nodes with an editor leave edit mode through that editor with the negated
					// flag, and other nodes go through EndEdit(cancel).
					bool cancel = actionCode == UltraTreeAction.ExitEditMode;
					UltraTreeNode node = this.ActiveNode;
					if ( null != node )
					{
						if ( node.IsBound( ) && null != node.EditorResolved )
							node.EditorResolved.ExitEditMode( false, !cancel );
						else
							node.EndEdit( cancel );
					}
					return true;
				}

				case UltraTreeAction.PrevNodeNoSelect:
				{
					// The NoSelect moves change only ActiveNode, not the selection. At the first
					// or last visible node the neighbour is null and the active node stays where
					// it is.
					UltraTreeNode prevNode = this.ActiveNode.PrevVisibleNode;
					this.ActiveNode = null != prevNode ? prevNode : this.ActiveNode;
					return true;
				}

				case UltraTreeAction.NextNodeNoSelect:
				{
					UltraTreeNode nextNode = this.ActiveNode.NextVisibleNode;
					this.ActiveNode = null != nextNode ? nextNode : this.ActiveNode;
					return true;
				}

				case UltraTreeAction.FirstNodeNoSelect:
					// Goes to the first node of the root collection and scrolls it into view
					// before activating it.
					if ( null != this.nodes && this.nodes.Count > 0 )
					{
						this.ScrollNodeIntoView( this.nodes[0], false );
						this.ActiveNode = this.nodes[0];
					}
					return true;

				case UltraTreeAction.LastNodeNoSelect:
				{
					// The last visible node is scrolled into view and then activated.
					UltraTreeNode lastNode = this.LastVisibleNode;
					this.ScrollNodeIntoView( lastNode, false );
					this.ActiveNode = null != lastNode ? lastNode : this.ActiveNode;
					return true;
				}

				case UltraTreeAction.PageUpNoSelect:
				{
					UltraTreeNode topNode = this.InternalTopNode;
					// First press: if the active node isn't the top node, it jumps to the top
					// node. Next press: the view scrolls up one large change, clamped at 0, and
					// the new top node is activated. Example: offset 30 with large change 20 gives
					// 10, and offset 5 gives -15, clamped to 0.
					if ( this.ActiveNode != topNode )
					{
						this.ActiveNode = null != topNode ? topNode : this.ActiveNode;
					}
					else
					{
						int newValue = this.VScrollOriginOffSet - this.ScrollbarControl.LargeVerticalChange;
						newValue = newValue < 0 ? 0 : newValue;
						ScrollEventArgs scrollArgs = new ScrollEventArgs( ScrollEventType.LargeDecrement, newValue );
						this.ScrollbarControl.OnVerticalScroll( null, scrollArgs );
						this.ActiveNode = this.InternalTopNode;
					}
					return true;
				}

				case UltraTreeAction.PageDownNoSelect:
					// The view scrolls only when the active node is already the bottom visible
					// node and some visible nodes are out of view. Example: offset 10 plus large
					// change 20 scrolls to 30. Either way the bottom node is activated afterwards.
					if ( this.ActiveNode == this.BottomVisibleNode && !this.AllVisibleNodesAreInView )
					{
						int newValue = this.ScrollbarControl.LargeVerticalChange + this.VScrollOriginOffSet;
						ScrollEventArgs scrollArgs = new ScrollEventArgs( ScrollEventType.LargeIncrement, newValue );
						this.ScrollbarControl.OnVerticalScroll( null, scrollArgs );
					}
					this.ActiveNode = this.BottomVisibleNode;
					return true;

				case UltraTreeAction.ScrollUp:
				{
					// ScrollUp and ScrollDown move the view by one node by shifting TopNode, and
					// ActiveNode is left unchanged. At either end the neighbour is null and
					// nothing scrolls.
					UltraTreeNode prevNode = this.TopNode.PrevVisibleNode;
					if ( null != prevNode )
						this.TopNode = prevNode;
					return true;
				}

				case UltraTreeAction.ScrollDown:
				{
					UltraTreeNode nextNode = this.TopNode.NextVisibleNode;
					if ( null != nextNode )
						this.TopNode = nextNode;
					return true;
				}

				case UltraTreeAction.ScrollTop:
				{
					// Scrolls to the first entry of the visible-node list, if there is one,
					// without changing the active node.
					UltraTreeNode firstNode = null != this.VisibleNodesArray && this.VisibleNodesArray.Count > 0
						? (UltraTreeNode)this.VisibleNodesArray[0]
						: null;
					if ( null != firstNode )
						this.ScrollNodeIntoView( firstNode, false );
					return true;
				}

				case UltraTreeAction.ScrollBottom:
				{
					UltraTreeNode lastNode = this.LastVisibleNode;
					if ( null != lastNode )
						this.ScrollNodeIntoView( lastNode, false );
					return true;
				}

				case UltraTreeAction.ScrollPageUp:
					// The page-scroll actions move the view one large change and leave activation
					// and selection alone.
					this.ScrollLargeChange( ScrollEventType.LargeDecrement );
					return true;

				case UltraTreeAction.ScrollPageDown:
					this.ScrollLargeChange( ScrollEventType.LargeIncrement );
					return true;

				case UltraTreeAction.DeleteNodes:
					// Deletes the nodes in the selectedNodes field, not the active node.
					this.InternalDeleteNodesHelper( this.selectedNodes );
					return true;

				case UltraTreeAction.ToggleCheckbox:
				{
					// The toggle goes through the checkbox element's click handling, the same path
					// a mouse click takes. If no checkbox element is found under the node, nothing
					// changes, but the action still reports true.
					NodeCheckBoxUIElement checkBoxElement = this.UIElement.GetDescendant( typeof( NodeCheckBoxUIElement ), this.ActiveNode ) as NodeCheckBoxUIElement;
					if ( null != checkBoxElement )
						checkBoxElement.InternalOnClick( );
					return true;
				}

				case UltraTreeAction.CheckOptionButton:
					// Option buttons are only ever set to Checked here, never cleared, so pressing
					// again on a checked node does nothing.
					if ( this.ActiveNode.CheckedState != CheckState.Checked )
						this.ActiveNode.CheckedState = CheckState.Checked;
					return true;

				case UltraTreeAction.ClearAllSelectedNodes:
					// After the selection changes, the child UI elements are marked dirty so they
					// are rebuilt.
					this.SelectedNodes.Clear( );
					this.UIElement.DirtyChildElements( );
					return true;

				case UltraTreeAction.SelectActiveNode:
					// A node whose selection type resolves to None refuses the action with false.
					// An already selected node isn't selected again.
					if ( null != this.ActiveNode && this.ActiveNode.SelectionTypeResolved == SelectType.None )
						return false;

					if ( null != this.ActiveNode && !this.ActiveNode.Selected )
						this.GetSelectionManager( ).SelectItem( this.ActiveNode, false );

					this.UIElement.DirtyChildElements( );
					return true;

				case UltraTreeAction.NextCell:
					// NextCell and PreviousCell go through helpers that return whether the move
					// happened. That result is used below to decide whether to start editing.
					this.PerformActionNextCell( );
					return true;

				case UltraTreeAction.PreviousCell:
					this.PerformActionPreviousCell( );
					return true;

				case UltraTreeAction.FirstCellInNode:
				{
					// Each cell move builds a CellNavigator around a node, asks it for a target
					// cell and activates that cell's node and column. If there is no target cell,
					// the active cell stays unchanged.
					CellNavigator navigator = new CellNavigator( this.ActiveNode );
					LightweightCell cell = navigator.FirstCellInNode;
					if ( null != cell )
						this.SetActiveCellHelper( cell.Node, cell.DataColumn );
					return true;
				}

				case UltraTreeAction.LastCellInNode:
				{
					CellNavigator navigator = new CellNavigator( this.ActiveNode );
					LightweightCell cell = navigator.LastCellInNode;
					if ( null != cell )
						this.SetActiveCellHelper( cell.Node, cell.DataColumn );
					return true;
				}

				case UltraTreeAction.FirstCellInNodesCollection:
				{
					// The target is the first activateable node in the active node's own
					// collection, not in the whole tree.
					UltraTreeNode firstNode = this.ActiveNode.GetFirstActivateableNodeInCollection( true );
					if ( null != firstNode )
					{
						CellNavigator navigator = new CellNavigator( firstNode );
						LightweightCell cell = navigator.FirstCellInNode;
						if ( null != cell )
							this.SetActiveCellHelper( cell.Node, cell.DataColumn );
					}
					return true;
				}

				case UltraTreeAction.LastCellInNodesCollection:
				{
					UltraTreeNode lastNode = this.ActiveNode.GetLastActivateableNodeInCollection( true );
					if ( null != lastNode )
					{
						CellNavigator navigator = new CellNavigator( lastNode );
						LightweightCell cell = navigator.LastCellInNode;
						if ( null != cell )
							this.SetActiveCellHelper( cell.Node, cell.DataColumn );
					}
					return true;
				}

				case UltraTreeAction.FirstCellInTree:
				{
					// Unlike the collection variants, these search the whole tree for the first or
					// last activateable node.
					UltraTreeNode firstNode = this.GetFirstActivateableNodeInTree( true );
					if ( null != firstNode )
					{
						CellNavigator navigator = new CellNavigator( firstNode );
						LightweightCell cell = navigator.FirstCellInNode;
						if ( null != cell )
							this.SetActiveCellHelper( cell.Node, cell.DataColumn );
					}
					return true;
				}

				case UltraTreeAction.LastCellInTree:
				{
					UltraTreeNode lastNode = this.GetLastActivateableNodeInTree( true );
					if ( null != lastNode )
					{
						CellNavigator navigator = new CellNavigator( lastNode );
						LightweightCell cell = navigator.LastCellInNode;
						if ( null != cell )
							this.SetActiveCellHelper( cell.Node, cell.DataColumn );
					}
					return true;
				}

				case UltraTreeAction.AboveCell:
				{
					CellNavigator navigator = new CellNavigator( this.ActiveNode );
					LightweightCell cell = navigator.AboveCell;
					if ( null != cell )
						this.SetActiveCellHelper( cell.Node, cell.DataColumn );
					return true;
				}

				case UltraTreeAction.BelowCell:
				{
					CellNavigator navigator = new CellNavigator( this.ActiveNode );
					LightweightCell cell = navigator.BelowCell;
					if ( null != cell )
						this.SetActiveCellHelper( cell.Node, cell.DataColumn );
					return true;
				}

				case UltraTreeAction.EnterEditModeOnCell:
				{
					// Starts editing the cell in the active cell column of the active node.
					this.ActiveNode.BeginCellEdit( this.ActiveCellColumn );
					return true;
				}

				case UltraTreeAction.ExitEditModeOnCellSaveChanges:
					// EndCellEdit(false) keeps the changes, and UndoCellEdit below passes true to
					// throw them away.
					this.ActiveNode.EndCellEdit( false );
					return true;

				case UltraTreeAction.UndoCellEdit:
					this.ActiveNode.EndCellEdit( true );
					return true;

				case UltraTreeAction.NextCellEnterEditMode:
					// Editing starts only when the move succeeded, so a failed move at the edge
					// doesn't reopen the cell that was just left.
					if ( this.PerformActionNextCell( ) )
						this.ActiveNode.BeginCellEdit( this.ActiveCellColumn );
					return true;

				case UltraTreeAction.PreviousCellEnterEditMode:
					if ( this.PerformActionPreviousCell( ) )
						this.ActiveNode.BeginCellEdit( this.ActiveCellColumn );
					return true;

				case UltraTreeAction.SelectNextControl:
					// The pending cell edit is committed before focus moves. Tab, or Shift+Tab for
					// the previous control, is handed to ProcessDialogKey to move focus to the
					// next control.
					this.ActiveNode.EndCellEdit( false );
					this.ProcessDialogKey( Keys.Tab );
					return true;

				case UltraTreeAction.SelectPreviousControl:
					this.ActiveNode.EndCellEdit( false );
					this.ProcessDialogKey( Keys.Tab | Keys.Shift );
					return true;

				case UltraTreeAction.UndoNodeEdit:
					this.ActiveNode.UndoEdit( true, true );
					return true;

				case UltraTreeAction.DeactivateCell:
					// A null column clears the active cell while keeping the node active.
					this.SetActiveCellHelper( this.ActiveNode, null );
					this.UIElement.DirtyChildElements( );
					return true;

				default:
				{
					// Every remaining action is a selection move. GetSelectableItem picks the
					// target, may scroll, and receives shift by reference so it can change it.
					UltraTreeNode nodeToSelect = this.GetSelectableItem( actionCode, ref shift, control );

					// When a move finds no target and the active node is the first or last entry
					// in the visible-node list, the active node itself is used. This way a move at
					// the edge still applies selection.
					if ( actionCode != UltraTreeAction.ToggleSelection && null == nodeToSelect )
					{
						if ( (object)this.ActiveNode == this.VisibleNodesArray[0]
							|| (object)this.ActiveNode == this.VisibleNodesArray[this.VisibleNodesArray.Count - 1] )
							nodeToSelect = this.ActiveNode;
					}

					// Extending the selection with Ctrl or Shift is refused when the target's
					// level can't join the current selection. A plain move replaces the selection,
					// so it is allowed.
					if ( null != nodeToSelect && !this.NodeLevelIsCurrentlySelectable( nodeToSelect.Level ) && ( control || shift ) )
						return false;

					this.UIElement.DirtyChildElements( );
					return this.SelectNode( nodeToSelect, shift, control );
				}
			}
		}

		#endregion // PerformAction

		#region NodeLevelIsCurrentlySelectable

		/// <summary>
		/// A level is selectable when nothing is selected, when selection across collections is
		/// allowed, or when it matches the level of the first selected node. Example: first
		/// selected node at level 1 and candidate at level 2 gives false unless
		/// CanSelectAcrossCollections is set.
		/// </summary>
		internal bool NodeLevelIsCurrentlySelectable( int level )
		{
			if ( this.SelectedNodes.Count == 0 )
				return true;

			if ( this.CanSelectAcrossCollections )
				return true;

			if ( this.SelectedNodes[0].Level == level )
				return true;

			return false;
		}

		#endregion // NodeLevelIsCurrentlySelectable

		#region GetSelectableItem

		/// <summary>
		/// Returns the node that a selection action should target and scrolls the view as a side
		/// effect. It returns null for actions it doesn't handle, and for ToggleSelection on a node
		/// that is already selected, which it handles itself.
		/// </summary>
		internal UltraTreeNode GetSelectableItem( UltraTreeAction actionCode, ref bool shiftKeyDown, bool ctlKeyDown )
		{
			switch ( actionCode )
			{
				case UltraTreeAction.NextNode:
				{
					UltraTreeNode nextNode = this.ActiveNode.GetNextVisibleNode( false );
					// At the last visible node there is no next node, so the active node is
					// returned and the selection stays put.
					if ( null == nextNode )
						return this.ActiveNode;

					// When the active node sits at the bottom of the view and more nodes follow,
					// the view scrolls by one node by making the next visible-list entry the top.
					// Example: TopNode at visible index 4 makes entry 5 the new top.
					if ( this.ActiveNode == this.BottomVisibleNode && !this.ActiveNode.IsLastViewableNode )
						this.TopNode = this.VisibleNodesArray[this.TopNode.VisibleIndex + 1] as UltraTreeNode;

					return nextNode;
				}

				case UltraTreeAction.PrevNode:
				{
					UltraTreeNode prevNode = this.ActiveNode.GetPrevVisibleNode( false );
					if ( null == prevNode )
						return this.ActiveNode;

					// Scrolls only when the previous node lies above the current top, making it
					// the new top.
					if ( !this.ActiveNode.IsFirstViewableNode && prevNode.VisibleIndex < this.TopNode.VisibleIndex )
						this.TopNode = prevNode;

					return prevNode;
				}

				case UltraTreeAction.FirstNode:
					// Scrolls to the very top. A disabled first node is skipped for its next
					// visible node. An empty visible list returns null.
					if ( null != this.VisibleNodesArray && this.VisibleNodesArray.Count > 0 )
					{
						this.TopNode = (UltraTreeNode)this.VisibleNodesArray[0];

						if ( !this.TopNode.EnabledResolved )
							return this.TopNode.GetNextVisibleNode( false );

						return this.TopNode;
					}
					return null;

				case UltraTreeAction.LastNode:
				{
					UltraTreeNode lastNode = this.LastVisibleNode;
					// A disabled last node is replaced by the node one step before it, and that
					// node is scrolled into view.
					lastNode = lastNode.EnabledResolved ? lastNode : lastNode.GetPrevVisibleNode( false );
					this.ScrollNodeIntoView( lastNode, false );
					return lastNode;
				}

				case UltraTreeAction.PageDown:
				{
					UltraTreeNode bottomNode = this.BottomVisibleNode;
					// The comparison uses the bottom node, or its predecessor if the bottom node
					// is disabled. That way a press on the last enabled bottom node still pages
					// down.
					bottomNode = bottomNode.EnabledResolved ? bottomNode : bottomNode.GetPrevVisibleNode( false );

					if ( this.ActiveNode == bottomNode && !this.AllVisibleNodesAreInView )
						this.ScrollLargeChange( ScrollEventType.LargeIncrement );

					// BottomVisibleNode is read again because the scroll above may have changed
					// it.
					bottomNode = this.BottomVisibleNode;
					if ( !bottomNode.EnabledResolved )
						return bottomNode.GetPrevVisibleNode( false );

					return bottomNode;
				}

				case UltraTreeAction.PageUp:
				{
					// Mirrors PageDown. A disabled top node is replaced by its next node for the
					// comparison, and TopNode is read again after any scroll.
					UltraTreeNode topNode = this.TopNode.EnabledResolved ? this.TopNode : this.TopNode.GetNextVisibleNode( false );

					if ( this.ActiveNode == topNode )
						this.ScrollLargeChange( ScrollEventType.LargeDecrement );

					if ( !this.TopNode.EnabledResolved )
						return this.TopNode.GetNextVisibleNode( false );

					return this.TopNode;
				}

				case UltraTreeAction.ParentNode:
				{
					UltraTreeNode parentNode = this.ActiveNode.Parent;
					// The parent is scrolled into view only when it isn't fully visible.
					if ( !this.IsNodeInFullView( parentNode ) )
						this.ScrollNodeIntoView( parentNode, false );
					return parentNode;
				}

				case UltraTreeAction.ToggleSelection:
				{
					// An unselected active node is returned so the caller selects it.
					if ( !this.ActiveNode.Selected )
						return this.ActiveNode;

					// For a selected node, only multi-selection strategies deselect it here. The
					// single-selection strategies leave it selected.
					ISelectionStrategy strategy = this.GetSelectionManager( ).GetSelectionStrategy( this.ActiveNode );
					if ( null != strategy
						&& strategy.GetType( ) != typeof( SelectionStrategySingle )
						&& strategy.GetType( ) != typeof( SelectionStrategySingleAutoDrag ) )
					{
						// This reads the physical Ctrl key state through Control.ModifierKeys, not
						// the control argument. The second argument to InternalSelectItem depends
						// on that key state.
						if ( ( Control.ModifierKeys & Keys.Control ) != Keys.Control )
							this.InternalSelectItem( this.ActiveNode, true, false );
						else
							this.InternalSelectItem( this.ActiveNode, false, false );
					}
					break;
				}
			}

			return null;
		}

		#endregion // GetSelectableItem

		#region FindNodeFromActiveNode

		/// <summary>
		/// Searches forward through visible nodes, starting after the active node, for the first
		/// node whose text starts with findString, ignoring case. It wraps once to the first
		/// visible node. Example: active "Banana" with nodes Apple, Banana, Cherry and "ch" finds
		/// Cherry; "ap" wraps and finds Apple.
		/// </summary>
		internal UltraTreeNode FindNodeFromActiveNode( string findString )
		{
			bool wrapped = false;
			UltraTreeNode node = this.ActiveNode.NextVisibleNode;

			while ( true )
			{
				if ( null == node )
				{
					if ( wrapped )
						return null;

					wrapped = true;
					node = this.FirstVisibleNode;
					continue;
				}

				string prefix = "";
				// Texts shorter than the search string keep an empty prefix and can't match. For
				// the same reason an empty findString never matches anything, and the search ends
				// with null.
				if ( node.Text.Length >= findString.Length )
					prefix = node.Text.Substring( 0, findString.Length );

				if ( prefix.Length > 0 && CompareStrings( prefix, findString, false ) )
					return node;

				// After wrapping, the active node's own text is still checked before this stop
				// test. So the active node is returned when it is the only match.
				if ( wrapped && node == this.ActiveNode )
					return null;

				node = node.NextVisibleNode;
			}
		}

		#endregion // FindNodeFromActiveNode

		#region CompareStrings

		/// <summary>
		/// Both paths compare whole strings for equality. The case-insensitive
		/// CaseInsensitiveComparer, built with no arguments, also uses the current culture.
		/// </summary>
		internal static bool CompareStrings( string string1, string string2, bool caseSensitive )
		{
			if ( caseSensitive )
				return string.Compare( string1, string2, false, CultureInfo.CurrentCulture ) == 0;

			CaseInsensitiveComparer comparer = new CaseInsensitiveComparer( );
			return comparer.Compare( string1, string2 ) == 0;
		}

		#endregion // CompareStrings

		#region IsNodeInFullView

		/// <summary>
		/// True only when the node has a UI element whose top and bottom lie inside ViewableArea. A
		/// partly visible node gives false. Horizontal position isn't checked.
		/// </summary>
		internal bool IsNodeInFullView( UltraTreeNode node )
		{
			if ( null == node )
				return false;

			if ( null == this.UIElement )
				return false;

			TreeNodeUIElement nodeElement = this.UIElement.GetDescendant( typeof( TreeNodeUIElement ), node ) as TreeNodeUIElement;
			if ( null == nodeElement )
				return false;

			if ( nodeElement.Rect.Top < this.ViewableArea.Top || nodeElement.Rect.Bottom > this.ViewableArea.Bottom )
				return false;

			return true;
		}

		#endregion // IsNodeInFullView

		#region IsInputKey

		/// <summary>
		/// Determines whether the specified key is an input key.
		/// </summary>
		/// <param name="keyData">The key to check.</param>
		/// <returns>True if the key is an input key.</returns>
		protected override bool IsInputKey( Keys keyData )
		{
			// An unfocused control claims no keys.
			if ( !this.ContainsFocus )
				return false;

			// Outside the standard view style, Tab is left for focus movement when tab navigation
			// resolves to NextControl.
			if ( this.ViewStyleResolved != ViewStyle.Standard
				&& ( keyData & Keys.KeyCode ) == Keys.Tab
				&& this.ColumnSettings.TabNavigationResolved == TabNavigation.NextControl )
				return false;

			// An embedded cell or label editor that doesn't take focus itself still gets the keys
			// it claims, while in edit mode.
			if ( this.IsCellInEditMode )
			{
				EmbeddableUIElementBase cellElement = this.ActiveNode.GetCellEmbeddableElement( this.ActiveCellColumn );
				EmbeddableEditorBase cellEditor = null != cellElement ? cellElement.Editor : null;
				if ( null != cellEditor && !cellEditor.CanFocus && !cellEditor.Focused && cellEditor.IsInputKey( keyData ) )
					return true;
			}

			UltraTreeNode activeNode = this.ActiveNode;
			if ( null != activeNode && activeNode.IsEditing )
			{
				EmbeddableEditorBase editor = activeNode.EditorResolved;
				if ( null != editor && editor.IsInEditMode && !editor.CanFocus && !editor.Focused && editor.IsInputKey( keyData ) )
					return true;
			}

			// Any key mapped to an action in the current state is treated as input, so it reaches
			// the action handling rather than dialog processing.
			if ( this.KeyActionMappings.IsKeyMapped( keyData, (long)this.CurrentState ) )
				return true;

			return base.IsInputKey( keyData );
		}

		#endregion // IsInputKey

		#region KeyActionMappings

		/// <summary>
		/// Returns the mappings between keys and actions.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public TreeKeyActionMappings KeyActionMappings
		{
			get
			{
				// The mappings are created on first access and kept in the field afterwards.
				if ( null == this.keyActionMappings )
					this.keyActionMappings = new TreeKeyActionMappings( );

				return this.keyActionMappings;
			}
		}

		#endregion // KeyActionMappings

		#region CurrentState

		/// <summary>
		/// Returns the current state of the control.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public UltraTreeState CurrentState
		{
			get
			{
				// Builds the flag set that the mapping table compares against. With no active
				// node, only CanPaste is considered. An AllowPaste value explicitly set on the
				// root Nodes override wins over the control-level resolved setting.
				UltraTreeState state = 0;

				if ( null == this.ActiveNode )
				{
					if ( null != this.nodes )
					{
						if ( this.nodes.HasOverride && this.nodes.Override.ShouldSerializeAllowPaste( ) )
						{
							if ( this.nodes.Override.AllowPaste == DefaultableBoolean.True )
								state |= UltraTreeState.CanPaste;
						}
						else if ( this.AllowPasteResolved )
						{
							state |= UltraTreeState.CanPaste;
						}
					}

					return state;
				}

				if ( this.ActiveNode.IsEditing )
					state |= UltraTreeState.IsEditing;

				bool hasNodes = this.ActiveNode.HasNodes;

				// CanCollapse and CanExpand are each set by either of two tests: real children, or
				// an expansion indicator that isn't Never. So a node with no children yet but with
				// a visible indicator can still be expanded.
				if ( this.ActiveNode.Expanded && hasNodes )
					state |= UltraTreeState.CanCollapse;

				if ( this.ActiveNode.Expanded && this.ActiveNode.ShowExpansionIndicatorResolved != ShowExpansionIndicator.Never )
					state |= UltraTreeState.CanCollapse;

				if ( null != this.ActiveNode.Parent )
					state |= UltraTreeState.HasParent;

				if ( this.ActiveNode.VisibleIndex == 0 )
					state |= UltraTreeState.FirstNode;

				if ( hasNodes && !this.ActiveNode.Expanded )
					state |= UltraTreeState.CanExpand;

				if ( !this.ActiveNode.Expanded && this.ActiveNode.ShowExpansionIndicatorResolved != ShowExpansionIndicator.Never )
					state |= UltraTreeState.CanExpand;

				// Example: a leaf node gets NodeExpandedOrNoChildren, and a collapsed parent gets
				// CanExpand and HasChildren instead.
				if ( !hasNodes || this.ActiveNode.Expanded )
					state |= UltraTreeState.NodeExpandedOrNoChildren;

				if ( hasNodes )
					state |= UltraTreeState.HasChildren;

				if ( this.ActiveNode.IsStyleCheckBox )
					state |= UltraTreeState.IsCheckbox;

				if ( this.ActiveNode.IsStyleOptionButton )
					state |= UltraTreeState.IsOptionButton;

				if ( this.ActiveNode.AllowPasteResolved )
					state |= UltraTreeState.CanPaste;

				// CanCopy and CanCut each need just one selected node that allows the operation.
				// Each loop stops at the first match.
				if ( null != this.selectedNodes )
				{
					int count = this.selectedNodes.Count;

					for ( int i = 0; i < count; i++ )
					{
						if ( this.selectedNodes[i].AllowCopyResolved )
						{
							state |= UltraTreeState.CanCopy;
							break;
						}
					}

					for ( int i = 0; i < count; i++ )
					{
						if ( this.selectedNodes[i].AllowCutResolved )
						{
							state |= UltraTreeState.CanCut;
							break;
						}
					}
				}

				// All cell flags are set only while there is an active cell. They describe its
				// position within the node and the cell layout, and the resolved tab navigation.
				if ( this.HasActiveCell )
				{
					state |= UltraTreeState.HasActiveCell;

					if ( this.IsCellInEditMode )
						state |= UltraTreeState.CellInEditMode;

					CellNavigator navigator = new CellNavigator( this.ActiveNode );

					if ( navigator.IsFirstCellInNodeActive )
						state |= UltraTreeState.FirstCellInNode;

					if ( navigator.IsLastCellInNodeActive )
						state |= UltraTreeState.LastCellInNode;

					CellPosition position = navigator.ActiveCellPosition;

					if ( ( position & CellPosition.InFirstLogicalColumn ) == CellPosition.InFirstLogicalColumn )
						state |= UltraTreeState.InFirstLogicalColumn;

					if ( ( position & CellPosition.InLastLogicalColumn ) == CellPosition.InLastLogicalColumn )
						state |= UltraTreeState.InLastLogicalColumn;

					if ( ( position & CellPosition.OnFirstLogicalRow ) == CellPosition.OnFirstLogicalRow )
						state |= UltraTreeState.OnFirstLogicalRow;

					if ( ( position & CellPosition.OnLastLogicalRow ) == CellPosition.OnLastLogicalRow )
						state |= UltraTreeState.OnLastLogicalRow;

					TabNavigation tabNavigation = this.ColumnSettings.SettingsResolved.TabNavigation;
					if ( tabNavigation == TabNavigation.NextControl )
						state |= UltraTreeState.TabNavigationNextControl;
					else if ( tabNavigation == TabNavigation.NextCell )
						state |= UltraTreeState.TabNavigationNextCell;
				}

				UltraTreeNode activeNode = this.ActiveNode;
				if ( null != activeNode )
				{
					UltraTreeNode firstNode = this.GetFirstActivateableNodeInTree( false );
					UltraTreeNode lastNode = this.GetLastActivateableNodeInTree( false );

					if ( null != firstNode && firstNode.IsActive )
						state |= UltraTreeState.FirstActivateableNodeInTree;

					if ( null != lastNode && lastNode.IsActive )
						state |= UltraTreeState.LastActivateableNodeInTree;

					if ( activeNode.DisplaysCells )
						state |= UltraTreeState.NodeDisplaysCells;

					// A missing neighbour counts as displaying cells, so the first or last visible
					// node sets PrevNodeDisplaysCells or NextNodeDisplaysCells.
					UltraTreeNode prevNode = activeNode.GetPrevVisibleNode( false );
					if ( null == prevNode || prevNode.DisplaysCells )
						state |= UltraTreeState.PrevNodeDisplaysCells;

					UltraTreeNode nextNode = activeNode.GetNextVisibleNode( false );
					if ( null == nextNode || nextNode.DisplaysCells )
						state |= UltraTreeState.NextNodeDisplaysCells;

					if ( activeNode.HasCellChanges )
						state |= UltraTreeState.NodeHasCellChanges;
				}

				// NoFocusRect is set whenever a focus rectangle isn't drawn, whether or not there
				// is an active node.
				if ( !this.DrawsFocusRectResolved )
					state |= UltraTreeState.NoFocusRect;

				return state;
			}
		}

		#endregion // CurrentState

		#region GetNodeFromPoint

		/// <summary>
		/// Returns the node at the specified client coordinates.
		/// </summary>
		public UltraTreeNode GetNodeFromPoint( int X, int Y )
		{
			// Builds a Point from the coordinates and uses the Point overload.
			return this.GetNodeFromPoint( new Point( X, Y ) );
		}

		/// <summary>
		/// Returns the node at the specified point in client coordinates.
		/// </summary>
		public UltraTreeNode GetNodeFromPoint( Point pt )
		{
			// Hit-tests the control's UI element tree and then asks the element for an
			// UltraTreeNode context. If no element is hit, the result is null.
			Infragistics.Win.UIElement element = this.UIElement.ElementFromPoint( pt );
			if ( null != element )
				return (UltraTreeNode)element.GetContext( typeof( UltraTreeNode ), true );

			return null;
		}

		#endregion // GetNodeFromPoint

		#region GetNodeCount

		/// <summary>
		/// Returns the number of nodes, optionally including all descendant nodes.
		/// </summary>
		public int GetNodeCount( bool includeSubTrees )
		{
			// Without subtrees only the root count is returned. With subtrees each root adds its
			// full descendant count. Example: two roots with 3 and 0 descendants give 2 + 3 + 0 =
			// 5.
			int count = this.Nodes.Count;
			if ( !includeSubTrees )
				return count;

			for ( int i = 0; i < this.nodes.Count; i++ )
				count += this.nodes[i].GetNodeCount( true );

			return count;
		}

		#endregion // GetNodeCount

		#region BeginEdit

		internal bool BeginEdit( UltraTreeNode node )
		{
			// The overloads default ignoreLabelEdit to false and callEnterEditMode to true.
			return this.BeginEdit( node, false );
		}

		internal bool BeginEdit( UltraTreeNode node, bool ignoreLabelEdit )
		{
			return this.BeginEdit( node, ignoreLabelEdit, true );
		}

		/// <summary>
		/// Starts label editing for a node. Nodes showing columns and band nodes can't be
		/// label-edited. When label editing isn't allowed, the label editor is switched off. A
		/// bound node without an editor throws.
		/// </summary>
		internal bool BeginEdit( UltraTreeNode node, bool ignoreLabelEdit, bool callEnterEditMode )
		{
			if ( null == node )
				return false;

			if ( node.ShowColumnsResolved || node.IsBandNode )
				return false;

			if ( !ignoreLabelEdit && !node.LabelEditResolved )
			{
				this.LabelEditNode.Active = false;
				return false;
			}

			bool isBound = node.IsBound( );
			if ( isBound && !node.UseEditorResolved )
				throw new Exception( SR.GetString( "Exception_CannotEditDataBoundNode" ) );

			// A call made while BeforeLabelEdit or AfterLabelEdit is running reports true without
			// starting another edit.
			if ( this.EventManager.InProgress( TreeEventIds.BeforeLabelEdit ) )
				return true;

			if ( this.EventManager.InProgress( TreeEventIds.AfterLabelEdit ) )
				return true;

			// The node is activated first. If activation didn't take, editing is refused.
			if ( node != this.ActiveNode )
			{
				this.ActiveNode = node;

				if ( node != this.ActiveNode )
					return false;
			}

			EmbeddableEditorBase editor = node.EditorResolved;
			if ( null != editor && !editor.CanEditType( typeof( string ) ) )
				return false;

			// The current text is saved before the event so it can be restored later. inBeginEdit
			// stays set until the finally block resets it on every exit path.
			this.oldLabelEditText = node.Text;
			this.inBeginEdit = true;

			try
			{
				CancelableNodeEventArgs args = new CancelableNodeEventArgs( this.ActiveNode );
				this.FireEvent( TreeEventIds.BeforeLabelEdit, args );

				// When the event handler cancels, the saved text is discarded.
				if ( args.Cancel )
				{
					this.oldLabelEditText = null;
					return false;
				}

				if ( !Utilities.IsControlOnActiveForm( this, true ) )
					return false;

				// The selection is reduced to the edited node alone if it was selected, or emptied
				// otherwise. Example: {A, B} while editing A becomes {A}, and {B} while editing A
				// becomes empty.
				if ( this.SelectedNodes.Count > 1
					|| ( this.SelectedNodes.Count == 1 && this.SelectedNodes[0] != node ) )
				{
					SelectedNodesCollection newSelection = new SelectedNodesCollection( true );
					if ( this.SelectedNodes.Contains( node ) )
						newSelection.InternalAdd( node );

					this.SelectNewSelection( newSelection );
				}

				// The node is brought into view and its elements are verified so it has a UI
				// element. Editing is flagged before the size is recalculated, so the new layout
				// reflects the editing state.
				this.ActiveNode.BringIntoView( );
				this.UIElement.VerifyChildElements( true );
				this.ActiveNode.InternalSetEditing( true );

				Infragistics.Win.UIElement nodeElement = this.ActiveNode.UIElement;
				if ( null == nodeElement )
					return false;

				// Clearing TextRectangle and setting RecalcSize make the parent element lay the
				// node out again before the editor element is searched for.
				this.ActiveNode.RecalcSize = true;
				this.ActiveNode.TextRectangle = Rectangle.Empty;
				nodeElement.Parent.DirtyChildElements( true );
				nodeElement.Parent.VerifyChildElements( true );

				if ( null != editor )
				{
					EmbeddableUIElementBase embeddableElement = nodeElement.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;
					if ( null == embeddableElement )
						return false;

					// Editor events are hooked before EnterEditMode. When callEnterEditMode is
					// false, the editor is hooked but not entered.
					this.HookIntoEditorEvents( editor );

					if ( callEnterEditMode )
					{
						editor.EnterEditMode( embeddableElement );

						if ( !editor.IsInEditMode )
							return false;

						// Layout is recalculated again after the editor has entered edit mode, and
						// accessibility clients get a Reorder notice.
						this.ActiveNode.RecalcSize = true;
						nodeElement.Parent.DirtyChildElements( true );
						nodeElement.Parent.VerifyChildElements( true );
						this.AccessibilityNotifyClientsInternal( AccessibleEvents.Reorder, -1 );
					}
				}
				else
				{
					// Without an editor, the built-in label editor is set up for the node and
					// shown.
					this.LabelEditNode.SetupEdit( node );
					this.LabelEditNode.Show( true );
					this.AccessibilityNotifyClientsInternal( AccessibleEvents.Reorder, -1 );
				}

				return true;
			}
			finally
			{
				this.inBeginEdit = false;
			}
		}

		#endregion // BeginEdit

		#region InBeginEdit / InEndEdit

		/// <summary>
		/// True only while BeginEdit runs, from just before BeforeLabelEdit fires until its finally
		/// block.
		/// </summary>
		internal bool InBeginEdit
		{
			get
			{
				return this.inBeginEdit;
			}
		}

		/// <summary>
		/// Read-only view of the inEndEdit field, the end-edit counterpart of InBeginEdit.
		/// </summary>
		internal bool InEndEdit
		{
			get
			{
				return this.inEndEdit;
			}
		}

		#endregion // InBeginEdit / InEndEdit

		#region EndEdit

		internal void EndEdit( UltraTreeNode node, bool cancel )
		{
			// Forwards to the three-argument EndEdit with true as its third argument.
			this.EndEdit( node, cancel, true );
		}

		#endregion // EndEdit
	}
}
