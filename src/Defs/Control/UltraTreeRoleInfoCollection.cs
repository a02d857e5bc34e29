using System;
using System.Collections;
using Infragistics.Win.AppStyling;
using DevAA = Infragistics.Win.AppStyling;
using DevAAD = Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.UltraWinTree
{
	internal class UltraTreeRoleInfoCollection : CollectionBase, IComparer
	{
		public UltraTreeRoleInfoCollection()
		{
			this.Populate();
		}

		public UltraTreeRoleInfo this[UltraTreeApplicationStylingRole role]
		{
			get
			{
				int index = UltraTreeRoleInfo.ToInteger(role);

				return this.InnerList[index] as UltraTreeRoleInfo;
			}
		}

		public UltraTreeRoleInfo this[int index]
		{
			get { return this.InnerList[index] as UltraTreeRoleInfo; }
		}

		private void Sort()
		{
			base.InnerList.Sort(this as System.Collections.IComparer);
		}

		private void Populate()
		{
			System.Array roles = System.Enum.GetValues(typeof(UltraTreeApplicationStylingRole));
			int roleCount = roles.Length;

			base.InnerList.Clear();

			for (int i = 0; i < roleCount; i++)
			{
				UltraTreeApplicationStylingRole identifier = (UltraTreeApplicationStylingRole)roles.GetValue(i);
				string roleName = UltraTreeRoleInfo.ToName(identifier);

				// Define all the roles.
				string baseRoleName = "Base";
				RoleState[] roleStates = null;
				DevAAD.SupportedRoleProperties supportedRoleProperties = 0;

				switch (identifier)
				{
					case UltraTreeApplicationStylingRole.TreeCell:
						baseRoleName = "Cell";
						roleStates = new RoleState[] { RoleState.Default, RoleState.ActiveHotTracking, RoleState.Active };
						supportedRoleProperties = DevAAD.SupportedRoleProperties.ImageBackground;
						break;
					case UltraTreeApplicationStylingRole.TreeColumnHeader:
						baseRoleName = "Header";
						roleStates = new RoleState[] { RoleState.Default };
						supportedRoleProperties = DevAAD.SupportedRoleProperties.ImageBackground;
						break;
					case UltraTreeApplicationStylingRole.TreeNode:
						baseRoleName = "Base";
						roleStates = new RoleState[] { RoleState.Default, RoleState.ActiveHotTracking, RoleState.HotTracking, RoleState.Active, RoleState.Selected, RoleState.Expanded };
						supportedRoleProperties = DevAAD.SupportedRoleProperties.ImageBackground;
						break;
					case UltraTreeApplicationStylingRole.TreeControlArea:
						baseRoleName = "ControlArea";
						roleStates = new RoleState[] { RoleState.Default };
						supportedRoleProperties = DevAAD.SupportedRoleProperties.ImageBackground;
						break;
					case UltraTreeApplicationStylingRole.TreeNodeExpansionIndicator:
						baseRoleName = "ExpansionIndicator";
						roleStates = new RoleState[] { RoleState.Default, RoleState.Expanded, RoleState.HotTracking, RoleState.FilterRowIndicatorCondition };
						supportedRoleProperties = DevAAD.SupportedRoleProperties.ImageBackground;
						break;
					case UltraTreeApplicationStylingRole.TreeSortIndicator:
						baseRoleName = "Base";
						roleStates = new RoleState[] { RoleState.Default };
						break;
					case UltraTreeApplicationStylingRole.TreeSortIndicatorAscending:
						baseRoleName = "TreeSortIndicator";
						roleStates = new RoleState[] { RoleState.Default };
						break;
					case UltraTreeApplicationStylingRole.TreeSortIndicatorDescending:
						baseRoleName = "TreeSortIndicator";
						roleStates = new RoleState[] { RoleState.Default };
						break;

					case UltraTreeApplicationStylingRole.TreeNodeNotificationBadge:
						baseRoleName = "NotificationBadge";
						roleStates = new RoleState[] { RoleState.Default };
						supportedRoleProperties = DevAAD.SupportedRoleProperties.ImageBackground;
						break;
				}

				UltraTreeRoleInfo info = new UltraTreeRoleInfo(identifier,
																roleName,
																baseRoleName,
																roleStates,
																supportedRoleProperties);

				base.InnerList.Add(info);
			}

			this.Sort();
		}

		public string[] RoleNames
		{
			get
			{
				int count = this.Count;
				string[] names = new string[count];

				for (int i = 0; i < count; i++)
					names[i] = this[i].Name;

				return names;
			}
		}

		public DevAAD.UIRoleDefinition[] UIRoleDefinitions
		{
			get
			{
				int count = this.Count;
				DevAAD.UIRoleDefinition[] definitions = new DevAAD.UIRoleDefinition[count];

				for (int i = 0; i < count; i++)
					definitions[i] = this[i].UIRoleDefinition;

				return definitions;
			}
		}

		#region IComparer
		int System.Collections.IComparer.Compare(object x, object y)
		{
			IComparable info1 = x as UltraTreeRoleInfo;
			IComparable info2 = y as UltraTreeRoleInfo;

			if (info1 == null || info2 == null)
				return 0;

			return info1.CompareTo(info2);
		}
		#endregion
	}
}
