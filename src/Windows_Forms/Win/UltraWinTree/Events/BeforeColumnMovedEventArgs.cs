using System;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
    /// Event parameters for the <see cref="UltraTree.BeforeColumnMoved"/> event.
	/// </summary>
	/// <seealso cref="UltraTree.BeforeColumnMoved"/>
	public class BeforeColumnMovedEventArgs : System.ComponentModel.CancelEventArgs
	{
		private UltraTreeNodeColumn column;

		/// <summary>
		/// Initializes an instance of the BeforeColumnMovedEventArgs class.
		/// </summary>
		/// <param name="column">The column being moved.</param>
		public BeforeColumnMovedEventArgs( UltraTreeNodeColumn column )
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
