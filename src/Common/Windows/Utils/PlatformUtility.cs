using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Threading;
using Calrelio.ServiceModel.Types;
using Common.Interfaces;
using log4net;

namespace Common.Windows.Utils
{
    /// <summary>
    /// The program's IPlatformUtility: machine and install ids kept as files in the local app data
    /// folder, processes, files, virtualization from the CPU flags, and the emulator's recorded platform.
    /// </summary>
    public class PlatformUtility : IPlatformUtility
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private const string HwidFileName = "hwid";
        private const string InstallIdFileName = "installid";
        /// <summary>
        /// Written by the emulator's install into its folder: "X32" or "X64".
        /// </summary>
        private const string ApkPlatformFileName = "ApkPlatform";
        private const string PlayerProcessName = "Player";
        private const string CpuInfoPath = "/proc/cpuinfo";

        [DllImport("libdl.so.2")]
        private static extern IntPtr dlopen(string fileName, int flags);
        [DllImport("libdl.so.2")]
        private static extern IntPtr dlsym(IntPtr handle, string name);
        [DllImport("libdl.so.2")]
        private static extern int dlclose(IntPtr handle);

        public string GetPlatformName()
        {
            return $"{GetWindowsProductName()} {(Is64BitOperatingSystem() ? "x64" : "x86")}";
        }

