using System;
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
		#region GetEditStyle

		/// <summary>
		/// Returns <see cref="UITypeEditorEditStyle.DropDown"/> when the edited object is a column settings object.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			if ( null != context && context.Instance is UltraTreeColumnSettings )
				return UITypeEditorEditStyle.DropDown;

			return base.GetEditStyle( context );
		}

		#endregion // GetEditStyle

		#region EditValue

		/// <summary>
		/// Shows the column sets and returns the one picked (or <paramref name="value"/> when none is picked).
		/// </summary>
		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
		{
			UltraTreeColumnSettings columnSettings = null != context ? context.Instance as UltraTreeColumnSettings : null;
			IWindowsFormsEditorService editorService = null != provider
				? provider.GetService( typeof( IWindowsFormsEditorService ) ) as IWindowsFormsEditorService
				: null;

			if ( null == columnSettings || null == editorService )
				return value;

			ColumnSetsCollection columnSets = columnSettings.ColumnSets;

			using ( ListBox listBox = new ListBox( ) )
			{
				listBox.BorderStyle = BorderStyle.None;
				listBox.IntegralHeight = true;
				listBox.Items.Add( "(none)" );

				for ( int i = 0; i < columnSets.Count; i++ )
				{
					listBox.Items.Add( columnSets[i] );

					if ( columnSets[i] == value )
						listBox.SelectedIndex = i + 1;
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
