/*
 * Contract for a node property editor dialog: it supplies a grid component, wraps nodes for
 * display, and saves or loads state through binary streams.
 */
using System.ComponentModel;
using System.IO;

namespace Infragistics.Win.UltraWinTree
{
	internal interface INodePropertyEditorDialogInfo
	{
		IComponent ComponentForPropertyGrid {get;}

		MemoryStream SaveAsBinaryStream();
		void LoadFromBinary(Stream stream);
		object WrapNodeForPropertyGrid(UltraTreeNode node);
	}
}
