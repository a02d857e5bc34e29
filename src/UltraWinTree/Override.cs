#region Using directives
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.Notifications;
#endregion // Using directives

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Settings for nodes that override the defaults. An override is found on the control
	/// (<see cref="UltraTree.Override"/>), on a level (<see cref="UltraTree.NodeLevelOverrides"/>), on a nodes
	/// collection (<see cref="TreeNodesCollection.Override"/>) and on a node; the nodes resolve each setting from the
	/// most specific override whose property is set (not Default), falling back to the control's defaults.
	/// </summary>
	[Serializable()]
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class Override : SubObjectBase, ISerializable, IDeserializationCallback, INotificationBadgeSettingsOwner
	{
		#region Private Members

		private static readonly Size defaultImageSize = new Size( -1, -1 );

		private UltraTree owningControl = null;

		private AllowAutoDragExpand allowAutoDragExpand = AllowAutoDragExpand.Default;
		private DefaultableBoolean allowCopy = DefaultableBoolean.Default;
		private DefaultableBoolean allowCut = DefaultableBoolean.Default;
		private DefaultableBoolean allowDelete = DefaultableBoolean.Default;
		private DefaultableBoolean allowPaste = DefaultableBoolean.Default;
		private UIElementBorderStyle borderStyleNode = UIElementBorderStyle.Default;
		private CellClickAction cellClickAction = CellClickAction.Default;
		private DefaultableBoolean drawImageBackground = DefaultableBoolean.Default;
		private int glyphPadding = -1;
		private DefaultableBoolean hotTracking = DefaultableBoolean.Default;
		private Size imageSize = defaultImageSize;
		private int itemHeight = -1;
		private DefaultableBoolean labelEdit = DefaultableBoolean.Default;
		private int maxLabelHeight = -1;
		private int maxLabelWidth = -1;
		private DefaultableBoolean multiline = DefaultableBoolean.Default;
		private NodeDoubleClickAction nodeDoubleClickAction = NodeDoubleClickAction.Default;
		private int nodeSpacingAfter = -1;
		private int nodeSpacingBefore = -1;
		private NodeStyle nodeStyle = NodeStyle.Default;
		private DefaultableBoolean reserveCheckBoxSpace = DefaultableBoolean.Default;
		private DefaultableBoolean reserveImageSpace = DefaultableBoolean.Default;
		private SelectType selectionType = SelectType.Default;
		private DefaultableBoolean showColumns = DefaultableBoolean.Default;
		private ShowEditorButtons showEditorButtons = ShowEditorButtons.Default;
		private ShowExpansionIndicator showExpansionIndicator = ShowExpansionIndicator.Default;
		private SortType sort = SortType.Default;
		private TipStyleNode tipStyleNode = TipStyleNode.Default;
		private DefaultableBoolean useEditor = DefaultableBoolean.Default;
		private AppearanceHolder activeNodeAppearanceHolder = null;
		private AppearanceHolder expandedNodeAppearanceHolder = null;
		private AppearanceHolder hotTrackingNodeAppearanceHolder = null;
		private AppearanceHolder labelEditAppearanceHolder = null;
		private AppearanceHolder nodeAppearanceHolder = null;
		private AppearanceHolder selectedNodeAppearanceHolder = null;

		private UltraTreeColumnSet columnSet = null;
		private string columnSetKey = null;
		private Component editorComponent = null;
		private IComparer sortComparer = null;
		private NotificationBadgeSettings notificationBadgeSettings = null;

		#endregion // Private Members

		#region Constructors

		/// <summary>
		/// Creates an override that is not yet associated with a control.
		/// </summary>
		public Override( )
		{
		}

		/// <summary>
		/// Creates an override for the specified control.
		/// </summary>
		/// <param name="owningControl">The tree the override belongs to.</param>
		public Override( UltraTree owningControl )
		{
			this.owningControl = owningControl;
		}

		#endregion // Constructors

		#region Properties

		#region Control

		/// <summary>
		/// Returns the tree the override belongs to.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraTree Control
		{
			get { return this.owningControl; }
		}

		#endregion // Control

		#region ActiveNodeAppearance

		/// <summary>
		/// Returns or sets the appearance of the active node.
		/// </summary>
		[LocalizedDescription( "LD_Override_P_ActiveNodeAppearance" )]
		[LocalizedCategory( "LC_Appearance" )]
		public AppearanceBase ActiveNodeAppearance
		{
			get
			{
				if ( null == this.activeNodeAppearanceHolder )
				{
					this.activeNodeAppearanceHolder = new AppearanceHolder( );
					this.activeNodeAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null == this.activeNodeAppearanceHolder.Collection && null != this.owningControl )
					this.activeNodeAppearanceHolder.Collection = this.owningControl.Appearances;

				return this.activeNodeAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.activeNodeAppearanceHolder )
				{
					this.activeNodeAppearanceHolder = new AppearanceHolder( );
					this.activeNodeAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null == this.activeNodeAppearanceHolder.Collection && null != this.owningControl )
					this.activeNodeAppearanceHolder.Collection = this.owningControl.Appearances;

				if ( value != this.activeNodeAppearanceHolder.Appearance )
				{
					this.activeNodeAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.ActiveNodeAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the ActiveNodeAppearance property has been set.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription( "LD_Override_P_HasActiveNodeAppearance" )]
		public bool HasActiveNodeAppearance
		{
			get { return null != this.activeNodeAppearanceHolder && this.activeNodeAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns true if the ActiveNodeAppearance property needs to be serialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeActiveNodeAppearance( )
		{
			return this.HasActiveNodeAppearance && this.activeNodeAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Clears the ActiveNodeAppearance property.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetActiveNodeAppearance( )
		{
			if ( this.HasActiveNodeAppearance )
			{
				this.activeNodeAppearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.ActiveNodeAppearance );
			}
		}

		#endregion // ActiveNodeAppearance

		#region ExpandedNodeAppearance

		/// <summary>
		/// Returns or sets the appearance of expanded nodes.
		/// </summary>
		[LocalizedDescription( "LD_Override_P_ExpandedNodeAppearance" )]
		[LocalizedCategory( "LC_Appearance" )]
		public AppearanceBase ExpandedNodeAppearance
		{
			get
			{
				if ( null == this.expandedNodeAppearanceHolder )
				{
					this.expandedNodeAppearanceHolder = new AppearanceHolder( );
					this.expandedNodeAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null == this.expandedNodeAppearanceHolder.Collection && null != this.owningControl )
					this.expandedNodeAppearanceHolder.Collection = this.owningControl.Appearances;

				return this.expandedNodeAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.expandedNodeAppearanceHolder )
				{
					this.expandedNodeAppearanceHolder = new AppearanceHolder( );
					this.expandedNodeAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null == this.expandedNodeAppearanceHolder.Collection && null != this.owningControl )
					this.expandedNodeAppearanceHolder.Collection = this.owningControl.Appearances;

				if ( value != this.expandedNodeAppearanceHolder.Appearance )
				{
					this.expandedNodeAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.ExpandedNodeAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the ExpandedNodeAppearance property has been set.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription( "LD_Override_P_HasExpandedNodeAppearance" )]
		public bool HasExpandedNodeAppearance
		{
			get { return null != this.expandedNodeAppearanceHolder && this.expandedNodeAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns true if the ExpandedNodeAppearance property needs to be serialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeExpandedNodeAppearance( )
		{
			return this.HasExpandedNodeAppearance && this.expandedNodeAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Clears the ExpandedNodeAppearance property.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetExpandedNodeAppearance( )
		{
			if ( this.HasExpandedNodeAppearance )
			{
				this.expandedNodeAppearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.ExpandedNodeAppearance );
			}
		}

		#endregion // ExpandedNodeAppearance

		#region HotTrackingNodeAppearance

		/// <summary>
		/// Returns or sets the appearance of the node under the mouse.
		/// </summary>
		[LocalizedDescription( "LD_Override_P_HotTrackingNodeAppearance" )]
		[LocalizedCategory( "LC_Appearance" )]
		public AppearanceBase HotTrackingNodeAppearance
		{
			get
			{
				if ( null == this.hotTrackingNodeAppearanceHolder )
				{
					this.hotTrackingNodeAppearanceHolder = new AppearanceHolder( );
					this.hotTrackingNodeAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null == this.hotTrackingNodeAppearanceHolder.Collection && null != this.owningControl )
					this.hotTrackingNodeAppearanceHolder.Collection = this.owningControl.Appearances;

				return this.hotTrackingNodeAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.hotTrackingNodeAppearanceHolder )
				{
					this.hotTrackingNodeAppearanceHolder = new AppearanceHolder( );
					this.hotTrackingNodeAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null == this.hotTrackingNodeAppearanceHolder.Collection && null != this.owningControl )
					this.hotTrackingNodeAppearanceHolder.Collection = this.owningControl.Appearances;

				if ( value != this.hotTrackingNodeAppearanceHolder.Appearance )
				{
					this.hotTrackingNodeAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.HotTrackingNodeAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the HotTrackingNodeAppearance property has been set.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription( "LD_Override_P_HasHotTrackingNodeAppearance" )]
		public bool HasHotTrackingNodeAppearance
		{
			get { return null != this.hotTrackingNodeAppearanceHolder && this.hotTrackingNodeAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns true if the HotTrackingNodeAppearance property needs to be serialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeHotTrackingNodeAppearance( )
		{
			return this.HasHotTrackingNodeAppearance && this.hotTrackingNodeAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Clears the HotTrackingNodeAppearance property.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetHotTrackingNodeAppearance( )
		{
			if ( this.HasHotTrackingNodeAppearance )
			{
				this.hotTrackingNodeAppearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.HotTrackingNodeAppearance );
			}
		}

		#endregion // HotTrackingNodeAppearance

		#region LabelEditAppearance

		/// <summary>
		/// Returns or sets the appearance of a node while its label is being edited.
		/// </summary>
		[LocalizedDescription( "LD_Override_P_LabelEditAppearance" )]
		[LocalizedCategory( "LC_Appearance" )]
		public AppearanceBase LabelEditAppearance
		{
			get
			{
				if ( null == this.labelEditAppearanceHolder )
				{
					this.labelEditAppearanceHolder = new AppearanceHolder( );
					this.labelEditAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null == this.labelEditAppearanceHolder.Collection && null != this.owningControl )
					this.labelEditAppearanceHolder.Collection = this.owningControl.Appearances;

				return this.labelEditAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.labelEditAppearanceHolder )
				{
					this.labelEditAppearanceHolder = new AppearanceHolder( );
					this.labelEditAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null == this.labelEditAppearanceHolder.Collection && null != this.owningControl )
					this.labelEditAppearanceHolder.Collection = this.owningControl.Appearances;

				if ( value != this.labelEditAppearanceHolder.Appearance )
				{
					this.labelEditAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.LabelEditAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the LabelEditAppearance property has been set.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription( "LD_Override_P_HasLabelEditAppearance" )]
		public bool HasLabelEditAppearance
		{
			get { return null != this.labelEditAppearanceHolder && this.labelEditAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns true if the LabelEditAppearance property needs to be serialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeLabelEditAppearance( )
		{
			return this.HasLabelEditAppearance && this.labelEditAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Clears the LabelEditAppearance property.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetLabelEditAppearance( )
		{
			if ( this.HasLabelEditAppearance )
			{
				this.labelEditAppearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.LabelEditAppearance );
			}
		}

		#endregion // LabelEditAppearance

		#region NodeAppearance

		/// <summary>
		/// Returns or sets the appearance of the nodes.
		/// </summary>
		[LocalizedDescription( "LD_Override_P_NodeAppearance" )]
		[LocalizedCategory( "LC_Appearance" )]
		public AppearanceBase NodeAppearance
		{
			get
			{
				if ( null == this.nodeAppearanceHolder )
				{
					this.nodeAppearanceHolder = new AppearanceHolder( );
					this.nodeAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null == this.nodeAppearanceHolder.Collection && null != this.owningControl )
					this.nodeAppearanceHolder.Collection = this.owningControl.Appearances;

				return this.nodeAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.nodeAppearanceHolder )
				{
					this.nodeAppearanceHolder = new AppearanceHolder( );
					this.nodeAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null == this.nodeAppearanceHolder.Collection && null != this.owningControl )
					this.nodeAppearanceHolder.Collection = this.owningControl.Appearances;

				if ( value != this.nodeAppearanceHolder.Appearance )
				{
					this.nodeAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.NodeAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the NodeAppearance property has been set.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription( "LD_Override_P_HasNodeAppearance" )]
		public bool HasNodeAppearance
		{
			get { return null != this.nodeAppearanceHolder && this.nodeAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns true if the NodeAppearance property needs to be serialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeNodeAppearance( )
		{
			return this.HasNodeAppearance && this.nodeAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Clears the NodeAppearance property.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetNodeAppearance( )
		{
			if ( this.HasNodeAppearance )
			{
				this.nodeAppearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.NodeAppearance );
			}
		}

		#endregion // NodeAppearance

		#region SelectedNodeAppearance

		/// <summary>
		/// Returns or sets the appearance of selected nodes.
		/// </summary>
		[LocalizedDescription( "LD_Override_P_SelectedNodeAppearance" )]
		[LocalizedCategory( "LC_Appearance" )]
		public AppearanceBase SelectedNodeAppearance
		{
			get
			{
				if ( null == this.selectedNodeAppearanceHolder )
				{
					this.selectedNodeAppearanceHolder = new AppearanceHolder( );
					this.selectedNodeAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null == this.selectedNodeAppearanceHolder.Collection && null != this.owningControl )
					this.selectedNodeAppearanceHolder.Collection = this.owningControl.Appearances;

				return this.selectedNodeAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.selectedNodeAppearanceHolder )
				{
					this.selectedNodeAppearanceHolder = new AppearanceHolder( );
					this.selectedNodeAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null == this.selectedNodeAppearanceHolder.Collection && null != this.owningControl )
					this.selectedNodeAppearanceHolder.Collection = this.owningControl.Appearances;

				if ( value != this.selectedNodeAppearanceHolder.Appearance )
				{
					this.selectedNodeAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.SelectedNodeAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the SelectedNodeAppearance property has been set.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription( "LD_Override_P_HasSelectedNodeAppearance" )]
		public bool HasSelectedNodeAppearance
		{
			get { return null != this.selectedNodeAppearanceHolder && this.selectedNodeAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns true if the SelectedNodeAppearance property needs to be serialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeSelectedNodeAppearance( )
		{
			return this.HasSelectedNodeAppearance && this.selectedNodeAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Clears the SelectedNodeAppearance property.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetSelectedNodeAppearance( )
		{
			if ( this.HasSelectedNodeAppearance )
			{
				this.selectedNodeAppearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.SelectedNodeAppearance );
			}
		}

		#endregion // SelectedNodeAppearance

		#region AllowAutoDragExpand

		/// <summary>
		/// Determines whether nodes expand automatically when something is dragged over them.
		/// </summary>
		[LocalizedDescription( "LD_Override_P_AllowAutoDragExpand" )]
		[LocalizedCategory( "LC_Behavior" )]
		public AllowAutoDragExpand AllowAutoDragExpand
		{
			get { return this.allowAutoDragExpand; }
			set
			{
				if ( value != this.allowAutoDragExpand )
				{
					if ( ! Enum.IsDefined( typeof( AllowAutoDragExpand ), value ) )
						throw new InvalidEnumArgumentException( "AllowAutoDragExpand", (int)value, typeof( AllowAutoDragExpand ) );

					this.allowAutoDragExpand = value;
					this.NotifyPropChange( PropertyIds.AllowAutoDragExpand );
				}
			}
		}

		/// <summary>
		/// Returns true if the AllowAutoDragExpand property is set (not at its default).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeAllowAutoDragExpand( )
		{
			return AllowAutoDragExpand.Default != this.allowAutoDragExpand;
		}

		/// <summary>
		/// Resets the AllowAutoDragExpand property to its default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAllowAutoDragExpand( )
		{
			this.AllowAutoDragExpand = AllowAutoDragExpand.Default;
		}

		#endregion // AllowAutoDragExpand

		#region AllowCopy

		/// <summary>
		/// Determines whether nodes can be copied to the clipboard.
		/// </summary>
		[LocalizedDescription( "LD_OverrideTypeConverter_P_AllowCopy" )]
		[LocalizedCategory( "LC_Behavior" )]
		public DefaultableBoolean AllowCopy
		{
			get { return this.allowCopy; }
			set
			{
				if ( value != this.allowCopy )
				{
					if ( ! Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new InvalidEnumArgumentException( "AllowCopy", (int)value, typeof( DefaultableBoolean ) );

					this.allowCopy = value;
					this.NotifyPropChange( PropertyIds.AllowCopy );
				}
			}
		}

		/// <summary>
		/// Returns true if the AllowCopy property is set (not at its default).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeAllowCopy( )
		{
			return DefaultableBoolean.Default != this.allowCopy;
		}

		/// <summary>
		/// Resets the AllowCopy property to its default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAllowCopy( )
		{
			this.AllowCopy = DefaultableBoolean.Default;
		}

		#endregion // AllowCopy

		#region AllowCut

		/// <summary>
		/// Determines whether nodes can be cut to the clipboard.
		/// </summary>
		[LocalizedDescription( "LD_OverrideTypeConverter_P_AllowCut" )]
		[LocalizedCategory( "LC_Behavior" )]
		public DefaultableBoolean AllowCut
		{
			get { return this.allowCut; }
			set
			{
				if ( value != this.allowCut )
				{
					if ( ! Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new InvalidEnumArgumentException( "AllowCut", (int)value, typeof( DefaultableBoolean ) );

					this.allowCut = value;
					this.NotifyPropChange( PropertyIds.AllowCut );
				}
			}
		}

		/// <summary>
		/// Returns true if the AllowCut property is set (not at its default).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeAllowCut( )
		{
			return DefaultableBoolean.Default != this.allowCut;
		}

		/// <summary>
		/// Resets the AllowCut property to its default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAllowCut( )
		{
			this.AllowCut = DefaultableBoolean.Default;
		}

		#endregion // AllowCut

		#region AllowDelete

		/// <summary>
		/// Determines whether nodes can be deleted by the user.
		/// </summary>
		[LocalizedDescription( "LD_Override_P_AllowDelete" )]
		[LocalizedCategory( "LC_Behavior" )]
		public DefaultableBoolean AllowDelete
		{
			get { return this.allowDelete; }
			set
			{
				if ( value != this.allowDelete )
				{
					if ( ! Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new InvalidEnumArgumentException( "AllowDelete", (int)value, typeof( DefaultableBoolean ) );

					this.allowDelete = value;
					this.NotifyPropChange( PropertyIds.AllowDelete );
				}
			}
		}

		/// <summary>
		/// Returns true if the AllowDelete property is set (not at its default).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeAllowDelete( )
		{
			return DefaultableBoolean.Default != this.allowDelete;
		}

		/// <summary>
		/// Resets the AllowDelete property to its default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAllowDelete( )
		{
			this.AllowDelete = DefaultableBoolean.Default;
		}

		#endregion // AllowDelete

		#region AllowPaste

		/// <summary>
		/// Determines whether nodes can be pasted from the clipboard.
		/// </summary>
		[LocalizedDescription( "LD_OverrideTypeConverter_P_AllowPaste" )]
		[LocalizedCategory( "LC_Behavior" )]
		public DefaultableBoolean AllowPaste
		{
			get { return this.allowPaste; }
			set
			{
				if ( value != this.allowPaste )
				{
					if ( ! Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new InvalidEnumArgumentException( "AllowPaste", (int)value, typeof( DefaultableBoolean ) );

					this.allowPaste = value;
					this.NotifyPropChange( PropertyIds.AllowPaste );
				}
			}
		}

		/// <summary>
		/// Returns true if the AllowPaste property is set (not at its default).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeAllowPaste( )
		{
			return DefaultableBoolean.Default != this.allowPaste;
		}

		/// <summary>
		/// Resets the AllowPaste property to its default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAllowPaste( )
		{
			this.AllowPaste = DefaultableBoolean.Default;
		}

		#endregion // AllowPaste

		#region BorderStyleNode

		/// <summary>
		/// Determines the border style of the nodes.
		/// </summary>
		[LocalizedDescription( "LD_Override_P_BorderStyleNode" )]
		[LocalizedCategory( "LC_Appearance" )]
		public UIElementBorderStyle BorderStyleNode
		{
			get { return this.borderStyleNode; }
			set
			{
				if ( value != this.borderStyleNode )
				{
					if ( ! Enum.IsDefined( typeof( UIElementBorderStyle ), value ) )
						throw new InvalidEnumArgumentException( "BorderStyleNode", (int)value, typeof( UIElementBorderStyle ) );

					this.borderStyleNode = value;
					this.NotifyPropChange( PropertyIds.BorderStyleNode );
				}
			}
		}

		/// <summary>
		/// Returns true if the BorderStyleNode property is set (not at its default).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeBorderStyleNode( )
		{
			return UIElementBorderStyle.Default != this.borderStyleNode;
		}

		/// <summary>
		/// Resets the BorderStyleNode property to its default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetBorderStyleNode( )
		{
			this.BorderStyleNode = UIElementBorderStyle.Default;
		}

		#endregion // BorderStyleNode

		#region CellClickAction

		/// <summary>
		/// Determines what happens when a cell of a node is clicked.
		/// </summary>
		[LocalizedDescription( "LD_P_Override_CellClickAction" )]
		[LocalizedCategory( "LC_Behavior" )]
		public CellClickAction CellClickAction
		{
			get { return this.cellClickAction; }
			set
			{
				if ( value != this.cellClickAction )
				{
					if ( ! Enum.IsDefined( typeof( CellClickAction ), value ) )
						throw new InvalidEnumArgumentException( "CellClickAction", (int)value, typeof( CellClickAction ) );

					this.cellClickAction = value;
					this.NotifyPropChange( PropertyIds.CellClickAction );
				}
			}
		}

		/// <summary>
		/// Returns true if the CellClickAction property is set (not at its default).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeCellClickAction( )
		{
			return CellClickAction.Default != this.cellClickAction;
		}

		/// <summary>
		/// Resets the CellClickAction property to its default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetCellClickAction( )
		{
			this.CellClickAction = CellClickAction.Default;
		}

		#endregion // CellClickAction

		#region DrawImageBackground

		/// <summary>
		/// Determines whether the background of the node's image area is drawn.
		/// </summary>
		[LocalizedDescription( "LD_Override_P_DrawImageBackground" )]
		[LocalizedCategory( "LC_Appearance" )]
		public DefaultableBoolean DrawImageBackground
		{
			get { return this.drawImageBackground; }
			set
			{
				if ( value != this.drawImageBackground )
				{
					if ( ! Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new InvalidEnumArgumentException( "DrawImageBackground", (int)value, typeof( DefaultableBoolean ) );

					this.drawImageBackground = value;
					this.NotifyPropChange( PropertyIds.DrawImageBackground );
				}
			}
		}

		/// <summary>
		/// Returns true if the DrawImageBackground property is set (not at its default).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeDrawImageBackground( )
		{
			return DefaultableBoolean.Default != this.drawImageBackground;
		}

		/// <summary>
		/// Resets the DrawImageBackground property to its default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDrawImageBackground( )
		{
			this.DrawImageBackground = DefaultableBoolean.Default;
		}

		#endregion // DrawImageBackground

		#region GlyphPadding

		/// <summary>
		/// Determines the padding, in pixels, around the check box or option button glyph of the nodes. -1 means not set.
		/// </summary>
		[LocalizedDescription( "LD_OverrideTypeConverter_P_GlyphPadding" )]
		[LocalizedCategory( "LC_Appearance" )]
		public int GlyphPadding
		{
			get { return this.glyphPadding; }
			set
			{
				if ( value != this.glyphPadding )
				{
					if ( value < -1 )
						throw new ArgumentOutOfRangeException( "GlyphPadding" );

					this.glyphPadding = value;
					this.NotifyPropChange( PropertyIds.GlyphPadding );
				}
			}
		}

		/// <summary>
		/// Returns true if the GlyphPadding property is set (not at its default).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeGlyphPadding( )
		{
			return -1 != this.glyphPadding;
		}

		/// <summary>
		/// Resets the GlyphPadding property to its default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetGlyphPadding( )
		{
			this.GlyphPadding = -1;
		}

		#endregion // GlyphPadding

		#region HotTracking

		/// <summary>
		/// Determines whether nodes are highlighted when the mouse is over them.
		/// </summary>
		[LocalizedDescription( "LD_Override_P_HotTracking" )]
		[LocalizedCategory( "LC_Behavior" )]
		public DefaultableBoolean HotTracking
		{
			get { return this.hotTracking; }
			set
			{
				if ( value != this.hotTracking )
				{
					if ( ! Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new InvalidEnumArgumentException( "HotTracking", (int)value, typeof( DefaultableBoolean ) );

					this.hotTracking = value;
					this.NotifyPropChange( PropertyIds.HotTracking );
				}
			}
		}

		/// <summary>
		/// Returns true if the HotTracking property is set (not at its default).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeHotTracking( )
		{
			return DefaultableBoolean.Default != this.hotTracking;
		}

		/// <summary>
		/// Resets the HotTracking property to its default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetHotTracking( )
		{
			this.HotTracking = DefaultableBoolean.Default;
		}

		#endregion // HotTracking

		#region ImageSize

		/// <summary>
		/// Determines the size of the images displayed by the nodes. (-1, -1) means not set.
		/// </summary>
		[LocalizedDescription( "LD_Override_P_ImageSize" )]
		[LocalizedCategory( "LC_Appearance" )]
		public Size ImageSize
		{
			get { return this.imageSize; }
			set
			{
				if ( value != this.imageSize )
				{
					this.imageSize = value;
					this.NotifyPropChange( PropertyIds.ImageSize );
				}
			}
		}

		/// <summary>
		/// Returns true if the ImageSize property is set (not at its default).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeImageSize( )
		{
			return defaultImageSize != this.imageSize;
		}

		/// <summary>
		/// Resets the ImageSize property to its default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetImageSize( )
		{
			this.ImageSize = defaultImageSize;
		}

		#endregion // ImageSize

		#region ItemHeight

		/// <summary>
		/// Determines the height of the nodes in pixels. -1 means not set.
		/// </summary>
		[LocalizedDescription( "LD_Override_P_ItemHeight" )]
		[LocalizedCategory( "LC_Appearance" )]
		public int ItemHeight
		{
			get { return this.itemHeight; }
			set
			{
				if ( value != this.itemHeight )
				{
					if ( value < -1 )
						throw new ArgumentOutOfRangeException( "ItemHeight" );

					this.itemHeight = value;
					this.NotifyPropChange( PropertyIds.ItemHeight );
				}
			}
		}

		/// <summary>
		/// Returns true if the ItemHeight property is set (not at its default).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeItemHeight( )
		{
			return -1 != this.itemHeight;
		}

		/// <summary>
		/// Resets the ItemHeight property to its default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetItemHeight( )
		{
			this.ItemHeight = -1;
		}

		#endregion // ItemHeight

		#region LabelEdit

		/// <summary>
		/// Determines whether the text of the nodes can be edited in place.
		/// </summary>
		[LocalizedDescription( "LD_Override_P_LabelEdit" )]
		[LocalizedCategory( "LC_Behavior" )]
		public DefaultableBoolean LabelEdit
		{
			get { return this.labelEdit; }
			set
			{
				if ( value != this.labelEdit )
				{
					if ( ! Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new InvalidEnumArgumentException( "LabelEdit", (int)value, typeof( DefaultableBoolean ) );

					this.labelEdit = value;
					this.NotifyPropChange( PropertyIds.LabelEdit );
				}
			}
		}

		/// <summary>
		/// Returns true if the LabelEdit property is set (not at its default).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeLabelEdit( )
		{
			return DefaultableBoolean.Default != this.labelEdit;
		}

		/// <summary>
		/// Resets the LabelEdit property to its default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetLabelEdit( )
		{
			this.LabelEdit = DefaultableBoolean.Default;
		}

		#endregion // LabelEdit

		#region MaxLabelHeight

		/// <summary>
		/// Determines the maximum height of the node labels in pixels. -1 means not set.
		/// </summary>
		[LocalizedDescription( "LD_OverrideTypeConverter_P_MaxLabelHeight" )]
		[LocalizedCategory( "LC_Appearance" )]
		public int MaxLabelHeight
		{
			get { return this.maxLabelHeight; }
			set
			{
				if ( value != this.maxLabelHeight )
				{
					if ( value < -1 )
						throw new ArgumentOutOfRangeException( "MaxLabelHeight" );

					this.maxLabelHeight = value;
					this.NotifyPropChange( PropertyIds.MaxLabelHeight );
				}
			}
		}

		/// <summary>
		/// Returns true if the MaxLabelHeight property is set (not at its default).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeMaxLabelHeight( )
		{
			return -1 != this.maxLabelHeight;
		}

		/// <summary>
		/// Resets the MaxLabelHeight property to its default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetMaxLabelHeight( )
		{
			this.MaxLabelHeight = -1;
		}

		#endregion // MaxLabelHeight

		#region MaxLabelWidth

		/// <summary>
		/// Determines the maximum width of the node labels in pixels. -1 means not set.
		/// </summary>
		[LocalizedDescription( "LD_OverrideTypeConverter_P_MaxLabelWidth" )]
		[LocalizedCategory( "LC_Appearance" )]
		public int MaxLabelWidth
		{
			get { return this.maxLabelWidth; }
			set
			{
				if ( value != this.maxLabelWidth )
				{
					if ( value < -1 )
						throw new ArgumentOutOfRangeException( "MaxLabelWidth" );

					this.maxLabelWidth = value;
					this.NotifyPropChange( PropertyIds.MaxLabelWidth );
				}
			}
		}

		/// <summary>
		/// Returns true if the MaxLabelWidth property is set (not at its default).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeMaxLabelWidth( )
		{
			return -1 != this.maxLabelWidth;
		}

		/// <summary>
		/// Resets the MaxLabelWidth property to its default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetMaxLabelWidth( )
		{
			this.MaxLabelWidth = -1;
		}

		#endregion // MaxLabelWidth

		#region Multiline

		/// <summary>
		/// Determines whether the node labels may wrap onto several lines.
		/// </summary>
		[LocalizedDescription( "LD_OverrideTypeConverter_P_Multiline" )]
		[LocalizedCategory( "LC_Appearance" )]
		public DefaultableBoolean Multiline
		{
			get { return this.multiline; }
			set
			{
				if ( value != this.multiline )
				{
					if ( ! Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new InvalidEnumArgumentException( "Multiline", (int)value, typeof( DefaultableBoolean ) );

					this.multiline = value;
					this.NotifyPropChange( PropertyIds.Multiline );
				}
			}
		}

		/// <summary>
		/// Returns true if the Multiline property is set (not at its default).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeMultiline( )
		{
			return DefaultableBoolean.Default != this.multiline;
		}

		/// <summary>
		/// Resets the Multiline property to its default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetMultiline( )
		{
			this.Multiline = DefaultableBoolean.Default;
		}

		#endregion // Multiline

		#region NodeDoubleClickAction

		/// <summary>
		/// Determines what happens when a node is double-clicked.
		/// </summary>
		[LocalizedDescription( "LD_Override_P_NodeDoubleClickAction" )]
		[LocalizedCategory( "LC_Behavior" )]
		public NodeDoubleClickAction NodeDoubleClickAction
		{
			get { return this.nodeDoubleClickAction; }
			set
			{
				if ( value != this.nodeDoubleClickAction )
				{
					if ( ! Enum.IsDefined( typeof( NodeDoubleClickAction ), value ) )
						throw new InvalidEnumArgumentException( "NodeDoubleClickAction", (int)value, typeof( NodeDoubleClickAction ) );

					this.nodeDoubleClickAction = value;
					this.NotifyPropChange( PropertyIds.NodeDoubleClickAction );
				}
			}
		}

		/// <summary>
		/// Returns true if the NodeDoubleClickAction property is set (not at its default).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeNodeDoubleClickAction( )
		{
			return NodeDoubleClickAction.Default != this.nodeDoubleClickAction;
		}

		/// <summary>
		/// Resets the NodeDoubleClickAction property to its default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetNodeDoubleClickAction( )
		{
			this.NodeDoubleClickAction = NodeDoubleClickAction.Default;
		}

		#endregion // NodeDoubleClickAction

		#region NodeSpacingAfter

		/// <summary>
		/// Determines the spacing, in pixels, after each node. -1 means not set.
		/// </summary>
		[LocalizedDescription( "LD_OverrideTypeConverter_P_NodeSpacingAfter" )]
		[LocalizedCategory( "LC_Appearance" )]
		public int NodeSpacingAfter
		{
			get { return this.nodeSpacingAfter; }
			set
			{
				if ( value != this.nodeSpacingAfter )
				{
					if ( value < -1 )
						throw new ArgumentOutOfRangeException( "NodeSpacingAfter" );

					this.nodeSpacingAfter = value;
					this.NotifyPropChange( PropertyIds.NodeSpacingAfter );
				}
			}
		}

		/// <summary>
		/// Returns true if the NodeSpacingAfter property is set (not at its default).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeNodeSpacingAfter( )
		{
			return -1 != this.nodeSpacingAfter;
		}

		/// <summary>
		/// Resets the NodeSpacingAfter property to its default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetNodeSpacingAfter( )
		{
			this.NodeSpacingAfter = -1;
		}

		#endregion // NodeSpacingAfter

		#region NodeSpacingBefore

		/// <summary>
		/// Determines the spacing, in pixels, before each node. -1 means not set.
		/// </summary>
		[LocalizedDescription( "LD_OverrideTypeConverter_P_NodeSpacingBefore" )]
		[LocalizedCategory( "LC_Appearance" )]
		public int NodeSpacingBefore
		{
			get { return this.nodeSpacingBefore; }
			set
			{
				if ( value != this.nodeSpacingBefore )
				{
					if ( value < -1 )
						throw new ArgumentOutOfRangeException( "NodeSpacingBefore" );

					this.nodeSpacingBefore = value;
					this.NotifyPropChange( PropertyIds.NodeSpacingBefore );
				}
			}
		}

		/// <summary>
		/// Returns true if the NodeSpacingBefore property is set (not at its default).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeNodeSpacingBefore( )
		{
			return -1 != this.nodeSpacingBefore;
		}

		/// <summary>
		/// Resets the NodeSpacingBefore property to its default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetNodeSpacingBefore( )
		{
			this.NodeSpacingBefore = -1;
		}

		#endregion // NodeSpacingBefore

		#region NodeStyle

		/// <summary>
		/// Determines the style of the nodes (standard, check box, option button, ...).
		/// </summary>
		[LocalizedDescription( "LD_Override_P_NodeStyle" )]
		[LocalizedCategory( "LC_Appearance" )]
		public NodeStyle NodeStyle
		{
			get { return this.nodeStyle; }
			set
			{
				if ( value != this.nodeStyle )
				{
					if ( ! Enum.IsDefined( typeof( NodeStyle ), value ) )
						throw new InvalidEnumArgumentException( "NodeStyle", (int)value, typeof( NodeStyle ) );

					this.nodeStyle = value;
					this.NotifyPropChange( PropertyIds.NodeStyle );
				}
			}
		}

		/// <summary>
		/// Returns true if the NodeStyle property is set (not at its default).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeNodeStyle( )
		{
			return NodeStyle.Default != this.nodeStyle;
		}

		/// <summary>
		/// Resets the NodeStyle property to its default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetNodeStyle( )
		{
			this.NodeStyle = NodeStyle.Default;
		}

		#endregion // NodeStyle

		#region ReserveCheckBoxSpace

		/// <summary>
		/// Determines whether space for a check box is reserved even for nodes without one.
		/// </summary>
		[LocalizedDescription( "LD_Override_P_ReserveCheckBoxSpace" )]
		[LocalizedCategory( "LC_Appearance" )]
		public DefaultableBoolean ReserveCheckBoxSpace
		{
			get { return this.reserveCheckBoxSpace; }
			set
			{
				if ( value != this.reserveCheckBoxSpace )
				{
					if ( ! Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new InvalidEnumArgumentException( "ReserveCheckBoxSpace", (int)value, typeof( DefaultableBoolean ) );

					this.reserveCheckBoxSpace = value;
					this.NotifyPropChange( PropertyIds.ReserveCheckBoxSpace );
				}
			}
		}

		/// <summary>
		/// Returns true if the ReserveCheckBoxSpace property is set (not at its default).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeReserveCheckBoxSpace( )
		{
			return DefaultableBoolean.Default != this.reserveCheckBoxSpace;
		}

		/// <summary>
		/// Resets the ReserveCheckBoxSpace property to its default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetReserveCheckBoxSpace( )
		{
			this.ReserveCheckBoxSpace = DefaultableBoolean.Default;
		}

		#endregion // ReserveCheckBoxSpace

		#region ReserveImageSpace

		/// <summary>
		/// Determines whether space for an image is reserved even for nodes without one.
		/// </summary>
		[LocalizedDescription( "LD_Override_P_ReserveImageSpace" )]
		[LocalizedCategory( "LC_Appearance" )]
		public DefaultableBoolean ReserveImageSpace
		{
			get { return this.reserveImageSpace; }
			set
			{
				if ( value != this.reserveImageSpace )
				{
					if ( ! Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new InvalidEnumArgumentException( "ReserveImageSpace", (int)value, typeof( DefaultableBoolean ) );

					this.reserveImageSpace = value;
					this.NotifyPropChange( PropertyIds.ReserveImageSpace );
				}
			}
		}

		/// <summary>
		/// Returns true if the ReserveImageSpace property is set (not at its default).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeReserveImageSpace( )
		{
			return DefaultableBoolean.Default != this.reserveImageSpace;
		}

		/// <summary>
		/// Resets the ReserveImageSpace property to its default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetReserveImageSpace( )
		{
			this.ReserveImageSpace = DefaultableBoolean.Default;
		}

		#endregion // ReserveImageSpace

		#region SelectionType

		/// <summary>
		/// Determines how nodes can be selected.
		/// </summary>
		[LocalizedDescription( "LD_Override_P_SelectionType" )]
		[LocalizedCategory( "LC_Behavior" )]
		public SelectType SelectionType
		{
			get { return this.selectionType; }
			set
			{
				if ( value != this.selectionType )
				{
					if ( ! Enum.IsDefined( typeof( SelectType ), value ) )
						throw new InvalidEnumArgumentException( "SelectionType", (int)value, typeof( SelectType ) );

					this.selectionType = value;
					this.NotifyPropChange( PropertyIds.SelectionType );
				}
			}
		}

		/// <summary>
		/// Returns true if the SelectionType property is set (not at its default).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeSelectionType( )
		{
			return SelectType.Default != this.selectionType;
		}

		/// <summary>
		/// Resets the SelectionType property to its default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetSelectionType( )
		{
			this.SelectionType = SelectType.Default;
		}

		#endregion // SelectionType

		#region ShowColumns

		/// <summary>
		/// Determines whether the nodes display the cells of their column set.
		/// </summary>
		[LocalizedDescription( "LD_P_Override_ShowColumns" )]
		[LocalizedCategory( "LC_Behavior" )]
		public DefaultableBoolean ShowColumns
		{
			get { return this.showColumns; }
			set
			{
				if ( value != this.showColumns )
				{
					if ( ! Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new InvalidEnumArgumentException( "ShowColumns", (int)value, typeof( DefaultableBoolean ) );

					this.showColumns = value;
					this.NotifyPropChange( PropertyIds.ShowColumns );
				}
			}
		}

		/// <summary>
		/// Returns true if the ShowColumns property is set (not at its default).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeShowColumns( )
		{
			return DefaultableBoolean.Default != this.showColumns;
		}

		/// <summary>
		/// Resets the ShowColumns property to its default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetShowColumns( )
		{
			this.ShowColumns = DefaultableBoolean.Default;
		}

		#endregion // ShowColumns

		#region ShowEditorButtons

		/// <summary>
		/// Determines when the buttons of the node's editor are displayed.
		/// </summary>
		[LocalizedDescription( "LD_OverrideTypeConverter_P_ShowEditorButtons" )]
		[LocalizedCategory( "LC_Behavior" )]
		public ShowEditorButtons ShowEditorButtons
		{
			get { return this.showEditorButtons; }
			set
			{
				if ( value != this.showEditorButtons )
				{
					if ( ! Enum.IsDefined( typeof( ShowEditorButtons ), value ) )
						throw new InvalidEnumArgumentException( "ShowEditorButtons", (int)value, typeof( ShowEditorButtons ) );

					this.showEditorButtons = value;
					this.NotifyPropChange( PropertyIds.ShowEditorButtons );
				}
			}
		}

		/// <summary>
		/// Returns true if the ShowEditorButtons property is set (not at its default).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeShowEditorButtons( )
		{
			return ShowEditorButtons.Default != this.showEditorButtons;
		}

		/// <summary>
		/// Resets the ShowEditorButtons property to its default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetShowEditorButtons( )
		{
			this.ShowEditorButtons = ShowEditorButtons.Default;
		}

		#endregion // ShowEditorButtons

		#region ShowExpansionIndicator

		/// <summary>
		/// Determines when the nodes display an expansion indicator.
		/// </summary>
		[LocalizedDescription( "LD_Override_P_ShowExpansionIndicator" )]
		[LocalizedCategory( "LC_Appearance" )]
		public ShowExpansionIndicator ShowExpansionIndicator
		{
			get { return this.showExpansionIndicator; }
			set
			{
				if ( value != this.showExpansionIndicator )
				{
					if ( ! Enum.IsDefined( typeof( ShowExpansionIndicator ), value ) )
						throw new InvalidEnumArgumentException( "ShowExpansionIndicator", (int)value, typeof( ShowExpansionIndicator ) );

					this.showExpansionIndicator = value;
					this.NotifyPropChange( PropertyIds.ShowExpansionIndicator );
				}
			}
		}

		/// <summary>
		/// Returns true if the ShowExpansionIndicator property is set (not at its default).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeShowExpansionIndicator( )
		{
			return ShowExpansionIndicator.Default != this.showExpansionIndicator;
		}

		/// <summary>
		/// Resets the ShowExpansionIndicator property to its default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetShowExpansionIndicator( )
		{
			this.ShowExpansionIndicator = ShowExpansionIndicator.Default;
		}

		#endregion // ShowExpansionIndicator

		#region Sort

		/// <summary>
		/// Determines how the nodes are sorted.
		/// </summary>
		[LocalizedDescription( "LD_Override_P_Sort" )]
		[LocalizedCategory( "LC_Behavior" )]
		public SortType Sort
		{
			get { return this.sort; }
			set
			{
				if ( value != this.sort )
				{
					if ( ! Enum.IsDefined( typeof( SortType ), value ) )
						throw new InvalidEnumArgumentException( "Sort", (int)value, typeof( SortType ) );

					this.sort = value;
					this.NotifyPropChange( PropertyIds.Sort );
				}
			}
		}

		/// <summary>
		/// Returns true if the Sort property is set (not at its default).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeSort( )
		{
			return SortType.Default != this.sort;
		}

		/// <summary>
		/// Resets the Sort property to its default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetSort( )
		{
			this.Sort = SortType.Default;
		}

		#endregion // Sort

		#region TipStyleNode

		/// <summary>
		/// Determines whether a tool tip is displayed for the nodes.
		/// </summary>
		[LocalizedDescription( "LD_Override_P_TipStyleNode" )]
		[LocalizedCategory( "LC_Behavior" )]
		public TipStyleNode TipStyleNode
		{
			get { return this.tipStyleNode; }
			set
			{
				if ( value != this.tipStyleNode )
				{
					if ( ! Enum.IsDefined( typeof( TipStyleNode ), value ) )
						throw new InvalidEnumArgumentException( "TipStyleNode", (int)value, typeof( TipStyleNode ) );

					this.tipStyleNode = value;
					this.NotifyPropChange( PropertyIds.TipStyleNode );
				}
			}
		}

		/// <summary>
		/// Returns true if the TipStyleNode property is set (not at its default).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeTipStyleNode( )
		{
			return TipStyleNode.Default != this.tipStyleNode;
		}

		/// <summary>
		/// Resets the TipStyleNode property to its default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetTipStyleNode( )
		{
			this.TipStyleNode = TipStyleNode.Default;
		}

		#endregion // TipStyleNode

		#region UseEditor

		/// <summary>
		/// Determines whether the nodes use the editor for displaying and editing their text.
		/// </summary>
		[LocalizedDescription( "LD_OverrideTypeConverter_P_UseEditor" )]
		[LocalizedCategory( "LC_Behavior" )]
		public DefaultableBoolean UseEditor
		{
			get { return this.useEditor; }
			set
			{
				if ( value != this.useEditor )
				{
					if ( ! Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new InvalidEnumArgumentException( "UseEditor", (int)value, typeof( DefaultableBoolean ) );

					this.useEditor = value;
					this.NotifyPropChange( PropertyIds.UseEditor );
				}
			}
		}

		/// <summary>
		/// Returns true if the UseEditor property is set (not at its default).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeUseEditor( )
		{
			return DefaultableBoolean.Default != this.useEditor;
		}

		/// <summary>
		/// Resets the UseEditor property to its default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetUseEditor( )
		{
			this.UseEditor = DefaultableBoolean.Default;
		}

		#endregion // UseEditor
		#region ColumnSet

		/// <summary>
		/// Returns or sets the column set whose columns the nodes display.
		/// </summary>
		[LocalizedDescription( "LD_Override_P_ColumnSet" )]
		[LocalizedCategory( "LC_Behavior" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraTreeColumnSet ColumnSet
		{
			get
			{
				// A deserialized override knows its column set by key until it is
				// associated with a control that has the column set.
				//
				if ( null == this.columnSet && null != this.columnSetKey && null != this.owningControl )
				{
					ColumnSetsCollection columnSets = this.owningControl.ColumnSettings.ColumnSets;

					if ( columnSets.Exists( this.columnSetKey ) )
					{
						this.columnSet = columnSets[ this.columnSetKey ];
						this.columnSetKey = null;
					}
				}

				return this.columnSet;
			}
			set
			{
				if ( value != this.columnSet )
				{
					this.columnSet = value;
					this.columnSetKey = null;
					this.NotifyPropChange( PropertyIds.ColumnSet );
				}
			}
		}

		/// <summary>
		/// Returns true if a column set has been assigned.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasColumnSet
		{
			get { return null != this.ColumnSet; }
		}

		/// <summary>
		/// Returns true if the ColumnSet property needs to be serialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeColumnSet( )
		{
			return null != this.columnSet || null != this.columnSetKey;
		}

		/// <summary>
		/// Clears the ColumnSet property.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetColumnSet( )
		{
			this.columnSetKey = null;
			this.ColumnSet = null;
		}

		#endregion // ColumnSet

		#region EditorComponent / EditorResolved

		/// <summary>
		/// Returns or sets a component that provides the editor the nodes use for their text.
		/// </summary>
		[LocalizedDescription( "LD_OverrideTypeConverter_P_EditorControl" )]
		[LocalizedCategory( "LC_Behavior" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Component EditorComponent
		{
			get { return this.editorComponent; }
			set
			{
				if ( value != this.editorComponent )
				{
					if ( null != value && ! ( value is IProvidesEmbeddableEditor ) )
						throw new ArgumentException( SR.GetString( "LER_Exception_ComponentMustImplementIProvidesEmbeddableEditor" ) );

					this.editorComponent = value;
					this.NotifyPropChange( PropertyIds.EditorComponent );
				}
			}
		}

		/// <summary>
		/// Returns true if an editor component has been assigned.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeEditorComponent( )
		{
			return null != this.editorComponent;
		}

		/// <summary>
		/// Clears the EditorComponent property.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetEditorComponent( )
		{
			this.EditorComponent = null;
		}

		/// <summary>
		/// Returns the editor provided by the <see cref="EditorComponent"/>, or null.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public EmbeddableEditorBase EditorResolved
		{
			get
			{
				IProvidesEmbeddableEditor provider = this.editorComponent as IProvidesEmbeddableEditor;

				return null != provider ? provider.Editor : null;
			}
		}

		#endregion // EditorComponent / EditorResolved

		#region SortComparer

		/// <summary>
		/// Returns or sets a comparer used to sort the nodes (it receives two <see cref="UltraTreeNode"/> objects).
		/// </summary>
		[LocalizedDescription( "LD_Override_P_SortComparer" )]
		[LocalizedCategory( "LC_Behavior" )]
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IComparer SortComparer
		{
			get { return this.sortComparer; }
			set
			{
				if ( value != this.sortComparer )
				{
					this.sortComparer = value;
					this.NotifyPropChange( PropertyIds.SortComparer );
				}
			}
		}

		/// <summary>
		/// Returns true if a sort comparer has been assigned. (The comparer itself is not persisted.)
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeSortComparer( )
		{
			return null != this.sortComparer;
		}

		/// <summary>
		/// Clears the SortComparer property.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetSortComparer( )
		{
			this.SortComparer = null;
		}

		#endregion // SortComparer

		#region NotificationBadgeSettings

		/// <summary>
		/// Returns the settings of the notification badges displayed by the nodes.
		/// </summary>
		[LocalizedDescription( "LD_Override_P_NotificationBadgeSettings" )]
		[LocalizedCategory( "LC_Appearance" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public NotificationBadgeSettings NotificationBadgeSettings
		{
			get
			{
				if ( null == this.notificationBadgeSettings )
					this.notificationBadgeSettings = new NotificationBadgeSettings( );

				return this.notificationBadgeSettings;
			}
		}

		/// <summary>
		/// Returns true if the notification badge settings have been created.
		/// </summary>
		[Browsable( false )]
		public bool HasNotificationBadgeSettings
		{
			get { return null != this.notificationBadgeSettings; }
		}

		#endregion // NotificationBadgeSettings

		#endregion // Properties

		#region Methods

		#region InitControl / InternalSetOwningControl

		internal void InitControl( UltraTree owningControl )
		{
			this.owningControl = owningControl;


			if ( null != this.activeNodeAppearanceHolder && null != owningControl && null == this.activeNodeAppearanceHolder.Collection )
				this.activeNodeAppearanceHolder.Collection = owningControl.Appearances;

			if ( null != this.expandedNodeAppearanceHolder && null != owningControl && null == this.expandedNodeAppearanceHolder.Collection )
				this.expandedNodeAppearanceHolder.Collection = owningControl.Appearances;

			if ( null != this.hotTrackingNodeAppearanceHolder && null != owningControl && null == this.hotTrackingNodeAppearanceHolder.Collection )
				this.hotTrackingNodeAppearanceHolder.Collection = owningControl.Appearances;

			if ( null != this.labelEditAppearanceHolder && null != owningControl && null == this.labelEditAppearanceHolder.Collection )
				this.labelEditAppearanceHolder.Collection = owningControl.Appearances;

			if ( null != this.nodeAppearanceHolder && null != owningControl && null == this.nodeAppearanceHolder.Collection )
				this.nodeAppearanceHolder.Collection = owningControl.Appearances;

			if ( null != this.selectedNodeAppearanceHolder && null != owningControl && null == this.selectedNodeAppearanceHolder.Collection )
				this.selectedNodeAppearanceHolder.Collection = owningControl.Appearances;
		}

		internal void InternalSetOwningControl( UltraTree owningControl )
		{
			this.InitControl( owningControl );
		}

		#endregion // InitControl / InternalSetOwningControl

		#region CloneFrom

		/// <summary>
		/// Copies the settings of the source override into this one.
		/// </summary>
		internal void CloneFrom( Override source )
		{
			if ( null == source || source == this )
				return;

			this.allowAutoDragExpand = source.allowAutoDragExpand;
			this.allowCopy = source.allowCopy;
			this.allowCut = source.allowCut;
			this.allowDelete = source.allowDelete;
			this.allowPaste = source.allowPaste;
			this.borderStyleNode = source.borderStyleNode;
			this.cellClickAction = source.cellClickAction;
			this.drawImageBackground = source.drawImageBackground;
			this.glyphPadding = source.glyphPadding;
			this.hotTracking = source.hotTracking;
			this.imageSize = source.imageSize;
			this.itemHeight = source.itemHeight;
			this.labelEdit = source.labelEdit;
			this.maxLabelHeight = source.maxLabelHeight;
			this.maxLabelWidth = source.maxLabelWidth;
			this.multiline = source.multiline;
			this.nodeDoubleClickAction = source.nodeDoubleClickAction;
			this.nodeSpacingAfter = source.nodeSpacingAfter;
			this.nodeSpacingBefore = source.nodeSpacingBefore;
			this.nodeStyle = source.nodeStyle;
			this.reserveCheckBoxSpace = source.reserveCheckBoxSpace;
			this.reserveImageSpace = source.reserveImageSpace;
			this.selectionType = source.selectionType;
			this.showColumns = source.showColumns;
			this.showEditorButtons = source.showEditorButtons;
			this.showExpansionIndicator = source.showExpansionIndicator;
			this.sort = source.sort;
			this.tipStyleNode = source.tipStyleNode;
			this.useEditor = source.useEditor;

			if ( source.HasActiveNodeAppearance )
				this.ActiveNodeAppearance = source.ActiveNodeAppearance;
			else
				this.ResetActiveNodeAppearance( );

			if ( source.HasExpandedNodeAppearance )
				this.ExpandedNodeAppearance = source.ExpandedNodeAppearance;
			else
				this.ResetExpandedNodeAppearance( );

			if ( source.HasHotTrackingNodeAppearance )
				this.HotTrackingNodeAppearance = source.HotTrackingNodeAppearance;
			else
				this.ResetHotTrackingNodeAppearance( );

			if ( source.HasLabelEditAppearance )
				this.LabelEditAppearance = source.LabelEditAppearance;
			else
				this.ResetLabelEditAppearance( );

			if ( source.HasNodeAppearance )
				this.NodeAppearance = source.NodeAppearance;
			else
				this.ResetNodeAppearance( );

			if ( source.HasSelectedNodeAppearance )
				this.SelectedNodeAppearance = source.SelectedNodeAppearance;
			else
				this.ResetSelectedNodeAppearance( );

			this.columnSet = source.columnSet;
			this.columnSetKey = source.columnSetKey;
			this.editorComponent = source.editorComponent;
			this.sortComparer = source.sortComparer;
			this.Tag = source.Tag;

			this.NotifyPropChange( PropertyIds.Override );
		}

		#endregion // CloneFrom

		#region Reset / ShouldSerialize

		/// <summary>
		/// Resets all the properties to their defaults.
		/// </summary>
		public void Reset( )
		{
			this.ResetActiveNodeAppearance( );
			this.ResetExpandedNodeAppearance( );
			this.ResetHotTrackingNodeAppearance( );
			this.ResetLabelEditAppearance( );
			this.ResetNodeAppearance( );
			this.ResetSelectedNodeAppearance( );
			this.ResetAllowAutoDragExpand( );
			this.ResetAllowCopy( );
			this.ResetAllowCut( );
			this.ResetAllowDelete( );
			this.ResetAllowPaste( );
			this.ResetBorderStyleNode( );
			this.ResetCellClickAction( );
			this.ResetDrawImageBackground( );
			this.ResetGlyphPadding( );
			this.ResetHotTracking( );
			this.ResetImageSize( );
			this.ResetItemHeight( );
			this.ResetLabelEdit( );
			this.ResetMaxLabelHeight( );
			this.ResetMaxLabelWidth( );
			this.ResetMultiline( );
			this.ResetNodeDoubleClickAction( );
			this.ResetNodeSpacingAfter( );
			this.ResetNodeSpacingBefore( );
			this.ResetNodeStyle( );
			this.ResetReserveCheckBoxSpace( );
			this.ResetReserveImageSpace( );
			this.ResetSelectionType( );
			this.ResetShowColumns( );
			this.ResetShowEditorButtons( );
			this.ResetShowExpansionIndicator( );
			this.ResetSort( );
			this.ResetTipStyleNode( );
			this.ResetUseEditor( );
			this.ResetColumnSet( );
			this.ResetEditorComponent( );
			this.ResetSortComparer( );
			this.notificationBadgeSettings = null;
			this.ResetTag( );
		}

		/// <summary>
		/// Returns true if any property is set and needs to be serialized.
		/// </summary>
		public bool ShouldSerialize( )
		{
			return
				this.ShouldSerializeActiveNodeAppearance( )
				|| this.ShouldSerializeExpandedNodeAppearance( )
				|| this.ShouldSerializeHotTrackingNodeAppearance( )
				|| this.ShouldSerializeLabelEditAppearance( )
				|| this.ShouldSerializeNodeAppearance( )
				|| this.ShouldSerializeSelectedNodeAppearance( )
				|| this.ShouldSerializeAllowAutoDragExpand( )
				|| this.ShouldSerializeAllowCopy( )
				|| this.ShouldSerializeAllowCut( )
				|| this.ShouldSerializeAllowDelete( )
				|| this.ShouldSerializeAllowPaste( )
				|| this.ShouldSerializeBorderStyleNode( )
				|| this.ShouldSerializeCellClickAction( )
				|| this.ShouldSerializeDrawImageBackground( )
				|| this.ShouldSerializeGlyphPadding( )
				|| this.ShouldSerializeHotTracking( )
				|| this.ShouldSerializeImageSize( )
				|| this.ShouldSerializeItemHeight( )
				|| this.ShouldSerializeLabelEdit( )
				|| this.ShouldSerializeMaxLabelHeight( )
				|| this.ShouldSerializeMaxLabelWidth( )
				|| this.ShouldSerializeMultiline( )
				|| this.ShouldSerializeNodeDoubleClickAction( )
				|| this.ShouldSerializeNodeSpacingAfter( )
				|| this.ShouldSerializeNodeSpacingBefore( )
				|| this.ShouldSerializeNodeStyle( )
				|| this.ShouldSerializeReserveCheckBoxSpace( )
				|| this.ShouldSerializeReserveImageSpace( )
				|| this.ShouldSerializeSelectionType( )
				|| this.ShouldSerializeShowColumns( )
				|| this.ShouldSerializeShowEditorButtons( )
				|| this.ShouldSerializeShowExpansionIndicator( )
				|| this.ShouldSerializeSort( )
				|| this.ShouldSerializeTipStyleNode( )
				|| this.ShouldSerializeUseEditor( )
				|| this.ShouldSerializeColumnSet( )
				|| this.ShouldSerializeEditorComponent( )
				|| this.ShouldSerializeSortComparer( )
				|| this.ShouldSerializeTag( );
		}

		#endregion // Reset / ShouldSerialize

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when one of the appearances changes; passes the change on with the appearance's property id.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if ( null != this.activeNodeAppearanceHolder && propChange.Source == (object)this.activeNodeAppearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.ActiveNodeAppearance, propChange );
			else if ( null != this.expandedNodeAppearanceHolder && propChange.Source == (object)this.expandedNodeAppearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.ExpandedNodeAppearance, propChange );
			else if ( null != this.hotTrackingNodeAppearanceHolder && propChange.Source == (object)this.hotTrackingNodeAppearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.HotTrackingNodeAppearance, propChange );
			else if ( null != this.labelEditAppearanceHolder && propChange.Source == (object)this.labelEditAppearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.LabelEditAppearance, propChange );
			else if ( null != this.nodeAppearanceHolder && propChange.Source == (object)this.nodeAppearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.NodeAppearance, propChange );
			else if ( null != this.selectedNodeAppearanceHolder && propChange.Source == (object)this.selectedNodeAppearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.SelectedNodeAppearance, propChange );
			else
				this.NotifyPropChange( propChange.PropId, propChange );
		}

		#endregion // OnSubObjectPropChanged

		#region OnDispose

		/// <summary>
		/// Unhooks from the appearances.
		/// </summary>
		protected override void OnDispose( )
		{
			if ( null != this.activeNodeAppearanceHolder )
			{
				this.activeNodeAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.activeNodeAppearanceHolder = null;
			}
			if ( null != this.expandedNodeAppearanceHolder )
			{
				this.expandedNodeAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.expandedNodeAppearanceHolder = null;
			}
			if ( null != this.hotTrackingNodeAppearanceHolder )
			{
				this.hotTrackingNodeAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.hotTrackingNodeAppearanceHolder = null;
			}
			if ( null != this.labelEditAppearanceHolder )
			{
				this.labelEditAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.labelEditAppearanceHolder = null;
			}
			if ( null != this.nodeAppearanceHolder )
			{
				this.nodeAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.nodeAppearanceHolder = null;
			}
			if ( null != this.selectedNodeAppearanceHolder )
			{
				this.selectedNodeAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.selectedNodeAppearanceHolder = null;
			}

			this.owningControl = null;
		}

		#endregion // OnDispose

		#region ToString

		/// <summary>
		/// Returns an empty string (the override is shown as an expandable object).
		/// </summary>
		public override string ToString( )
		{
			return string.Empty;
		}

		#endregion // ToString

		#endregion // Methods

		#region ISerializable Members

		/// <summary>
		/// Constructor used for deserialization.
		/// </summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">Serialization context</param>
		protected Override( SerializationInfo info, StreamingContext context )
		{
			SerializationInfoEnumerator e = info.GetEnumerator( );

			while ( e.MoveNext( ) )
			{
				SerializationEntry entry = e.Current;

				switch ( entry.Name )
				{
					case "ActiveNodeAppearance":
						this.activeNodeAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;
					case "ExpandedNodeAppearance":
						this.expandedNodeAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;
					case "HotTrackingNodeAppearance":
						this.hotTrackingNodeAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;
					case "LabelEditAppearance":
						this.labelEditAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;
					case "NodeAppearance":
						this.nodeAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;
					case "SelectedNodeAppearance":
						this.selectedNodeAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;
					case "AllowAutoDragExpand":
						this.allowAutoDragExpand = (AllowAutoDragExpand)Utils.DeserializeProperty( entry, typeof( AllowAutoDragExpand ), this.allowAutoDragExpand );
						break;
					case "AllowCopy":
						this.allowCopy = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.allowCopy );
						break;
					case "AllowCut":
						this.allowCut = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.allowCut );
						break;
					case "AllowDelete":
						this.allowDelete = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.allowDelete );
						break;
					case "AllowPaste":
						this.allowPaste = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.allowPaste );
						break;
					case "BorderStyleNode":
						this.borderStyleNode = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof( UIElementBorderStyle ), this.borderStyleNode );
						break;
					case "CellClickAction":
						this.cellClickAction = (CellClickAction)Utils.DeserializeProperty( entry, typeof( CellClickAction ), this.cellClickAction );
						break;
					case "DrawImageBackground":
						this.drawImageBackground = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.drawImageBackground );
						break;
					case "GlyphPadding":
						this.glyphPadding = (int)Utils.DeserializeProperty( entry, typeof( int ), this.glyphPadding );
						break;
					case "HotTracking":
						this.hotTracking = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.hotTracking );
						break;
					case "ImageSize":
						this.imageSize = (Size)Utils.DeserializeProperty( entry, typeof( Size ), this.imageSize );
						break;
					case "ItemHeight":
						this.itemHeight = (int)Utils.DeserializeProperty( entry, typeof( int ), this.itemHeight );
						break;
					case "LabelEdit":
						this.labelEdit = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.labelEdit );
						break;
					case "MaxLabelHeight":
						this.maxLabelHeight = (int)Utils.DeserializeProperty( entry, typeof( int ), this.maxLabelHeight );
						break;
					case "MaxLabelWidth":
						this.maxLabelWidth = (int)Utils.DeserializeProperty( entry, typeof( int ), this.maxLabelWidth );
						break;
					case "Multiline":
						this.multiline = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.multiline );
						break;
					case "NodeDoubleClickAction":
						this.nodeDoubleClickAction = (NodeDoubleClickAction)Utils.DeserializeProperty( entry, typeof( NodeDoubleClickAction ), this.nodeDoubleClickAction );
						break;
					case "NodeSpacingAfter":
						this.nodeSpacingAfter = (int)Utils.DeserializeProperty( entry, typeof( int ), this.nodeSpacingAfter );
						break;
					case "NodeSpacingBefore":
						this.nodeSpacingBefore = (int)Utils.DeserializeProperty( entry, typeof( int ), this.nodeSpacingBefore );
						break;
					case "NodeStyle":
						this.nodeStyle = (NodeStyle)Utils.DeserializeProperty( entry, typeof( NodeStyle ), this.nodeStyle );
						break;
					case "ReserveCheckBoxSpace":
						this.reserveCheckBoxSpace = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.reserveCheckBoxSpace );
						break;
					case "ReserveImageSpace":
						this.reserveImageSpace = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.reserveImageSpace );
						break;
					case "SelectionType":
						this.selectionType = (SelectType)Utils.DeserializeProperty( entry, typeof( SelectType ), this.selectionType );
						break;
					case "ShowColumns":
						this.showColumns = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.showColumns );
						break;
					case "ShowEditorButtons":
						this.showEditorButtons = (ShowEditorButtons)Utils.DeserializeProperty( entry, typeof( ShowEditorButtons ), this.showEditorButtons );
						break;
					case "ShowExpansionIndicator":
						this.showExpansionIndicator = (ShowExpansionIndicator)Utils.DeserializeProperty( entry, typeof( ShowExpansionIndicator ), this.showExpansionIndicator );
						break;
					case "Sort":
						this.sort = (SortType)Utils.DeserializeProperty( entry, typeof( SortType ), this.sort );
						break;
					case "TipStyleNode":
						this.tipStyleNode = (TipStyleNode)Utils.DeserializeProperty( entry, typeof( TipStyleNode ), this.tipStyleNode );
						break;
					case "UseEditor":
						this.useEditor = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.useEditor );
						break;
					case "ColumnSet":
						this.columnSet = (UltraTreeColumnSet)Utils.DeserializeProperty( entry, typeof( UltraTreeColumnSet ), null );
						break;
					case "ColumnSetKey":
						this.columnSetKey = (string)Utils.DeserializeProperty( entry, typeof( string ), null );
						break;
					case "Tag":
						this.DeserializeTag( info, "Tag" );
						break;
				}
			}
		}

		[SecurityPermissionAttribute( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			if ( this.ShouldSerializeActiveNodeAppearance( ) )
				Utils.SerializeProperty( info, "ActiveNodeAppearance", this.activeNodeAppearanceHolder );
			if ( this.ShouldSerializeExpandedNodeAppearance( ) )
				Utils.SerializeProperty( info, "ExpandedNodeAppearance", this.expandedNodeAppearanceHolder );
			if ( this.ShouldSerializeHotTrackingNodeAppearance( ) )
				Utils.SerializeProperty( info, "HotTrackingNodeAppearance", this.hotTrackingNodeAppearanceHolder );
			if ( this.ShouldSerializeLabelEditAppearance( ) )
				Utils.SerializeProperty( info, "LabelEditAppearance", this.labelEditAppearanceHolder );
			if ( this.ShouldSerializeNodeAppearance( ) )
				Utils.SerializeProperty( info, "NodeAppearance", this.nodeAppearanceHolder );
			if ( this.ShouldSerializeSelectedNodeAppearance( ) )
				Utils.SerializeProperty( info, "SelectedNodeAppearance", this.selectedNodeAppearanceHolder );
			if ( this.ShouldSerializeAllowAutoDragExpand( ) )
				Utils.SerializeProperty( info, "AllowAutoDragExpand", this.allowAutoDragExpand );
			if ( this.ShouldSerializeAllowCopy( ) )
				Utils.SerializeProperty( info, "AllowCopy", this.allowCopy );
			if ( this.ShouldSerializeAllowCut( ) )
				Utils.SerializeProperty( info, "AllowCut", this.allowCut );
			if ( this.ShouldSerializeAllowDelete( ) )
				Utils.SerializeProperty( info, "AllowDelete", this.allowDelete );
			if ( this.ShouldSerializeAllowPaste( ) )
				Utils.SerializeProperty( info, "AllowPaste", this.allowPaste );
			if ( this.ShouldSerializeBorderStyleNode( ) )
				Utils.SerializeProperty( info, "BorderStyleNode", this.borderStyleNode );
			if ( this.ShouldSerializeCellClickAction( ) )
				Utils.SerializeProperty( info, "CellClickAction", this.cellClickAction );
			if ( this.ShouldSerializeDrawImageBackground( ) )
				Utils.SerializeProperty( info, "DrawImageBackground", this.drawImageBackground );
			if ( this.ShouldSerializeGlyphPadding( ) )
				Utils.SerializeProperty( info, "GlyphPadding", this.glyphPadding );
			if ( this.ShouldSerializeHotTracking( ) )
				Utils.SerializeProperty( info, "HotTracking", this.hotTracking );
			if ( this.ShouldSerializeImageSize( ) )
				Utils.SerializeProperty( info, "ImageSize", this.imageSize );
			if ( this.ShouldSerializeItemHeight( ) )
				Utils.SerializeProperty( info, "ItemHeight", this.itemHeight );
			if ( this.ShouldSerializeLabelEdit( ) )
				Utils.SerializeProperty( info, "LabelEdit", this.labelEdit );
			if ( this.ShouldSerializeMaxLabelHeight( ) )
				Utils.SerializeProperty( info, "MaxLabelHeight", this.maxLabelHeight );
			if ( this.ShouldSerializeMaxLabelWidth( ) )
				Utils.SerializeProperty( info, "MaxLabelWidth", this.maxLabelWidth );
			if ( this.ShouldSerializeMultiline( ) )
				Utils.SerializeProperty( info, "Multiline", this.multiline );
			if ( this.ShouldSerializeNodeDoubleClickAction( ) )
				Utils.SerializeProperty( info, "NodeDoubleClickAction", this.nodeDoubleClickAction );
			if ( this.ShouldSerializeNodeSpacingAfter( ) )
				Utils.SerializeProperty( info, "NodeSpacingAfter", this.nodeSpacingAfter );
			if ( this.ShouldSerializeNodeSpacingBefore( ) )
				Utils.SerializeProperty( info, "NodeSpacingBefore", this.nodeSpacingBefore );
			if ( this.ShouldSerializeNodeStyle( ) )
				Utils.SerializeProperty( info, "NodeStyle", this.nodeStyle );
			if ( this.ShouldSerializeReserveCheckBoxSpace( ) )
				Utils.SerializeProperty( info, "ReserveCheckBoxSpace", this.reserveCheckBoxSpace );
			if ( this.ShouldSerializeReserveImageSpace( ) )
				Utils.SerializeProperty( info, "ReserveImageSpace", this.reserveImageSpace );
			if ( this.ShouldSerializeSelectionType( ) )
				Utils.SerializeProperty( info, "SelectionType", this.selectionType );
			if ( this.ShouldSerializeShowColumns( ) )
				Utils.SerializeProperty( info, "ShowColumns", this.showColumns );
			if ( this.ShouldSerializeShowEditorButtons( ) )
				Utils.SerializeProperty( info, "ShowEditorButtons", this.showEditorButtons );
			if ( this.ShouldSerializeShowExpansionIndicator( ) )
				Utils.SerializeProperty( info, "ShowExpansionIndicator", this.showExpansionIndicator );
			if ( this.ShouldSerializeSort( ) )
				Utils.SerializeProperty( info, "Sort", this.sort );
			if ( this.ShouldSerializeTipStyleNode( ) )
				Utils.SerializeProperty( info, "TipStyleNode", this.tipStyleNode );
			if ( this.ShouldSerializeUseEditor( ) )
				Utils.SerializeProperty( info, "UseEditor", this.useEditor );

			// A column set that belongs to the control's column sets is persisted by key
			// (the column sets are persisted by the control); any other by value.
			//
			UltraTreeColumnSet columnSet = this.ColumnSet;
			if ( null != columnSet )
			{
				ColumnSetsCollection columnSets = columnSet.ParentColumnSetsCollection;

				if ( null != columnSets && columnSets.Contains( columnSet ) && null != columnSet.Key && columnSet.Key.Length > 0 )
					Utils.SerializeProperty( info, "ColumnSetKey", columnSet.Key );
				else
					Utils.SerializeProperty( info, "ColumnSet", columnSet );
			}
			else if ( null != this.columnSetKey )
				Utils.SerializeProperty( info, "ColumnSetKey", this.columnSetKey );

			if ( this.ShouldSerializeTag( ) )
				this.SerializeTag( info, "Tag" );

			this.GetObjectData( info, context );
		}

		/// <summary>
		/// Called during serialization so derived classes can add their own data.
		/// </summary>
		[SecurityPermissionAttribute( SecurityAction.LinkDemand, SerializationFormatter = true )]
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
		}

		#endregion // ISerializable Members

		#region IDeserializationCallback Members

		void IDeserializationCallback.OnDeserialization( object sender )
		{
			if ( null != this.activeNodeAppearanceHolder )
				this.activeNodeAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			if ( null != this.expandedNodeAppearanceHolder )
				this.expandedNodeAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			if ( null != this.hotTrackingNodeAppearanceHolder )
				this.hotTrackingNodeAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			if ( null != this.labelEditAppearanceHolder )
				this.labelEditAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			if ( null != this.nodeAppearanceHolder )
				this.nodeAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			if ( null != this.selectedNodeAppearanceHolder )
				this.selectedNodeAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.OnDeserialization( sender );
		}

		/// <summary>
		/// Called after the override has been deserialized.
		/// </summary>
		protected virtual void OnDeserialization( object sender )
		{
		}

		#endregion // IDeserializationCallback Members
	}
}