using System;
using System.Drawing;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Displays the text of a node that is not displayed through an editor.
	/// </summary>
	public class NodeTextUIElement : TextUIElement
	{
		#region Constructor

		/// <summary>
		/// Creates the element.
		/// </summary>
		/// <param name="parent">The parent element (the node's <see cref="NodeSelectableAreaUIElement"/>).</param>
		/// <param name="text">The text displayed.</param>
		public NodeTextUIElement( UIElement parent, string text )
			: base( parent, text )
		{
		}

		#endregion // Constructor

		#region Node

		/// <summary>
		/// The node whose text the element displays.
		/// </summary>
		public UltraTreeNode Node
		{
			get { return this.GetContext( typeof( UltraTreeNode ), true ) as UltraTreeNode; }
		}

		#endregion // Node

		#region InitAppearance

		/// <summary>
		/// Resolves the node's appearance for the text (font, colors, alignment).
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraTreeNode node = this.Node;

			if ( null != node )
				node.ResolveAppearance( ref appearance, ref requestedProps );

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		#endregion // InitAppearance
	}
}
