using System;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Event parameters for the <see cref="UltraTree.AfterSortChange"/> event.
	/// </summary>
	/// <seealso cref="UltraTree.AfterSortChange"/>
	public class AfterSortChangeEventArgs : EventArgs
	{
		private SortedColumnsCollection sortedColumns;

		/// <summary>
		/// Initializes an instance of the AfterSortChangeEventArgs class with the specified arguments.
		/// </summary>
		/// <param name="sortedColumns">The <see cref="SortedColumnsCollection"/> collection associated with the event. Cannot be null.</param>
		public AfterSortChangeEventArgs( SortedColumnsCollection sortedColumns )
		{
			this.sortedColumns = sortedColumns;
		}

		/// <summary>
		/// The <see cref="SortedColumnsCollection"/> collection that was used prior to the sort operation.
		/// </summary>
		public SortedColumnsCollection OriginalSortedColumns
		{
			get{ return this.sortedColumns; }
		}
	}
}
