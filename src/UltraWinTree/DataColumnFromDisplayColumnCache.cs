#region Using directives
using System;
using System.Collections;
#endregion // Using directives

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Caches the mapping from the columns of a display column set (the one this cache belongs to)
	/// to the columns of a data column set. Nodes whose data and display column sets differ use it
	/// to find the data column of a displayed column.
	/// </summary>
	internal class DataColumnFromDisplayColumnCache
	{
		#region Private Members

		private UltraTreeColumnSet displayColumnSet;

		// Data column set -> ( display column -> data column )
		//
		private Hashtable maps = null;
		private int displayColumnsVersion;
		private Hashtable dataColumnsVersions = null;

		#endregion // Private Members

		#region Constructor

		internal DataColumnFromDisplayColumnCache( UltraTreeColumnSet displayColumnSet )
		{
			this.displayColumnSet = displayColumnSet;
			this.displayColumnsVersion = displayColumnSet.ColumnsCollectionVersion;
		}

		#endregion // Constructor

		#region DataColumnFromDisplayColumn

		/// <summary>
		/// Returns the column of the data column set that corresponds to the specified column of
		/// the display column set. Columns are matched by MapToColumn, then by key and finally by index.
		/// </summary>
		internal UltraTreeNodeColumn DataColumnFromDisplayColumn( UltraTreeColumnSet dataColumnSet, UltraTreeNodeColumn displayColumn )
		{
			if ( null == displayColumn )
				return null;

			if ( null == dataColumnSet || dataColumnSet == this.displayColumnSet )
				return displayColumn;

			this.VerifyVersions( dataColumnSet );

			Hashtable map = this.maps[ dataColumnSet ] as Hashtable;
			if ( null == map )
			{
				map = new Hashtable( );
				this.maps[ dataColumnSet ] = map;
			}

			if ( map.ContainsKey( displayColumn ) )
				return map[ displayColumn ] as UltraTreeNodeColumn;

			UltraTreeNodeColumn dataColumn = FindDataColumn( dataColumnSet, displayColumn );
			map[ displayColumn ] = dataColumn;

			return dataColumn;
		}

		#endregion // DataColumnFromDisplayColumn

		#region Private Methods

		private void VerifyVersions( UltraTreeColumnSet dataColumnSet )
		{
			if ( null == this.maps || this.displayColumnsVersion != this.displayColumnSet.ColumnsCollectionVersion )
			{
				this.maps = new Hashtable( );
				this.dataColumnsVersions = new Hashtable( );
				this.displayColumnsVersion = this.displayColumnSet.ColumnsCollectionVersion;
			}

			object version = this.dataColumnsVersions[ dataColumnSet ];
			if ( null == version || (int)version != dataColumnSet.ColumnsCollectionVersion )
			{
				this.maps.Remove( dataColumnSet );
				this.dataColumnsVersions[ dataColumnSet ] = dataColumnSet.ColumnsCollectionVersion;
			}
		}

		private static UltraTreeNodeColumn FindDataColumn( UltraTreeColumnSet dataColumnSet, UltraTreeNodeColumn displayColumn )
		{
			if ( ! dataColumnSet.HasColumns )
				return null;

			TreeColumnsCollection dataColumns = dataColumnSet.Columns;

			string mapToColumn = displayColumn.MapToColumn;
			if ( null != mapToColumn && mapToColumn.Length > 0 && dataColumns.Exists( mapToColumn ) )
				return dataColumns[ mapToColumn ];

			string key = displayColumn.Key;
			if ( null != key && key.Length > 0 && dataColumns.Exists( key ) )
				return dataColumns[ key ];

			int index = displayColumn.Index;
			if ( index >= 0 && index < dataColumns.Count )
				return dataColumns[ index ];

			return null;
		}

		#endregion // Private Methods
	}
}
