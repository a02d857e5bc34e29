namespace Infragistics.Win.UltraWinTree.Design
{
	/// <summary>
	/// Delegate for handling the <see cref="ITreeDesignInfo.BeforeDataSourceChanged"/> event.
	/// </summary>
	public delegate void DataSourceEventHandler( object sender, DataSourceEventArgs e );
}
