using System;
using System.IO;
using Calrelio.ServiceModel.Types;

namespace Common.Interfaces
{
  public interface IPlatformUtility
  {
    // Info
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
    /// Nullable result: null means support could not be determined.
    /// </summary>
    bool? CheckVirtualization(string installPath, out string virtData);
    bool? CheckVirtualizationVBox(string installPath);
    string GetWindowsProductName();
    bool IsRunningUnderHyperV();
    bool IsPlayerRunning();
    /// <summary>
    /// Returns whether the process exited within timeoutMs milliseconds.
    /// </summary>
    bool WaitProcessForExit(uint pid, int timeoutMs);
    bool IsProcessRunning(uint pid);
    bool KillProcess(string processName);
    bool SafeCreateDirectory(string path);
    void ForceSaveFile(string path, string contents);
    void ForceWriteBytesToFile(string path, byte[] contents);
    bool IsFileLocked(FileInfo file);
    bool WaitFileReady(string path, TimeSpan timeout);
    bool IsPossibleToInstallAndroidX64(string installPath);
    ApkPlatform GetApkPlatform(string installPath);

    // Commands
    void Reboot(int secondsBeforeShutdown);
  }
}
