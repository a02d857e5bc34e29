using System;
using System.Collections;
using System.Drawing;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The properties of the <see cref="UltraTree"/> that an application style can set, one
	/// <see cref="UltraTreeCustomPropertyInfo"/> per <see cref="UltraTreeApplicationStylingCustomProperty"/> value,
	/// indexed by that value.
	/// </summary>
	internal class UltraTreeCustomPropertyInfoCollection : CollectionBase
	{
		#region Constructor

		internal UltraTreeCustomPropertyInfoCollection( )
		{
			this.Populate( );
		}

		#endregion // Constructor

		#region Indexers

		/// <summary>
		/// Returns the info of the specified property.
		/// </summary>
		internal UltraTreeCustomPropertyInfo this[ UltraTreeApplicationStylingCustomProperty property ]
		{
			get { return (UltraTreeCustomPropertyInfo)this.InnerList[ (int)property ]; }
		}

		/// <summary>
		/// Returns the info at the specified index.
		/// </summary>
		internal UltraTreeCustomPropertyInfo this[ int index ]
		{
			get { return (UltraTreeCustomPropertyInfo)this.InnerList[ index ]; }
		}

		#endregion // Indexers

		#region AppStyleProperties

		/// <summary>
		/// The definitions of the properties, as published to the style library.
		/// </summary>
		internal CustomPropertyDefinition[] AppStyleProperties
		{
			get
			{
				CustomPropertyDefinition[] definitions = new CustomPropertyDefinition[ this.Count ];

				for ( int i = 0; i < definitions.Length; i++ )
					definitions[ i ] = this[ i ].Definition;

				return definitions;
			}
		}

		#endregion // AppStyleProperties

		#region Populate

		private void Populate( )
		{
			this.InnerList.Clear( );

			Array values = Enum.GetValues( typeof( UltraTreeApplicationStylingCustomProperty ) );
			Array.Sort( values );

			foreach ( UltraTreeApplicationStylingCustomProperty property in values )
				this.InnerList.Add( new UltraTreeCustomPropertyInfo( property, GetPropertyType( property ) ) );
		}

		private static Type GetPropertyType( UltraTreeApplicationStylingCustomProperty property )
		{
			switch ( property )
			{
				case UltraTreeApplicationStylingCustomProperty.DisplayStyle:
					return typeof( UltraTreeDisplayStyle );

				case UltraTreeApplicationStylingCustomProperty.DrawsFocusRect:
					return typeof( DefaultableBoolean );

				case UltraTreeApplicationStylingCustomProperty.ExpansionIndicatorColor:
				case UltraTreeApplicationStylingCustomProperty.ImageTransparentColor:
				case UltraTreeApplicationStylingCustomProperty.NodeConnectorColor:
					return typeof( Color );

				case UltraTreeApplicationStylingCustomProperty.ExpansionIndicatorImageCollapsed:
				case UltraTreeApplicationStylingCustomProperty.ExpansionIndicatorImageCollapsedHotTracked:
				case UltraTreeApplicationStylingCustomProperty.ExpansionIndicatorImageExpanded:
				case UltraTreeApplicationStylingCustomProperty.ExpansionIndicatorImageExpandedHotTracked:
					return typeof( Image );

				case UltraTreeApplicationStylingCustomProperty.ExpansionIndicatorPadding:
					return typeof( int );

				case UltraTreeApplicationStylingCustomProperty.ExpansionIndicatorSize:
					return typeof( Size );

				case UltraTreeApplicationStylingCustomProperty.HideExpansionIndicators:
					return typeof( HideExpansionIndicators );

				case UltraTreeApplicationStylingCustomProperty.NodeConnectorStyle:
					return typeof( NodeConnectorStyle );
			}

			return typeof( object );
		}

		#endregion // Populate
	}
}
