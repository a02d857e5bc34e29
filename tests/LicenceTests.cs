using System;
using System.ComponentModel;
using Xunit;

namespace Infragistics.Win.UltraWinTree.Tests
{
	// Without a licence the control and the print document are refused. The test process grants both
	// (GrantingLicenseProvider); while these tests run, the grant hands the request on to the stand-in provider.
	public class LicenceTests
	{
		private static LicenseException Refused( Func<object> create )
		{
			GrantingLicenseProvider.Grant( );
			GrantingLicenseProvider.Refusing = true;
			try
			{
				return Assert.Throws<LicenseException>( create );
			}
			finally
			{
				GrantingLicenseProvider.Refusing = false;
			}
		}

		[Fact]
		public void UltraTreeIsRefused()
		{
			LicenseException e = Refused( () => new UltraTree() );
			Assert.Equal( typeof( UltraTree ), e.LicensedType );
			Assert.Contains( "UltraTree", e.Message );
		}

		[Fact]
		public void UltraTreePrintDocumentIsRefused()
		{
			LicenseException e = Refused( () => new UltraTreePrintDocument() );
			Assert.Equal( typeof( UltraTreePrintDocument ), e.LicensedType );
		}
	}
}
