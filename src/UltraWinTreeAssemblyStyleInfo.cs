using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Provides information of the application styling categories and roles for the UltraWinTree assembly.
	/// </summary>
	public class UltraWinTreeAssemblyStyleInfo : AssemblyStyleInfo
	{
		/// <summary>
		/// Returns the roles contained in the assembly
		/// </summary>
		/// <returns></returns>
		public override UIRoleDefinition[] GetRoles()
		{
			return UltraTreeRole.Roles.UIRoleDefinitions;
		}

		/// <summary>
		/// Returns the styling components contained in the assembly
		/// </summary>
		/// <returns></returns>
		public override ComponentRoleDefinition[] GetComponents()
		{
			ComponentRoleDefinition ultraTree = new ComponentRoleDefinition(UltraTreeRole.ultraTreeRoleName, typeof( UltraTree ));
			ultraTree.EditorType = ComponentRoleDefinition.AllEditors;
			ultraTree.RelatedRoles = UltraTreeRole.Roles.RoleNames;
			ultraTree.UsesScrollbars = true;
			ultraTree.UsesToolTips = true;

			ultraTree.CustomProperties = UltraTreeRole.CustomProperties.AppStyleProperties;

			ultraTree.SharedObjects = new string[] { "DragDropIndicatorManager" };

			ultraTree.SupportedProperties =
				SupportedComponentProperties.BorderStyle |
				SupportedComponentProperties.Padding |
				SupportedComponentProperties.ImageBackground |
				SupportedComponentProperties.BackgroundColors |
				SupportedComponentProperties.BackgroundGradients |
				SupportedComponentProperties.BorderAlpha |
				SupportedComponentProperties.ForeColor;

			return new ComponentRoleDefinition[] { ultraTree };
		}

	}
}
