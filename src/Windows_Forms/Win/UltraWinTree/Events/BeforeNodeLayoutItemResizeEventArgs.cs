using System;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Event parameters for the <see cref="UltraTree.BeforeNodeLayoutItemResize"/> event.
	/// </summary>
	/// <seealso cref="UltraTree.BeforeNodeLayoutItemResize"/>
	public class BeforeNodeLayoutItemResizeEventArgs : System.ComponentModel.CancelEventArgs
	{
		private UltraTreeNode node = null;
		private UltraTreeNodeColumn column = null;
		private bool isAutoResize = false;

		/// <summary>
		/// Initializes a new instance of <see cref="BeforeNodeLayoutItemResizeEventArgs"/>.
		/// </summary>
		/// <param name="node">Instance of <see cref="UltraTreeNode"/> to which the specified column belongs, or null if the column is associated with the label text layout element.</param>
		/// <param name="column">An instance of <see cref="UltraTreeNodeColumn"/> whose node layout is about to be resized.</param>
		/// <param name="originalSize">Returned by the <see cref="OriginalSize"/> property.</param>
		/// <param name="newSize">Returned by the <see cref="NewSize"/> property.</param>
		public BeforeNodeLayoutItemResizeEventArgs(UltraTreeNode node, UltraTreeNodeColumn column, System.Drawing.Size originalSize, System.Drawing.Size newSize)
			: this(node, column, originalSize, newSize, false)
		{
		}

		private System.Drawing.Size originalSize = System.Drawing.Size.Empty;
		private System.Drawing.Size newSize = System.Drawing.Size.Empty;

		/// <summary>
		/// Initializes a new instance of <see cref="BeforeNodeLayoutItemResizeEventArgs"/>.
		/// </summary>
		/// <param name="node">Instance of <see cref="UltraTreeNode"/> to which the specified column belongs, or null if the column is associated with the label text layout element.</param>
		/// <param name="column">An instance of <see cref="UltraTreeNodeColumn"/> whose node layout is about to be resized.</param>
		/// <param name="originalSize">Returned by the <see cref="OriginalSize"/> property.</param>
		/// <param name="newSize">Returned by the <see cref="NewSize"/> property.</param>
		/// <param name="isAutoResize">Returned by the <see cref="IsAutoResize"/> property.</param>
		public BeforeNodeLayoutItemResizeEventArgs(UltraTreeNode node, UltraTreeNodeColumn column, System.Drawing.Size originalSize, System.Drawing.Size newSize, bool isAutoResize)
		{
			if ( column == null )
				throw new ArgumentNullException();

			this.node = node;
			this.column = column;
			this.newSize = newSize;
			this.originalSize = originalSize;
			this.isAutoResize = isAutoResize;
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
		/// private void ultraTree1_BeforeNodeLayoutItemResize(object sender, Infragistics.Win.UltraWinTree.BeforeNodeLayoutItemResizeEventArgs e)
		/// {
		///     e.Node.Cells[e.Column].Value;	// might throw an exception
		/// 
		///     if (e.IsCell)
		///         e.Cell.Value;				// will succeed
		/// }
		/// </code>
		/// <b>Visual Basic</b>
		/// <code>
		/// Private Sub ultraTree1_BeforeNodeLayoutItemResize(ByVal sender As System.Object, ByVal e As Infragistics.Win.UltraWinTree.BeforeNodeLayoutItemResizeEventArgs) Handles ultraTree1.BeforeNodeLayoutItemResize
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

		/// <summary>
		/// Initial size of the node layout before resizing.
		/// </summary>
		public System.Drawing.Size OriginalSize
		{
			get { return this.originalSize; }
		}

		/// <summary>
		/// Specified the new size for the node layout.
		/// </summary>
		/// <exception cref="ArgumentOutOfRangeException">The <see cref="System.Drawing.Size.Width"/> or <see cref="System.Drawing.Size.Height"/> property is set to a value less than 0.</exception>
		public System.Drawing.Size NewSize
		{
			get { return this.newSize; }
			set 
			{
				if ( value.Width < 0 || value.Height < 0 )
					throw new ArgumentOutOfRangeException("NewSize");

				this.newSize = value; 
			}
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
