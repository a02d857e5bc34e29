using System;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Event parameters for the <see cref="UltraTree.ColumnMoved"/> event.
	/// </summary>
	/// <seealso cref="UltraTree.ColumnMoved"/>
	public class AfterColumnMovedEventArgs : System.EventArgs
	{
		private UltraTreeNodeColumn column;

		/// <summary>
		/// Initializes an instance of the AfterColumnMovedEventArgs class.
		/// </summary>
		/// <param name="column">The column being moved.</param>
		public AfterColumnMovedEventArgs( UltraTreeNodeColumn column )
		{
			if ( column == null )
				throw new ArgumentNullException();

			this.column = column;
		}

		/// <summary>
		/// Returns the column being moved.
		/// </summary>
		public UltraTreeNodeColumn Column
		{
			get{ return this.column; }
		}
	}
}
