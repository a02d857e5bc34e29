namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Identifies the properties of the <see cref="UltraTree"/> that an application style can set
	/// (custom properties of the tree's component role).
	/// </summary>
	/// <remarks>
	/// <p class="body">The values are consecutive from 0: they index the role's cache of property values.</p>
	/// </remarks>
	public enum UltraTreeApplicationStylingCustomProperty
	{
		/// <summary>
		/// The <see cref="UltraTree.DisplayStyle"/> property.
		/// </summary>
		DisplayStyle								= 0,

		/// <summary>
		/// The <see cref="UltraTree.DrawsFocusRect"/> property.
		/// </summary>
		DrawsFocusRect								= 1,

		/// <summary>
		/// The <see cref="UltraTree.ExpansionIndicatorColor"/> property.
		/// </summary>
		ExpansionIndicatorColor						= 2,

		/// <summary>
		/// The <see cref="UltraTree.ExpansionIndicatorImageCollapsed"/> property.
		/// </summary>
		ExpansionIndicatorImageCollapsed			= 3,

		/// <summary>
		/// The <see cref="UltraTree.ExpansionIndicatorImageCollapsedHotTracked"/> property.
		/// </summary>
		ExpansionIndicatorImageCollapsedHotTracked	= 4,

		/// <summary>
		/// The <see cref="UltraTree.ExpansionIndicatorImageExpanded"/> property.
		/// </summary>
		ExpansionIndicatorImageExpanded				= 5,

		/// <summary>
		/// The <see cref="UltraTree.ExpansionIndicatorImageExpandedHotTracked"/> property.
		/// </summary>
		ExpansionIndicatorImageExpandedHotTracked	= 6,

		/// <summary>
		/// The <see cref="UltraTree.ExpansionIndicatorPadding"/> property.
		/// </summary>
		ExpansionIndicatorPadding					= 7,

		/// <summary>
		/// The <see cref="UltraTree.ExpansionIndicatorSize"/> property.
		/// </summary>
		ExpansionIndicatorSize						= 8,

		/// <summary>
		/// The <see cref="UltraTree.HideExpansionIndicators"/> property.
		/// </summary>
		HideExpansionIndicators						= 9,

		/// <summary>
		/// The <see cref="UltraTree.ImageTransparentColor"/> property.
		/// </summary>
		ImageTransparentColor						= 10,

		/// <summary>
		/// The <see cref="UltraTree.NodeConnectorColor"/> property.
		/// </summary>
		NodeConnectorColor							= 11,

		/// <summary>
		/// The <see cref="UltraTree.NodeConnectorStyle"/> property.
		/// </summary>
		NodeConnectorStyle							= 12
	}
}
