// Stand-in for the maker's shared library (Infragistics.Shared): the licence check. It verifies no key, so it always refuses.
using System;
using System.ComponentModel;
using System.Globalization;

namespace Infragistics.Shared
{
	#region ProductType

	/// <summary>
	/// The kind of product a licence key belongs to.
	/// </summary>
	public enum ProductType
	{
		/// <summary>A regular product.</summary>
		Normal
	}

	#endregion // ProductType

	#region UltraProductInfoBase / UltraProductInfo

	/// <summary>
	/// Describes a product whose licence covers a component.
	/// </summary>
	public abstract class UltraProductInfoBase
	{
	}

	/// <summary>
	/// A product (name, registry location, product code, id, type, version) whose licence covers a component. The
	/// stand-in verifies no key, so it keeps none of these.
	/// </summary>
	public class UltraProductInfo : UltraProductInfoBase
	{
		/// <summary>
		/// Creates the description of a product.
		/// </summary>
		public UltraProductInfo( string productName, string registryPath, string productCode, Guid productId, bool isEnabled, ProductType productType, byte majorVersion, byte minorVersion )
		{
		}
	}

	#endregion // UltraProductInfoBase / UltraProductInfo

	#region UltraLicenseBaseAttribute

	/// <summary>
	/// Names the licensed component on its class and lists the products whose licence covers it.
	/// </summary>
	[AttributeUsage( AttributeTargets.Class )]
	public abstract class UltraLicenseBaseAttribute : Attribute
	{
		private readonly string componentName;

		/// <summary>
		/// Creates the attribute for the component <paramref name="componentName"/>.
		/// </summary>
		protected UltraLicenseBaseAttribute( string componentName )
		{
			this.componentName = componentName;
		}

		/// <summary>The name of the licensed component.</summary>
		public string ComponentName
		{
			get { return this.componentName; }
		}

		/// <summary>
		/// The products whose licence covers the component.
		/// </summary>
		public abstract UltraProductInfoBase[] GetLicensedWithProducts();
	}

	#endregion // UltraLicenseBaseAttribute

	#region UltraLicense / IUltraLicensedComponent

	/// <summary>
	/// A licence granted to a component. The provider of this library grants none.
	/// </summary>
	public abstract class UltraLicense : License
	{
	}

	/// <summary>
	/// A component that holds the licence it was granted.
	/// </summary>
	public interface IUltraLicensedComponent
	{
		/// <summary>The licence granted to the component.</summary>
		UltraLicense License { get; }
	}

	#endregion // UltraLicense / IUltraLicensedComponent

	#region UltraLicenseProvider

	/// <summary>
	/// The licence provider of the components. It can verify no licence key, so it refuses every request, at run
	/// time and at design time alike, by throwing a <see cref="LicenseException"/> naming the component.
	/// </summary>
	public class UltraLicenseProvider : LicenseProvider
	{
		/// <summary>
		/// Refuses the licence: always throws a <see cref="LicenseException"/> for <paramref name="type"/>.
		/// </summary>
		public override License GetLicense( LicenseContext context, Type type, object instance, bool allowExceptions )
		{
			string componentName = type == null ? null : type.Name;

			if ( type != null )
			{
				object[] attributes = type.GetCustomAttributes( typeof( UltraLicenseBaseAttribute ), true );

				if ( attributes.Length > 0 && ( (UltraLicenseBaseAttribute)attributes[ 0 ] ).ComponentName != null )
					componentName = ( (UltraLicenseBaseAttribute)attributes[ 0 ] ).ComponentName;
			}

			string message = string.Format( CultureInfo.CurrentCulture,
				"No valid licence was found for the component '{0}' ({1}): the licence key cannot be verified, so the component cannot be used.",
				componentName, type == null ? "unknown type" : type.FullName );

			throw new LicenseException( type, instance, message );
		}
	}

	#endregion // UltraLicenseProvider
}
