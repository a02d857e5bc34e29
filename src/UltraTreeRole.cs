using System;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;
using Infragistics.Win.UltraWinTree;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// <p class="body">This object defines how an <b>UltraTree</b> control interacts with the application styling UIRole system.  It holds onto all of the UIRoles in order to speed up lookup between the tree and application styling.</p>
	/// </summary>
	/// <seealso cref="AppStyling.UltraControlRole"/>
	public class UltraTreeRole : AppStyling.UltraControlRole
	{
		#region Private Variables

		private UltraTree control;
		private string[] cachedRoleNames;
		private static UltraTreeRoleInfoCollection roles;
		private static UltraTreeCustomPropertyInfoCollection customProperties;
		private TreeNodeStates stateAppearances_TreeNode;

		// The name of the role to use when accessing the dropdown in the style manager.
		/// <summary>
		/// <p class="body">Gets the name of the role to use when accessing the role from the style manager.</p>
		/// </summary>
		internal const string ultraTreeRoleName = "UltraTree";

		#endregion // Private Variables

		#region Constructor

		/// <summary>
		/// <p class="body">Class constructor.</p>
		/// </summary>
		/// <param name="control"></param>
		public UltraTreeRole( UltraTree control )
			: base( control, UltraTreeRole.ultraTreeRoleName )
		{
			this.control = control;

			this.PropertiesCacheCount = UltraTreeRole.CustomProperties.Count;

			this.InitializeTreeNodeStateAppearances();
		}
		#endregion // Constructor

		#region Control

		/// <summary>
		/// <p class="body">Gets the <b>UltraTree</b> this role instance is associated with.</p>
		/// </summary>
		public UltraTree Control
		{
			get
			{
				return control;
			}
		}

		#endregion // Control

		#region Roles

		internal static UltraTreeRoleInfoCollection Roles
		{
			get
			{
				if (UltraTreeRole.roles == null)
				{
					UltraTreeRoleInfoCollection roles = new UltraTreeRoleInfoCollection();

					// Don't set the member variable until we are 100% done created.
					UltraTreeRole.roles = roles;
				}

				return UltraTreeRole.roles;
			}
		}

		#endregion // Roles

		#region Custom Properties

		internal static UltraTreeCustomPropertyInfoCollection CustomProperties
		{
			get
			{
				if (UltraTreeRole.customProperties == null)
				{
					UltraTreeCustomPropertyInfoCollection customProperties = new UltraTreeCustomPropertyInfoCollection();

					// Don't set the member variable until we are 100% done created.
					UltraTreeRole.customProperties = customProperties;
				}

				return UltraTreeRole.customProperties;
			}
		}

		#endregion // Custom Properties

		#region Internal

		internal bool UseStyleInfo
		{
			get
			{
				ResolutionOrderInfo roi = this.GetResolutionOrderInfo();

				return roi.UseStyleBefore || roi.UseStyleAfter;
			}
		}

		#endregion // Internal

		#region Base Overrides

		#region OnStyleChanged

		/// <summary>
		/// <p class="body">Overridden. Raised after the style property has been changed.</p>
		/// </summary>
		/// 
		protected override void OnStyleChanged()
		{
			base.OnStyleChanged();

			this.InitializeTreeNodeStateAppearances();

			this.control.OnApplicationStyleChanged();
		}

		#endregion // OnStyleChanged

		#region GetRoleNames

		/// <summary>
		/// This override helps to initialize the roles that we operate against within application styling.
		/// </summary>
		/// <returns></returns>
		protected override string[] GetRoleNames()
		{
			if (this.cachedRoleNames == null)
				this.cachedRoleNames = UltraTreeRole.Roles.RoleNames;

			return this.cachedRoleNames;
		}

		#endregion // GetRoleNames

		#endregion // Base Overrides

		#region Cached Properties

		#region GetPropertyValue
		internal Object GetPropertyValue(UltraTreeApplicationStylingCustomProperty property, Object actualPropertyValue)
		{
			Object value = null;

			if (this.GetCachedProperty((int)property, ref value))
				return value;

			UltraTreeCustomPropertyInfo propertyInfo = UltraTreeRole.CustomProperties[property];

			return propertyInfo.CacheProperty(this.control, actualPropertyValue);
		}
		#endregion // GetPropertyValue

		#endregion // Cached Properties

		#region Public Methods

		#region InitializeTreeNodeStateAppearances

		private void InitializeTreeNodeStateAppearances()
		{
			this.stateAppearances_TreeNode = TreeNodeStates.None;

			UIRole role_TreeNode = this.GetRole(UltraTreeRoleInfo.ToInteger(UltraTreeApplicationStylingRole.TreeNode));

			if (role_TreeNode.HasAppearance(RoleState.HotTracking))
				this.stateAppearances_TreeNode |= TreeNodeStates.HotTracking;

			if (role_TreeNode.HasAppearance(RoleState.Active))
				this.stateAppearances_TreeNode |= TreeNodeStates.Active;

			if (role_TreeNode.HasAppearance(RoleState.Selected))
				this.stateAppearances_TreeNode |= TreeNodeStates.Selected;

			if (role_TreeNode.HasAppearance(RoleState.Expanded))
				this.stateAppearances_TreeNode |= TreeNodeStates.Expanded;
		}

		#endregion // InitializeTreeNodeStateAppearances

		#region IsAppearanceSet

		internal bool IsAppearanceSet(UltraTreeApplicationStylingRole roleID, RoleState roleState)
		{
			if (roleState == RoleState.HotTracking)
				return (this.stateAppearances_TreeNode & TreeNodeStates.HotTracking) == TreeNodeStates.HotTracking;

			if (roleState == RoleState.Active)
				return (this.stateAppearances_TreeNode & TreeNodeStates.Active) == TreeNodeStates.Active;

			if (roleState == RoleState.Selected)
				return (this.stateAppearances_TreeNode & TreeNodeStates.Selected) == TreeNodeStates.Selected;

			if (roleState == RoleState.Expanded)
				return (this.stateAppearances_TreeNode & TreeNodeStates.Expanded) == TreeNodeStates.Expanded;

			return false;
		}

		#endregion IsAppearanceSet

		#endregion // Public Methods
	}
}
