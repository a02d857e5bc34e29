namespace Infragistics.Win.UltraWinTree.Design
{
	/// <summary>
	/// Design-time information the <see cref="UltraTree"/> exposes to its designer.
	/// </summary>
	public interface ITreeDesignInfo
	{
		/// <summary>
		/// Gets or sets whether dragging the edge of a column header or cell resizes its span (in layout
		/// cells) rather than its size.
		/// </summary>
		bool ForceSpanResizeMode { get; set; }

		/// <summary>
		/// Gets or sets whether moving or resizing a column may not make it overlap another column.
		/// </summary>
		bool PreventColumnOverlap { get; set; }

		/// <summary>
		/// Occurs before the data source of the tree's nodes changes.
		/// </summary>
		event DataSourceEventHandler BeforeDataSourceChanged;
	}
}
