using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Calrelio.Interfaces;
using Common.Interfaces;
using Common.Utils.Objects;
using log4net;

namespace Common.Windows.Utils
{
    /// <summary>
    /// The machine facts every system information source shares: bitness, free space of the install
    /// drive, virtualization and the .NET versions its subclass reports.
    /// </summary>
    public abstract class SystemInfoBase : ISystemInfo
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// A double, so the division keeps fractions, e.g. 16106127360 bytes gives 15.0GB.
        /// </summary>
        private const double BytesToGb = 1024 * 1024 * 1024;
        private static readonly Version DotNetFramework451 = new Version(4, 5, 1);
        private readonly IPlatformUtility platformUtility;
        private readonly IProductSettings productSettings;

        protected SystemInfoBase(IPlatformUtility platformUtility, IProductSettings productSettings)
        {
            this.platformUtility = platformUtility;
            this.productSettings = productSettings;
        }

        public abstract string Cpu { get; }
        public abstract string CpuUsage { get; }
        public abstract string Gpu { get; }
        public abstract bool HasInfoAvailable { get; }
        public abstract string OS { get; }
        public abstract string OSArchitecture { get; }
        public abstract string OSFriendlyName { get; }
        public abstract string Ram { get; }
        public abstract double RamAvailable { get; }
        public abstract string RamFree { get; }
        public abstract string Sound { get; }

        public bool Is64BitOS => platformUtility.Is64BitOperatingSystem();

        public string HddFreeSpace
        {
            get
            {
                try
                {
                    // The drive is taken from the install path's root; a relative path resolves
                    // against the current folder. N1 gives one decimal in the current culture.
                    return $"{new DriveInfo(Path.GetPathRoot(Path.GetFullPath(productSettings.InstallPath))).AvailableFreeSpace / BytesToGb:N1}GB";
                }
                catch (Exception ex)
                {
                    log.Warn("HddFreeSpace error", ex);
                }
                return CantDetect("HddFreeSpace");
            }
        }

        /// <summary>
        /// Each read calls CheckVirtualization afresh, so this and VirtualizationData may reflect
        /// different moments.
        /// </summary>
        public bool? IsVirtualizationEnabled => platformUtility.CheckVirtualization(productSettings.InstallPath, out _);

        public string VirtualizationData
        {
            get
            {
                platformUtility.CheckVirtualization(productSettings.InstallPath, out var virtualizationData);
                return virtualizationData;
            }
        }

        // No source here reads OpenGL: that needs a rendering context.
        public OpenGLData OpenGL => null;

        /// <summary>
        /// Asks the subclass again on every read.
        /// </summary>
        public string DotNetVersions => string.Join("; ", RequestDotNetVersions());

        /// <summary>
        /// Entries that don't parse as versions are skipped. "4.8" counts as at least 4.5.1; "4.5"
        /// doesn't, since its missing build sorts below 1.
        /// </summary>
        public bool HasDotNetFramework451 => RequestDotNetVersions().Any(v => Version.TryParse(v, out var version) && version >= DotNetFramework451);

        public string Bandwidth { get; set; }

        protected abstract string[] RequestDotNetVersions();

        protected string CantDetect(string what)
        {
            return $"Can't detect {what}";
        }
    }
}
