using System;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Event parameters for the <see cref="UltraTree.BeforeNodeLayoutItemSpanResize"/> event.
	/// </summary>
	/// <seealso cref="UltraTree.BeforeNodeLayoutItemSpanResize"/>
	public class BeforeNodeLayoutItemSpanResizeEventArgs : System.ComponentModel.CancelEventArgs
	{
		private UltraTreeNode node = null;
		private UltraTreeNodeColumn column = null;

		/// <summary>
		/// Initializes a new instance of <see cref="BeforeNodeLayoutItemSpanResizeEventArgs"/>.
		/// </summary>
		/// <param name="node">Instance of <see cref="UltraTreeNode"/> to which the specified column belongs, or null if the column is associated with the label text layout element.</param>
		/// <param name="column">An instance of <see cref="UltraTreeNodeColumn"/> whose node layout's span is about to be resized.</param>
		public  BeforeNodeLayoutItemSpanResizeEventArgs(UltraTreeNode node, UltraTreeNodeColumn column)
		{
			if ( column == null )
				throw new ArgumentNullException();

			this.node = node;
			this.column = column;
		}

		/// <summary>
		/// Gets <see cref="UltraTreeNodeColumn"/> whose node layout is about to be resized.
		/// </summary>
		public UltraTreeNodeColumn Column
		{
			get { return this.column; }
		}

		/// <summary>
		/// Gets <see cref="UltraTreeNode"/> the specified column belongs to.
		/// </summary>
		/// <seealso cref="Column"/>
		/// <seealso cref="Cell"/>
		public UltraTreeNode Node
		{
			get { return this.node; }
		}

		/// <summary>
		/// Returns the <see cref="UltraTreeNodeCell"/> instance which owns the column whose node layout is about to be resized as reported in the <see cref="Column"/> property.
		/// </summary>
		/// <value>
		/// Returns the <see cref="UltraTreeNodeCell"/> instance which owns the column whose node layout is about to be resized as returned by the <see cref="Column"/> property. Returns null (Nothing in VB) if the column specified belongs to  the <see cref="IsLabel">label layout</see>.
		/// </value>
		/// <seealso cref="IsLabel"/>
		/// <seealso cref="IsCell"/>
		public UltraTreeNodeCell Cell
		{
			get 
			{ 
				if ( this.node == null )
					return null;

				return this.node.Cells[this.column];
			}
		}

		/// <summary>
		/// Indicates whether the column associated with this event is a member of the label text.
		/// </summary>
		/// <remarks>
		/// <para>
		/// If the column belongs to the <see cref="UltraTreeNode"/> instance's text node layout (the node's <see cref="UltraTreeNode.Text"/>  will be displayed after the button/image), <see cref="IsLabel"/> will be true. If it is associated with the 
		/// cell instance contained in the node layout (i.e. contains the <see cref="UltraTreeNodeColumn.FormatInfo"/> value), this property will return false and the <see cref="IsCell"/> property will return true.
		/// </para>
		/// <para>
		/// You could use this property when determining whether the node being passed in through <see cref="Node"/> is valid use for working with node cell objects. For example:
		/// </para>
		/// <para class="code">
		/// <b>C#</b>
		/// <code>
		/// private void ultraTree1_BeforeNodeLayoutItemSpanResize(object sender, Infragistics.Win.UltraWinTree.BeforeNodeLayoutItemSpanResizeEventArgs e)
		/// {
		///     e.Node.Cells[e.Column].Value;	// might throw an exception
		/// 
		///     if (e.IsCell)
		///         e.Cell.Value;				// will succeed
		/// }
		/// </code>
		/// <b>Visual Basic</b>
		/// <code>
		/// Private Sub ultraTree1_BeforeNodeLayoutItemSpanResize(ByVal sender As System.Object, ByVal e As Infragistics.Win.UltraWinTree.BeforeNodeLayoutItemSpanResizeEventArgs) Handles ultraTree1.BeforeNodeLayoutItemSpanResize
		///     e.Node.Cells(e.Column).Value ' might throw an exception
		/// 
		///     If (e.IsCell) Then
		///         ' will succeed
		///         e.Cell.Value 
		///     End If
		/// End Sub
		/// </code>
		/// </para>
		/// </remarks>
		/// <value>
		/// True if the column is part of the text layout. False if the column is part of the node layout and the resize applied to a cell. Dependent on whether the <see cref="Node"/> property returns null.
		/// </value>
		public bool IsLabel
		{
			get { return ! this.IsCell; }
		}

		/// <summary>
		/// Indicates whether the reported column is part of a <see cref="UltraTreeNode"/> instance as opposed to the node's <see cref="UltraTreeNode.Text"/> label.
		/// </summary>
		/// <remarks>Indicates whether the column associated with this event is contained within the node layout as opposed to the node's text layout. <see cref="IsCell"/> and <see cref="IsLabel"/> are reciprocal.</remarks>
		/// <value>True if the column is part of the node layout. False if the column is part of the text layout and the resize applied to the label. Dependent on whether or not the <see cref="Node"/> property returns null.</value>
		public bool IsCell
		{
			get { return null != this.node; }
		}
	}
}
