namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Used to specify whether nodes can be automatically expanded if the dragged content is hovered over the node's expansion indicator.
	/// </summary>
	/// <seealso cref="NodeOverrideSettings.AllowAutoDragExpand"/>
	public enum AllowAutoDragExpand
	{
		/// <summary>
		/// Default value that indicates that the default value of the associated property will be used.
		/// </summary>
		/// <remarks>
		/// <para class="body">If the value is resolved to the default, the node will be automatically expanded when the content is dragged and hovered over the expansion indicator.</para>
		/// </remarks>
		Default = 0,

		/// <summary>
		/// Specifies that nodes will be automatically expanded when the content is dragged and hovered over the expansion indicator.
		/// </summary>
		/// <remarks>
		/// <para class="body">This value is available for backward compatibility so that in an upgraded application the appearance and behavior of the UltraWinTree remains the same.</para>
		/// </remarks>
		ExpandOnDragHover = 1,

		/// <summary>
		/// Specifies that nodes will not be automatically expanded when the content is dragged and hovered over the expansion indicator.
		/// </summary>
		Never = 2,

		/// <summary>
		/// Specifies that nodes will be automatically expanded only when the expansion indicator is visible and the content is dragged and hovered over the expansion indicator.
		/// </summary>
		/// <remarks>
		/// <para class="body">Expansion indicators that are present due to the value of the <see cref="UltraTree.ExpansionIndicator"/> property will trigger this behavior.</para>
		/// <para class="note"><b>Note</b> A results of either of these values:
		/// <ul class="body">
		/// <li>The current item is an <i>UltraTreeNode</i> and the associated <i>Override</i>'s <see cref="NodeOverrideSettings.ExpansionIndicator"/> property resolves to <b>ShowWhenChildrenExist</b></li>
		/// <li>The current item is a <i>DataNode</i> and the <i>DataNode</i> has child <i>DataNodes</i> and the associated <i>Override</i>'s <see cref="DataNodeOverrideSettings.ExpansionIndicator"/> property resolves to <b>ShowWhenChildrenExist</b></li>
		/// </ul>
		/// </para>
		/// </remarks>
		ExpandOnDragHoverWhenExpansionIndicatorVisible = 3

	}
}
