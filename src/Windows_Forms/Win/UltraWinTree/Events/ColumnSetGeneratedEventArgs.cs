using System;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Event parameters for the <see cref="UltraTree.ColumnSetGenerated"/> event.
	/// </summary>
	/// <seealso cref="UltraTree.ColumnSetGenerated"/>
	/// <seealso cref="UltraTreeColumnSet"/>
	/// <seealso cref="UltraTreeColumnSet.Generated"/>
	public class ColumnSetGeneratedEventArgs : EventArgs
	{
		private UltraTreeColumnSet columnSet;

		/// <summary>
		/// Constructs an instance of the ColumnSetGeneratedEventArgs class with the specified argument.
		/// </summary>
		/// <param name="columnSet">The <see cref="UltraTreeColumnSet"/> that is going to be generating columns.</param>
		public ColumnSetGeneratedEventArgs( UltraTreeColumnSet columnSet )
		{
			this.columnSet = columnSet;
		}

		/// <summary>
		/// Returns the UltraTreeColumnSet that is going to be generating columns.
		/// </summary>
		public UltraTreeColumnSet ColumnSet
		{
			get{ return this.columnSet; }
		}
	}
}
