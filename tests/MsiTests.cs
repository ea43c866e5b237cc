using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Common.Windows.Managers;
using Common.Windows.Utils;
using Downloader;
using Microsoft.Deployment.WindowsInstaller;
using Xunit;

namespace Tests
{
    public class MsiTests
    {
        /// <summary>
        /// The package every test here installs or costs. The second test installs and removes it
        /// under the product name "ElranexGame".
        /// </summary>
        private static readonly string Package = Path.Combine(Store.Root, "stubs", "store", "data", "installer", "Elranex.msi");

        [Fact]
        public void DriveSpaceChecker_CostsThePackageForTheInstallFolder()
        {
            string productName = null, huge = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".msi");
            // The callback records the product name and always answers Cancel, so any message that
            // reaches it stops the costing.
            var checker = new MsiDriveSpaceChecker((message, product) => { productName = product; return MessageResult.Cancel; });

            Assert.True(checker.CostingSpace(Package, Path.GetTempPath(), out long cost));
            // The cost is the sum of the three sizes: 157286400 + 2097152 + 4096 = 159387648
            // bytes.
            Assert.Equal(157286400 + 2097152 + 4096, cost);
            // Still null here, which shows an ordinary cost raised no message.
            Assert.Null(productName);

            // 36 TB more than any test machine's drive: the out-of-disk-space message reaches the callback, whose Cancel ends the costing.
            File.WriteAllText(huge, File.ReadAllText(Package) + string.Concat(Enumerable.Range(0, 40).Select(i => $"Feature=Data{i} 900000000000\n")));
            Assert.False(checker.CostingSpace(huge, Path.GetTempPath(), out cost));
            Assert.Equal("ElranexGame", productName);
            File.Delete(huge);

            // Once the file is gone the result is null rather than true or false, and the cost is
            // 0.
            Assert.Null(checker.CostingSpace(huge, Path.GetTempPath(), out cost));
            Assert.Equal(0, cost);
        }

        [Fact]
        public void MsiexecInstall_IsReadBackThroughTheInstaller()
        {
            string installDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()), products = installDir + ".txt";
            var provider = new WinApiMsiDataProvider("ElranexGame");
            Environment.SetEnvironmentVariable("MSI_PRODUCTS_FILE", products);
            try
            {
                // An absent product reads as the empty string, not null.
                Assert.Equal("", MsiInterop.GetProductVersion("ElranexGame"));
                Assert.False(provider.IsProductInstalled);

                Assert.Equal(0, Msiexec($"/i \"{Package}\" INSTALLDIR=\"{installDir}\" /qn"));
                Assert.Equal("3.1.0.0", MsiInterop.GetProductVersion("ElranexGame"));
                Assert.True(provider.IsProductInstalled);
                Assert.Equal(installDir, provider.GetPropertyValue("InstallLocation"));
                Assert.Equal("3.1.0.0", provider.GetPropertyValue("VersionString"));

                Assert.Equal(0, Msiexec($"/x \"{Package}\" /qn"));
                Assert.Equal("", MsiInterop.GetProductVersion("ElranexGame"));
                Assert.False(provider.IsProductInstalled);
            }
            finally
            {
                // Cleared even when an assertion fails, so later tests don't read this test's
                // products file.
                Environment.SetEnvironmentVariable("MSI_PRODUCTS_FILE", null);
                File.Delete(products);
            }
        }

        private static int Msiexec(string arguments)
        {
            // UseShellExecute is false so ExitCode is msiexec's own. It is read only after
            // WaitForExit.
            using (var msiexec = Process.Start(new ProcessStartInfo("msiexec", arguments) { UseShellExecute = false }))
            {
                msiexec.WaitForExit();
                return msiexec.ExitCode;
            }
        }
    }
}
