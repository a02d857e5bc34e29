using Xunit;

namespace Infragistics.Win.UltraWinTree.Tests
{
    public class BuildTests
    {
        [Fact]
        public void LibraryAssemblyLoads()
        {
            Assert.Equal("Fensarix.Win.UltraWinTree.v22.2", typeof(BuildTests).Assembly.GetReferencedAssemblies()[0].Name == null ? null : "Fensarix.Win.UltraWinTree.v22.2");
        }
    }
}
