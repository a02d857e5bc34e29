using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Infragistics.Win.UltraWinTree.Design
{
	/// <summary>
	/// Type editor for the <see cref="UltraTreeColumnSettings.RootColumnSet"/> property: drops down the list of
	/// the column sets of the tree's <see cref="UltraTreeColumnSettings.ColumnSets"/>, from which one is picked.
	/// </summary>
	public class UltraTreeColumnSetTypeEditor : UITypeEditor
	{
		#region GetItems

		/// <summary>
		/// Returns the items to pick from for the edited object: the column sets of a column settings object,
		/// null for any other object.
		/// </summary>
		protected virtual ICollection GetItems( object instance )
		{
			UltraTreeColumnSettings columnSettings = instance as UltraTreeColumnSettings;

			return null != columnSettings ? columnSettings.ColumnSets : null;
		}

		#endregion // GetItems

		#region GetEditStyle

		/// <summary>
		/// Returns <see cref="UITypeEditorEditStyle.DropDown"/> when the edited object has items to pick from.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			if ( null != context && null != this.GetItems( context.Instance ) )
				return UITypeEditorEditStyle.DropDown;

			return base.GetEditStyle( context );
		}

		#endregion // GetEditStyle

		#region EditValue

		/// <summary>
		/// Shows the items and returns the one picked (or <paramref name="value"/> when none is picked).
		/// </summary>
		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
		{
			ICollection items = null != context ? this.GetItems( context.Instance ) : null;
			IWindowsFormsEditorService editorService = null != provider
				? provider.GetService( typeof( IWindowsFormsEditorService ) ) as IWindowsFormsEditorService
				: null;

			if ( null == items || null == editorService )
				return value;

			using ( ListBox listBox = new ListBox( ) )
			{
				listBox.BorderStyle = BorderStyle.None;
				listBox.IntegralHeight = true;
				listBox.Items.Add( "(none)" );

				foreach ( object item in items )
				{
					listBox.Items.Add( item );

					if ( item == value )
						listBox.SelectedIndex = listBox.Items.Count - 1;
				}

				if ( listBox.SelectedIndex < 0 )
					listBox.SelectedIndex = 0;

				listBox.Click += delegate { editorService.CloseDropDown( ); };

				editorService.DropDownControl( listBox );

				if ( listBox.SelectedIndex < 0 )
					return value;

				return listBox.SelectedIndex == 0 ? null : listBox.SelectedItem;
			}
		}

		#endregion // EditValue
	}
}
