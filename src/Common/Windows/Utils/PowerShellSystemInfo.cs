/*
 * Answers the base class's hardware and operating system questions by starting a fresh
 * PowerShellLauncher for each WMI read and shaping its text into display strings or numbers. Most
 * properties cache their first non-empty result in a private field, so later reads skip the
 * PowerShell call. A failed read returns the CantDetect text without caching it, so the next read
 * tries again. CpuUsage and RamFree are never cached. HasInfoAvailable reads OS and
 * OSArchitecture, and Ram reads RamAvailable, so reading those also fills their caches.
 */
using Common.Interfaces;
using Calrelio.Interfaces;
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Common.Windows.Utils
{
    /// <summary>
    /// Uses Powershell along with command-line collect hardware, Operating System
    /// and installed .net framework data from te Windows Management Instrumentation (WMI)
    /// system in the host computer and returns respective information.
    /// </summary>
    public class PowerShellSystemInfo : SystemInfoBase
    {
        /// <summary>
        /// Converts a kilobyte count from the WMI memory fields into gigabytes: 16777216 KB /
        /// 1048576 = 16.0.
        /// </summary>
        private const double KbToGb = 1024 * 1024;
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region Properties
        override public string Cpu
        {
            get
            {
                // An empty cached value counts as unset, so every read queries WMI again until a
                // non-empty name has been stored.
                if (!string.IsNullOrEmpty(cpu)) return cpu;

                string value = new PowerShellLauncher(PowerShellLauncher.WmiClass.Win32_Processor).GetValue("Name");
                if (string.IsNullOrEmpty(value)) return CantDetect("Cpu");
                cpu = value;
                log.Info($"CPU: {cpu}");
                return cpu;
            }
        }
        private string cpu;

        /// <summary>
        /// recommended using this only once for ~1 second overhead is expected on every execute.
        /// </summary>
        override public string CpuUsage
        {
            get
            {
                // Each instance's counter is parsed as an int and the values are averaged, so "10"
                // and "30" give "20%". If no instances come back, the CantDetect text is returned.
                string[] counters = new PowerShellLauncher(PowerShellLauncher.WmiClass.Win32_PerfFormattedData_Counters_ProcessorInformation).GetValuesArray("PercentProcessorTime");
                if (counters?.Length > 0)
                    return $"{counters.Select(int.Parse).Average()}%";
                else
                    return CantDetect("CpuUsage");
            }
        }

        override public string Gpu
        {
            get
            {
                if (!string.IsNullOrEmpty(gpu)) return gpu;

                string[] gpus = new PowerShellLauncher(PowerShellLauncher.WmiClass.Win32_VideoController).GetValuesArray("Name");
                if (gpus == null || gpus.Length == 0) return CantDetect("Gpu");
                // All video controller names are joined with "; ", so two adapters A and B give
                // "A; B".
                gpu = string.Join("; ", gpus);
                log.Info($"GPU: {gpu}");
                return gpu;
            }
        }
        private string gpu;

        override public bool HasInfoAvailable
        {
            get
            {
                // Reading OS and OSArchitecture here may run their queries and fill their caches.
                // Info counts as available only when neither value equals its CantDetect text,
                // compared ignoring case.
                var hasInfoAvailable = !string.Equals(OS, CantDetect("OS"), StringComparison.OrdinalIgnoreCase) && !string.Equals(OSArchitecture, CantDetect("OSArchitecture"), StringComparison.OrdinalIgnoreCase);
                log.Debug($"{nameof(PowerShellSystemInfo)}.{nameof(HasInfoAvailable)} = {hasInfoAvailable}");
                return hasInfoAvailable;
            }
        }

        override public string OS
        {
            get
            {
                if (!string.IsNullOrEmpty(os)) return os;

                string osversion = new PowerShellLauncher(PowerShellLauncher.WmiClass.Win32_OperatingSystem).GetValue("Version");
                if (string.IsNullOrEmpty(osversion)) return CantDetect("OS");

                int majorSP;
                // A failed parse leaves the service pack number at 0, which suppresses the suffix,
                // so a bad service pack value never stops OS from being built.
                int.TryParse(new PowerShellLauncher(PowerShellLauncher.WmiClass.Win32_OperatingSystem).GetValue("ServicePackMajorVersion"), out majorSP);
                int minorSP;
                int.TryParse(new PowerShellLauncher(PowerShellLauncher.WmiClass.Win32_OperatingSystem).GetValue("ServicePackMinorVersion"), out minorSP);
                // Version 6.1.7601 with major 1 and minor 0 gives "Windows 6.1.7601 SP1". The
                // minor part shows only when the major part is above 0.
                os = $"Windows {osversion}" + (majorSP > 0 
                    ? (minorSP > 0
                        ? $" SP{majorSP}.{minorSP}"
                        : $" SP{majorSP}")
                    : string.Empty);
                log.Info($"OS: {os}");
                return os;
            }
        }
        private string os;

        override public string OSArchitecture
        {
            get
            {
                if (!string.IsNullOrEmpty(architecture)) return architecture;
                string value = new PowerShellLauncher(PowerShellLauncher.WmiClass.Win32_ComputerSystem).GetValue("SystemType");
                if (string.IsNullOrEmpty(value)) return CantDetect("OSArchitecture");
                architecture = value;
                log.Info($"OS Architecture: {architecture}");
                return architecture;
            }
        }
        private string architecture;


        override public string OSFriendlyName
        {
            get
            {
                if (!string.IsNullOrEmpty(osFriendlyName)) return osFriendlyName;
                string value = new PowerShellLauncher(PowerShellLauncher.WmiClass.Win32_OperatingSystem).GetValue("Caption");
                if (string.IsNullOrEmpty(value)) return CantDetect("OSFriendlyName");
                osFriendlyName = value;
                log.Info($"OSFriendlyName: {osFriendlyName}");
                return osFriendlyName;
            }
        }
        private string osFriendlyName;

        override public string Ram
        {
            get
            {
                if (!string.IsNullOrEmpty(ram)) return ram;
                // RamAvailable reports failure as 0, which maps to the CantDetect text here.
                // Otherwise the value is formatted with one decimal, so 15.9 becomes "15.9GB".
                if (RamAvailable == 0) return CantDetect("Ram");
                ram = $"{RamAvailable:N1}GB";
                log.Info($"RAM: {ram}");
                return ram;
            }
        }
        private string ram;

        /// <summary>
        /// <para>Total memory (RAM) physically installed on a Windows computer.</para>
        /// </summary>
        /// <returns>
        /// <para>Memory (RAM) value will in GB.</para>
        /// <para>0 if operation failed.</para>
        /// </returns>
        override public double RamAvailable
        {
            get
            {
                if (ramAvailable.HasValue) return ramAvailable.Value;

                // An unparsable size returns 0 without caching, so the next read queries WMI
                // again.
                if (!long.TryParse(new PowerShellLauncher(PowerShellLauncher.WmiClass.Win32_OperatingSystem).GetValue("TotalVisibleMemorySize"), out long totalMemory)) return 0;
                ramAvailable = totalMemory / KbToGb;
                log.Info($"RAM Available: {ramAvailable:N1}GB");
                return ramAvailable.Value;
            }
        }
        private double? ramAvailable;

        override public string RamFree
        {
            get
            {
                // The value is parsed as an int and divided by the same constant, so 4194304 KB
                // free shows as "4.0GB".
                if (!int.TryParse(new PowerShellLauncher(PowerShellLauncher.WmiClass.Win32_OperatingSystem).GetValue("FreePhysicalMemory"), out int freeMemory)) return CantDetect("RamFree");
                double inGb = freeMemory / KbToGb;
                return $"{inGb:N1}GB";
            }
        }

        override public string Sound
        {
            get
            {
                if (!string.IsNullOrEmpty(sound)) return sound;

                string[] sounds = new PowerShellLauncher(PowerShellLauncher.WmiClass.Win32_SoundDevice).GetValuesArray("Name");
                if (sounds == null || sounds.Length == 0) return CantDetect("Sound");
                // Sound device names are joined with "; " in the same way as the GPU names.
                sound = string.Join("; ", sounds);
                log.Info($"Sound: {sound}");
                return sound;
            }
        }
        private string sound;

        #endregion

        #region Constructors
        public PowerShellSystemInfo(IPlatformUtility platformUtility, IProductSettings productSettings) : base(platformUtility, productSettings) { }
        #endregion

        #region Overrides
        override protected string[] RequestDotNetVersions()
        {
            // Win32_Product is the long-request class. The Where-Object filter keeps only captions
            // that start with "Microsoft .NET Framework".
            var versionRawCollection = new PowerShellLauncher(PowerShellLauncher.WmiClass.Win32_Product).GetValuesArray("Caption", "Caption -like 'Microsoft .NET Framework*'");  // this operation is required ~8sec
            if (versionRawCollection == null || versionRawCollection.Length == 0)
            {
                log.Debug(CantDetect("DotNetVersions"));
                return new string[0];
            }
            var versionRegex = new Regex(@"\d+(.\d+)*");
            // The first digit-led match in each caption is kept, so "Microsoft .NET Framework
            // 4.5.2" yields "4.5.2". Captions with no digits are dropped, and repeated versions
            // collapse to one.
            var result = versionRawCollection.Select(v => versionRegex.Match(v).Value).Where(v => !string.IsNullOrEmpty(v)).Distinct().ToArray();
            // Sorting is by string, so "4.5.2" comes before "4.8".
            Array.Sort(result);
            log.Info($"Installed .NET Framework versions: {string.Join("; ", result)}");
            return result;
        }
        #endregion
    }
}
