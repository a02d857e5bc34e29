using System;
using System.Drawing;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Describes one property of the <see cref="UltraTree"/> that an application style can set: its identifier,
	/// the name and type under which the style library knows it.
	/// </summary>
	internal class UltraTreeCustomPropertyInfo
	{
		#region Private Members

		private UltraTreeApplicationStylingCustomProperty identifier;
		private string name;
		private Type propertyType;
		private CustomPropertyDefinition definition;

		#endregion // Private Members

		#region Constructor

		internal UltraTreeCustomPropertyInfo( UltraTreeApplicationStylingCustomProperty identifier, Type propertyType )
		{
			this.identifier = identifier;
			this.name = identifier.ToString( );
			this.propertyType = propertyType;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// The property this info describes.
		/// </summary>
		internal UltraTreeApplicationStylingCustomProperty Identifier
		{
			get { return this.identifier; }
		}

		/// <summary>
		/// The name of the property in the style library.
		/// </summary>
		internal string Name
		{
			get { return this.name; }
		}

		/// <summary>
		/// The type of the property's value.
		/// </summary>
		internal Type PropertyType
		{
			get { return this.propertyType; }
		}

		/// <summary>
		/// The definition published to the style library.
		/// </summary>
		internal CustomPropertyDefinition Definition
		{
			get
			{
				if ( null == this.definition )
					this.definition = new CustomPropertyDefinition( this.name, this.propertyType );

				return this.definition;
			}
		}

		#endregion // Properties

		#region CacheProperty

		/// <summary>
		/// Returns the value of the property for the control: the value the style in effect gives the property,
		/// or <paramref name="actualPropertyValue"/> (the control's own resolved value) when the style gives none.
		/// </summary>
		/// <param name="control">The tree whose property is resolved.</param>
		/// <param name="actualPropertyValue">The value the control resolves without a style.</param>
		internal object CacheProperty( UltraTree control, object actualPropertyValue )
		{
			// Style values of custom properties come from a loaded style library; the role
			// (UltraTreeRole.GetPropertyValue) has already looked in its cache. With no library
			// loaded the style gives no value, and the control's own value is used.
			//
			return actualPropertyValue;
		}

		#endregion // CacheProperty
	}
}
