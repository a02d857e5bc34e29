namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Specifies the location of the data nodes label relative to the data nodes cell value.
	/// </summary>
	public enum NodeLayoutLabelPosition
	{
		/// <summary>
		/// Specifies the current value of the associated label position property which may be inherited from a parent layout object.
		/// </summary>
		Default			= 0,

		/// <summary>
		/// Specifies that the label is not displayed.
		/// </summary>
		None			= 1,

		/// <summary>
		/// Specifies that the data nodes label will be displayed to the left of the cell value.
		/// The label will be displayed on the same line as the cell value.
		/// </summary>
		Left			= 2,

		/// <summary>
		/// Specifies that the data nodes label will be displayed above the cell value. 
		/// The label will be displayed on the line above the cell value.
		/// </summary>
		Top		    	= 3,

		/// <summary>
		/// Specifies that the data nodes label will be displayed to the right of the cell value. 
		/// The label will be displayed on the same line as the cell value.
		/// </summary>
		Right 			= 4,

		/// <summary>
		/// Specifies that the data nodes label will be displayed below the cell value. 
		/// The label will be displayed on the line below the cell value.
		/// </summary>
		Bottom			= 5,

		/// <summary>
		/// Specifies that the data nodes label will be displayed in place of the cell value.
		/// </summary>
		LabelOnly		= 6
	}
}
