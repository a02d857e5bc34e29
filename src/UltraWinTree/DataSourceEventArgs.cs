using System;

namespace Infragistics.Win.UltraWinTree.Design
{
	/// <summary>
	/// Event arguments for the <see cref="ITreeDesignInfo.BeforeDataSourceChanged"/> event: the data source and
	/// data member about to be set.
	/// </summary>
	public class DataSourceEventArgs : EventArgs
	{
		#region Private Members

		private object dataSource;
		private string dataMember;

		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="DataSourceEventArgs"/> class.
		/// </summary>
		/// <param name="dataSource">The new data source.</param>
		/// <param name="dataMember">The new data member.</param>
		public DataSourceEventArgs( object dataSource, string dataMember )
		{
			this.dataSource = dataSource;
			this.dataMember = dataMember;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// The data source about to be set.
		/// </summary>
		public object DataSource
		{
			get { return this.dataSource; }
		}

		/// <summary>
		/// The data member about to be set.
		/// </summary>
		public string DataMember
		{
			get { return this.dataMember; }
		}

		#endregion // Properties
	}
}
