/*
 * Read returns an UninstallData record and Write stores one. AddFileIfNotExist,
 * AddExeNameIfNotExist and SetShortcutUrl take that record as an argument, while AddOrUpdateAppId
 * and ChangeAppsState take only app ids and states. SetShortcutUrl's rule type is nested in
 * UninstallDataManager.
 */
using System.Collections.Generic;
using Common.Objects;

namespace Common.Managers
{
    public interface IUninstallDataManager
    {
        string UninstallDataPath { get; }
        UninstallData Read();
        bool Write(UninstallData uninstallData);
        void AddFileIfNotExist(UninstallData uninstallData, string filePath, string appId = "");
        void AddExeNameIfNotExist(UninstallData uninstallData, string exeName);
        void SetShortcutUrl(UninstallData uninstallData, string shortcutUrl, UninstallDataManager.SetRule setRule);
        bool AddOrUpdateAppId(string appId, string desktopShortcutPath, UninstallDataAppState state = UninstallDataAppState.Installed);
        void ChangeAppsState(Dictionary<string, UninstallDataAppState> appStates);
    }
}
