// Stand-in for the maker's shared library (Infragistics.Win): static helpers (timers, zoom, stable sort, forms and containers) and the application settings base.
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	#region Utilities

	/// <summary>Static helpers used by the controls.</summary>
	public static class Utilities
	{
		/// <summary>Creates a stopped Windows Forms timer.</summary>
		public static Timer CreateTimer( )
		{
			return new Timer( );
		}

		/// <summary>
		/// Scales a value by a zoom factor (1 = no zoom). With <paramref name="toZoomed"/> the value is turned into
		/// zoomed (screen) units, else zoomed units are turned back into unzoomed ones.
		/// </summary>
		public static int GetZoomedValue( int value, float zoomFactor, bool toZoomed )
		{
			if ( zoomFactor <= 0 || zoomFactor == 1f )
				return value;
			return (int)Math.Round( toZoomed ? value * zoomFactor : value / zoomFactor );
		}

		/// <summary>Scales every coordinate of a rectangle by a zoom factor, as <see cref="GetZoomedValue"/>.</summary>
		public static Rectangle GetRectangleForZoomFactor( Rectangle rect, float zoomFactor, bool toZoomed )
		{
			if ( zoomFactor <= 0 || zoomFactor == 1f )
				return rect;
			int left = GetZoomedValue( rect.Left, zoomFactor, toZoomed );
			int top = GetZoomedValue( rect.Top, zoomFactor, toZoomed );
			int right = GetZoomedValue( rect.Right, zoomFactor, toZoomed );
			int bottom = GetZoomedValue( rect.Bottom, zoomFactor, toZoomed );
			return Rectangle.FromLTRB( left, top, right, bottom );
		}

		/// <summary>Whether code may assert permissions (always under full trust).</summary>
		public static bool CanAssert { get { return true; } }

		/// <summary>Whether the system runs in high contrast mode.</summary>
		public static bool IsHighContrast { get { return SystemInformation.HighContrast; } }

		/// <summary>The primary screen.</summary>
		public static Screen GetPrimaryScreen( )
		{
			return Screen.PrimaryScreen;
		}

		/// <summary>Sorts a list in place with a stable merge sort (equal items keep their order).</summary>
		public static void SortMerge( IList list, IComparer comparer )
		{
			if ( list == null || list.Count < 2 )
				return;
			if ( comparer == null )
				comparer = Comparer.Default;

			object[] items = new object[list.Count];
			list.CopyTo( items, 0 );
			object[] temp = new object[items.Length];
			MergeSort( items, temp, 0, items.Length, comparer );
			for ( int i = 0; i < items.Length; i++ )
				list[i] = items[i];
		}

		private static void MergeSort( object[] a, object[] temp, int lo, int hi, IComparer comparer )
		{
			if ( hi - lo < 2 )
				return;
			int mid = ( lo + hi ) / 2;
			MergeSort( a, temp, lo, mid, comparer );
			MergeSort( a, temp, mid, hi, comparer );
			if ( comparer.Compare( a[mid - 1], a[mid] ) <= 0 )
				return;
			int i = lo, j = mid, k = lo;
			while ( i < mid && j < hi )
				temp[k++] = comparer.Compare( a[j], a[i] ) < 0 ? a[j++] : a[i++];
			while ( i < mid ) temp[k++] = a[i++];
			while ( j < hi ) temp[k++] = a[j++];
			Array.Copy( temp, lo, a, lo, hi - lo );
		}

		/// <summary>
		/// True if the data member cannot be used with the new data source (so that it must be cleared): the
		/// member is not empty and the data source has no list of that name.
		/// </summary>
		public static bool IsDataMemberChangeRequired( Control control, object dataSource, string dataMember )
		{
			if ( dataSource == null || dataMember == null || dataMember.Length == 0 )
				return false;
			try
			{
				return ListBindingHelper.GetList( dataSource, dataMember ) == null;
			}
			catch ( ArgumentException )
			{
				return true;
			}
		}

		/// <summary>True if the control is on the active form (or on a form owned by or owning it).</summary>
		public static bool IsControlOnActiveForm( Control control, bool includeOwnedForms )
		{
			return IsActiveFormRelated( control, includeOwnedForms );
		}

		/// <summary>
		/// True if the form of the control is the active form, or (with <paramref name="includeOwnedForms"/>) owns or
		/// is owned by it, or is its MDI parent or child.
		/// </summary>
		public static bool IsActiveFormRelated( Control control, bool includeOwnedForms )
		{
			if ( control == null )
				return false;
			Form form = control.FindForm( );
			Form active = Form.ActiveForm;
			if ( form == null || active == null )
				return false;
			if ( form == active )
				return true;
			if ( form.MdiParent == active || active.ActiveMdiChild == form )
				return true;
			if ( includeOwnedForms )
			{
				for ( Form f = active.Owner; f != null; f = f.Owner )
					if ( f == form ) return true;
				for ( Form f = form.Owner; f != null; f = f.Owner )
					if ( f == active ) return true;
			}
			return false;
		}

		/// <summary>Finds a control by name among the container and its descendants; null if none.</summary>
		public static Control FindContainedControlByName( Control container, string name )
		{
			if ( container == null || name == null || name.Length == 0 )
				return null;
			Control[] found = container.Controls.Find( name, true );
			return found.Length > 0 ? found[0] : null;
		}

		/// <summary>
		/// Finds a component by name: a control contained in the container, or a component of the container's
		/// site container (the form's components); null if none.
		/// </summary>
		public static Component FindContainedComponentByName( Control container, string name )
		{
			Control ctrl = FindContainedControlByName( container, name );
			if ( ctrl != null )
				return ctrl;
			if ( container == null || name == null )
				return null;

			for ( Control c = container; c != null; c = c.Parent )
			{
				ISite site = c.Site;
				if ( site != null && site.Container != null )
				{
					IComponent comp = site.Container.Components[name];
					if ( comp is Component )
						return (Component)comp;
				}
			}
			return null;
		}
	}

	#endregion // Utilities

	#region UltraApplicationSettingsBase

	/// <summary>Application settings of a component, kept apart from those of other instances by a settings key.</summary>
	public abstract class UltraApplicationSettingsBase : ApplicationSettingsBase
	{
		/// <summary>Creates the settings for a component and a settings key.</summary>
		protected UltraApplicationSettingsBase( IComponent owner, string settingsKey )
			: base( settingsKey ?? string.Empty )
		{
		}
	}

	#endregion // UltraApplicationSettingsBase
}
