using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Common.Interfaces;
using Common.Utils.Objects;
using log4net;
using Microsoft.VisualBasic.Devices;
using Microsoft.Win32;

namespace Downloader.Objects
{
    /// <summary>
    /// The machine the Downloader runs on, read from the system; values it can't read are "Unknown".
    /// </summary>
    public class SysInfo : ISystemInfo
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private const string Unknown = "Unknown";
        /// <summary>
        /// 2^30 bytes to a GB, so 17179869184 bytes show as "16.0GB".
        /// </summary>
        private const double BytesToGb = 1024 * 1024 * 1024;
        private const string NdpKey = @"SOFTWARE\Microsoft\NET Framework Setup\NDP";
        /// <summary>
        /// The minimum Release value for 4.5.1; HasDotNetFramework451 also accepts any higher one.
        /// </summary>
        private const int DotNet451Release = 378675;

        private readonly ComputerInfo computerInfo = new ComputerInfo();
        private readonly IPlatformUtility platformUtility;
        private readonly string startupPath;

        public SysInfo(IPlatformUtility platformUtility, string startupPath, bool isQuietMode)
        {
            this.platformUtility = platformUtility;
            this.startupPath = startupPath;
            // This is read once here, while every other property queries the system again on each
            // read.
            Is64BitOS = platformUtility.Is64BitOperatingSystem();
            log.Info($"64-bit OS: {Is64BitOS}; quiet mode: {isQuietMode}");
        }

        public string Cpu => ReadLocalMachine(@"HARDWARE\DESCRIPTION\System\CentralProcessor\0", "ProcessorNameString");
        public string Ram => $"{RamAvailable:N1}GB";
        /// <summary>
        /// Only the first device (subkey 0000) under the class key is read.
        /// </summary>
        public string Gpu => ReadLocalMachine(@"SYSTEM\CurrentControlSet\Control\Class\{4d36e968-e325-11ce-bfc1-08002be10318}\0000", "DriverDesc");
        public string OS => Environment.OSVersion.ToString();
        public string OSFriendlyName => computerInfo.OSFullName;
        public string OSArchitecture => Is64BitOS ? "64-bit" : "32-bit";
        public bool Is64BitOS { get; }
        /// <summary>
        /// GetFullPath comes first because GetPathRoot of a relative path gives an empty root,
        /// which DriveInfo rejects.
        /// </summary>
        public string HddFreeSpace => $"{new DriveInfo(Path.GetPathRoot(Path.GetFullPath(startupPath))).AvailableFreeSpace / BytesToGb:N1}GB";
        public string Sound => ReadLocalMachine(@"SYSTEM\CurrentControlSet\Control\Class\{4d36e96c-e325-11ce-bfc1-08002be10318}\0000", "DriverDesc");
        /// <summary>
        /// This runs the check on every read, and VirtualizationData runs it again for its text.
        /// </summary>
        public bool? IsVirtualizationEnabled => platformUtility.CheckVirtualization(startupPath, out _);
        // Reading OpenGL needs a rendering context, which the Downloader doesn't open.
        public OpenGLData OpenGL => null;
        /// <summary>
        /// This is total physical memory, not free memory; RamFree gives the free amount.
        /// </summary>
        public double RamAvailable => computerInfo.TotalPhysicalMemory / BytesToGb;
        public string RamFree => $"{computerInfo.AvailablePhysicalMemory / BytesToGb:N1}GB";
        public string VirtualizationData
        {
            get
            {
                platformUtility.CheckVirtualization(startupPath, out var virtualizationData);
                return virtualizationData;
            }
        }
        public string Bandwidth { get; set; }

        public string CpuUsage
        {
            get
            {
                // The first sample of a rate counter is always 0, so a second one is taken a second later.
                using (var counter = new PerformanceCounter("Processor", "% Processor Time", "_Total"))
                {
                    counter.NextValue();
                    Thread.Sleep(1000);
                    // N0 rounds, so 12.6 shows as "13%". Each read blocks the caller for about a
                    // second.
                    return $"{counter.NextValue():N0}%";
                }
            }
        }

        public string DotNetVersions
        {
            get
            {
                // Only subkeys starting with "v" are listed; a key with none gives an empty
                // string, not Unknown.
                using (var key = Registry.LocalMachine.OpenSubKey(NdpKey))
                    return key == null ? Unknown : string.Join("; ", key.GetSubKeyNames().Where(x => x.StartsWith("v")));
            }
        }

        public bool HasDotNetFramework451
        {
            get
            {
                // Release must be a DWORD; a missing key or a value of another type gives false.
                using (var key = Registry.LocalMachine.OpenSubKey(NdpKey + @"\v4\Full"))
                    return key?.GetValue("Release") is int release && release >= DotNet451Release;
            }
        }

        private static string ReadLocalMachine(string keyName, string valueName)
        {
            // A value that is not a string, such as a DWORD, also gives Unknown.
            using (var key = Registry.LocalMachine.OpenSubKey(keyName))
                return key?.GetValue(valueName) as string ?? Unknown;
        }
    }
}
