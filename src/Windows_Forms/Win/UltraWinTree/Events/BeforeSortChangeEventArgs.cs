namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
    /// Event parameters for the <see cref="UltraTree.BeforeSortChange"/> event.
	/// </summary>
	/// <seealso cref="UltraTree.BeforeSortChange"/>
	public class BeforeSortChangeEventArgs : System.ComponentModel.CancelEventArgs
	{
		private SortedColumnsCollection sortedColumns;

		/// <summary>
		/// Initializes an instance of the BeforeSortChangeEventArgs class with the specified arguments.
		/// </summary>
		/// <param name="sortedColumns"><see cref="SortedColumns"/> value.</param>
		public BeforeSortChangeEventArgs( SortedColumnsCollection sortedColumns )
		{
			this.sortedColumns = sortedColumns;
		}

		/// <summary>
		/// Returns the <see cref="SortedColumnsCollection"/> collection specified for the event.
		/// </summary>
		public SortedColumnsCollection SortedColumns
		{
			get{ return this.sortedColumns; }
		}
	}
}
