/*
 * Stores the base sparse array's per-item data on each UltraTreeNode's SparseArrayOwnerData. Any
 * item that isn't an UltraTreeNode makes these casts throw.
 */
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTree
{
	internal class NodeSparseArray : SparseArray
	{
		#region Overrides of SparseArray

		protected override void SetOwnerData(object item, object ownerData)
		{
			((UltraTreeNode)item).SparseArrayOwnerData = ownerData;
		}

		protected override object GetOwnerData(object item)
		{
			return ((UltraTreeNode)item).SparseArrayOwnerData;
		}

		#endregion // Overrides of SparseArray
	}
}
