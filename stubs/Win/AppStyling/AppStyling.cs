// Stand-in for the maker's shared library (Infragistics.Win.AppStyling): application styling roles. No style library is loaded, so every role answers with the control's own settings.
using System;
using Infragistics.Win.AppStyling.Runtime;

namespace Infragistics.Win.AppStyling
{
	/// <summary>States of a UI role for which a style may define an appearance.</summary>
	[Flags]
	public enum RoleState
	{
		Normal = 0,
		Default = 0,
		Active = 0x1,
		HotTracking = 0x2,
		Selected = 0x4,
		Expanded = 0x8,
		ActiveHotTracking = 0x10,
		FilterRowIndicatorCondition = 0x20,
		EditMode = 0x40,
		ActiveNode = 0x80,
		HotTracked = 0x100,
		ExpandedHotTracked = 0x200,
		ExpandedItem = 0x400,
		InPlaceEdit = 0x800,
	}

	/// <summary>The order in which style settings and the control's own settings are applied.</summary>
	public enum ResolutionOrder
	{
		/// <summary>The control's settings, then the style's.</summary>
		Default,
		/// <summary>Only the control's settings.</summary>
		ControlInfo,
		/// <summary>The style's settings, then the control's.</summary>
		StyleThenControl,
		/// <summary>The style's appearance before the control's settings.</summary>
		AppearanceBeforeControlInfo,
	}

	/// <summary>Tells a caller which sources to use, in which order, when it resolves a setting.</summary>
	public class ResolutionOrderInfo
	{
		private readonly ResolutionOrder order;

		public ResolutionOrderInfo( ResolutionOrder order )
		{
			this.order = order;
		}

		/// <summary>True if the style's settings are applied before the control's.</summary>
		public bool UseStyleBefore
		{
			get { return this.order == ResolutionOrder.StyleThenControl || this.order == ResolutionOrder.AppearanceBeforeControlInfo; }
		}

		/// <summary>True if the control's own settings are applied.</summary>
		public bool UseControlInfo
		{
			get { return true; }
		}

		/// <summary>True if the style's settings are applied after the control's.</summary>
		public bool UseStyleAfter
		{
			get { return this.order == ResolutionOrder.Default; }
		}
	}

	/// <summary>
	/// A named UI role (e.g. a tree node). With no style library loaded the role has no appearances:
	/// <see cref="HasAppearance"/> answers false and <see cref="ResolveAppearance"/> leaves the data as it is.
	/// </summary>
	public class UIRole
	{
		public UIRole( string name )
		{
		}

		/// <summary>The border style the style gives the role; Default, as no style is loaded.</summary>
		public UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Default; }
		}

		/// <summary>True if the style defines an appearance for the role in the given state.</summary>
		public bool HasAppearance( RoleState state )
		{
			return false;
		}

		/// <summary>Merges the style's appearance for the state into the data; no style is loaded, so nothing changes.</summary>
		public void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps, RoleState state )
		{
		}
	}

	/// <summary>Connects a component to the application styling system.</summary>
	public class ComponentRole
	{
		public ComponentRole( string name )
		{
		}

		/// <summary>
		/// The order in which to apply style and control settings. With no style library loaded only the
		/// control's settings apply.
		/// </summary>
		public ResolutionOrderInfo GetResolutionOrderInfo()
		{
			return new ResolutionOrderInfo( StyleManager.IsStyleLibraryLoaded ? ResolutionOrder.Default : ResolutionOrder.ControlInfo );
		}

		/// <summary>Drops cached style property values; none are cached without a style library.</summary>
		public virtual void ClearCachedPropertyValues()
		{
		}
	}

	/// <summary>The component role of an <see cref="UltraControlBase"/>; it holds the UI roles the control uses.</summary>
	public abstract class UltraControlRole : ComponentRole
	{
		private readonly UltraControlBase control;
		private UIRole[] roles;
		private int propertiesCacheCount;

		protected UltraControlRole( UltraControlBase control, string name )
			: base( name )
		{
			this.control = control;
		}

		/// <summary>The number of cached custom style properties.</summary>
		public int PropertiesCacheCount
		{
			get { return this.propertiesCacheCount; }
			set { this.propertiesCacheCount = value; }
		}

		/// <summary>The header style the style gives the control; none without a style library.</summary>
		public HeaderStyle HeaderStyle
		{
			get { return HeaderStyle.Default; }
		}

		/// <summary>The names of the UI roles the control uses, in role-index order.</summary>
		protected abstract string[] GetRoleNames();

		/// <summary>Called after the style in effect changed.</summary>
		protected virtual void OnStyleChanged()
		{
		}

		/// <summary>Returns the UI role at the index of <see cref="GetRoleNames"/>.</summary>
		public UIRole GetRole( int index )
		{
			if ( this.roles == null )
			{
				string[] names = this.GetRoleNames() ?? new string[0];
				UIRole[] list = new UIRole[names.Length];

				for ( int i = 0; i < names.Length; i++ )
					list[i] = new UIRole( names[i] );

				this.roles = list;
			}

			return index >= 0 && index < this.roles.Length ? this.roles[index] : null;
		}

		/// <summary>
		/// Gets the style's cached value of a custom property. Without a style library there is none: the
		/// method answers false and the caller uses the control's own value.
		/// </summary>
		protected bool GetCachedProperty( int index, ref object value )
		{
			return false;
		}
	}
}

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>The application's style library. None can be loaded here.</summary>
	public static class StyleManager
	{
		/// <summary>True if a style library is loaded; always false.</summary>
		public static bool IsStyleLibraryLoaded
		{
			get { return false; }
		}
	}
}

namespace Infragistics.Win
{
	/// <summary>Applies a UI role's style appearance to resolved appearance data.</summary>
	public static class ApplicationStylingUtilities
	{
		/// <summary>Merges the role's appearance for the state; a null role, or no style library, leaves the data unchanged.</summary>
		public static void ResolveAppearance( Infragistics.Win.AppStyling.UIRole role, Infragistics.Win.AppStyling.RoleState state, ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			if ( role != null )
				role.ResolveAppearance( ref appData, ref requestedProps, state );
		}
	}
}
