#region Using directives
using System;
using System.Collections;
#endregion // Using directives

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Read-only collection of the visible <see cref="UltraTreeNodeColumn"/> objects of a
	/// column set, in the order of the column set's <see cref="UltraTreeColumnSet.Columns"/>
	/// collection. It is rebuilt lazily whenever the columns or their visibility change.
	/// </summary>
	internal class VisibleColumnsCollection : IEnumerable
	{
		#region Private Members

		private UltraTreeColumnSet columnSet;
		private ArrayList list = new ArrayList( );
		private int verifiedVisibleColumnsVersion = -1;
		private int verifiedListColumnsVersion = -1;
		private int verifiedColumnsCollectionVersion = -1;
		private bool inVerify = false;

		#endregion // Private Members

		#region Constructor

		internal VisibleColumnsCollection( UltraTreeColumnSet columnSet )
		{
			this.columnSet = columnSet;
		}

		#endregion // Constructor

		#region VerifyCollection

		/// <summary>
		/// Rebuilds the collection if the column set's columns changed since it was last built.
		/// </summary>
		internal void VerifyCollection( )
		{
			if ( this.inVerify )
				return;

			if ( this.verifiedVisibleColumnsVersion == this.columnSet.VisibleColumnsVersion
				&& this.verifiedListColumnsVersion == this.columnSet.ListColumnsVersion
				&& this.verifiedColumnsCollectionVersion == this.columnSet.ColumnsCollectionVersion )
				return;

			this.inVerify = true;

			try
			{
				this.verifiedVisibleColumnsVersion = this.columnSet.VisibleColumnsVersion;
				this.verifiedListColumnsVersion = this.columnSet.ListColumnsVersion;
				this.verifiedColumnsCollectionVersion = this.columnSet.ColumnsCollectionVersion;

				this.list.Clear( );

				if ( this.columnSet.HasColumns )
				{
					TreeColumnsCollection columns = this.columnSet.Columns;

					for ( int i = 0; i < columns.Count; i++ )
					{
						UltraTreeNodeColumn column = columns[ i ];

						// Chaptered columns (child lists) are never displayed.
						//
						if ( column.Visible && ! column.IsChaptered )
							this.list.Add( column );
					}
				}
			}
			finally
			{
				this.inVerify = false;
			}
		}

		#endregion // VerifyCollection

		#region Count

		internal int Count
		{
			get { return this.list.Count; }
		}

		#endregion // Count

		#region Indexers

		internal UltraTreeNodeColumn this[ int index ]
		{
			get { return (UltraTreeNodeColumn)this.list[ index ]; }
		}

		internal UltraTreeNodeColumn this[ string key ]
		{
			get
			{
				int index = this.IndexOf( key );

				if ( index < 0 )
					throw new ArgumentException( key );

				return this[ index ];
			}
		}

		#endregion // Indexers

		#region First / Last

		internal UltraTreeNodeColumn First
		{
			get { return this.list.Count > 0 ? (UltraTreeNodeColumn)this.list[ 0 ] : null; }
		}

		internal UltraTreeNodeColumn Last
		{
			get { return this.list.Count > 0 ? (UltraTreeNodeColumn)this.list[ this.list.Count - 1 ] : null; }
		}

		#endregion // First / Last

		#region Methods

		internal int IndexOf( UltraTreeNodeColumn column )
		{
			return this.list.IndexOf( column );
		}

		internal int IndexOf( string key )
		{
			if ( null == key )
				return -1;

			for ( int i = 0; i < this.list.Count; i++ )
			{
				string columnKey = ( (UltraTreeNodeColumn)this.list[ i ] ).Key;

				if ( null != columnKey && string.Compare( columnKey, key, true, System.Globalization.CultureInfo.InvariantCulture ) == 0 )
					return i;
			}

			return -1;
		}

		internal bool Contains( UltraTreeNodeColumn column )
		{
			return this.list.Contains( column );
		}

		internal bool Exists( string key )
		{
			return this.IndexOf( key ) >= 0;
		}

		/// <summary>
		/// Returns an enumerator over the visible columns.
		/// </summary>
		public IEnumerator GetEnumerator( )
		{
			return this.list.GetEnumerator( );
		}

		#endregion // Methods
	}
}
