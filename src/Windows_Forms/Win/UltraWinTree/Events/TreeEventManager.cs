using Infragistics.Shared;
using Infragistics;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Represents a group of events.
	/// </summary>
	public class TreeEventManager : EventManagerBase
	{
		private UltraTree tree;

        private static int[] beforeEventIndexes;
        private static int[] afterEventIndexes;

		/// <summary>
		/// Creates a new instance of an EventManager 
        /// </summary>
		public TreeEventManager( UltraTree tree ) : base( 61 )
		{
			this.tree = tree;
		}

		internal UltraTree Tree
		{
			get { return tree; }
		}

		/// <summary>
		/// Gets a value indicating if an event is currently in progess.
		/// </summary>
		/// <param name="eventid">The id of the event</param>
		public bool InProgress( TreeEventIds eventid )
		{
			return base.InProgress( (int)eventid );
		}

		/// <summary>
		/// Gets a value indicating if an event is enabled.
		/// </summary>
		/// <param name="eventid">The id of the event</param>
		public bool IsEnabled( TreeEventIds eventid )
		{
			return base.IsEnabled( (int)eventid );
		}

		/// <summary>
		/// Sets whether an event is enabled.
		/// </summary>
		/// <param name="eventid">The id of the event</param>
		/// <param name="enabled">Determines whether the event is enabled or disabled</param>
		public void SetEnabled( TreeEventIds eventid, bool enabled )
		{
			base.SetEnabled( (int)eventid, enabled );
		}

		/// <summary>
		/// Gets a value indicating if a group of events is enabled.
		/// </summary>
		/// <param name="group">The <i>group</i> ID</param>
		public bool IsEnabled( EventGroups group )
		{
			switch ( group )
			{
				case EventGroups.AllEvents:
					return base.AllEventsEnabled;
				case EventGroups.BeforeEvents:
					return base.IsEnabled( this.BeforeEventIndexes );
				case EventGroups.AfterEvents:
					return base.IsEnabled( this.AfterEventIndexes );
			}

			return false;
		}

		/// <summary>
		/// Sets whether a group of events is enabled.
		/// </summary>
		/// <param name="group">The <i>group</i> ID</param>
		/// <param name="enabled">Determines whether the events are enabled or disabled</param>
		public void SetEnabled( EventGroups group, bool enabled )
		{
			switch ( group )
			{
				case EventGroups.AllEvents:
					base.AllEventsEnabled = enabled;
					break;
				case EventGroups.BeforeEvents:
					base.SetEnabled( this.BeforeEventIndexes, enabled );
					break;
				case EventGroups.AfterEvents:
					base.SetEnabled( this.AfterEventIndexes, enabled );
					break;
			}
		}

		private int[] AfterEventIndexes
		{
			get
			{
				if ( afterEventIndexes == null )
				{
                    afterEventIndexes = new int[]{ 
                                    (int)TreeEventIds.CellActivated, 
                                    (int)TreeEventIds.CellClick, 
                                    (int)TreeEventIds.CellDeactivated, 
                                    (int)TreeEventIds.Click, 
                                    (int)TreeEventIds.DoubleClick, 
                                    (int)TreeEventIds.MouseDown, 
                                    (int)TreeEventIds.Scroll, 
                                    (int)TreeEventIds.AfterSelect, 
                                    (int)TreeEventIds.MouseUp,
                                    (int)TreeEventIds.ColumnSetGenerated, 
                                    (int)TreeEventIds.ColumnMoved, 
                                    (int)TreeEventIds.AfterLabelEdit, 
                                    (int)TreeEventIds.AfterSortChange };
                }

				return afterEventIndexes;
			}
		}

		private int[] BeforeEventIndexes
		{
			get
			{
				if ( beforeEventIndexes == null )
				{
                    beforeEventIndexes = new int[]{
                                    (int)TreeEventIds.CellActivate, 
                                    (int)TreeEventIds.CellDeactivate, 
                                    (int)TreeEventIds.CellEnteringEditMode, 
                                    (int)TreeEventIds.Collapse, 
                                    (int)TreeEventIds.BeforeExpand, 
                                    (int)TreeEventIds.Expanded, 
                                    (int)TreeEventIds.BeforeSelect, 
                                    (int)TreeEventIds.BeforeCheck, 
                                    (int)TreeEventIds.BeforeNodesDeleted, 
                                    (int)TreeEventIds.ColumnSetGenerating,
                                    (int)TreeEventIds.BeforeColumnMoved,
                                    (int)TreeEventIds.BeforeLabelEdit,
                                    (int)TreeEventIds.BeforeSortChange };
				}

				return beforeEventIndexes;
			}
		}

		internal void IncrementInProgress( TreeEventIds eventid )
		{
			base.IncrementInProgress( (int)eventid );
		}

		internal void DecrementInProgress( TreeEventIds eventid )
		{
			base.DecrementInProgress( (int)eventid );
		}

		internal bool CanFireEvent( TreeEventIds eventid )
		{
			return this.IsEnabled( eventid );
		}
	}
}
