using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Calrelio.Interfaces;
using Common.Windows.Utils;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The Windows helpers over the dism.exe, powershell.exe, shutdown.exe and local group stand-ins,
    /// each with its state in this test's temp folder.
    /// </summary>
    public class WindowsHelpersTests : IDisposable
    {
        /// <summary>
        /// xunit creates a new instance for each test, so every test gets its own folder and state.
        /// </summary>
        private readonly string temp = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "windows-" + Path.GetRandomFileName())).FullName;
        private readonly Dictionary<string, string> savedEnvironment = new Dictionary<string, string>();

        public WindowsHelpersTests()
        {
            // On Unix, Path.GetTempPath reads TMPDIR, so the FeaturesRequireReboot marker and the
            // shutdown.exe log land in this folder.
            SetEnvironment("TMPDIR", temp);
            SetEnvironment("GROUP_FILE", Path.Combine(temp, "group"));
            // A group line with an empty member list; enabling the features appends the user name
            // to it.
            File.WriteAllText(Path.Combine(temp, "group"), "kvm:x:990:\n");
        }

        public void Dispose()
        {
            foreach (var saved in savedEnvironment)
                Environment.SetEnvironmentVariable(saved.Key, saved.Value);
        }

        [Fact]
        public void HyperVManagerSwitchesFeaturesAndGroupThenAsksForReboot()
        {
            using (var manager = new HyperVManager(new PlatformUtility()))
            {
                var requests = new List<bool>();
                manager.RebootRequest += (s, e) => requests.Add(e.RebootPending);
                Assert.False(manager.VMReady);

                Assert.True(manager.EnableVMFeatures());
                Assert.True(File.Exists(Path.Combine(Path.GetTempPath(), "FeaturesRequireReboot")));
                Assert.Equal("kvm:x:990:" + Environment.UserName, File.ReadAllText(Path.Combine(temp, "group")).Trim());
                Assert.True(manager.VMReady);
                // Once the features are on, a second enable reports false.
                Assert.False(manager.EnableVMFeatures());

                Assert.True(manager.DisableVMFeatures());
                // One enable and one disable together raise three reboot requests, in this order.
                Assert.Equal(new[] { true, false, true }, requests);

                manager.Reboot();
                Assert.False(File.Exists(Path.Combine(Path.GetTempPath(), "FeaturesRequireReboot")));
                // Polls for up to five seconds rather than reading the log straight away.
                Assert.True(new PlatformUtility().WaitFileReady(Path.Combine(temp, "shutdown.exe.log"), TimeSpan.FromSeconds(5)));
                Assert.Equal("/r /t 10", File.ReadAllText(Path.Combine(temp, "shutdown.exe.log")).Trim());
            }
        }

        [Fact]
        public void HyperVManagerGivesFalseWhenDismFailsOrIsMissing()
        {
            File.WriteAllText(Path.Combine(temp, "group"), "");
            using (var manager = new HyperVManager(new PlatformUtility()))
            {
                // A directory where dism.exe.state would be written; this test relies on it to
                // make dism fail.
                Directory.CreateDirectory(Path.Combine(temp, "dism.exe.state"));
                Assert.False(manager.EnableVMFeatures());
                Assert.False(manager.VMReady);

                // The narrowed PATH leaves the helpers unable to find their programs.
                SetEnvironment("PATH", "/usr/bin:/bin");
                Assert.False(manager.DisableVMFeatures());
                Assert.Empty(new DismFeatureManager().GetFeaturesState("HypervisorPlatform"));
            }
        }

        [Fact]
        public void PowerShellSystemInfoReadsTheMachineOrCantDetect()
        {
            var info = new PowerShellSystemInfo(new PlatformUtility(), new ProductSettings(temp));
            Assert.Equal(File.ReadLines("/proc/cpuinfo").First(l => l.StartsWith("model name")).Split(':')[1].Trim(), info.Cpu);
            var memTotalKb = long.Parse(File.ReadLines("/proc/meminfo").First().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[1]);
            // For example, 8388608 kB / 1048576 = 8, formatted as "8.0GB".
            Assert.Equal($"{memTotalKb / (1024.0 * 1024):N1}GB", info.Ram);
            // ToString(3) keeps major.minor.build.
            Assert.Equal("Windows " + Environment.OSVersion.Version.ToString(3), info.OS);
            Assert.True(info.HasInfoAvailable);
            Assert.Contains("4.5.1", info.DotNetVersions.Split(new[] { "; " }, StringSplitOptions.None));
            Assert.True(info.HasDotNetFramework451);

            SetEnvironment("PATH", "/usr/bin:/bin");
            info = new PowerShellSystemInfo(new PlatformUtility(), new ProductSettings(temp));
            Assert.Equal("Can't detect Cpu", info.Cpu);
            Assert.False(info.HasInfoAvailable);
            Assert.False(info.HasDotNetFramework451);
        }

        /// <summary>
        /// Only the first value is recorded, so Dispose restores what was there before the test,
        /// not a value set partway through.
        /// </summary>
        private void SetEnvironment(string name, string value)
        {
            if (!savedEnvironment.ContainsKey(name))
                savedEnvironment[name] = Environment.GetEnvironmentVariable(name);
            Environment.SetEnvironmentVariable(name, value);
        }

        /// <summary>
        /// Only InstallPath is used here; every other setting returns null.
        /// </summary>
        private class ProductSettings : IProductSettings
        {
            public ProductSettings(string installPath) { InstallPath = installPath; }
            public string InstallPath { get; }
            public string AppGuid => null; public string Platform => null; public string CalreLioFilename => null;
            public string ProductName => null; public string ProductVersion => null; public string LocalAppDataPath => null;
            public string DesktopPath => null; public string TaskbarPath => null; public string UninstallDataFilePath => null;
            public string CommunicatorPath => null; public string CalrelioPath => null; public string CalrelioJsonFilePath => null;
            public string CalrelioJsonUrl => null; public string UserProfilePath => null;
        }
    }
}
