using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// HorizontalScrollbarUIElement
	/// </summary>
	public class HorizontalScrollbarUIElement: ScrollBarUIElement
	{
		
		#region Private Members

		private UltraTree ultraTree = null;
		
		#endregion	//Private Members	

		#region Constructor

		/// <summary>
		/// internal constructor.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		/// <param name="scrollInfo">The scroll bar info.</param>
		internal HorizontalScrollbarUIElement( UIElement parent, ScrollBarInfo scrollInfo ) : base( parent, scrollInfo )
		{
		}
		
		#endregion	// Constructor
		
		#region Initialize Methods

		// UIElements need the context in order to be able to resolve their
		// appearances. This method sets the context without requiring the sub
		// classes to pass in the context to the base.
		//
		/// <summary>
		/// Initialize with the context object.
		/// </summary>
		/// <param name="ultraTree">Context, tree control.</param>
		internal void initialize( UltraTree ultraTree )
		{
			this.ultraTree = ultraTree;
			base.PrimaryContext = ultraTree;
		}
		
		#endregion	// Initialize Methods

		#region Public Properties

		/// <summary>
		/// Returns the control that is associated with this element
		/// </summary>
		public UltraTree UltraTree	{ get { return this.ultraTree; } }
		
		#endregion	// Public Properties 

		#region Private Members

		internal void ResetScrollInfo()
		{
			base.Reset( null );
		}
		#endregion	// Private Members 
	}

}
