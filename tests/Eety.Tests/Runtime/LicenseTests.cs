using Inject.Runtime;
using Rhino.Licensing;
using Xunit;

namespace Eety.Tests.Runtime
{
    public class LicenseTests
    {
        [Fact]
        public void NoLicenceIsValidHere()
        {
            var license = new LicenseProxy();

            Assert.False(license.IsValid());
            Assert.Equal(LicenseType.None, license.LicenseType);
            Assert.Null(license.OwnerName);
        }
    }
}
