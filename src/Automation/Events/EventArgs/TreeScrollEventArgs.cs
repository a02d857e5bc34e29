using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Event arguments for the <see cref="UltraTree.Scroll"/> event. 
	/// </summary>
	/// <seealso cref="TreeScrollEventHandler"/>
	/// <seealso cref="UltraTree.Scroll"/>
	public class TreeScrollEventArgs : System.EventArgs
	{
		private ScrollBarType scrollBarType;
		private ScrollEventArgs eventArgs;
		
		/// <summary>
		/// Initializes an instance of the TreeScrollEventArgs class.
		/// </summary>
		/// <param name="scrollBarType">The source of the Scroll event.</param>
		/// <param name="scrollEventArgs">A ScrollEventArgs object that provides the event data.</param>
		public TreeScrollEventArgs( ScrollBarType scrollBarType, ScrollEventArgs scrollEventArgs )
		{
			this.scrollBarType = scrollBarType;
			this.eventArgs = scrollEventArgs;
		}

		/// <summary>
		/// The source of the Scroll event.
		/// </summary>
		public ScrollBarType ScrollBarType
		{
			get{ return this.scrollBarType;}
		}

		/// <summary>
		/// Gets an object that contains additional data for the Scroll event.
		/// </summary>
		public ScrollEventArgs ScrollEventArgs
		{ 
			get{ return this.eventArgs; }
		}
	}
}
