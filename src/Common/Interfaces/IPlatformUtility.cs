/*
 * Declares the host-platform operations used elsewhere: identity values (hardware and install ids,
 * both read against a local app-data path), process, OS and admin checks, virtualization probes,
 * forced file writes and file-ready waits, APK platform choice and reboot. The file also holds
 * ShortcutType, which IShortcutManager methods take as a default-valued argument.
 */
using System;
using Calrelio.ServiceModel.Types;

namespace Common.Interfaces
{
    public interface IPlatformUtility
    {
        string GetPlatformName();
        string GetHwid(string localAppDataPath);
        string GetInstallId(string localAppDataPath);
        bool IsGuid(string guid);
        void ShowMessageBoxProcess(string caption, string message);
        void RefreshShortcuts(bool isQuietMode);
        void GetMacAndIpAddress(out string macAddress, out string ipAddress);
        bool ModuleContainsFunction(string moduleName, string methodName);
        bool Is64BitProcess();
        bool Is64BitOperatingSystem();
        bool IsRunningUnderAdmin();
        bool IsRunningUnderSystem();
        /// <summary>
        /// The nullable result allows a third, undetermined answer besides yes and no; virtData
        /// carries extra detail out.
        /// </summary>
        bool? CheckVirtualization(string installPath, out string virtData);
        bool? CheckVirtualizationVBox(string installPath);
        string GetWindowsProductName();
        bool IsRunningUnderHyperV();

        bool IsPlayerRunning();
        bool WaitProcessForExit(uint pid, int timeoutMs);
        bool IsProcessRunning(uint pid);
        bool KillProcess(string processName);

        bool SafeCreateDirectory(string path);
        void ForceSaveFile(string path, string contents);
        void ForceWriteBytesToFile(string path, byte[] contents);
        bool IsFileLocked(System.IO.FileInfo file);
        bool WaitFileReady(string path, TimeSpan timeout);
        bool IsPossibleToInstallAndroidX64(string installPath);
        ApkPlatform GetApkPlatform(string installPath);

        void Reboot(int secondsBeforeShutdown);
    }

    /// <summary>
    /// Values are explicit, so reordering members keeps each number.
    /// </summary>
    public enum ShortcutType
    {
        Communicator = 0,
        Url = 1,
        Calrelio = 2,
        Bundle = 3,
        AppLauncher = 4,
    }
}
