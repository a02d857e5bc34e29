using System;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Event parameters for the <see cref="UltraTree.AfterNodeLayoutItemSpanResize"/> event.
	/// </summary>
	/// <seealso cref="UltraTree.AfterNodeLayoutItemSpanResize"/>
	public class AfterNodeLayoutItemSpanResizeEventArgs : EventArgs
	{
		private UltraTreeNode node = null;
		private UltraTreeNodeColumn column = null;

		/// <summary>
		/// Initializes a new instance of <see cref="AfterNodeLayoutItemSpanResizeEventArgs"/>.
		/// </summary>
		/// <param name="node">Instance of <see cref="UltraTreeNode"/> to which the specified column belongs, or null if the column is associated with the label text layout element.</param>
		/// <param name="column">An instance of <see cref="UltraTreeNodeColumn"/> whose node layout span was resized.</param>
		public AfterNodeLayoutItemSpanResizeEventArgs(UltraTreeNode node, UltraTreeNodeColumn column)
		{
			if ( column == null )
				throw new ArgumentNullException("column");

			this.node = node;
			this.column = column;
		}

		/// <summary>
		/// The column whose node layout was modified.
		/// </summary>
		public UltraTreeNodeColumn Column
		{
			get { return this.column; }
		}

		/// <summary>
		/// Returns the <see cref="UltraTreeNodeCell"/> instance which owns the column resized in the node layout.
		/// </summary>
		/// <value>
		/// The <see cref="UltraTreeNodeCell"/> instance which owns the column resized in the node layout, or null (Nothing in VB) if the column belongs to the label layout.
		/// </value>
		/// <seealso cref="IsLabel"/>
		/// <seealso cref="IsCell"/>
		/// <seealso cref="Column"/>
		public UltraTreeNodeCell Cell
		{
			get 
			{ 
				if	( this.node != null )
					return this.node.Cells[this.column];

				return null;
			}
		}

		/// <summary>
		/// Indicates whether the column associated with this event is a member of the label text.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// If the column belongs to the <see cref="UltraTreeNode"/> instance's text node layout (the node's <see cref="UltraTreeNode.Text"/>  will be displayed after the button/image), <see cref="IsLabel"/> will be true. If it is associated with the 
		/// cell instance contained in the node layout (i.e. contains the <see cref="UltraTreeNodeColumn.FormatInfo"/> value), this property will return false and the <see cref="IsCell"/> property will return true.
		/// </para>
		/// <para class="body">
		/// You could use this property when determining whether the column belongs to a node and can be used for working with node cell objects. For example:
		/// </para>
		/// <para class="code">
		/// <b>C#</b>
		/// <code>
		/// private void ultraTree1_AfterNodeLayoutItemSpanResize(object sender, Infragistics.Win.UltraWinTree.AfterNodeLayoutItemSpanResizeEventArgs e)
		/// {
		///     if (e.IsCell)
		///         e.Cell.Value;				// will succeed
		/// }
		/// </code>
		/// <b>Visual Basic</b>
		/// <code>
		/// Private Sub ultraTree1_AfterNodeLayoutItemSpanResize(ByVal sender As System.Object, ByVal e As Infragistics.Win.UltraWinTree.AfterNodeLayoutItemSpanResizeEventArgs) Handles ultraTree1.AfterNodeLayoutItemSpanResize
		///     If (e.IsCell) Then
		///         ' will succeed
		///         e.Cell.Value 
		///     End If
		/// End Sub
		/// </code>
		/// </para>
		/// </remarks>
		/// <value>
		/// True if the column is part of the text layout. False if the column is part of the node layout and the resize applied to a cell.
		/// </value>
		public bool IsLabel
		{
			get { return null == this.node; }
		}


		/// <summary>
		/// Indicates whether the reported column is part of a <see cref="UltraTreeNode"/> instance as opposed to the node's <see cref="UltraTreeNode.Text"/> label.
		/// </summary>
		/// <remarks>Indicates whether the column associated with this event is contained within the node layout as opposed to the node's text layout. <see cref="IsCell"/> and <see cref="IsLabel"/> are reciprocal.</remarks>
		/// <value>True if the column is part of the node layout. False if the column is part of the text layout and the resize applied to the label.</value>
		public bool IsCell
		{
			get { return null != this.node; }
		}
	}
}
