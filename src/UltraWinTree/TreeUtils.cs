#region Using directives
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
#endregion // Using directives

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Internal static helper methods used throughout the tree.
	/// </summary>
	internal static class TreeUtils
	{
		#region Private Members

		// A 1x1 bitmap used to obtain a graphics object for measuring when
		// the tree has no window handle (or there is no tree).
		//
		private static Bitmap measuringBitmap = null;

		#endregion // Private Members

		#region Focus / Control helpers

		#region FocusControl

		/// <summary>
		/// Gives the focus to the specified control. Returns true if the control has the focus afterwards.
		/// </summary>
		internal static bool FocusControl( Control control )
		{
			if ( null == control || control.IsDisposed )
				return false;

			if ( control.Focused )
				return true;

			if ( control.CanFocus )
				control.Focus( );

			return control.Focused || control.ContainsFocus;
		}

		#endregion // FocusControl

		#region GetParent

		/// <summary>
		/// Returns the parent of the specified control.
		/// </summary>
		internal static Control GetParent( Control control )
		{
			return null != control ? control.Parent : null;
		}

		#endregion // GetParent

		#region IsControlKeyDown

		/// <summary>
		/// Returns true if the Control key is currently pressed.
		/// </summary>
		internal static bool IsControlKeyDown
		{
			get
			{
				return ( Control.ModifierKeys & Keys.Control ) == Keys.Control;
			}
		}

		#endregion // IsControlKeyDown

		#region SetCursorPosition

		/// <summary>
		/// Moves the mouse cursor to the specified screen position, which causes the
		/// element under the cursor to update the cursor.
		/// </summary>
		internal static void SetCursorPosition( Point screenPosition )
		{
			Cursor.Position = screenPosition;
		}

		#endregion // SetCursorPosition

		#endregion // Focus / Control helpers

		#region Graphics

		#region GetCachedGraphics

		/// <summary>
		/// Returns a graphics object for measuring. It must be released with <see cref="ReleaseCachedGraphics"/>.
		/// </summary>
		internal static Graphics GetCachedGraphics( UltraTree tree )
		{
			if ( null != tree && tree.IsHandleCreated && ! tree.IsDisposed )
				return tree.CreateGraphics( );

			if ( null == measuringBitmap )
				measuringBitmap = new Bitmap( 1, 1 );

			return Graphics.FromImage( measuringBitmap );
		}

		#endregion // GetCachedGraphics

		#region ReleaseCachedGraphics

		/// <summary>
		/// Releases a graphics object obtained through <see cref="GetCachedGraphics"/>.
		/// </summary>
		internal static void ReleaseCachedGraphics( UltraTree tree, Graphics graphics )
		{
			if ( null != graphics )
				graphics.Dispose( );
		}

		#endregion // ReleaseCachedGraphics

		#endregion // Graphics

		#region Appearance

		#region ShouldResolve

		/// <summary>
		/// Returns true if the specified property is still requested in the flags (i.e. it
		/// has not been resolved yet). If removeFlag is true, the property is taken out of
		/// the requested flags so that it will not be resolved again.
		/// </summary>
		internal static bool ShouldResolve( AppearancePropFlags flag, ref AppearanceData appearance, ref AppearancePropFlags flags, bool removeFlag )
		{
			if ( ( flags & flag ) == 0 )
				return false;

			if ( removeFlag )
				flags &= ~flag;

			return true;
		}

		#endregion // ShouldResolve

		#endregion // Appearance

		#region UI Automation

		#region GetToggleState

		/// <summary>
		/// Converts a <see cref="CheckState"/> to the UI automation toggle state.
		/// </summary>
		internal static System.Windows.Automation.ToggleState GetToggleState( CheckState checkState )
		{
			switch ( checkState )
			{
				case CheckState.Checked:
					return System.Windows.Automation.ToggleState.On;
				case CheckState.Indeterminate:
					return System.Windows.Automation.ToggleState.Indeterminate;
				default:
					return System.Windows.Automation.ToggleState.Off;
			}
		}

		#endregion // GetToggleState

		#endregion // UI Automation

		#region Data binding

		#region IsChaptered

		/// <summary>
		/// Returns true if the property descriptor describes a child list (a chapter) rather than a value.
		/// </summary>
		internal static bool IsChaptered( PropertyDescriptor pd )
		{
			if ( null == pd )
				return false;

			Type type = pd.PropertyType;

			if ( null == type || typeof( string ) == type || typeof( byte[] ) == type )
				return false;

			return typeof( IList ).IsAssignableFrom( type )
				|| typeof( IListSource ).IsAssignableFrom( type );
		}

		#endregion // IsChaptered

		#region HasNonChapteredColumns

		/// <summary>
		/// Returns true if any of the property descriptors is not chaptered.
		/// </summary>
		internal static bool HasNonChapteredColumns( PropertyDescriptorCollection props )
		{
			if ( null == props )
				return false;

			foreach ( PropertyDescriptor pd in props )
			{
				if ( ! TreeUtils.IsChaptered( pd ) )
					return true;
			}

			return false;
		}

		#endregion // HasNonChapteredColumns

		#region GetObjectForRowComparision

		/// <summary>
		/// Returns the object used to identify a list object. DataRowView instances are
		/// recreated by the view, so their underlying DataRow is used instead.
		/// </summary>
		internal static object GetObjectForRowComparision( object listObject )
		{
			DataRowView rowView = listObject as DataRowView;

			if ( null != rowView )
				return rowView.Row;

			return listObject;
		}

		#endregion // GetObjectForRowComparision

		#region GenerateColumn

		/// <summary>
		/// Creates a new column from the specified property descriptor.
		/// </summary>
		internal static UltraTreeNodeColumn GenerateColumn( PropertyDescriptor pd )
		{
			UltraTreeNodeColumn column = new UltraTreeNodeColumn( pd.Name );

			TreeUtils.GenerateColumn( pd, column );

			return column;
		}

		/// <summary>
		/// Initializes the specified column from the specified property descriptor.
		/// </summary>
		internal static void GenerateColumn( PropertyDescriptor pd, UltraTreeNodeColumn column )
		{
			if ( null == pd || null == column )
				return;

			if ( column.Key != pd.Name )
				column.Key = pd.Name;

			bool isChaptered = TreeUtils.IsChaptered( pd );

			column.IsChaptered = isChaptered;

			if ( ! isChaptered )
				column.DataType = pd.PropertyType;

			string displayName = pd.DisplayName;
			if ( null != displayName && displayName.Length > 0 && displayName != pd.Name )
				column.Text = displayName;
		}

		#endregion // GenerateColumn

		#region GenerateColumnSet

		/// <summary>
		/// Creates a new, auto-generated column set with a column for each property descriptor.
		/// </summary>
		internal static UltraTreeColumnSet GenerateColumnSet( PropertyDescriptorCollection props )
		{
			UltraTreeColumnSet columnSet = new UltraTreeColumnSet( true );

			if ( null != props )
			{
				foreach ( PropertyDescriptor pd in props )
				{
					if ( columnSet.Columns.Exists( pd.Name ) )
						continue;

					columnSet.Columns.Add( TreeUtils.GenerateColumn( pd ) );
				}
			}

			return columnSet;
		}

		#endregion // GenerateColumnSet

		#endregion // Data binding
	}
}
