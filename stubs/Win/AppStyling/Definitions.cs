// Stand-in for the maker's shared library (Infragistics.Win.AppStyling.Definitions): the descriptions of roles and components an assembly offers to style designers.
using System;

namespace Infragistics.Win.AppStyling.Definitions
{
	/// <summary>Properties a style may set on a UI role.</summary>
	[Flags]
	public enum SupportedRoleProperties
	{
		ImageBackground = 0x1,
	}

	/// <summary>Properties a style may set on a component.</summary>
	[Flags]
	public enum SupportedComponentProperties
	{
		BorderStyle = 0x1,
		Padding = 0x2,
		ImageBackground = 0x4,
		BackgroundColors = 0x8,
		BackgroundGradients = 0x10,
		BorderAlpha = 0x20,
		ForeColor = 0x40,
	}

	/// <summary>Describes a UI role: its name, the role it is based on, its states and supported properties.</summary>
	public class UIRoleDefinition
	{
		public UIRoleDefinition( string name, string baseRoleName, RoleState supportedStates, SupportedRoleProperties supportedProperties )
		{
		}
	}

	/// <summary>Describes a custom style property of a component: its name and value type.</summary>
	public class CustomPropertyDefinition
	{
		public CustomPropertyDefinition( string name, Type propertyType )
		{
		}
	}

	/// <summary>Describes a stylable component: its role name, type, related roles and supported properties.</summary>
	public class ComponentRoleDefinition
	{
		/// <summary>The <see cref="EditorType"/> value that means the component uses every embeddable editor.</summary>
		public const string AllEditors = "*";

		public ComponentRoleDefinition( string name, Type componentType )
		{
		}

		/// <summary>The embeddable editors the component uses.</summary>
		public string EditorType { get; set; }

		/// <summary>The names of the UI roles the component uses.</summary>
		public string[] RelatedRoles { get; set; }

		public bool UsesScrollbars { get; set; }
		public bool UsesToolTips { get; set; }

		/// <summary>The component's custom style properties.</summary>
		public CustomPropertyDefinition[] CustomProperties { get; set; }

		/// <summary>The names of the shared objects the component uses.</summary>
		public string[] SharedObjects { get; set; }

		public SupportedComponentProperties SupportedProperties { get; set; }
	}

	/// <summary>Lists the UI roles and components an assembly offers to the application styling system.</summary>
	public abstract class AssemblyStyleInfo
	{
		public abstract UIRoleDefinition[] GetRoles();
		public abstract ComponentRoleDefinition[] GetComponents();
	}
}
