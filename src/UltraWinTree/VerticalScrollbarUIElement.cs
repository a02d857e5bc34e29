using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The vertical scroll bar of the <see cref="UltraTree"/>.
	/// </summary>
	public class VerticalScrollbarUIElement : ScrollBarUIElement
	{
		#region Private Members

		private UltraTree ultraTree = null;

		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// internal constructor.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		/// <param name="scrollInfo">The scroll bar info.</param>
		internal VerticalScrollbarUIElement( UIElement parent, ScrollBarInfo scrollInfo ) : base( parent, scrollInfo )
		{
		}

		#endregion // Constructor

		#region Initialize Methods

		/// <summary>
		/// Initialize with the context object (the tree, from which the element resolves its appearance).
		/// </summary>
		/// <param name="ultraTree">Context, tree control.</param>
		internal void initialize( UltraTree ultraTree )
		{
			this.ultraTree = ultraTree;
			base.PrimaryContext = ultraTree;
		}

		#endregion // Initialize Methods

		#region Public Properties

		/// <summary>
		/// Returns the control that is associated with this element
		/// </summary>
		public UltraTree UltraTree { get { return this.ultraTree; } }

		#endregion // Public Properties

		#region ResetScrollInfo

		internal void ResetScrollInfo( )
		{
			base.Reset( null );
		}

		#endregion // ResetScrollInfo
	}
}
