using System;

using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.UltraWinTree
{
	internal class UltraTreeRoleInfo : System.IComparable
	{
		private UltraTreeApplicationStylingRole identifier = UltraTreeApplicationStylingRole.TreeNode;
		private string roleName = string.Empty;
		private string baseRoleName = string.Empty;
		private RoleState[] roleStates;
		private SupportedRoleProperties supportedRoleProperties;
		private UIRoleDefinition uiRoleDefinition;

		public UltraTreeRoleInfo(UltraTreeApplicationStylingRole identifier,
				string roleName,
				string baseRoleName,
				RoleState[] roleStates,
				SupportedRoleProperties supportedRoleProperties)
		{
			this.identifier = identifier;
			this.roleName = roleName;
			this.baseRoleName = baseRoleName;
			this.roleStates = roleStates;
			this.supportedRoleProperties = supportedRoleProperties;
		}

		public UltraTreeApplicationStylingRole Identifier
		{
			get { return identifier; }
		}

		public string Name
		{
			get { return roleName; }
		}

		public string BaseName
		{
			get { return baseRoleName; }
		}

		public RoleState[] States
		{
			get { return this.roleStates; }
		}

		public UIRoleDefinition UIRoleDefinition
		{
			get
			{
				if (this.uiRoleDefinition == null)
					this.uiRoleDefinition = new UIRoleDefinition(this.Name, this.BaseName, UltraTreeRoleInfo.ToRoleState(this.States), this.SupportedRoleProperties);

				return this.uiRoleDefinition;
			}
		}

		public SupportedRoleProperties SupportedRoleProperties { get { return this.supportedRoleProperties; } }

		static public String ToName(UltraTreeApplicationStylingRole value)
		{
			return value.ToString();
		}

		static public Int32 ToInteger(UltraTreeApplicationStylingRole value)
		{
			return (Int32)value;
		}

		static public RoleState ToRoleState(RoleState[] roleStates)
		{
			if (roleStates == null)
				throw new System.ArgumentNullException();

			RoleState state = 0;

			for (int i = 0; i < roleStates.Length; i++)
				state |= roleStates[i];

			return state;
		}

		#region IComparable Interface
		int System.IComparable.CompareTo(Object value)
		{
			UltraTreeRoleInfo compareTo = value as UltraTreeRoleInfo;
			if (compareTo == null)
				throw new System.ArgumentException("UltraTreeRoleInfo's IComparable.CompareTo method called with an invalid object");

			if (value == this)
				return 0;

			int compareIdentifier = UltraTreeRoleInfo.ToInteger(compareTo.Identifier);
			int identifier = UltraTreeRoleInfo.ToInteger(this.Identifier);

			if (identifier >= compareIdentifier)
				return 1;

			return -1;
		}
		#endregion // IComparable Interface
	}
}
