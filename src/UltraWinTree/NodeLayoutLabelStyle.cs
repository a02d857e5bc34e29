namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Specifies where a data nodes cell value will be placed relative to its label.
	/// </summary>
	public enum NodeLayoutLabelStyle
	{
		/// <summary>
		/// Specifies the current value of the associated label style property 
		/// which may be inherited from a parent layout object.
		/// </summary>
		Default			= 0,

		/// <summary>
		/// Specifies that the data nodes label and cell value will be placed separately in the display area.
		/// </summary>
        Separate		= 1,

		/// <summary>
		/// Specifies that the data nodes cell value will be placed in the label area.
		/// </summary>
		WithCellData	= 2
	}
}
