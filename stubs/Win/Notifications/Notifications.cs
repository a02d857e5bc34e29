// Stand-in for the maker's shared library (Infragistics.Win.Notifications): notification badges shown over an object, their settings and resolved settings.
using System;
using System.Drawing;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Notifications
{
	/// <summary>Whether a notification badge is shown.</summary>
	public enum NotificationBadgeVisibility
	{
		Default = 0,
		Visible,
		Hidden,
	}

	/// <summary>The settings of a notification badge; every property may be left at Default.</summary>
	public class NotificationBadgeSettings
	{
		private AppearanceBase appearance;

		public UIElementBorderStyle BorderStyle { get; set; }
		public DefaultableBoolean DisplayShadow { get; set; }
		public DisplayArea PreferredDisplayArea { get; set; }
		public DisplayPosition PreferredDisplayPosition { get; set; }
		public NotificationBadgeVisibility Visibility { get; set; }

		/// <summary>The badge's appearance, or null.</summary>
		public AppearanceBase Appearance
		{
			get { return this.appearance; }
			set { this.appearance = value; }
		}

		/// <summary>True if an appearance was given.</summary>
		public bool HasAppearance
		{
			get { return this.appearance != null; }
		}
	}

	/// <summary>Implemented by objects that hold notification badge settings (e.g. an override).</summary>
	public interface INotificationBadgeSettingsOwner
	{
		bool HasNotificationBadgeSettings { get; }
		NotificationBadgeSettings NotificationBadgeSettings { get; }
	}

	/// <summary>Implemented by objects that show a notification badge.</summary>
	public interface INotificationBadgeProvider
	{
		/// <summary>The badge's text; no badge is shown while it is empty.</summary>
		string NotificationBadgeText { get; }

		/// <summary>The badge's bounds, relative to the provider's control.</summary>
		Rectangle GetNotificationBadgeBounds();

		NotificationBadgeSettingsResolved NotificationBadgeSettingsResolved { get; }
		INotificationBadgeSettingsOwner NotificationBadgeOwner { get; }
		ComponentRole ComponentRole { get; }
	}

	/// <summary>
	/// The settings a badge is shown with: each virtual property answers the default unless a derived class
	/// finds a setting; the appearance is merged from the owner's settings, then the defaults.
	/// </summary>
	public class NotificationBadgeSettingsResolved
	{
		private readonly INotificationBadgeProvider provider;
		private string defaultUIRoleName;
		private UIRole uiRole;

		public NotificationBadgeSettingsResolved( INotificationBadgeProvider provider )
		{
			this.provider = provider;
		}

		/// <summary>The name of the UI role the badge is styled by.</summary>
		public string DefaultUIRoleName
		{
			get { return this.defaultUIRoleName; }
			set
			{
				this.defaultUIRoleName = value;
				this.uiRole = null;
			}
		}

		/// <summary>The UI role the badge is styled by (named by <see cref="DefaultUIRoleName"/>).</summary>
		public UIRole UIRole
		{
			get
			{
				if ( this.uiRole == null )
					this.uiRole = new UIRole( this.defaultUIRoleName ?? "NotificationBadge" );

				return this.uiRole;
			}
		}

		public virtual UIElementBorderStyle BorderStyle { get { return this.DefaultBorderStyle; } }
		public virtual DefaultableBoolean DisplayShadow { get { return this.DefaultDisplayShadow; } }
		public virtual DisplayArea PreferredDisplayArea { get { return this.DefaultPreferredDisplayArea; } }
		public virtual DisplayPosition PreferredDisplayPosition { get { return this.DefaultPreferredDisplayPosition; } }
		public virtual NotificationBadgeVisibility Visibility { get { return this.DefaultVisibility; } }

		protected UIElementBorderStyle DefaultBorderStyle { get { return UIElementBorderStyle.Solid; } }
		protected DefaultableBoolean DefaultDisplayShadow { get { return DefaultableBoolean.False; } }
		protected DisplayArea DefaultPreferredDisplayArea { get { return DisplayArea.AutoPosition; } }
		protected DisplayPosition DefaultPreferredDisplayPosition { get { return DisplayPosition.TopRight; } }
		protected NotificationBadgeVisibility DefaultVisibility { get { return NotificationBadgeVisibility.Visible; } }

		/// <summary>Resolves the badge's appearance: the provider's owner's settings, then the defaults.</summary>
		public virtual void ResolveAppearance( ref AppearanceData target, ref AppearancePropFlags flags )
		{
			if ( this.provider != null && this.provider.NotificationBadgeOwner != null )
				this.ResolveAppearanceForOwner( this.provider.NotificationBadgeOwner, ref target, ref flags );

			if ( flags != AppearancePropFlags.None )
				this.MergeDefaultAppearance( ref target, ref flags );
		}

		/// <summary>Merges the appearance of the owner's badge settings, if it has any.</summary>
		protected void ResolveAppearanceForOwner( INotificationBadgeSettingsOwner owner, ref AppearanceData target, ref AppearancePropFlags flags )
		{
			if ( owner == null || !owner.HasNotificationBadgeSettings )
				return;

			NotificationBadgeSettings settings = owner.NotificationBadgeSettings;

			if ( settings != null && settings.HasAppearance )
				settings.Appearance.MergeData( ref target, ref flags );
		}

		/// <summary>Merges the badge's default look: white text and border on red.</summary>
		protected void MergeDefaultAppearance( ref AppearanceData target, ref AppearancePropFlags flags )
		{
			AppearanceData defaults = new AppearanceData();
			defaults.BackColor = Color.Red;
			defaults.ForeColor = Color.White;
			defaults.BorderColor = Color.White;

			AppearancePropFlags available = flags & ( AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor | AppearancePropFlags.BorderColor );
			AppearancePropFlags rest = flags & ~available;

			AppearanceData.Merge( ref target, ref defaults, ref available );
			flags = rest | available;
		}
	}
}
