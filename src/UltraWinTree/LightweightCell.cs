#region Using directives
using System;
#endregion // Using directives

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Identifies a cell by its node and data column without creating an <see cref="UltraTreeNodeCell"/>
	/// (which the node keeps in its <see cref="UltraTreeNode.Cells"/> collection). Returned by the
	/// <see cref="CellNavigator"/> when the keyboard moves the active cell.
	/// </summary>
	internal class LightweightCell
	{
		#region Private Members

		private UltraTreeNode node;
		private UltraTreeNodeColumn dataColumn;

		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// Creates a cell reference.
		/// </summary>
		/// <param name="node">The node the cell belongs to.</param>
		/// <param name="dataColumn">The data column of the cell (the column the tree's active cell is kept by).</param>
		internal LightweightCell( UltraTreeNode node, UltraTreeNodeColumn dataColumn )
		{
			if ( null == node )
				throw new ArgumentNullException( "node" );

			if ( null == dataColumn )
				throw new ArgumentNullException( "dataColumn" );

			this.node = node;
			this.dataColumn = dataColumn;
		}

		#endregion // Constructor

		#region Properties

		#region Node

		/// <summary>
		/// The node the cell belongs to.
		/// </summary>
		internal UltraTreeNode Node
		{
			get { return this.node; }
		}

		#endregion // Node

		#region DataColumn

		/// <summary>
		/// The data column of the cell, as passed to <see cref="UltraTreeNode.ActivateCell"/>.
		/// </summary>
		internal UltraTreeNodeColumn DataColumn
		{
			get { return this.dataColumn; }
		}

		#endregion // DataColumn

		#endregion // Properties
	}
}
