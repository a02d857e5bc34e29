namespace Infragistics.Win.UltraWinTree {
    using System.Reflection;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal strings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Infragistics.Win.UltraWinTree.strings", typeof(strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AllNodesDelete {
            get {
                return ResourceManager.GetString("AllNodesDelete", resourceCulture);
            }
        }
        
        internal static string BeforeNodesDeletedMessage {
            get {
                return ResourceManager.GetString("BeforeNodesDeletedMessage", resourceCulture);
            }
        }
        
        internal static string BeforeNodesDeletedTitle {
            get {
                return ResourceManager.GetString("BeforeNodesDeletedTitle", resourceCulture);
            }
        }
        
        internal static string DataError_MessageBox_Title {
            get {
                return ResourceManager.GetString("DataError_MessageBox_Title", resourceCulture);
            }
        }
        
        internal static string DataErrorUnableToConvert {
            get {
                return ResourceManager.GetString("DataErrorUnableToConvert", resourceCulture);
            }
        }
        
        internal static string DefaultAction_Collapse {
            get {
                return ResourceManager.GetString("DefaultAction_Collapse", resourceCulture);
            }
        }
        
        internal static string DefaultAction_EnterEditMode {
            get {
                return ResourceManager.GetString("DefaultAction_EnterEditMode", resourceCulture);
            }
        }
        
        internal static string DefaultAction_Expand {
            get {
                return ResourceManager.GetString("DefaultAction_Expand", resourceCulture);
            }
        }
        
        internal static string DefaultAction_Sort {
            get {
                return ResourceManager.GetString("DefaultAction_Sort", resourceCulture);
            }
        }
        
        internal static string Exception_CannotEditDataBoundNode {
            get {
                return ResourceManager.GetString("Exception_CannotEditDataBoundNode", resourceCulture);
            }
        }
        
        internal static string InvalidEditorValue_Error_Message {
            get {
                return ResourceManager.GetString("InvalidEditorValue_Error_Message", resourceCulture);
            }
        }
        
        internal static string InvalidEditorValue_Error_Message_Prefix {
            get {
                return ResourceManager.GetString("InvalidEditorValue_Error_Message_Prefix", resourceCulture);
            }
        }
        
        internal static string LC_Appearance {
            get {
                return ResourceManager.GetString("LC_Appearance", resourceCulture);
            }
        }
        
        internal static string LC_Behavior {
            get {
                return ResourceManager.GetString("LC_Behavior", resourceCulture);
            }
        }
        
        internal static string LC_Data {
            get {
                return ResourceManager.GetString("LC_Data", resourceCulture);
            }
        }
        
        internal static string LC_Design {
            get {
                return ResourceManager.GetString("LC_Design", resourceCulture);
            }
        }
        
        internal static string LC_Serialization {
            get {
                return ResourceManager.GetString("LC_Serialization", resourceCulture);
            }
        }
        
        internal static string LC_Touch {
            get {
                return ResourceManager.GetString("LC_Touch", resourceCulture);
            }
        }
        
        internal static string LD_E_UltraTree_AfterCellEnterEditMode {
            get {
                return ResourceManager.GetString("LD_E_UltraTree_AfterCellEnterEditMode", resourceCulture);
            }
        }
        
        internal static string LD_E_UltraTree_AfterCellExitEditMode {
            get {
                return ResourceManager.GetString("LD_E_UltraTree_AfterCellExitEditMode", resourceCulture);
            }
        }
        
        internal static string LD_E_UltraTree_AfterNodeCancelUpdate {
            get {
                return ResourceManager.GetString("LD_E_UltraTree_AfterNodeCancelUpdate", resourceCulture);
            }
        }
        
        internal static string LD_E_UltraTree_AfterNodeUpdate {
            get {
                return ResourceManager.GetString("LD_E_UltraTree_AfterNodeUpdate", resourceCulture);
            }
        }
        
        internal static string LD_E_UltraTree_BeforeCellEnterEditMode {
            get {
                return ResourceManager.GetString("LD_E_UltraTree_BeforeCellEnterEditMode", resourceCulture);
            }
        }
        
        internal static string LD_E_UltraTree_BeforeCellExitEditMode {
            get {
                return ResourceManager.GetString("LD_E_UltraTree_BeforeCellExitEditMode", resourceCulture);
            }
        }
        
        internal static string LD_E_UltraTree_BeforeNodeCancelUpdate {
            get {
                return ResourceManager.GetString("LD_E_UltraTree_BeforeNodeCancelUpdate", resourceCulture);
            }
        }
        
        internal static string LD_E_UltraTree_BeforeNodeUpdate {
            get {
                return ResourceManager.GetString("LD_E_UltraTree_BeforeNodeUpdate", resourceCulture);
            }
        }
        
        internal static string LD_E_UltraTree_CellValidationError {
            get {
                return ResourceManager.GetString("LD_E_UltraTree_CellValidationError", resourceCulture);
            }
        }
        
        internal static string LD_E_UltraTree_CellValueChanged {
            get {
                return ResourceManager.GetString("LD_E_UltraTree_CellValueChanged", resourceCulture);
            }
        }
        
        internal static string LD_E_UltraTree_DataError {
            get {
                return ResourceManager.GetString("LD_E_UltraTree_DataError", resourceCulture);
            }
        }
        
        internal static string LD_Exception_UltraTreeNodeCell_CannotSetKey {
            get {
                return ResourceManager.GetString("LD_Exception_UltraTreeNodeCell_CannotSetKey", resourceCulture);
            }
        }
        
        internal static string LD_Exception_UltraTreeNodeColumnSet_NodeTextColumn {
            get {
                return ResourceManager.GetString("LD_Exception_UltraTreeNodeColumnSet_NodeTextColumn", resourceCulture);
            }
        }
        
        internal static string LD_Override_P_ActiveNodeAppearance {
            get {
                return ResourceManager.GetString("LD_Override_P_ActiveNodeAppearance", resourceCulture);
            }
        }
        
        internal static string LD_Override_P_AllowAutoDragExpand {
            get {
                return ResourceManager.GetString("LD_Override_P_AllowAutoDragExpand", resourceCulture);
            }
        }
        
        internal static string LD_Override_P_AllowDelete {
            get {
                return ResourceManager.GetString("LD_Override_P_AllowDelete", resourceCulture);
            }
        }
        
        internal static string LD_Override_P_BorderStyleNode {
            get {
                return ResourceManager.GetString("LD_Override_P_BorderStyleNode", resourceCulture);
            }
        }
        
        internal static string LD_Override_P_ColumnSet {
            get {
                return ResourceManager.GetString("LD_Override_P_ColumnSet", resourceCulture);
            }
        }
        
        internal static string LD_Override_P_DrawImageBackground {
            get {
                return ResourceManager.GetString("LD_Override_P_DrawImageBackground", resourceCulture);
            }
        }
        
        internal static string LD_Override_P_ExpandedNodeAppearance {
            get {
                return ResourceManager.GetString("LD_Override_P_ExpandedNodeAppearance", resourceCulture);
            }
        }
        
        internal static string LD_Override_P_HasActiveNodeAppearance {
            get {
                return ResourceManager.GetString("LD_Override_P_HasActiveNodeAppearance", resourceCulture);
            }
        }
        
        internal static string LD_Override_P_HasExpandedNodeAppearance {
            get {
                return ResourceManager.GetString("LD_Override_P_HasExpandedNodeAppearance", resourceCulture);
            }
        }
        
        internal static string LD_Override_P_HasHotTrackingNodeAppearance {
            get {
                return ResourceManager.GetString("LD_Override_P_HasHotTrackingNodeAppearance", resourceCulture);
            }
        }
        
        internal static string LD_Override_P_HasLabelEditAppearance {
            get {
                return ResourceManager.GetString("LD_Override_P_HasLabelEditAppearance", resourceCulture);
            }
        }
        
        internal static string LD_Override_P_HasNodeAppearance {
            get {
                return ResourceManager.GetString("LD_Override_P_HasNodeAppearance", resourceCulture);
            }
        }
        
        internal static string LD_Override_P_HasSelectedNodeAppearance {
            get {
                return ResourceManager.GetString("LD_Override_P_HasSelectedNodeAppearance", resourceCulture);
            }
        }
        
        internal static string LD_Override_P_HotTracking {
            get {
                return ResourceManager.GetString("LD_Override_P_HotTracking", resourceCulture);
            }
        }
        
        internal static string LD_Override_P_HotTrackingNodeAppearance {
            get {
                return ResourceManager.GetString("LD_Override_P_HotTrackingNodeAppearance", resourceCulture);
            }
        }
        
        internal static string LD_Override_P_ImageSize {
            get {
                return ResourceManager.GetString("LD_Override_P_ImageSize", resourceCulture);
            }
        }
        
        internal static string LD_Override_P_ItemHeight {
            get {
                return ResourceManager.GetString("LD_Override_P_ItemHeight", resourceCulture);
            }
        }
        
        internal static string LD_Override_P_LabelEdit {
            get {
                return ResourceManager.GetString("LD_Override_P_LabelEdit", resourceCulture);
            }
        }
        
        internal static string LD_Override_P_LabelEditAppearance {
            get {
                return ResourceManager.GetString("LD_Override_P_LabelEditAppearance", resourceCulture);
            }
        }
        
        internal static string LD_Override_P_NodeAppearance {
            get {
                return ResourceManager.GetString("LD_Override_P_NodeAppearance", resourceCulture);
            }
        }
        
        internal static string LD_Override_P_NodeDoubleClickAction {
            get {
                return ResourceManager.GetString("LD_Override_P_NodeDoubleClickAction", resourceCulture);
            }
        }
        
        internal static string LD_Override_P_NodeStyle {
            get {
                return ResourceManager.GetString("LD_Override_P_NodeStyle", resourceCulture);
            }
        }
        
        internal static string LD_Override_P_NotificationBadgeSettings {
            get {
                return ResourceManager.GetString("LD_Override_P_NotificationBadgeSettings", resourceCulture);
            }
        }
        
        internal static string LD_Override_P_ReserveCheckBoxSpace {
            get {
                return ResourceManager.GetString("LD_Override_P_ReserveCheckBoxSpace", resourceCulture);
            }
        }
        
        internal static string LD_Override_P_ReserveImageSpace {
            get {
                return ResourceManager.GetString("LD_Override_P_ReserveImageSpace", resourceCulture);
            }
        }
        
        internal static string LD_Override_P_SelectedNodeAppearance {
            get {
                return ResourceManager.GetString("LD_Override_P_SelectedNodeAppearance", resourceCulture);
            }
        }
        
        internal static string LD_Override_P_SelectionType {
            get {
                return ResourceManager.GetString("LD_Override_P_SelectionType", resourceCulture);
            }
        }
        
        internal static string LD_Override_P_ShowExpansionIndicator {
            get {
                return ResourceManager.GetString("LD_Override_P_ShowExpansionIndicator", resourceCulture);
            }
        }
        
        internal static string LD_Override_P_Sort {
            get {
                return ResourceManager.GetString("LD_Override_P_Sort", resourceCulture);
            }
        }
        
        internal static string LD_Override_P_SortComparer {
            get {
                return ResourceManager.GetString("LD_Override_P_SortComparer", resourceCulture);
            }
        }
        
        internal static string LD_Override_P_TipStyleNode {
            get {
                return ResourceManager.GetString("LD_Override_P_TipStyleNode", resourceCulture);
            }
        }
        
        internal static string LD_OverrideTypeConverter_P_AllowCopy {
            get {
                return ResourceManager.GetString("LD_OverrideTypeConverter_P_AllowCopy", resourceCulture);
            }
        }
        
        internal static string LD_OverrideTypeConverter_P_AllowCut {
            get {
                return ResourceManager.GetString("LD_OverrideTypeConverter_P_AllowCut", resourceCulture);
            }
        }
        
        internal static string LD_OverrideTypeConverter_P_AllowPaste {
            get {
                return ResourceManager.GetString("LD_OverrideTypeConverter_P_AllowPaste", resourceCulture);
            }
        }
        
        internal static string LD_OverrideTypeConverter_P_EditorControl {
            get {
                return ResourceManager.GetString("LD_OverrideTypeConverter_P_EditorControl", resourceCulture);
            }
        }
        
        internal static string LD_OverrideTypeConverter_P_GlyphPadding {
            get {
                return ResourceManager.GetString("LD_OverrideTypeConverter_P_GlyphPadding", resourceCulture);
            }
        }
        
        internal static string LD_OverrideTypeConverter_P_MaxLabelHeight {
            get {
                return ResourceManager.GetString("LD_OverrideTypeConverter_P_MaxLabelHeight", resourceCulture);
            }
        }
        
        internal static string LD_OverrideTypeConverter_P_MaxLabelWidth {
            get {
                return ResourceManager.GetString("LD_OverrideTypeConverter_P_MaxLabelWidth", resourceCulture);
            }
        }
        
        internal static string LD_OverrideTypeConverter_P_Multiline {
            get {
                return ResourceManager.GetString("LD_OverrideTypeConverter_P_Multiline", resourceCulture);
            }
        }
        
        internal static string LD_OverrideTypeConverter_P_NodeSpacingAfter {
            get {
                return ResourceManager.GetString("LD_OverrideTypeConverter_P_NodeSpacingAfter", resourceCulture);
            }
        }
        
        internal static string LD_OverrideTypeConverter_P_NodeSpacingBefore {
            get {
                return ResourceManager.GetString("LD_OverrideTypeConverter_P_NodeSpacingBefore", resourceCulture);
            }
        }
        
        internal static string LD_OverrideTypeConverter_P_ShowEditorButtons {
            get {
                return ResourceManager.GetString("LD_OverrideTypeConverter_P_ShowEditorButtons", resourceCulture);
            }
        }
        
        internal static string LD_OverrideTypeConverter_P_UseEditor {
            get {
                return ResourceManager.GetString("LD_OverrideTypeConverter_P_UseEditor", resourceCulture);
            }
        }
        
        internal static string LD_P_Override_CellClickAction {
            get {
                return ResourceManager.GetString("LD_P_Override_CellClickAction", resourceCulture);
            }
        }
        
        internal static string LD_P_Override_ShowColumns {
            get {
                return ResourceManager.GetString("LD_P_Override_ShowColumns", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTree_UpdateMode {
            get {
                return ResourceManager.GetString("LD_P_UltraTree_UpdateMode", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSet_ActiveCellAppearance {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSet_ActiveCellAppearance", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSet_AllowCellEdit {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSet_AllowCellEdit", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSet_AllowCellSizing {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSet_AllowCellSizing", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSet_AllowCellSpanSizing {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSet_AllowCellSpanSizing", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSet_AllowColMoving {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSet_AllowColMoving", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSet_AllowLabelSizing {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSet_AllowLabelSizing", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSet_AllowLabelSpanSizing {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSet_AllowLabelSpanSizing", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSet_AllowSorting {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSet_AllowSorting", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSet_BorderStyleCell {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSet_BorderStyleCell", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSet_BorderStyleColumnHeader {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSet_BorderStyleColumnHeader", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSet_CellAppearance {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSet_CellAppearance", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSet_CellWrapText {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSet_CellWrapText", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSet_ColumnAutoSizeMode {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSet_ColumnAutoSizeMode", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSet_ColumnHeaderAppearance {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSet_ColumnHeaderAppearance", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSet_ColumnHeaderImageSize {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSet_ColumnHeaderImageSize", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSet_Columns {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSet_Columns", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSet_ExpansionIndicatorColumn {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSet_ExpansionIndicatorColumn", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSet_HeaderStyle {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSet_HeaderStyle", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSet_IsAutoGenerated {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSet_IsAutoGenerated", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSet_LabelPosition {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSet_LabelPosition", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSet_LabelStyle {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSet_LabelStyle", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSet_NodeTextColumn {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSet_NodeTextColumn", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSet_NullText {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSet_NullText", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSet_ShowSortIndicators {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSet_ShowSortIndicators", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSet_SortedColumns {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSet_SortedColumns", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSet_TipStyleCell {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSet_TipStyleCell", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSettings_ActiveCellAppearance {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSettings_ActiveCellAppearance", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSettings_AllowCellEdit {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSettings_AllowCellEdit", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSettings_AllowCellSizing {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSettings_AllowCellSizing", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSettings_AllowCellSpanSizing {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSettings_AllowCellSpanSizing", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSettings_AllowColMoving {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSettings_AllowColMoving", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSettings_AllowLabelSizing {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSettings_AllowLabelSizing", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSettings_AllowLabelSpanSizing {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSettings_AllowLabelSpanSizing", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSettings_AllowSorting {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSettings_AllowSorting", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSettings_AutoFitColumns {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSettings_AutoFitColumns", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSettings_AutoGenerateColumnSets {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSettings_AutoGenerateColumnSets", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSettings_BorderStyleCell {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSettings_BorderStyleCell", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSettings_BorderStyleColumnHeader {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSettings_BorderStyleColumnHeader", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSettings_CellAppearance {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSettings_CellAppearance", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSettings_CellWrapText {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSettings_CellWrapText", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSettings_ColumnAutoSizeMode {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSettings_ColumnAutoSizeMode", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSettings_ColumnHeaderAppearance {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSettings_ColumnHeaderAppearance", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSettings_ColumnHeaderImageSize {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSettings_ColumnHeaderImageSize", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSettings_ColumnHeaderWrapText {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSettings_ColumnHeaderWrapText", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSettings_ColumnSets {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSettings_ColumnSets", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSettings_HeaderStyle {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSettings_HeaderStyle", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSettings_LabelPosition {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSettings_LabelPosition", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSettings_LabelStyle {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSettings_LabelStyle", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSettings_MultiSortModifierKey {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSettings_MultiSortModifierKey", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSettings_NullText {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSettings_NullText", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSettings_RootColumnSet {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSettings_RootColumnSet", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSettings_ShowBandNodes {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSettings_ShowBandNodes", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSettings_ShowSortIndicators {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSettings_ShowSortIndicators", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSettings_TabNavigation {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSettings_TabNavigation", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeColumnSettings_TipStyleCell {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeColumnSettings_TipStyleCell", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNode_AllowCellEdit {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNode_AllowCellEdit", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNode_Cells {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNode_Cells", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNodeColumn_ActiveCellAppearance {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNodeColumn_ActiveCellAppearance", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNodeColumn_AllowCellEdit {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNodeColumn_AllowCellEdit", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNodeColumn_AllowMoving {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNodeColumn_AllowMoving", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNodeColumn_AllowSorting {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNodeColumn_AllowSorting", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNodeColumn_AutoSizeMode {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNodeColumn_AutoSizeMode", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNodeColumn_ButtonDisplayStyle {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNodeColumn_ButtonDisplayStyle", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNodeColumn_CanShowExpansionIndicator {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNodeColumn_CanShowExpansionIndicator", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNodeColumn_CellAppearance {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNodeColumn_CellAppearance", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNodeColumn_CellWrapText {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNodeColumn_CellWrapText", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNodeColumn_DataType {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNodeColumn_DataType", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNodeColumn_Editor {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNodeColumn_Editor", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNodeColumn_EditorControl {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNodeColumn_EditorControl", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNodeColumn_Enabled {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNodeColumn_Enabled", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNodeColumn_Format {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNodeColumn_Format", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNodeColumn_FormatProvider {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNodeColumn_FormatProvider", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNodeColumn_HeaderAppearance {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNodeColumn_HeaderAppearance", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNodeColumn_Index {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNodeColumn_Index", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNodeColumn_IsChaptered {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNodeColumn_IsChaptered", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNodeColumn_LayoutInfo {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNodeColumn_LayoutInfo", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNodeColumn_MapToColumn {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNodeColumn_MapToColumn", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNodeColumn_MaxLength {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNodeColumn_MaxLength", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNodeColumn_Nullable {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNodeColumn_Nullable", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNodeColumn_NullText {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNodeColumn_NullText", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNodeColumn_ShowSortIndicators {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNodeColumn_ShowSortIndicators", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNodeColumn_SortComparer {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNodeColumn_SortComparer", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNodeColumn_SortType {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNodeColumn_SortType", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNodeColumn_Text {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNodeColumn_Text", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNodeColumn_TipStyleCell {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNodeColumn_TipStyleCell", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNodeColumn_ValueList {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNodeColumn_ValueList", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNodeColumn_Visible {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNodeColumn_Visible", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNodeLayoutInfo_AllowCellSizing {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNodeLayoutInfo_AllowCellSizing", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNodeLayoutInfo_AllowLabelSizing {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNodeLayoutInfo_AllowLabelSizing", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNodeLayoutInfo_CellInsets {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNodeLayoutInfo_CellInsets", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNodeLayoutInfo_LabelInsets {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNodeLayoutInfo_LabelInsets", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNodeLayoutInfo_LabelPosition {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNodeLayoutInfo_LabelPosition", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNodeLayoutInfo_LabelSpan {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNodeLayoutInfo_LabelSpan", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNodeLayoutInfo_MinimumCellSize {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNodeLayoutInfo_MinimumCellSize", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNodeLayoutInfo_MinimumLabelSize {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNodeLayoutInfo_MinimumLabelSize", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNodeLayoutInfo_OriginX {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNodeLayoutInfo_OriginX", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNodeLayoutInfo_OriginY {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNodeLayoutInfo_OriginY", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNodeLayoutInfo_PreferredCellSize {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNodeLayoutInfo_PreferredCellSize", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNodeLayoutInfo_PreferredLabelSize {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNodeLayoutInfo_PreferredLabelSize", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNodeLayoutInfo_SpanX {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNodeLayoutInfo_SpanX", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNodeLayoutInfo_SpanY {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNodeLayoutInfo_SpanY", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNodeLayoutInfo_WeightX {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNodeLayoutInfo_WeightX", resourceCulture);
            }
        }
        
        internal static string LD_P_UltraTreeNodeLayoutInfo_WeightY {
            get {
                return ResourceManager.GetString("LD_P_UltraTreeNodeLayoutInfo_WeightY", resourceCulture);
            }
        }
        
        internal static string LD_PropertiesLabel {
            get {
                return ResourceManager.GetString("LD_PropertiesLabel", resourceCulture);
            }
        }
        
        internal static string LD_TreeNodesCollection_P_Control {
            get {
                return ResourceManager.GetString("LD_TreeNodesCollection_P_Control", resourceCulture);
            }
        }
        
        internal static string LD_TreeNodesCollection_P_HasOverride {
            get {
                return ResourceManager.GetString("LD_TreeNodesCollection_P_HasOverride", resourceCulture);
            }
        }
        
        internal static string LD_TreeNodesCollection_P_IsFixedSize {
            get {
                return ResourceManager.GetString("LD_TreeNodesCollection_P_IsFixedSize", resourceCulture);
            }
        }
        
        internal static string LD_TreeNodesCollection_P_IsReadOnly {
            get {
                return ResourceManager.GetString("LD_TreeNodesCollection_P_IsReadOnly", resourceCulture);
            }
        }
        
        internal static string LD_TreeNodesCollection_P_Override {
            get {
                return ResourceManager.GetString("LD_TreeNodesCollection_P_Override", resourceCulture);
            }
        }
        
        internal static string LD_TreeNodesCollection_P_SortComparerResolved {
            get {
                return ResourceManager.GetString("LD_TreeNodesCollection_P_SortComparerResolved", resourceCulture);
            }
        }
        
        internal static string LD_TreeNodesCollection_P_SortResolved {
            get {
                return ResourceManager.GetString("LD_TreeNodesCollection_P_SortResolved", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree {
            get {
                return ResourceManager.GetString("LD_UltraTree", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_E_AfterActivate {
            get {
                return ResourceManager.GetString("LD_UltraTree_E_AfterActivate", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_E_AfterCellActivate {
            get {
                return ResourceManager.GetString("LD_UltraTree_E_AfterCellActivate", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_E_AfterCheck {
            get {
                return ResourceManager.GetString("LD_UltraTree_E_AfterCheck", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_E_AfterCheckSynchronizationComplete {
            get {
                return ResourceManager.GetString("LD_UltraTree_E_AfterCheckSynchronizationComplete", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_E_AfterCollapse {
            get {
                return ResourceManager.GetString("LD_UltraTree_E_AfterCollapse", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_E_AfterColumnMoved {
            get {
                return ResourceManager.GetString("LD_UltraTree_E_AfterColumnMoved", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_E_AfterCopy {
            get {
                return ResourceManager.GetString("LD_UltraTree_E_AfterCopy", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_E_AfterCut {
            get {
                return ResourceManager.GetString("LD_UltraTree_E_AfterCut", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_E_AfterDataNodesCollectionPopulated {
            get {
                return ResourceManager.GetString("LD_UltraTree_E_AfterDataNodesCollectionPopulated", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_E_AfterDelete {
            get {
                return ResourceManager.GetString("LD_UltraTree_E_AfterDelete", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_E_AfterExpand {
            get {
                return ResourceManager.GetString("LD_UltraTree_E_AfterExpand", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_E_AfterLabelEdit {
            get {
                return ResourceManager.GetString("LD_UltraTree_E_AfterLabelEdit", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_E_AfterNodeLayoutItemResize {
            get {
                return ResourceManager.GetString("LD_UltraTree_E_AfterNodeLayoutItemResize", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_E_AfterNodeLayoutItemSpanResize {
            get {
                return ResourceManager.GetString("LD_UltraTree_E_AfterNodeLayoutItemSpanResize", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_E_AfterPaste {
            get {
                return ResourceManager.GetString("LD_UltraTree_E_AfterPaste", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_E_AfterSelect {
            get {
                return ResourceManager.GetString("LD_UltraTree_E_AfterSelect", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_E_AfterSortChange {
            get {
                return ResourceManager.GetString("LD_UltraTree_E_AfterSortChange", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_E_BeforeActivate {
            get {
                return ResourceManager.GetString("LD_UltraTree_E_BeforeActivate", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_E_BeforeCellActivate {
            get {
                return ResourceManager.GetString("LD_UltraTree_E_BeforeCellActivate", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_E_BeforeCellDeactivate {
            get {
                return ResourceManager.GetString("LD_UltraTree_E_BeforeCellDeactivate", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_E_BeforeCheck {
            get {
                return ResourceManager.GetString("LD_UltraTree_E_BeforeCheck", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_E_BeforeCollapse {
            get {
                return ResourceManager.GetString("LD_UltraTree_E_BeforeCollapse", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_E_BeforeColumnMoved {
            get {
                return ResourceManager.GetString("LD_UltraTree_E_BeforeColumnMoved", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_E_BeforeCopy {
            get {
                return ResourceManager.GetString("LD_UltraTree_E_BeforeCopy", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_E_BeforeCut {
            get {
                return ResourceManager.GetString("LD_UltraTree_E_BeforeCut", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_E_BeforeDataNodesCollectionPopulated {
            get {
                return ResourceManager.GetString("LD_UltraTree_E_BeforeDataNodesCollectionPopulated", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_E_BeforeDelete {
            get {
                return ResourceManager.GetString("LD_UltraTree_E_BeforeDelete", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_E_BeforeExpand {
            get {
                return ResourceManager.GetString("LD_UltraTree_E_BeforeExpand", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_E_BeforeLabelEdit {
            get {
                return ResourceManager.GetString("LD_UltraTree_E_BeforeLabelEdit", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_E_BeforeNodeLayoutItemResize {
            get {
                return ResourceManager.GetString("LD_UltraTree_E_BeforeNodeLayoutItemResize", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_E_BeforeNodeLayoutItemSpanResize {
            get {
                return ResourceManager.GetString("LD_UltraTree_E_BeforeNodeLayoutItemSpanResize", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_E_BeforePaste {
            get {
                return ResourceManager.GetString("LD_UltraTree_E_BeforePaste", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_E_BeforeSelect {
            get {
                return ResourceManager.GetString("LD_UltraTree_E_BeforeSelect", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_E_BeforeSortChange {
            get {
                return ResourceManager.GetString("LD_UltraTree_E_BeforeSortChange", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_E_ColumnSetGenerated {
            get {
                return ResourceManager.GetString("LD_UltraTree_E_ColumnSetGenerated", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_E_event {
            get {
                return ResourceManager.GetString("LD_UltraTree_E_event", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_E_InitializeDataNode {
            get {
                return ResourceManager.GetString("LD_UltraTree_E_InitializeDataNode", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_E_PasteError {
            get {
                return ResourceManager.GetString("LD_UltraTree_E_PasteError", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_E_Scroll {
            get {
                return ResourceManager.GetString("LD_UltraTree_E_Scroll", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_E_SelectionDragStart {
            get {
                return ResourceManager.GetString("LD_UltraTree_E_SelectionDragStart", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_About {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_About", resourceCulture);
            }
        }
        
        internal static string LD_Ultratree_P_AllowAutoDragScrolling {
            get {
                return ResourceManager.GetString("LD_Ultratree_P_AllowAutoDragScrolling", resourceCulture);
            }
        }
        
        internal static string LD_Ultratree_P_AllowKeyboardSearch {
            get {
                return ResourceManager.GetString("LD_Ultratree_P_AllowKeyboardSearch", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_Appearance {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_Appearance", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_Appearances {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_Appearances", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_AutoDragDelay {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_AutoDragDelay", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_AutoScrollHorizontal {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_AutoScrollHorizontal", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_BorderStyle {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_BorderStyle", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_ColumnSettings {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_ColumnSettings", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_DataMember {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_DataMember", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_DataSource {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_DataSource", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_DisplayRectangle {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_DisplayRectangle", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_DisplayStyle {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_DisplayStyle", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_DrawsFocusRect {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_DrawsFocusRect", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_ExpansionIndicatorColor {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_ExpansionIndicatorColor", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_ExpansionIndicatorImageCollapsed {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_ExpansionIndicatorImageCollapsed", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_ExpansionIndicatorImageCollapsedHotTracked {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_ExpansionIndicatorImageCollapsedHotTracked", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_ExpansionIndicatorImageExpanded {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_ExpansionIndicatorImageExpanded", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_ExpansionIndicatorImageExpandedHotTracked {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_ExpansionIndicatorImageExpandedHotTracked", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_ExpansionIndicatorPadding {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_ExpansionIndicatorPadding", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_ExpansionIndicatorSize {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_ExpansionIndicatorSize", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_FullRowSelect {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_FullRowSelect", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_GesturesEnabled {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_GesturesEnabled", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_HideExpansionIndicators {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_HideExpansionIndicators", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_HideSelection {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_HideSelection", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_ImageList {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_ImageList", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_ImagePadding {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_ImagePadding", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_ImageTransparentColor {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_ImageTransparentColor", resourceCulture);
            }
        }
        
        internal static string LD_Ultratree_P_IncludeCollapsedDescendantsOnRangeSelection {
            get {
                return ResourceManager.GetString("LD_Ultratree_P_IncludeCollapsedDescendantsOnRangeSelection", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_Indent {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_Indent", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_IndentResolved {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_IndentResolved", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_KeyboardSearchInterval {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_KeyboardSearchInterval", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_LeftImagesSize {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_LeftImagesSize", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_NodeConnectorColor {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_NodeConnectorColor", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_NodeConnectorStyle {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_NodeConnectorStyle", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_NodeLevelOverrides {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_NodeLevelOverrides", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_Nodes {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_Nodes", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_Override {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_Override", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_PathSeparator {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_PathSeparator", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_RightImagesSize {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_RightImagesSize", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_SaveSettings {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_SaveSettings", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_SaveSettingsFormat {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_SaveSettingsFormat", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_Scrollable {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_Scrollable", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_ScrollBarLook {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_ScrollBarLook", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_ScrollBounds {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_ScrollBounds", resourceCulture);
            }
        }
        
        internal static string LD_Ultratree_P_SelectionBehavior {
            get {
                return ResourceManager.GetString("LD_Ultratree_P_SelectionBehavior", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_SettingsKey {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_SettingsKey", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_ShowLines {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_ShowLines", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_ShowRootLines {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_ShowRootLines", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_SynchronizeCurrencyManager {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_SynchronizeCurrencyManager", resourceCulture);
            }
        }
        
        internal static string LD_UltraTree_P_ViewStyle {
            get {
                return ResourceManager.GetString("LD_UltraTree_P_ViewStyle", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_AllowAutoDragExpandResolved {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_AllowAutoDragExpandResolved", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_AllowDeleteResolved {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_AllowDeleteResolved", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_BorderStyleNodeResolved {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_BorderStyleNodeResolved", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_Bounds {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_Bounds", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_CheckedState {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_CheckedState", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_Control {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_Control", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_DataKey {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_DataKey", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_Enabled {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_Enabled", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_FullPath {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_FullPath", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_Handle {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_Handle", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_HasExpansionIndicator {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_HasExpansionIndicator", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_HasOverride {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_HasOverride", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_HotTrackingResolved {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_HotTrackingResolved", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_ImageSizeResolved {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_ImageSizeResolved", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_Index {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_Index", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_IsActive {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_IsActive", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_IsDraggable {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_IsDraggable", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_IsEditing {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_IsEditing", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_IsHotTracking {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_IsHotTracking", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_IsInView {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_IsInView", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_IsRootLevelNode {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_IsRootLevelNode", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_IsSelectable {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_IsSelectable", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_ItemHeightResolved {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_ItemHeightResolved", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_Key {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_Key", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_LabelEditResolved {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_LabelEditResolved", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_LeftImages {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_LeftImages", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_LeftImagesAlignment {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_LeftImagesAlignment", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_Level {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_Level", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_NextVisibleNode {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_NextVisibleNode", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_NodeDoubleClickActionResolved {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_NodeDoubleClickActionResolved", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_Nodes {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_Nodes", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_NodeStyleResolved {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_NodeStyleResolved", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_NotificationBadgeText {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_NotificationBadgeText", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_Override {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_Override", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_Parent {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_Parent", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_ParentNodesCollection {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_ParentNodesCollection", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_PrevVisibleNode {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_PrevVisibleNode", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_ReserveCheckBoxSpaceResolved {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_ReserveCheckBoxSpaceResolved", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_ReserveImageSpaceResolved {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_ReserveImageSpaceResolved", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_RightImages {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_RightImages", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_RightImagesAlignment {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_RightImagesAlignment", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_RootNode {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_RootNode", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_Selected {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_Selected", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_ShowExpansionIndicatorResolved {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_ShowExpansionIndicatorResolved", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_Text {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_Text", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_TextWidth {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_TextWidth", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_TipStyleNodeResolved {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_TipStyleNodeResolved", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNode_P_Visible {
            get {
                return ResourceManager.GetString("LD_UltraTreeNode_P_Visible", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNodeTypeConverter_P_AllowCopyResolved {
            get {
                return ResourceManager.GetString("LD_UltraTreeNodeTypeConverter_P_AllowCopyResolved", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNodeTypeConverter_P_AllowCutResolved {
            get {
                return ResourceManager.GetString("LD_UltraTreeNodeTypeConverter_P_AllowCutResolved", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNodeTypeConverter_P_AllowPasteResolved {
            get {
                return ResourceManager.GetString("LD_UltraTreeNodeTypeConverter_P_AllowPasteResolved", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreeNodeTypeConverter_P_DrawImageBackgroundResolved {
            get {
                return ResourceManager.GetString("LD_UltraTreeNodeTypeConverter_P_DrawImageBackgroundResolved", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreePrintDocument_E_Error {
            get {
                return ResourceManager.GetString("LD_UltraTreePrintDocument_E_Error", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreePrintDocument_E_InitializeTree {
            get {
                return ResourceManager.GetString("LD_UltraTreePrintDocument_E_InitializeTree", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreePrintDocument_P_AutoSize {
            get {
                return ResourceManager.GetString("LD_UltraTreePrintDocument_P_AutoSize", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreePrintDocument_P_ExpandAllNodes {
            get {
                return ResourceManager.GetString("LD_UltraTreePrintDocument_P_ExpandAllNodes", resourceCulture);
            }
        }
        
        internal static string LD_UltraTreePrintDocument_P_Tree {
            get {
                return ResourceManager.GetString("LD_UltraTreePrintDocument_P_Tree", resourceCulture);
            }
        }
        
        internal static string LDR_None {
            get {
                return ResourceManager.GetString("LDR_None", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentException_0 {
            get {
                return ResourceManager.GetString("LE_ArgumentException_0", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentException_10 {
            get {
                return ResourceManager.GetString("LE_ArgumentException_10", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentException_11 {
            get {
                return ResourceManager.GetString("LE_ArgumentException_11", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentException_13 {
            get {
                return ResourceManager.GetString("LE_ArgumentException_13", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentException_14 {
            get {
                return ResourceManager.GetString("LE_ArgumentException_14", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentException_15 {
            get {
                return ResourceManager.GetString("LE_ArgumentException_15", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentException_16 {
            get {
                return ResourceManager.GetString("LE_ArgumentException_16", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentException_18 {
            get {
                return ResourceManager.GetString("LE_ArgumentException_18", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentException_25 {
            get {
                return ResourceManager.GetString("LE_ArgumentException_25", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentException_26 {
            get {
                return ResourceManager.GetString("LE_ArgumentException_26", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentException_27 {
            get {
                return ResourceManager.GetString("LE_ArgumentException_27", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentException_28 {
            get {
                return ResourceManager.GetString("LE_ArgumentException_28", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentException_29 {
            get {
                return ResourceManager.GetString("LE_ArgumentException_29", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentException_3 {
            get {
                return ResourceManager.GetString("LE_ArgumentException_3", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentException_30 {
            get {
                return ResourceManager.GetString("LE_ArgumentException_30", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentException_31 {
            get {
                return ResourceManager.GetString("LE_ArgumentException_31", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentException_32 {
            get {
                return ResourceManager.GetString("LE_ArgumentException_32", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentException_33 {
            get {
                return ResourceManager.GetString("LE_ArgumentException_33", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentException_4 {
            get {
                return ResourceManager.GetString("LE_ArgumentException_4", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentException_7 {
            get {
                return ResourceManager.GetString("LE_ArgumentException_7", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentException_9 {
            get {
                return ResourceManager.GetString("LE_ArgumentException_9", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentNullException_1 {
            get {
                return ResourceManager.GetString("LE_ArgumentNullException_1", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentNullException_12 {
            get {
                return ResourceManager.GetString("LE_ArgumentNullException_12", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentNullException_17 {
            get {
                return ResourceManager.GetString("LE_ArgumentNullException_17", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentNullException_2 {
            get {
                return ResourceManager.GetString("LE_ArgumentNullException_2", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentOutOfRangException_KeyboardSearchInterval {
            get {
                return ResourceManager.GetString("LE_ArgumentOutOfRangException_KeyboardSearchInterval", resourceCulture);
            }
        }
        
        internal static string LE_CannotModifyInheritedObject {
            get {
                return ResourceManager.GetString("LE_CannotModifyInheritedObject", resourceCulture);
            }
        }
        
        internal static string LE_Exception_49 {
            get {
                return ResourceManager.GetString("LE_Exception_49", resourceCulture);
            }
        }
        
        internal static string LE_Exception_50 {
            get {
                return ResourceManager.GetString("LE_Exception_50", resourceCulture);
            }
        }
        
        internal static string LE_Exception_51 {
            get {
                return ResourceManager.GetString("LE_Exception_51", resourceCulture);
            }
        }
        
        internal static string LE_Exception_52 {
            get {
                return ResourceManager.GetString("LE_Exception_52", resourceCulture);
            }
        }
        
        internal static string LE_Exception_53 {
            get {
                return ResourceManager.GetString("LE_Exception_53", resourceCulture);
            }
        }
        
        internal static string LE_Exception_54 {
            get {
                return ResourceManager.GetString("LE_Exception_54", resourceCulture);
            }
        }
        
        internal static string LE_Exception_55 {
            get {
                return ResourceManager.GetString("LE_Exception_55", resourceCulture);
            }
        }
        
        internal static string LE_Exception_57 {
            get {
                return ResourceManager.GetString("LE_Exception_57", resourceCulture);
            }
        }
        
        internal static string LE_Exception_TreeNodesCollection_CannotRemoveNodeFromOtherCollection {
            get {
                return ResourceManager.GetString("LE_Exception_TreeNodesCollection_CannotRemoveNodeFromOtherCollection", resourceCulture);
            }
        }
        
        internal static string LE_NotSupportedException_21 {
            get {
                return ResourceManager.GetString("LE_NotSupportedException_21", resourceCulture);
            }
        }
        
        internal static string LE_NotSupportedException_22 {
            get {
                return ResourceManager.GetString("LE_NotSupportedException_22", resourceCulture);
            }
        }
        
        internal static string LE_NotSupportedException_23 {
            get {
                return ResourceManager.GetString("LE_NotSupportedException_23", resourceCulture);
            }
        }
        
        internal static string LE_NotSupportedException_24 {
            get {
                return ResourceManager.GetString("LE_NotSupportedException_24", resourceCulture);
            }
        }
        
        internal static string LE_NotSupportedException_6 {
            get {
                return ResourceManager.GetString("LE_NotSupportedException_6", resourceCulture);
            }
        }
        
        internal static string LE_SelectedNodes_AddRange_ArrayHasNullMember {
            get {
                return ResourceManager.GetString("LE_SelectedNodes_AddRange_ArrayHasNullMember", resourceCulture);
            }
        }
        
        internal static string LE_SelectedNodes_AddRange_DifferentControl {
            get {
                return ResourceManager.GetString("LE_SelectedNodes_AddRange_DifferentControl", resourceCulture);
            }
        }
        
        internal static string LE_SelectedNodes_AddRange_NotSupported {
            get {
                return ResourceManager.GetString("LE_SelectedNodes_AddRange_NotSupported", resourceCulture);
            }
        }
        
        internal static string LE_V3_Exception_34 {
            get {
                return ResourceManager.GetString("LE_V3_Exception_34", resourceCulture);
            }
        }
        
        internal static string LE_V3_Exception_35 {
            get {
                return ResourceManager.GetString("LE_V3_Exception_35", resourceCulture);
            }
        }
        
        internal static string LE_V3_Exception_36 {
            get {
                return ResourceManager.GetString("LE_V3_Exception_36", resourceCulture);
            }
        }
        
        internal static string LE_V3_Exception_37 {
            get {
                return ResourceManager.GetString("LE_V3_Exception_37", resourceCulture);
            }
        }
        
        internal static string LE_V3_Exception_38 {
            get {
                return ResourceManager.GetString("LE_V3_Exception_38", resourceCulture);
            }
        }
        
        internal static string LE_V3_Exception_39 {
            get {
                return ResourceManager.GetString("LE_V3_Exception_39", resourceCulture);
            }
        }
        
        internal static string LE_V3_Exception_40 {
            get {
                return ResourceManager.GetString("LE_V3_Exception_40", resourceCulture);
            }
        }
        
        internal static string LE_V3_Exception_41 {
            get {
                return ResourceManager.GetString("LE_V3_Exception_41", resourceCulture);
            }
        }
        
        internal static string LE_V3_Exception_42 {
            get {
                return ResourceManager.GetString("LE_V3_Exception_42", resourceCulture);
            }
        }
        
        internal static string LE_V3_Exception_43 {
            get {
                return ResourceManager.GetString("LE_V3_Exception_43", resourceCulture);
            }
        }
        
        internal static string LE_V3_Exception_44 {
            get {
                return ResourceManager.GetString("LE_V3_Exception_44", resourceCulture);
            }
        }
        
        internal static string LE_V3_Exception_45 {
            get {
                return ResourceManager.GetString("LE_V3_Exception_45", resourceCulture);
            }
        }
        
        internal static string LE_V3_Exception_46 {
            get {
                return ResourceManager.GetString("LE_V3_Exception_46", resourceCulture);
            }
        }
        
        internal static string LE_V3_Exception_47 {
            get {
                return ResourceManager.GetString("LE_V3_Exception_47", resourceCulture);
            }
        }
        
        internal static string LE_V3_Exception_48 {
            get {
                return ResourceManager.GetString("LE_V3_Exception_48", resourceCulture);
            }
        }
        
        internal static string LER_Exception_1 {
            get {
                return ResourceManager.GetString("LER_Exception_1", resourceCulture);
            }
        }
        
        internal static string LER_Exception_2 {
            get {
                return ResourceManager.GetString("LER_Exception_2", resourceCulture);
            }
        }
        
        internal static string LER_Exception_3 {
            get {
                return ResourceManager.GetString("LER_Exception_3", resourceCulture);
            }
        }
        
        internal static string LER_Exception_4 {
            get {
                return ResourceManager.GetString("LER_Exception_4", resourceCulture);
            }
        }
        
        internal static string LER_Exception_CantAddNodeThatBelongsToDifferentControl {
            get {
                return ResourceManager.GetString("LER_Exception_CantAddNodeThatBelongsToDifferentControl", resourceCulture);
            }
        }
        
        internal static string LER_Exception_ControlMustImplementIProvidesEmbeddableEditor {
            get {
                return ResourceManager.GetString("LER_Exception_ControlMustImplementIProvidesEmbeddableEditor", resourceCulture);
            }
        }
        
        internal static string LER_Exception_InvalidActiveNode {
            get {
                return ResourceManager.GetString("LER_Exception_InvalidActiveNode", resourceCulture);
            }
        }
        
        internal static string LER_Exception_InvalidHotTrackingNode {
            get {
                return ResourceManager.GetString("LER_Exception_InvalidHotTrackingNode", resourceCulture);
            }
        }
        
        internal static string NodeEditClear {
            get {
                return ResourceManager.GetString("NodeEditClear", resourceCulture);
            }
        }
        
        internal static string NodeEditDelete {
            get {
                return ResourceManager.GetString("NodeEditDelete", resourceCulture);
            }
        }
        
        internal static string NodeEditorTitle {
            get {
                return ResourceManager.GetString("NodeEditorTitle", resourceCulture);
            }
        }
        
        internal static string NodePropAddChild {
            get {
                return ResourceManager.GetString("NodePropAddChild", resourceCulture);
            }
        }
        
        internal static string NodePropAddRoot {
            get {
                return ResourceManager.GetString("NodePropAddRoot", resourceCulture);
            }
        }
        
        internal static string NodePropAddSibling {
            get {
                return ResourceManager.GetString("NodePropAddSibling", resourceCulture);
            }
        }
        
        internal static string NodePropEdit {
            get {
                return ResourceManager.GetString("NodePropEdit", resourceCulture);
            }
        }
        
        internal static string NodeProperty {
            get {
                return ResourceManager.GetString("NodeProperty", resourceCulture);
            }
        }
        
        internal static string NodePropertyCancel {
            get {
                return ResourceManager.GetString("NodePropertyCancel", resourceCulture);
            }
        }
        
        internal static string NodePropertyEditorLabelEditMessage {
            get {
                return ResourceManager.GetString("NodePropertyEditorLabelEditMessage", resourceCulture);
            }
        }
        
        internal static string NodePropertyOK {
            get {
                return ResourceManager.GetString("NodePropertyOK", resourceCulture);
            }
        }
        
        internal static string NodePropIndent {
            get {
                return ResourceManager.GetString("NodePropIndent", resourceCulture);
            }
        }
        
        internal static string NodePropMoveDown {
            get {
                return ResourceManager.GetString("NodePropMoveDown", resourceCulture);
            }
        }
        
        internal static string NodePropMoveUp {
            get {
                return ResourceManager.GetString("NodePropMoveUp", resourceCulture);
            }
        }
        
        internal static string NodePropOutdent {
            get {
                return ResourceManager.GetString("NodePropOutdent", resourceCulture);
            }
        }
        
        internal static string NodesCollectionEditor_CannotModifyNodes {
            get {
                return ResourceManager.GetString("NodesCollectionEditor_CannotModifyNodes", resourceCulture);
            }
        }
        
        internal static string PasteErrorMessage {
            get {
                return ResourceManager.GetString("PasteErrorMessage", resourceCulture);
            }
        }
        
        internal static string PasteErrorMessageCaption {
            get {
                return ResourceManager.GetString("PasteErrorMessageCaption", resourceCulture);
            }
        }
        
        internal static string SelNodeEdit {
            get {
                return ResourceManager.GetString("SelNodeEdit", resourceCulture);
            }
        }
        
        internal static string SelNodeLabel {
            get {
                return ResourceManager.GetString("SelNodeLabel", resourceCulture);
            }
        }
        
        internal static string UltraTree_Exception_ActiveCellColumnHasNoDisplayColumn {
            get {
                return ResourceManager.GetString("UltraTree_Exception_ActiveCellColumnHasNoDisplayColumn", resourceCulture);
            }
        }
        
        internal static string UltraTree_Exception_CannotSetTopNodeToHiddenNode {
            get {
                return ResourceManager.GetString("UltraTree_Exception_CannotSetTopNodeToHiddenNode", resourceCulture);
            }
        }
        
        internal static string UltraTreeNode_DefaultText {
            get {
                return ResourceManager.GetString("UltraTreeNode_DefaultText", resourceCulture);
            }
        }
        
        internal static string UltraTreeNode_Exception_BringCellIntoView {
            get {
                return ResourceManager.GetString("UltraTreeNode_Exception_BringCellIntoView", resourceCulture);
            }
        }
        
        internal static string UltraTreeNodeColumn_EditorValueInvalid {
            get {
                return ResourceManager.GetString("UltraTreeNodeColumn_EditorValueInvalid", resourceCulture);
            }
        }
        
        internal static string UltraTreeNodeColumn_Exception_MaxLength {
            get {
                return ResourceManager.GetString("UltraTreeNodeColumn_Exception_MaxLength", resourceCulture);
            }
        }
        
        internal static string UltraTreeNodeLayoutInfo_Exception_InvalidSize {
            get {
                return ResourceManager.GetString("UltraTreeNodeLayoutInfo_Exception_InvalidSize", resourceCulture);
            }
        }
        
        internal static string UltraTreePrintDocument_Error_NodeIsTooTall {
            get {
                return ResourceManager.GetString("UltraTreePrintDocument_Error_NodeIsTooTall", resourceCulture);
            }
        }
        
        internal static string UltraTreePrintDocument_Error_NothingToPrint {
            get {
                return ResourceManager.GetString("UltraTreePrintDocument_Error_NothingToPrint", resourceCulture);
            }
        }
        
        internal static string UltraTreePrintDocument_Error_Title {
            get {
                return ResourceManager.GetString("UltraTreePrintDocument_Error_Title", resourceCulture);
            }
        }
        
        internal static string ViolatesNullable_Error_Message {
            get {
                return ResourceManager.GetString("ViolatesNullable_Error_Message", resourceCulture);
            }
        }
    }
}
