/*
 * Loads the Dynamicly.dll plugin into a separate AppDomain and calls its fun entry point with
 * string rows whose first cell picks the rule.
 */
using System;
using System.IO;
using RemoteAccess;
using Xunit;

namespace LORNETIA.Tests
{
    public class UserCodePluginTests
    {
        [Fact]
        public void PluginLoadedInASecondDomainComputesAgeAndExpiryDate()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            var setup = new AppDomainSetup { ApplicationBase = dir };
            AppDomain domain = AppDomain.CreateDomain("usercode", null, setup);
            try
            {
                // The factory is created inside the new domain and unwrapped here, so Create and
                // Invoke cross the domain boundary.
                var factory = (RemoteLoaderFactory)domain.CreateInstanceAndUnwrap(
                    typeof(RemoteLoaderFactory).Assembly.FullName, typeof(RemoteLoaderFactory).FullName);
                IRemoteInterface code = factory.Create(Path.Combine(dir, "Dynamicly.dll"), "Dynamicly.UserCode", null);

                // For A1, cell 1 is an ID with the birth date at positions 6 to 13; a birthday 10
                // days past gives age 30 in cell 2, one 3 days ahead gives 29.
                DateTime birth = DateTime.Today.AddYears(-30).AddDays(-10);
                string id = "110101" + birth.ToString("yyyyMMdd") + "1234";
                var row = (string[])code.Invoke("fun", new object[] { new[] { "A1", id, "" } });
                Assert.Equal("30", row[2]);
                birth = DateTime.Today.AddYears(-30).AddDays(3);
                row = (string[])code.Invoke("fun", new object[] { new[] { "A1", "110101" + birth.ToString("yyyyMMdd") + "1234", "" } });
                Assert.Equal("29", row[2]);

                row = (string[])code.Invoke("fun", new object[] { new[] { "A3", "", "", "2023", "11", "30", "", "", "" } });
                // For A3, the date 2023-11-30 in cells 3 to 5 yields 2024-02-29 in cells 6 to 8.
                Assert.Equal(new[] { "2024", "02", "29" }, new[] { row[6], row[7], row[8] });

                // An ID too short to hold a date makes fun return null instead of a row.
                Assert.Null(code.Invoke("fun", new object[] { new[] { "A1", "12345", "" } }));
            }
            finally
            {
                // Unloaded in finally so the domain is dropped even when an assertion throws.
                AppDomain.Unload(domain);
            }
        }
    }
}
