// Stand-in for the maker's shared library (Infragistics.Shared): EventManagerBase, per-event enabled flags and in-progress counts.
using System;

namespace Infragistics.Shared
{
	/// <summary>
	/// Keeps, for each event of a component (by index), whether it is enabled and how many times it is being raised.
	/// </summary>
	public abstract class EventManagerBase
	{
		private readonly bool[] disabled;
		private readonly int[] inProgress;

		/// <summary>
		/// Creates a manager for <paramref name="eventCount"/> events, all enabled.
		/// </summary>
		// Ids at or past the count the manager was made with (ids that only event groups name) are not tracked:
		// they are always enabled and never in progress.
		private bool IsTracked( int eventIndex )
		{
			return eventIndex >= 0 && eventIndex < this.disabled.Length;
		}

		protected EventManagerBase( int eventCount )
		{
			this.disabled = new bool[ eventCount ];
			this.inProgress = new int[ eventCount ];
		}

		/// <summary>
		/// True when every event is enabled. Setting enables or disables all events.
		/// </summary>
		public bool AllEventsEnabled
		{
			get { return Array.IndexOf( this.disabled, true ) < 0; }
			set
			{
				for ( int i = 0; i < this.disabled.Length; i++ )
					this.disabled[ i ] = !value;
			}
		}

		/// <summary>
		/// True when the event <paramref name="eventIndex"/> is enabled.
		/// </summary>
		protected bool IsEnabled( int eventIndex )
		{
			return !this.IsTracked( eventIndex ) || !this.disabled[ eventIndex ];
		}

		/// <summary>
		/// True when all the events <paramref name="eventIndexes"/> are enabled.
		/// </summary>
		protected bool IsEnabled( int[] eventIndexes )
		{
			foreach ( int index in eventIndexes )
			{
				if ( !this.IsEnabled( index ) )
					return false;
			}

			return true;
		}

		/// <summary>
		/// Enables or disables the event <paramref name="eventIndex"/>.
		/// </summary>
		protected void SetEnabled( int eventIndex, bool enabled )
		{
			if ( this.IsTracked( eventIndex ) )
				this.disabled[ eventIndex ] = !enabled;
		}

		/// <summary>
		/// Enables or disables the events <paramref name="eventIndexes"/>.
		/// </summary>
		protected void SetEnabled( int[] eventIndexes, bool enabled )
		{
			foreach ( int index in eventIndexes )
				this.SetEnabled( index, enabled );
		}

		/// <summary>
		/// True while the event <paramref name="eventIndex"/> is being raised.
		/// </summary>
		protected bool InProgress( int eventIndex )
		{
			return this.IsTracked( eventIndex ) && this.inProgress[ eventIndex ] > 0;
		}

		/// <summary>
		/// Records that the event <paramref name="eventIndex"/> starts being raised.
		/// </summary>
		protected void IncrementInProgress( int eventIndex )
		{
			if ( this.IsTracked( eventIndex ) )
				this.inProgress[ eventIndex ]++;
		}

		/// <summary>
		/// Records that the raising of the event <paramref name="eventIndex"/> ended.
		/// </summary>
		protected void DecrementInProgress( int eventIndex )
		{
			if ( this.IsTracked( eventIndex ) && this.inProgress[ eventIndex ] > 0 )
				this.inProgress[ eventIndex ]--;
		}
	}
}
