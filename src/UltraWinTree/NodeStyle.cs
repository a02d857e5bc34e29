namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Specifies the style of the node-UI element. 
	/// </summary>
	public enum NodeStyle
	{
		/// <summary>
		/// Default style. Specifies that the value of the associated <b>Override</b>.<b>NodeStyle</b> property will be used.
		/// </summary>
		Default = 0,

		/// <summary>
		/// Specifies that the node will include a two-state CheckBox.
		/// </summary>
		CheckBox = 1,

		/// <summary>
		/// Specifies that the node will include a three-state CheckBox.
		/// </summary>
		CheckBoxTriState = 2,

		/// <summary>
		/// Specifies that the node will include an option button.
		/// </summary>
		OptionButton = 3,

		/// <summary>
		/// Specifies that the node does not include CheckBoxes or buttons.
		/// </summary>
		Standard = 4,

		/// <summary>
		/// Specifies that the node will include a CheckBox whose state is kept synchronized with other nodes.
		/// </summary>
		SynchronizedCheckBox = 5
	}
}
