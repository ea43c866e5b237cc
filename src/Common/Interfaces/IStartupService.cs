/*
 * Reads and sets whether launching on OS startup is configured.
 */
using Common;
using Microsoft.Win32;

namespace Common.Interfaces
{
    public interface IStartupService
    {
        bool GetIsLaunchOnOSStartupConfigured();
        void SetLaunchOnOSStartup(bool launch);
    }
}
