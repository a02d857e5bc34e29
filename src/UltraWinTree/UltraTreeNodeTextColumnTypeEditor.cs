using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Type editor for the <see cref="UltraTreeColumnSet.NodeTextColumn"/> property: drops down the list of the
	/// column set's columns, from which the column that supplies the text of the nodes is picked.
	/// </summary>
	public class UltraTreeNodeTextColumnTypeEditor : UITypeEditor
	{
		#region GetEditStyle

		/// <summary>
		/// Returns <see cref="UITypeEditorEditStyle.DropDown"/> when the edited object is a column set.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			if ( null != context && context.Instance is UltraTreeColumnSet )
				return UITypeEditorEditStyle.DropDown;

			return base.GetEditStyle( context );
		}

		#endregion // GetEditStyle

		#region EditValue

		/// <summary>
		/// Shows the columns of the edited column set and returns the one picked (or <paramref name="value"/>
		/// when none is picked).
		/// </summary>
		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
		{
			UltraTreeColumnSet columnSet = null != context ? context.Instance as UltraTreeColumnSet : null;
			IWindowsFormsEditorService editorService = null != provider
				? provider.GetService( typeof( IWindowsFormsEditorService ) ) as IWindowsFormsEditorService
				: null;

			if ( null == columnSet || null == editorService )
				return value;

			TreeColumnsCollection columns = columnSet.Columns;

			using ( ListBox listBox = new ListBox( ) )
			{
				listBox.BorderStyle = BorderStyle.None;
				listBox.IntegralHeight = true;
				listBox.Items.Add( "(none)" );

				for ( int i = 0; i < columns.Count; i++ )
				{
					listBox.Items.Add( columns[i] );

					if ( columns[i] == value )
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