        /// <summary>
        /// Made once from the network card's address and the machine name, then read back from the folder.
        /// </summary>
        public string GetHwid(string localAppDataPath)
        {
            // The id derives from MAC plus machine name. With no usable card the MAC is empty, so
            // only the name is hashed. The 16-byte MD5 digest is exactly what Guid(byte[]) needs.
            return ReadOrCreateId(Path.Combine(localAppDataPath, HwidFileName), "GetHwid", () =>
            {
                GetMacAndIpAddress(out string mac, out _);
                using (var md5 = MD5.Create())
                    return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(mac + Environment.MachineName))).ToString();
            });
        }

        public string GetInstallId(string localAppDataPath)
        {
            return ReadOrCreateId(Path.Combine(localAppDataPath, InstallIdFileName), "GetInstallId", () => Guid.NewGuid().ToString());
        }

        /// <summary>
        /// The id saved at path, or a new one from newId, saved there; empty on an error.
        /// </summary>
        private string ReadOrCreateId(string path, string what, Func<string> newId)
        {
            try
            {
                // A missing file, or one whose text doesn't parse as a GUID, is replaced by a new
                // id.
                var saved = File.Exists(path) ? File.ReadAllText(path).Trim() : null;
                if (IsGuid(saved))
                    return saved;

                var id = newId();
                // If saving throws, the catch returns empty even though an id was made, and the
                // next call tries again.
                ForceSaveFile(path, id);
                return id;
            }
            catch (Exception ex)
            {
                log.Error(what + " error", ex);
            }
            return string.Empty;
        }

        public bool IsGuid(string guid)
        {
            return Guid.TryParse(guid, out _);
        }

        public void ShowMessageBoxProcess(string caption, string message)
        {
            try
            {
                // The "*" sends to every session; caption and message are quoted together as one
                // argument.
                Process.Start(new ProcessStartInfo("msg.exe", $"* \"{caption}: {message}\"") { UseShellExecute = false, CreateNoWindow = true });
            }
            catch (Exception ex)
            {
                log.Error("ShowMessageBoxProcess error", ex);
            }
        }

        /// <summary>
        /// Marks the desktop folder as changed, so the shell redraws its shortcuts.
        /// </summary>
        public void RefreshShortcuts(bool isQuietMode)
        {
            log.Debug($"Refreshing shortcuts, quiet mode: '{isQuietMode}'");
            try
            {
                var desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                if (Directory.Exists(desktop))
                    Directory.SetLastWriteTimeUtc(desktop, DateTime.UtcNow);
            }
            catch (Exception ex)
            {
                log.Warn("RefreshShortcuts error", ex);
            }
        }

        /// <summary>
        /// The first working network card with an IPv4 address; empty strings when there is none.
        /// </summary>
        public void GetMacAndIpAddress(out string macAddress, out string ipAddress)
        {
            // The outs are set before the try, so they hold empty strings even when an exception
            // is caught.
            macAddress = ipAddress = string.Empty;
            try
            {
                var nic = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n => n.OperationalStatus == OperationalStatus.Up &&
                    n.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
                    n.GetIPProperties().UnicastAddresses.Any(a => a.Address.AddressFamily == AddressFamily.InterNetwork));
                if (nic == null)
                    return;

                // Each byte becomes two hex digits joined by dashes, e.g. 00 1A 2B 3C 4D 5E gives
                // "00-1A-2B-3C-4D-5E".
                macAddress = string.Join("-", nic.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2")));
                // Only the card's first IPv4 address is reported. The filter above guarantees one
                // exists, so First doesn't throw here.
                ipAddress = nic.GetIPProperties().UnicastAddresses.First(a => a.Address.AddressFamily == AddressFamily.InterNetwork).Address.ToString();
            }
            catch (Exception ex)
            {
                log.Warn("GetMacAndIpAddress error", ex);
            }
        }

        public bool ModuleContainsFunction(string moduleName, string methodName)
        {
            try
            {
                // A zero handle means the module didn't load, which counts as not containing the
                // function.
                var module = dlopen(moduleName, 1);
                if (module == IntPtr.Zero)
                    return false;

                var result = dlsym(module, methodName) != IntPtr.Zero;
                // The result is taken before closing, and closing keeps each call from leaving a
                // handle open.
                dlclose(module);
                return result;
            }
            catch (Exception ex)
            {
                log.Warn("ModuleContainsFunction error", ex);
            }
            return false;
        }

        public bool Is64BitProcess()
        {
            return Environment.Is64BitProcess;
        }

        public bool Is64BitOperatingSystem()
        {
            return Environment.Is64BitOperatingSystem;
        }

        public bool IsRunningUnderAdmin()
        {
            return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
        }

        public bool IsRunningUnderSystem()
        {
            return WindowsIdentity.GetCurrent().IsSystem;
        }

        /// <summary>
        /// From the CPU's flags (vmx, svm); virtData names the flag found. When the CPU can't be
        /// read, the emulator's engine in the install folder is asked.
        /// </summary>
        public bool? CheckVirtualization(string installPath, out string virtData)
        {
            virtData = null;
            var flags = GetCpuFlags();
            if (flags == null)
                return CheckVirtualizationVBox(installPath);

            // Flags that were read but contain neither gives empty, not null. So (false, "") means
            // absent, while a null virtData means the flags weren't read.
            virtData = flags.FirstOrDefault(f => f == "vmx" || f == "svm") ?? string.Empty;
            log.Debug($"Virtualization: '{virtData}'");
            return virtData.Length > 0;
        }

        /// <summary>
        /// The emulator's VirtualBox engine runs with the kernel's hardware virtualization device;
        /// null without an install folder to run it from.
        /// </summary>
        public bool? CheckVirtualizationVBox(string installPath)
        {
            // Null means unknown, as opposed to false.
            if (string.IsNullOrEmpty(installPath) || !Directory.Exists(installPath))
                return null;

            return File.Exists("/dev/kvm");
        }

        public string GetWindowsProductName()
        {
            return Environment.OSVersion.VersionString;
        }

        /// <summary>
        /// A hypervisor sets this CPU flag for the machines it runs.
        /// </summary>
        public bool IsRunningUnderHyperV()
        {
            // Unreadable flags count as false.
            return GetCpuFlags()?.Contains("hypervisor") == true;
        }

        public bool IsPlayerRunning()
        {
            return Process.GetProcessesByName(PlayerProcessName).Length > 0;
        }

        public bool WaitProcessForExit(uint pid, int timeoutMs)
        {
            try
            {
                // GetProcessById throws ArgumentException when no process has the id.
                using (var process = Process.GetProcessById((int)pid))
                    return process.WaitForExit(timeoutMs);
            }
            catch (ArgumentException)
            {
                // No such process: it has already exited.
                return true;
            }
            catch (Exception ex)
            {
                log.Warn("WaitProcessForExit error", ex);
            }
            return false;
        }

        public bool IsProcessRunning(uint pid)
        {
            try
            {
                // Any error, including no such process, counts as not running.
                using (var process = Process.GetProcessById((int)pid))
                    return !process.HasExited;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool KillProcess(string processName)
        {
            try
            {
                // Process names have no extension, so "Player.exe" is looked up as "Player". No
                // match returns true. A Kill that throws ends the loop, leaves later matches
                // running and returns false.
                foreach (var process in Process.GetProcessesByName(Path.GetFileNameWithoutExtension(processName)))
                {
                    using (process)
                        process.Kill();
                }
                return true;
            }
            catch (Exception ex)
            {
                log.Warn($"KillProcess '{processName}' error", ex);
            }
            return false;
        }

        public bool SafeCreateDirectory(string path)
        {
            try
            {
                // CreateDirectory also succeeds when the folder already exists.
                Directory.CreateDirectory(path);
                return true;
            }
            catch (Exception ex)
            {
                log.Error($"Can't create directory '{path}'", ex);
            }
            return false;
        }

        public void ForceSaveFile(string path, string contents)
        {
            ForceWriteBytesToFile(path, Encoding.UTF8.GetBytes(contents));
        }

        /// <summary>
        /// Creates the folder and overwrites a read-only file.
        /// </summary>
        public void ForceWriteBytesToFile(string path, byte[] contents)
        {
            // GetFullPath comes first, so a bare file name yields the current folder rather than
            // an empty directory name.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            // Attributes are cleared first because WriteAllBytes fails on a read-only file.
            if (File.Exists(path))
                File.SetAttributes(path, FileAttributes.Normal);
            File.WriteAllBytes(path, contents);
        }

        public bool IsFileLocked(FileInfo file)
        {
            try
            {
                // FileShare.None fails while any other handle is open. A missing file also throws
                // an IOException, so it counts as locked.
                using (file.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
                return false;
            }
            catch (IOException)
            {
                return true;
            }
        }

        public bool WaitFileReady(string path, TimeSpan timeout)
        {
            var watch = Stopwatch.StartNew();
            // The file is checked before the timeout, so a ready file returns true even with a
            // zero timeout; otherwise it is polled every 100 ms.
            while (!File.Exists(path) || IsFileLocked(new FileInfo(path)))
            {
                if (watch.Elapsed > timeout)
                    return false;
                Thread.Sleep(100);
            }
            return true;
        }

        public bool IsPossibleToInstallAndroidX64(string installPath)
        {
            // Virtualization must be known to be on; null counts as no.
            return Is64BitOperatingSystem() && CheckVirtualization(installPath, out _) == true;
        }

        /// <summary>
        /// The platform the emulator's install recorded in its folder; X32 when none is recorded.
        /// </summary>
        public ApkPlatform GetApkPlatform(string installPath)
        {
            try
            {
                var path = Path.Combine(installPath, ApkPlatformFileName);
                // Parsing is case-insensitive, so "x64" gives X64. An unreadable or unparsable
                // file falls through to X32.
                if (File.Exists(path) && Enum.TryParse(File.ReadAllText(path).Trim(), true, out ApkPlatform platform))
                    return platform;
            }
            catch (Exception ex)
            {
                log.Warn("GetApkPlatform error", ex);
            }
            return ApkPlatform.X32;
        }

        public void Reboot(int secondsBeforeShutdown)
        {
            log.Info($"Reboot in '{secondsBeforeShutdown}' seconds");
            try
            {
                // /r restarts and /t sets the delay in seconds.
                Process.Start(new ProcessStartInfo("shutdown.exe", $"/r /t {secondsBeforeShutdown}") { UseShellExecute = false, CreateNoWindow = true });
            }
            catch (Exception ex)
            {
                log.Error("Reboot error", ex);
            }
        }

        /// <summary>
        /// The CPU's flags; null when they can't be read.
        /// </summary>
        private static string[] GetCpuFlags()
        {
            try
            {
                // Only the first "flags" line is used, split on spaces after the colon. No such
                // line gives null, the same as an unreadable file.
                var line = File.ReadLines(CpuInfoPath).FirstOrDefault(l => l.StartsWith("flags"));
                return line?.Substring(line.IndexOf(':') + 1).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            }
            catch (Exception ex)
            {
                log.Warn("Can't read the CPU flags", ex);
            }
            return null;
        }
    }
}
