/*
 * Checks that ReadRegisteryClass.ReadValues returns true, reported as expired, when none of the
 * registry keys it is given exist, using an unused vendor name.
 */
using ReadRegisteryDLL;
using Xunit;

namespace Backend.Tests
{
    public class ReadRegisteryTests
    {
        [Fact]
        public void ReadValues_reports_expiry_where_the_keys_are_missing()
        {
            var reader = new ReadRegisteryClass();
            bool expired = reader.ReadValues(@"Software\NoSuchVendor\Install", @"SOFTWARE\NoSuchVendor\Unique",
                @"SOFTWARE\NoSuchVendor\Name", "InstallDate", "UniqueKey", "SoftwareKey", 30);
            Assert.True(expired);
        }
    }
}
