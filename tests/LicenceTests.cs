using System.ComponentModel;
using Xunit;

namespace Infragistics.Win.UltraWinTree.Tests
{
	// Job 17: without a licence the control and the print document are refused.
	public class LicenceTests
	{
		[Fact]
		public void UltraTreeIsRefused()
		{
			LicenseException e = Assert.Throws<LicenseException>( () => new UltraTree() );
			Assert.Equal( typeof( UltraTree ), e.LicensedType );
			Assert.Contains( "UltraTree", e.Message );
		}

		[Fact]
		public void UltraTreePrintDocumentIsRefused()
		{
			LicenseException e = Assert.Throws<LicenseException>( () => new UltraTreePrintDocument() );
			Assert.Equal( typeof( UltraTreePrintDocument ), e.LicensedType );
		}
	}
}
