namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Used to specify the visual style of the <see cref="UltraTree"/> (expansion indicators, focus rectangle,
	/// tool tips and the other defaults that depend on the style).
	/// </summary>
	/// <seealso cref="UltraTree.DisplayStyle"/>
	public enum UltraTreeDisplayStyle
	{
		/// <summary>
		/// Default value. Resolves to <see cref="UltraTreeDisplayStyle.Standard"/>.
		/// </summary>
		Default			= 0,

		/// <summary>
		/// The classic look: plus/minus expansion indicators, connector lines and a focus rectangle.
		/// </summary>
		Standard		= 1,

		/// <summary>
		/// The look of the Windows Vista explorer tree: triangle expansion indicators that fade in when the mouse
		/// is over the control, no connector lines and no focus rectangle.
		/// </summary>
		WindowsVista	= 2
	}
}
