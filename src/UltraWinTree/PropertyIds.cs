namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Identifies the properties of the tree's objects (<see cref="UltraTree"/>, <see cref="UltraTreeNode"/>, <see cref="Override"/>,
	/// column sets, columns, cells, ...) in property change notifications.
	/// </summary>
	public enum PropertyIds
	{
		/// <summary>
		/// No property.
		/// </summary>
		Invalid = 0,

		/// <summary>
		/// The ActiveCell property.
		/// </summary>
		ActiveCell = 1,

		/// <summary>
		/// The ActiveCellAppearance property.
		/// </summary>
		ActiveCellAppearance = 2,

		/// <summary>
		/// The ActiveNode property.
		/// </summary>
		ActiveNode = 3,

		/// <summary>
		/// The ActiveNodeAppearance property.
		/// </summary>
		ActiveNodeAppearance = 4,

		/// <summary>
		/// The AllowAutoDragExpand property.
		/// </summary>
		AllowAutoDragExpand = 5,

		/// <summary>
		/// The AllowAutoDragScrolling property.
		/// </summary>
		AllowAutoDragScrolling = 6,

		/// <summary>
		/// The AllowCellEdit property.
		/// </summary>
		AllowCellEdit = 7,

		/// <summary>
		/// The AllowCellSizing property.
		/// </summary>
		AllowCellSizing = 8,

		/// <summary>
		/// The AllowCellSpanSizing property.
		/// </summary>
		AllowCellSpanSizing = 9,

		/// <summary>
		/// The AllowColMoving property.
		/// </summary>
		AllowColMoving = 10,

		/// <summary>
		/// The AllowCopy property.
		/// </summary>
		AllowCopy = 11,

		/// <summary>
		/// The AllowCut property.
		/// </summary>
		AllowCut = 12,

		/// <summary>
		/// The AllowDelete property.
		/// </summary>
		AllowDelete = 13,

		/// <summary>
		/// The AllowEdit property.
		/// </summary>
		AllowEdit = 14,

		/// <summary>
		/// The AllowKeyboardSearch property.
		/// </summary>
		AllowKeyboardSearch = 15,

		/// <summary>
		/// The AllowLabelSizing property.
		/// </summary>
		AllowLabelSizing = 16,

		/// <summary>
		/// The AllowLabelSpanSizing property.
		/// </summary>
		AllowLabelSpanSizing = 17,

		/// <summary>
		/// The AllowMoving property.
		/// </summary>
		AllowMoving = 18,

		/// <summary>
		/// The AllowPaste property.
		/// </summary>
		AllowPaste = 19,

		/// <summary>
		/// The AllowSorting property.
		/// </summary>
		AllowSorting = 20,

		/// <summary>
		/// The Appearance property.
		/// </summary>
		Appearance = 21,

		/// <summary>
		/// The Appearances property.
		/// </summary>
		Appearances = 22,

		/// <summary>
		/// The AutoDragExpandDelay property.
		/// </summary>
		AutoDragExpandDelay = 23,

		/// <summary>
		/// The AutoFitColumns property.
		/// </summary>
		AutoFitColumns = 24,

		/// <summary>
		/// The AutoGenerateColumnSets property.
		/// </summary>
		AutoGenerateColumnSets = 25,

		/// <summary>
		/// The AutoScrollHorizontal property.
		/// </summary>
		AutoScrollHorizontal = 26,

		/// <summary>
		/// The AutoSizeMode property.
		/// </summary>
		AutoSizeMode = 27,

		/// <summary>
		/// The BorderStyle property.
		/// </summary>
		BorderStyle = 28,

		/// <summary>
		/// The BorderStyleCell property.
		/// </summary>
		BorderStyleCell = 29,

		/// <summary>
		/// The BorderStyleColumnHeader property.
		/// </summary>
		BorderStyleColumnHeader = 30,

		/// <summary>
		/// The BorderStyleNode property.
		/// </summary>
		BorderStyleNode = 31,

		/// <summary>
		/// The ButtonDisplayStyle property.
		/// </summary>
		ButtonDisplayStyle = 32,

		/// <summary>
		/// The CanShowExpansionIndicator property.
		/// </summary>
		CanShowExpansionIndicator = 33,

		/// <summary>
		/// The CellAppearance property.
		/// </summary>
		CellAppearance = 34,

		/// <summary>
		/// The CellClickAction property.
		/// </summary>
		CellClickAction = 35,

		/// <summary>
		/// The CellWrapText property.
		/// </summary>
		CellWrapText = 36,

		/// <summary>
		/// The Cells property.
		/// </summary>
		Cells = 37,

		/// <summary>
		/// The CheckedState property.
		/// </summary>
		CheckedState = 38,

		/// <summary>
		/// The ColumnAutoSizeMode property.
		/// </summary>
		ColumnAutoSizeMode = 39,

		/// <summary>
		/// The ColumnHeaderAppearance property.
		/// </summary>
		ColumnHeaderAppearance = 40,

		/// <summary>
		/// The ColumnHeaderImageSize property.
		/// </summary>
		ColumnHeaderImageSize = 41,

		/// <summary>
		/// The ColumnHeaderWrapText property.
		/// </summary>
		ColumnHeaderWrapText = 42,

		/// <summary>
		/// The ColumnSet property.
		/// </summary>
		ColumnSet = 43,

		/// <summary>
		/// The ColumnSets property.
		/// </summary>
		ColumnSets = 44,

		/// <summary>
		/// The ColumnSettings property.
		/// </summary>
		ColumnSettings = 45,

		/// <summary>
		/// The Columns property.
		/// </summary>
		Columns = 46,

		/// <summary>
		/// The CreationFilter property.
		/// </summary>
		CreationFilter = 47,

		/// <summary>
		/// The DataKey property.
		/// </summary>
		DataKey = 48,

		/// <summary>
		/// The DataMember property.
		/// </summary>
		DataMember = 49,

		/// <summary>
		/// The DataSource property.
		/// </summary>
		DataSource = 50,

		/// <summary>
		/// The DataType property.
		/// </summary>
		DataType = 51,

		/// <summary>
		/// The DisplayStyle property.
		/// </summary>
		DisplayStyle = 52,

		/// <summary>
		/// The DrawFilter property.
		/// </summary>
		DrawFilter = 53,

		/// <summary>
		/// The DrawImageBackground property.
		/// </summary>
		DrawImageBackground = 54,

		/// <summary>
		/// The DrawsFocusRect property.
		/// </summary>
		DrawsFocusRect = 55,

		/// <summary>
		/// The Editor property.
		/// </summary>
		Editor = 56,

		/// <summary>
		/// The EditorComponent property.
		/// </summary>
		EditorComponent = 57,

		/// <summary>
		/// The Enabled property.
		/// </summary>
		Enabled = 58,

		/// <summary>
		/// The ExpandAllNodes property.
		/// </summary>
		ExpandAllNodes = 59,

		/// <summary>
		/// The ExpandedNodeAppearance property.
		/// </summary>
		ExpandedNodeAppearance = 60,

		/// <summary>
		/// The ExpansionIndicatorColor property.
		/// </summary>
		ExpansionIndicatorColor = 61,

		/// <summary>
		/// The ExpansionIndicatorImageCollapsed property.
		/// </summary>
		ExpansionIndicatorImageCollapsed = 62,

		/// <summary>
		/// The ExpansionIndicatorImageCollapsedHotTracked property.
		/// </summary>
		ExpansionIndicatorImageCollapsedHotTracked = 63,

		/// <summary>
		/// The ExpansionIndicatorImageExpanded property.
		/// </summary>
		ExpansionIndicatorImageExpanded = 64,

		/// <summary>
		/// The ExpansionIndicatorImageExpandedHotTracked property.
		/// </summary>
		ExpansionIndicatorImageExpandedHotTracked = 65,

		/// <summary>
		/// The ExpansionIndicatorPadding property.
		/// </summary>
		ExpansionIndicatorPadding = 66,

		/// <summary>
		/// The ExpansionIndicatorSize property.
		/// </summary>
		ExpansionIndicatorSize = 67,

		/// <summary>
		/// The Format property.
		/// </summary>
		Format = 68,

		/// <summary>
		/// The FormatProvider property.
		/// </summary>
		FormatProvider = 69,

		/// <summary>
		/// The FullRowSelect property.
		/// </summary>
		FullRowSelect = 70,

		/// <summary>
		/// The GesturesEnabled property.
		/// </summary>
		GesturesEnabled = 71,

		/// <summary>
		/// The GlyphPadding property.
		/// </summary>
		GlyphPadding = 72,

		/// <summary>
		/// The HeaderAppearance property.
		/// </summary>
		HeaderAppearance = 73,

		/// <summary>
		/// The HeaderStyle property.
		/// </summary>
		HeaderStyle = 74,

		/// <summary>
		/// The HideExpansionIndicators property.
		/// </summary>
		HideExpansionIndicators = 75,

		/// <summary>
		/// The HideSelection property.
		/// </summary>
		HideSelection = 76,

		/// <summary>
		/// The HotTracking property.
		/// </summary>
		HotTracking = 77,

		/// <summary>
		/// The HotTrackingNodeAppearance property.
		/// </summary>
		HotTrackingNodeAppearance = 78,

		/// <summary>
		/// The ImageList property.
		/// </summary>
		ImageList = 79,

		/// <summary>
		/// The ImagePadding property.
		/// </summary>
		ImagePadding = 80,

		/// <summary>
		/// The ImageSize property.
		/// </summary>
		ImageSize = 81,

		/// <summary>
		/// The ImageTransparentColor property.
		/// </summary>
		ImageTransparentColor = 82,

		/// <summary>
		/// The IncludeCollapsedDescendantsOnRangeSelection property.
		/// </summary>
		IncludeCollapsedDescendantsOnRangeSelection = 83,

		/// <summary>
		/// The Indent property.
		/// </summary>
		Indent = 84,

		/// <summary>
		/// The IsChaptered property.
		/// </summary>
		IsChaptered = 85,

		/// <summary>
		/// The IsExpanded property.
		/// </summary>
		IsExpanded = 86,

		/// <summary>
		/// The ItemHeight property.
		/// </summary>
		ItemHeight = 87,

		/// <summary>
		/// The KeyboardSearchInterval property.
		/// </summary>
		KeyboardSearchInterval = 88,

		/// <summary>
		/// The LabelEdit property.
		/// </summary>
		LabelEdit = 89,

		/// <summary>
		/// The LabelEditAppearance property.
		/// </summary>
		LabelEditAppearance = 90,

		/// <summary>
		/// The LabelPosition property.
		/// </summary>
		LabelPosition = 91,

		/// <summary>
		/// The LabelSpan property.
		/// </summary>
		LabelSpan = 92,

		/// <summary>
		/// The LabelStyle property.
		/// </summary>
		LabelStyle = 93,

		/// <summary>
		/// The LayoutInfo property.
		/// </summary>
		LayoutInfo = 94,

		/// <summary>
		/// The LeftImages property.
		/// </summary>
		LeftImages = 95,

		/// <summary>
		/// The LeftImagesAlignment property.
		/// </summary>
		LeftImagesAlignment = 96,

		/// <summary>
		/// The LeftImagesSize property.
		/// </summary>
		LeftImagesSize = 97,

		/// <summary>
		/// The MapToColumn property.
		/// </summary>
		MapToColumn = 98,

		/// <summary>
		/// The MaxLabelHeight property.
		/// </summary>
		MaxLabelHeight = 99,

		/// <summary>
		/// The MaxLabelWidth property.
		/// </summary>
		MaxLabelWidth = 100,

		/// <summary>
		/// The MaxLength property.
		/// </summary>
		MaxLength = 101,

		/// <summary>
		/// The MinimumCellSize property.
		/// </summary>
		MinimumCellSize = 102,

		/// <summary>
		/// The MinimumLabelSize property.
		/// </summary>
		MinimumLabelSize = 103,

		/// <summary>
		/// The MultiSortModifierKey property.
		/// </summary>
		MultiSortModifierKey = 104,

		/// <summary>
		/// The Multiline property.
		/// </summary>
		Multiline = 105,

		/// <summary>
		/// The NodeAppearance property.
		/// </summary>
		NodeAppearance = 106,

		/// <summary>
		/// The NodeConnectorColor property.
		/// </summary>
		NodeConnectorColor = 107,

		/// <summary>
		/// The NodeConnectorStyle property.
		/// </summary>
		NodeConnectorStyle = 108,

		/// <summary>
		/// The NodeDoubleClickAction property.
		/// </summary>
		NodeDoubleClickAction = 109,

		/// <summary>
		/// The NodeLevelOverrides property.
		/// </summary>
		NodeLevelOverrides = 110,

		/// <summary>
		/// The NodeSpacingAfter property.
		/// </summary>
		NodeSpacingAfter = 111,

		/// <summary>
		/// The NodeSpacingBefore property.
		/// </summary>
		NodeSpacingBefore = 112,

		/// <summary>
		/// The NodeStyle property.
		/// </summary>
		NodeStyle = 113,

		/// <summary>
		/// The NodeTextColumn property.
		/// </summary>
		NodeTextColumn = 114,

		/// <summary>
		/// The Nodes property.
		/// </summary>
		Nodes = 115,

		/// <summary>
		/// The NotificationBadgeText property.
		/// </summary>
		NotificationBadgeText = 116,

		/// <summary>
		/// The NullText property.
		/// </summary>
		NullText = 117,

		/// <summary>
		/// The Nullable property.
		/// </summary>
		Nullable = 118,

		/// <summary>
		/// The OriginX property.
		/// </summary>
		OriginX = 119,

		/// <summary>
		/// The OriginY property.
		/// </summary>
		OriginY = 120,

		/// <summary>
		/// The Override property.
		/// </summary>
		Override = 121,

		/// <summary>
		/// The PathSeparator property.
		/// </summary>
		PathSeparator = 122,

		/// <summary>
		/// The PreferredCellSize property.
		/// </summary>
		PreferredCellSize = 123,

		/// <summary>
		/// The PreferredLabelSize property.
		/// </summary>
		PreferredLabelSize = 124,

		/// <summary>
		/// The ReserveCheckBoxSpace property.
		/// </summary>
		ReserveCheckBoxSpace = 125,

		/// <summary>
		/// The ReserveImageSpace property.
		/// </summary>
		ReserveImageSpace = 126,

		/// <summary>
		/// The RightImages property.
		/// </summary>
		RightImages = 127,

		/// <summary>
		/// The RightImagesAlignment property.
		/// </summary>
		RightImagesAlignment = 128,

		/// <summary>
		/// The RightImagesSize property.
		/// </summary>
		RightImagesSize = 129,

		/// <summary>
		/// The RootColumnSet property.
		/// </summary>
		RootColumnSet = 130,

		/// <summary>
		/// The SaveSettings property.
		/// </summary>
		SaveSettings = 131,

		/// <summary>
		/// The SaveSettingsFormat property.
		/// </summary>
		SaveSettingsFormat = 132,

		/// <summary>
		/// The ScrollBarLook property.
		/// </summary>
		ScrollBarLook = 133,

		/// <summary>
		/// The ScrollBounds property.
		/// </summary>
		ScrollBounds = 134,

		/// <summary>
		/// The Scrollable property.
		/// </summary>
		Scrollable = 135,

		/// <summary>
		/// The SelectType property.
		/// </summary>
		SelectType = 136,

		/// <summary>
		/// The SelectedNodeAppearance property.
		/// </summary>
		SelectedNodeAppearance = 137,

		/// <summary>
		/// The SelectionBehavior property.
		/// </summary>
		SelectionBehavior = 138,

		/// <summary>
		/// The SelectionType property.
		/// </summary>
		SelectionType = 139,

		/// <summary>
		/// The SettingsKey property.
		/// </summary>
		SettingsKey = 140,

		/// <summary>
		/// The ShowBandNodes property.
		/// </summary>
		ShowBandNodes = 141,

		/// <summary>
		/// The ShowColumns property.
		/// </summary>
		ShowColumns = 142,

		/// <summary>
		/// The ShowEditorButtons property.
		/// </summary>
		ShowEditorButtons = 143,

		/// <summary>
		/// The ShowExpansionIndicator property.
		/// </summary>
		ShowExpansionIndicator = 144,

		/// <summary>
		/// The ShowLines property.
		/// </summary>
		ShowLines = 145,

		/// <summary>
		/// The ShowRootLines property.
		/// </summary>
		ShowRootLines = 146,

		/// <summary>
		/// The ShowSortIndicators property.
		/// </summary>
		ShowSortIndicators = 147,

		/// <summary>
		/// The Sort property.
		/// </summary>
		Sort = 148,

		/// <summary>
		/// The SortComparer property.
		/// </summary>
		SortComparer = 149,

		/// <summary>
		/// The SortType property.
		/// </summary>
		SortType = 150,

		/// <summary>
		/// The SortedColumns property.
		/// </summary>
		SortedColumns = 151,

		/// <summary>
		/// The SpanX property.
		/// </summary>
		SpanX = 152,

		/// <summary>
		/// The SpanY property.
		/// </summary>
		SpanY = 153,

		/// <summary>
		/// The SynchronizeCurrencyManager property.
		/// </summary>
		SynchronizeCurrencyManager = 154,

		/// <summary>
		/// The TabNavigation property.
		/// </summary>
		TabNavigation = 155,

		/// <summary>
		/// The Text property.
		/// </summary>
		Text = 156,

		/// <summary>
		/// The TipStyleCell property.
		/// </summary>
		TipStyleCell = 157,

		/// <summary>
		/// The TipStyleNode property.
		/// </summary>
		TipStyleNode = 158,

		/// <summary>
		/// The TopNode property.
		/// </summary>
		TopNode = 159,

		/// <summary>
		/// The Tree property.
		/// </summary>
		Tree = 160,

		/// <summary>
		/// The UpdateMode property.
		/// </summary>
		UpdateMode = 161,

		/// <summary>
		/// The UseEditor property.
		/// </summary>
		UseEditor = 162,

		/// <summary>
		/// The Value property.
		/// </summary>
		Value = 163,

		/// <summary>
		/// The ValueList property.
		/// </summary>
		ValueList = 164,

		/// <summary>
		/// The ViewStyle property.
		/// </summary>
		ViewStyle = 165,

		/// <summary>
		/// The Visible property.
		/// </summary>
		Visible = 166,

		/// <summary>
		/// The WeightX property.
		/// </summary>
		WeightX = 167,

		/// <summary>
		/// The WeightY property.
		/// </summary>
		WeightY = 168
	}
}
