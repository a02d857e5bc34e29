// Stand-in for the maker's shared library (Infragistics.Win): the selection manager contract and the selection strategies (single, extended, none, auto-drag).
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	#region ISelectionManager

	/// <summary>
	/// Implemented by a control whose items are selected through a selection strategy. The strategies decide what
	/// a mouse or key action means and call these members to activate, select and drag the items.
	/// </summary>
	public interface ISelectionManager
	{
		/// <summary>Activates the item; returns true if the activation was cancelled.</summary>
		bool ActivateItem( ISelectableItem item );
		/// <summary>Forgets the selection remembered at mouse down.</summary>
		void ClearInitialSelection( );
		/// <summary>Remembers the selection at mouse down.</summary>
		void SetInitialSelection( ISelectableItem item );
		/// <summary>Scrolls vertically while dragging.</summary>
		void DoDragScrollVertical( int timerInterval );
		/// <summary>Scrolls horizontally while dragging.</summary>
		void DoDragScrollHorizontal( int timerInterval );
		/// <summary>Whether the mouse position calls for vertical scrolling while dragging; sets the scroll interval.</summary>
		bool DoesDragNeedScrollVertical( Point mouseLoc, ref int timerInterval );
		/// <summary>Whether the mouse position calls for horizontal scrolling while dragging; sets the scroll interval.</summary>
		bool DoesDragNeedScrollHorizontal( Point mouseLoc, ref int timerInterval );
		/// <summary>Enters snaking (range-across-columns) mode.</summary>
		void EnterSnakingMode( ISelectableItem item );
		/// <summary>Called when the mouse button goes up.</summary>
		void OnMouseUp( ref MouseMessageInfo msginfo );
		/// <summary>The control.</summary>
		Control GetControl( );
		/// <summary>The pivot item of range selections.</summary>
		ISelectableItem GetPivotItem( ISelectableItem item );
		/// <summary>Sets the pivot item.</summary>
		void SetPivotItem( ISelectableItem item, bool isRangeSelect );
		/// <summary>The strategy that selects the item.</summary>
		ISelectionStrategy GetSelectionStrategy( ISelectableItem item );
		/// <summary>Whether the item can join the current selection.</summary>
		bool IsItemSelectableWithCurrentSelection( ISelectableItem item );
		/// <summary>Whether selecting the item would exceed the maximum.</summary>
		bool IsMaxSelectedItemsExceeded( ISelectableItem item );
		/// <summary>The item nearest a point while dragging a selection, or null.</summary>
		ISelectableItem ItemNearestPoint( Point point, ISelectableItem lastItem );
		/// <summary>A drag of the item starts; returns true if the manager handles the drag.</summary>
		bool OnDragStart( ISelectableItem item, Point mousePosition );
		/// <summary>The mouse moved during a drag.</summary>
		void OnDragMove( ref MouseMessageInfo msginfo );
		/// <summary>The drag ended.</summary>
		void OnDragEnd( bool cancelled );
		/// <summary>Selects the item; returns true if cancelled.</summary>
		bool SelectItem( ISelectableItem item, bool clearExistingSelection );
		/// <summary>Unselects the item; returns true if cancelled.</summary>
		bool UnselectItem( ISelectableItem item, bool clearExistingSelection );
		/// <summary>Selects the range from the pivot item to the item.</summary>
		bool SelectRange( ISelectableItem item, bool clearExistingSelection );
		/// <summary>Unselects the range from the pivot item to the item.</summary>
		bool UnselectRange( ISelectableItem item, bool clearExistingSelection );
		/// <summary>Lets the manager replace the item by the one to act on.</summary>
		void TranslateItem( ref ISelectableItem item );
	}

	#endregion // ISelectionManager

	#region ISelectionStrategy / ISelectionStrategyFilter

	/// <summary>Decides how mouse and keyboard actions select items.</summary>
	public interface ISelectionStrategy
	{
		/// <summary>True if at most one item is selected.</summary>
		bool IsSingleSelect { get; }
		/// <summary>True if several items may be selected.</summary>
		bool IsMultiSelect { get; }
		/// <summary>Selects the item reached by the keyboard; returns true if processed.</summary>
		bool ProcessKeyBoardItem( ISelectableItem item, bool shift, bool control );
		/// <summary>Selects the item reached by the keyboard, toggling it when <paramref name="forceToggle"/>; returns true if processed.</summary>
		bool ProcessKeyBoardItem( ISelectableItem item, bool shift, bool control, bool forceToggle );
		/// <summary>The mouse went down on the item; returns true if the strategy tracks the mouse until it goes up.</summary>
		bool OnMouseDown( ISelectableItem item, ref MouseMessageInfo msginfo );
		/// <summary>The mouse moved while a button is down.</summary>
		void OnMouseMove( ref MouseMessageInfo msginfo );
		/// <summary>The mouse button went up.</summary>
		void OnMouseUp( ref MouseMessageInfo msginfo );
		/// <summary>True while the strategy tracks the mouse.</summary>
		bool IsMouseDown { get; }
	}

	/// <summary>Lets an application supply the selection strategy of an item.</summary>
	public interface ISelectionStrategyFilter
	{
		/// <summary>The strategy for the item, or null for the control's own.</summary>
		ISelectionStrategy GetSelectionStrategy( ISelectableItem item );
	}

	#endregion // ISelectionStrategy / ISelectionStrategyFilter

	#region SelectionStrategyBase

	/// <summary>
	/// Base of the strategies: keeps the mouse state and carries out selection through the
	/// <see cref="ISelectionManager"/>. The derived strategies only say whether they select one, many or no item
	/// and whether pressing on an item starts a drag.
	/// </summary>
	public abstract class SelectionStrategyBase : ISelectionStrategy
	{
		private readonly ISelectionManager manager;
		private ISelectableItem mouseDownItem;
		private ISelectableItem lastItem;
		private Point mouseDownPoint;
		private bool mouseDown, pendingDrag, dragging, deferredSelect, ctrlAtDown;

		/// <summary>Creates the strategy for a manager.</summary>
		protected SelectionStrategyBase( ISelectionManager manager )
		{
			this.manager = manager;
		}

		/// <summary>True if at most one item is selected.</summary>
		public virtual bool IsSingleSelect { get { return false; } }
		/// <summary>True if several items may be selected.</summary>
		public virtual bool IsMultiSelect { get { return false; } }
		/// <summary>True if pressing on a draggable item starts a drag rather than a drag selection.</summary>
		protected virtual bool IsAutoDrag { get { return false; } }
		/// <summary>True if the strategy selects items at all.</summary>
		protected virtual bool SelectsItems { get { return this.IsSingleSelect || this.IsMultiSelect; } }
		/// <summary>True while the strategy tracks the mouse.</summary>
		public bool IsMouseDown { get { return this.mouseDown; } }

		#region Keyboard

		/// <summary>Activates and selects the item reached by the keyboard.</summary>
		public virtual bool ProcessKeyBoardItem( ISelectableItem item, bool shift, bool control )
		{
			return this.ProcessKeyBoardItem( item, shift, control, false );
		}

		/// <summary>
		/// Activates the item; then selects it alone, or (multiple selection) extends the range from the pivot item
		/// with shift, or toggles it when <paramref name="forceToggle"/>.
		/// </summary>
		public virtual bool ProcessKeyBoardItem( ISelectableItem item, bool shift, bool control, bool forceToggle )
		{
			if ( item == null || this.manager == null )
				return false;

			this.manager.TranslateItem( ref item );
			if ( item == null )
				return false;

			if ( this.manager.ActivateItem( item ) )
				return false;

			this.SelectHelper( item, shift, control, forceToggle );
			return true;
		}

		private void SelectHelper( ISelectableItem item, bool shift, bool control, bool toggle )
		{
			if ( !this.SelectsItems || !item.IsSelectable )
				return;

			if ( this.IsMultiSelect && ( shift || toggle ) )
			{
				bool canJoin = this.manager.IsItemSelectableWithCurrentSelection( item );

				if ( shift && canJoin )
				{
					// The pivot was set (to the previously active item) when the item was activated.
					this.manager.SelectRange( item, !control );
					return;
				}

				if ( toggle && canJoin )
				{
					if ( item.IsSelected )
						this.manager.UnselectItem( item, false );
					else if ( !this.manager.IsMaxSelectedItemsExceeded( item ) )
						this.manager.SelectItem( item, false );
					this.manager.SetPivotItem( item, false );
					return;
				}
			}

			this.manager.SelectItem( item, true );
			this.manager.SetPivotItem( item, false );
		}

		#endregion // Keyboard

		#region Mouse

		/// <summary>
		/// The left button went down on the item: activates and selects it (ctrl toggles, shift extends, with
		/// multiple selection). A press on a draggable item that was selected already (with auto-drag, on any
		/// draggable item) keeps the selection so that it can be dragged; the item alone is selected at mouse up if
		/// no drag started.
		/// </summary>
		public virtual bool OnMouseDown( ISelectableItem item, ref MouseMessageInfo msginfo )
		{
			this.ResetMouseState( );

			if ( item == null || this.manager == null )
				return false;

			this.manager.TranslateItem( ref item );
			if ( item == null )
				return false;

			Keys modifiers = Control.ModifierKeys;
			bool shift = ( modifiers & Keys.Shift ) == Keys.Shift;
			bool ctrl = ( modifiers & Keys.Control ) == Keys.Control;

			if ( msginfo.Buttons != MouseButtons.Left )
			{
				// Other buttons activate; a right press on an unselected item selects it alone.
				if ( !this.manager.ActivateItem( item ) && msginfo.Buttons == MouseButtons.Right && !item.IsSelected && this.SelectsItems && item.IsSelectable )
				{
					this.manager.SelectItem( item, true );
					this.manager.SetPivotItem( item, false );
				}
				return false;
			}

			this.mouseDown = true;
			this.mouseDownItem = item;
			this.lastItem = item;
			this.mouseDownPoint = new Point( msginfo.X, msginfo.Y );
			this.ctrlAtDown = ctrl;
			bool wasSelected = item.IsSelected;
			this.manager.SetInitialSelection( item );

			if ( this.manager.ActivateItem( item ) )
			{
				this.ResetMouseState( );
				return false;
			}

			bool autoDrag = item.IsDraggable && ( this.IsAutoDrag || wasSelected );
			if ( autoDrag && item.IsSelected && !shift && !ctrl )
				this.deferredSelect = true;
			else
				this.SelectHelper( item, shift, ctrl, ctrl );

			this.pendingDrag = autoDrag;
			return true;
		}

		/// <summary>
		/// The mouse moved with the button down: starts the drag of an auto-drag item once the mouse has moved
		/// the system drag distance, carries an ongoing drag on, or else selects the item under the mouse
		/// (extending the range with multiple selection), scrolling when the mouse is outside the items.
		/// </summary>
		public virtual void OnMouseMove( ref MouseMessageInfo msginfo )
		{
			if ( !this.mouseDown || this.manager == null )
				return;

			Point pt = new Point( msginfo.X, msginfo.Y );

			if ( this.pendingDrag )
			{
				Size drag = SystemInformation.DragSize;
				if ( Math.Abs( pt.X - this.mouseDownPoint.X ) <= drag.Width / 2 && Math.Abs( pt.Y - this.mouseDownPoint.Y ) <= drag.Height / 2 )
					return;

				this.pendingDrag = false;
				this.deferredSelect = false;
				this.dragging = this.manager.OnDragStart( this.mouseDownItem, this.mouseDownPoint );
				if ( !this.dragging )
				{
					// The manager started (and finished) its own drag operation.
					this.ResetMouseState( );
					return;
				}
			}

			if ( this.dragging )
			{
				this.manager.OnDragMove( ref msginfo );
				this.DragScroll( pt );
				return;
			}

			if ( !this.SelectsItems )
				return;

			this.DragScroll( pt );

			ISelectableItem item = this.manager.ItemNearestPoint( pt, this.lastItem );
			if ( item == null || item == this.lastItem || !item.IsSelectable )
				return;

			this.lastItem = item;
			if ( this.manager.ActivateItem( item ) )
				return;

			if ( this.IsMultiSelect && this.manager.IsItemSelectableWithCurrentSelection( item ) )
			{
				this.manager.SetPivotItem( this.mouseDownItem, true );
				this.manager.SelectRange( item, !this.ctrlAtDown );
			}
			else
			{
				this.manager.SelectItem( item, true );
				this.manager.SetPivotItem( item, false );
			}
		}

		private void DragScroll( Point pt )
		{
			int interval = 0;
			if ( this.manager.DoesDragNeedScrollVertical( pt, ref interval ) )
				this.manager.DoDragScrollVertical( interval );
			interval = 0;
			if ( this.manager.DoesDragNeedScrollHorizontal( pt, ref interval ) )
				this.manager.DoDragScrollHorizontal( interval );
		}

		/// <summary>The button went up: ends a drag, or selects the pressed item alone if its selection was deferred.</summary>
		public virtual void OnMouseUp( ref MouseMessageInfo msginfo )
		{
			if ( this.manager == null )
				return;

			try
			{
				if ( this.dragging )
					this.manager.OnDragEnd( false );
				else if ( this.deferredSelect && this.mouseDownItem != null )
					this.SelectHelper( this.mouseDownItem, false, false, false );

				this.manager.OnMouseUp( ref msginfo );
			}
			finally
			{
				if ( this.mouseDown )
					this.manager.ClearInitialSelection( );
				this.ResetMouseState( );
			}
		}

		private void ResetMouseState( )
		{
			this.mouseDown = this.pendingDrag = this.dragging = this.deferredSelect = this.ctrlAtDown = false;
			this.mouseDownItem = this.lastItem = null;
		}

		#endregion // Mouse
	}

	#endregion // SelectionStrategyBase

	#region Strategies

	/// <summary>One item at a time is selected; pressing and moving selects the item under the mouse.</summary>
	public class SelectionStrategySingle : SelectionStrategyBase
	{
		/// <summary>Creates the strategy.</summary>
		public SelectionStrategySingle( ISelectionManager manager ) : base( manager ) { }
		/// <summary>True.</summary>
		public override bool IsSingleSelect { get { return true; } }
	}

	/// <summary>One item at a time is selected; pressing on a draggable item and moving starts a drag.</summary>
	public class SelectionStrategySingleAutoDrag : SelectionStrategySingle
	{
		/// <summary>Creates the strategy.</summary>
		public SelectionStrategySingleAutoDrag( ISelectionManager manager ) : base( manager ) { }
		/// <summary>True.</summary>
		protected override bool IsAutoDrag { get { return true; } }
	}

	/// <summary>Several items may be selected: ctrl toggles, shift selects a range from the pivot item.</summary>
	public class SelectionStrategyExtended : SelectionStrategyBase
	{
		/// <summary>Creates the strategy.</summary>
		public SelectionStrategyExtended( ISelectionManager manager ) : base( manager ) { }
		/// <summary>True.</summary>
		public override bool IsMultiSelect { get { return true; } }
	}

	/// <summary>Extended selection where pressing on a draggable item and moving starts a drag.</summary>
	public class SelectionStrategyExtendedAutoDrag : SelectionStrategyExtended
	{
		/// <summary>Creates the strategy.</summary>
		public SelectionStrategyExtendedAutoDrag( ISelectionManager manager ) : base( manager ) { }
		/// <summary>True.</summary>
		protected override bool IsAutoDrag { get { return true; } }
	}

	/// <summary>Items are activated but never selected.</summary>
	public class SelectionStrategyNone : SelectionStrategyBase
	{
		/// <summary>Creates the strategy.</summary>
		public SelectionStrategyNone( ISelectionManager manager ) : base( manager ) { }
	}

	#endregion // Strategies
}
