using System.Collections;
using Infragistics.Win.UltraWinTree.Design;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Type editor for the <see cref="UltraTreeColumnSet.NodeTextColumn"/> property: drops down the list of the
	/// column set's columns, from which the column that supplies the text of the nodes is picked.
	/// </summary>
	public class UltraTreeNodeTextColumnTypeEditor : UltraTreeColumnSetTypeEditor
	{
		/// <summary>
		/// Returns the columns of the edited column set, null for any other object.
		/// </summary>
		protected override ICollection GetItems( object instance )
		{
			UltraTreeColumnSet columnSet = instance as UltraTreeColumnSet;

			return null != columnSet ? columnSet.Columns : null;
		}
	}
}
