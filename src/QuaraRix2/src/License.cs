/*
 * Declares a class-level licensing attribute whose static constructor builds a fixed table of
 * product entries once, and whose GetLicensedWithProducts hands that table to callers. The table
 * comes from a hard-coded version string. Its major and minor parts are passed to every entry, and
 * they also produce two two-digit codes that end each entry's key string. The instance constructor
 * only forwards the component name to the base attribute, so every instance shares the same table.
 */
#region Using directives

using System;

#endregion // Using directives 

namespace Infragistics.Shared
{
	#region UltraLicenseAttribute Class    

	/// <summary>
	/// The attribute applied to the class that's linked to the key generated in the build process.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	internal sealed class UltraLicenseAttribute : UltraLicenseBaseAttribute
	{
		#region UltraProductInfo info

		/// <summary>
		/// Filled once by the static constructor and shared by every instance. It holds 30 entries:
		/// five product names, times three CLR paths, times two key forms.
		/// </summary>
		private static readonly UltraProductInfoBase[] products;
		#endregion // UltraProductInfo info

		#region Constructor

		/// <summary>
		/// Runs once, before the type is first used. It parses the version, derives the two codes,
		/// then fills products; the codes must exist before the array initializer runs, because
		/// every entry reads them.
		/// </summary>
		static UltraLicenseAttribute()
		{
			// System.Version parses the dotted text. Only Major and Minor are read afterwards, so
			// the build and revision parts have no effect here.
			Version v = new Version( "22.2.20222.16" );

			// Narrowed to byte for the UltraProductInfo arguments. For this version Major is 22
			// and Minor is 2, both well within byte range.
			byte major = ( byte )( v.Major );
			byte minor = ( byte )( v.Minor );

			// Worked example: 22 * 2 + 2 - 23 + 14 = 37. The byte operands are promoted to int
			// before the arithmetic, so the intermediate sum does not wrap at 255.
			int userVersion = (int)( major * 2 + minor - 23 + 14 );
			// The "00" format pads to at least two digits, giving "37" here. A value below 10
			// would come out as, for example, "07", and a negative value would keep its minus
			// sign.
			string productId = userVersion.ToString("00");

			// Three less than userVersion: 37 - 3 = 34, so fallbackStr is "34".
			int nativeId = userVersion - 3;
			string fallbackStr = nativeId.ToString("00");

			// Entries come in groups of three, one per CLR2x, CLR3x and CLR4x path, and each path
			// has its own Guid. For every product name, the first group joins a two-digit prefix
			// with fallbackStr, for example "52" + "34" = "5234". The second group joins another
			// prefix with productId, for example "91" + "37" = "9137", reusing the same paths and
			// Guids. All entries pass true, ProductType.Normal and the same major and minor.
			products = new UltraProductInfoBase[] {
					new UltraProductInfo("Infragistics Ultimate", 
						@"Infragistics\NetAdvantage\CLR2x", 
						"52" + fallbackStr,
						new Guid( "{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}" ), 
						true,
						ProductType.Normal,
						major,
						minor),
					new UltraProductInfo("Infragistics Ultimate", 
						@"Infragistics\NetAdvantage\CLR3x",
						"52" + fallbackStr,
						new Guid( "{0D4F3CEC-1B84-4990-990B-8A4B8159A8B5}" ),
						true,
						ProductType.Normal,
						major,
						minor),
					new UltraProductInfo("Infragistics Ultimate", 
						@"Infragistics\NetAdvantage\CLR4x",
						"52" + fallbackStr,
						new Guid( "{FF3F5058-C056-4108-A51A-C46E7473A380}" ),
						true,
						ProductType.Normal,
						major,
						minor),
							
					new UltraProductInfo("Infragistics Ultimate", 
						@"Infragistics\NetAdvantage\CLR2x",
						"91" + productId,
						new Guid( "{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}" ),
						true,
						ProductType.Normal,
						major,
						minor),
					new UltraProductInfo("Infragistics Ultimate", 
						@"Infragistics\NetAdvantage\CLR3x",
						"91" + productId,
						new Guid( "{0D4F3CEC-1B84-4990-990B-8A4B8159A8B5}" ),
						true,
						ProductType.Normal,
						major,
						minor),
					new UltraProductInfo("Infragistics Ultimate", 
						@"Infragistics\NetAdvantage\CLR4x",
						"91" + productId,
						new Guid( "{FF3F5058-C056-4108-A51A-C46E7473A380}" ),
						true,
						ProductType.Normal,
						major,
						minor),
							
					new UltraProductInfo("Infragistics Professional", 
						@"Infragistics\NetAdvantage\Net\CLR2x",
						"53" + fallbackStr,
						new Guid( "{FCF31B8B-A325-4C88-9D25-889697B7902C}" ),
						true,
						ProductType.Normal,
						major,
						minor),
					new UltraProductInfo("Infragistics Professional", 
						@"Infragistics\NetAdvantage\Net\CLR3x",
						"53" + fallbackStr,
						new Guid( "{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}" ),
						true,
						ProductType.Normal,
						major,
						minor),
					new UltraProductInfo("Infragistics Professional", 
						@"Infragistics\NetAdvantage\Net\CLR4x",
						"53" + fallbackStr,
						new Guid( "{1A49E383-3A27-4f13-BCEB-7D07AA077E01}" ),
						true,
						ProductType.Normal,
						major,
						minor),
							
					new UltraProductInfo("Infragistics Professional", 
						@"Infragistics\NetAdvantage\Net\CLR2x",
						"92" + productId,
						new Guid( "{FCF31B8B-A325-4C88-9D25-889697B7902C}" ),
						true,
						ProductType.Normal,
						major,
						minor),
					new UltraProductInfo("Infragistics Professional", 
						@"Infragistics\NetAdvantage\Net\CLR3x",
						"92" + productId,
						new Guid( "{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}" ),
						true,
						ProductType.Normal,
						major,
						minor),
					new UltraProductInfo("Infragistics Professional", 
						@"Infragistics\NetAdvantage\Net\CLR4x",
						"92" + productId,
						new Guid( "{1A49E383-3A27-4f13-BCEB-7D07AA077E01}" ),
						true,
						ProductType.Normal,
						major,
						minor),
							
					new UltraProductInfo("NetAdvantage Select", 
						@"Infragistics\NetAdvantage\Net\Full\CLR2x",
						"54" + fallbackStr,
						new Guid( "{65FF9BF3-D092-44AE-8DF9-7538186926DD}" ),
						true,
						ProductType.Normal,
						major,
						minor),
					new UltraProductInfo("NetAdvantage Select", 
						@"Infragistics\NetAdvantage\Net\Full\CLR3x",
						"54" + fallbackStr,
						new Guid( "{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}" ),
						true,
						ProductType.Normal,
						major,
						minor),
					new UltraProductInfo("NetAdvantage Select", 
						@"Infragistics\NetAdvantage\Net\Full\CLR4x",
						"54" + fallbackStr,
						new Guid( "{0EAA6A3D-8E4F-40DA-9876-6BFAC3C9659D}" ),
						true,
						ProductType.Normal,
						major,
						minor),
					
					new UltraProductInfo("NetAdvantage Select", 
						@"Infragistics\NetAdvantage\Net\Full\CLR2x",
						"93" + productId,
						new Guid( "{65FF9BF3-D092-44AE-8DF9-7538186926DD}" ),
						true,
						ProductType.Normal,
						major,
						minor),
					new UltraProductInfo("NetAdvantage Select", 
						@"Infragistics\NetAdvantage\Net\Full\CLR3x",
						"93" + productId,
						new Guid( "{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}" ),
						true,
						ProductType.Normal,
						major,
						minor),
					new UltraProductInfo("NetAdvantage Select", 
						@"Infragistics\NetAdvantage\Net\Full\CLR4x",
						"93" + productId,
						new Guid( "{0EAA6A3D-8E4F-40DA-9876-6BFAC3C9659D}" ),
						true,
						ProductType.Normal,
						major,
						minor),
							
					new UltraProductInfo("Infragistics Windows Forms", 
						@"Infragistics\NetAdvantage\Net\Self\WinForms\CLR2x",
						"28" + fallbackStr,
						new Guid( "{39AE5830-084D-4b09-9C1F-57D29568324A}" ),
						true,
						ProductType.Normal,
						major,
						minor),
					new UltraProductInfo("Infragistics Windows Forms", 
						@"Infragistics\NetAdvantage\Net\Self\WinForms\CLR3x",
						"28" + fallbackStr,
						new Guid( "{58C891AB-DD19-447f-A216-ACCC66E89C5D}" ),
						true,
						ProductType.Normal,
						major,
						minor),
					new UltraProductInfo("Infragistics Windows Forms", 
						@"Infragistics\NetAdvantage\Net\Self\WinForms\CLR4x",
						"28" + fallbackStr,
						new Guid( "{BDA9BEE1-767F-4AB3-8BA2-A33CC3164FE4}" ),
						true,
						ProductType.Normal,
						major,
						minor),
							
					new UltraProductInfo("Infragistics Windows Forms", 
						@"Infragistics\NetAdvantage\Net\Self\WinForms\CLR2x",
						"48" + productId,
						new Guid( "{39AE5830-084D-4b09-9C1F-57D29568324A}" ),
						true,
						ProductType.Normal,
						major,
						minor),
					new UltraProductInfo("Infragistics Windows Forms", 
						@"Infragistics\NetAdvantage\Net\Self\WinForms\CLR3x",
						"48" + productId,
						new Guid( "{58C891AB-DD19-447f-A216-ACCC66E89C5D}" ),
						true,
						ProductType.Normal,
						major,
						minor),
					new UltraProductInfo("Infragistics Windows Forms", 
						@"Infragistics\NetAdvantage\Net\Self\WinForms\CLR4x",
						"48" + productId,
						new Guid( "{BDA9BEE1-767F-4AB3-8BA2-A33CC3164FE4}" ),
						true,
						ProductType.Normal,
						major,
						minor),
							
					new UltraProductInfo("NetAdvantage Win Client", 
						@"Infragistics\NetAdvantage\Net\Full\WinForms\CLR2x",
						"57" + fallbackStr,
						new Guid( "{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}" ),
						true,
						ProductType.Normal,
						major,
						minor),
					new UltraProductInfo("NetAdvantage Win Client", 
						@"Infragistics\NetAdvantage\Net\Full\WinForms\CLR3x",
						"57" + fallbackStr,
						new Guid( "{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}" ),
						true,
						ProductType.Normal,
						major,
						minor),
					new UltraProductInfo("NetAdvantage Win Client", 
						@"Infragistics\NetAdvantage\Net\Full\WinForms\CLR4x",
						"57" + fallbackStr,
						new Guid( "{54AF595E-C8B0-4a16-8CA0-B9E936A8231F}" ),
						true,
						ProductType.Normal,
						major,
						minor),
					
					new UltraProductInfo("NetAdvantage Win Client", 
						@"Infragistics\NetAdvantage\Net\Full\WinForms\CLR2x",
						"95" + productId,
						new Guid( "{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}" ),
						true,
						ProductType.Normal,
						major,
						minor),
					new UltraProductInfo("NetAdvantage Win Client", 
						@"Infragistics\NetAdvantage\Net\Full\WinForms\CLR3x",
						"95" + productId,
						new Guid( "{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}" ),
						true,
						ProductType.Normal,
						major,
						minor),
					new UltraProductInfo("NetAdvantage Win Client", 
						@"Infragistics\NetAdvantage\Net\Full\WinForms\CLR4x",
						"95" + productId,
						new Guid( "{54AF595E-C8B0-4a16-8CA0-B9E936A8231F}" ),
						true,
						ProductType.Normal,
						major,
						minor),
							
        };
		}
        
		/// <summary>
		/// Only forwards the component name to the base attribute. It adds no per-instance state,
		/// because the product table lives in the static field.
		/// </summary>
		internal UltraLicenseAttribute( string componentName )
			: base( componentName ) 
		{
		}
  
		#endregion // Constructor

		#region GetLicensedWithProducts

		/// <summary>
		/// Returns the shared static array itself, not a copy, so every call on every instance
		/// yields the same 30 entries. A caller that writes into the array therefore changes what
		/// later callers receive.
		/// </summary>
		public override UltraProductInfoBase[] GetLicensedWithProducts()
		{
			return products;
		}
		#endregion // GetLicensedWithProducts
	}

	#endregion // UltraLicenseAttribute Class 
}
