using System;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Event parameters for the <see cref="UltraTree.AfterNodeLayoutItemResize"/> event.
	/// </summary>
	/// <seealso cref="UltraTree.AfterNodeLayoutItemResize"/>
	public class AfterNodeLayoutItemResizeEventArgs : EventArgs
	{
		private UltraTreeNode node = null;
		private UltraTreeNodeColumn column = null;
		private bool isAutoResize = false;

		/// <summary>
		/// Initializes a new instance of <see cref="AfterNodeLayoutItemResizeEventArgs"/>.
		/// </summary>
		/// <param name="node">Instance of <see cref="UltraTreeNode"/> to which the specified column belongs, or null if the column is associated with the label text layout element.</param>
		/// <param name="column">An instance of <see cref="UltraTreeNodeColumn"/> whose node layout was resized.</param>
		public AfterNodeLayoutItemResizeEventArgs(UltraTreeNode node, UltraTreeNodeColumn column)
			: this(node, column, false)
		{
		}

      /// <summary>
      /// Initializes a new instance of <see cref="AfterNodeLayoutItemResizeEventArgs"/>.
      /// </summary>
      /// <param name="node">Instance of <see cref="UltraTreeNode"/> to which the specified column belongs, or null if the column is associated with the label text layout element.</param>
      /// <param name="column">An instance of <see cref="UltraTreeNodeColumn"/> whose node layout was resized.</param>
      /// <param name="isAutoResize"><see cref="IsAutoResize"/></param>
		public AfterNodeLayoutItemResizeEventArgs(UltraTreeNode node, UltraTreeNodeColumn column, bool isAutoResize)
		{
			if ( column == null )
				throw new ArgumentNullException("column");

			this.node = node;
			this.column = column;
			this.isAutoResize = isAutoResize;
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
		/// private void ultraTree1_AfterNodeLayoutItemResize(object sender, Infragistics.Win.UltraWinTree.AfterNodeLayoutItemResizeEventArgs e)
		/// {
		///     if (e.IsCell)
		///         e.Cell.Value;				// will succeed
		/// }
		/// </code>
		/// <b>Visual Basic</b>
		/// <code>
		/// Private Sub ultraTree1_AfterNodeLayoutItemResize(ByVal sender As System.Object, ByVal e As Infragistics.Win.UltraWinTree.AfterNodeLayoutItemResizeEventArgs) Handles ultraTree1.AfterNodeLayoutItemResize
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

		/// <summary>
		/// Indicates whether the node layout resized was an automatically generated resize as opposed to a user-interactive resize. 
		/// </summary>
		/// <value>
		/// True to indicate that the resizing was automatically generated, false to indicate that the resizing occured because of user interaction (e.g. resizing a header with the mouse).
		/// </value>
		/// <remarks>
		/// <para class="body">
		/// Indicates whether the node layout resizing was automatically generated as opposed to generated because of user interaction (i.e. the user resized the column/label with the mouse). 
		/// For example, the <see cref="UltraTreeNodeColumn.Hidden"/> property is not an interactive property. When one modifies this property at run time,
		/// the layout manager recalculates the position of the node layout and <see cref="IsAutoResize"/> will return true.
		/// </para>
		/// <para class="body">
		/// Most applications will not require the use of this property. It was added primarily to determine if the result of the resize was because of user-interaction.
		/// </para>
		/// </remarks>
		public bool IsAutoResize
		{
			get { return this.isAutoResize; }
		}
	}
}
