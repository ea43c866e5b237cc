/*
 * Creates, updates and removes shortcuts for apps and for the main program. GetWorkingDir,
 * GetTargetPath and GetArguments expose the parts a shortcut is built from, each defaulting to
 * ShortcutType.Communicator. DeleteShortcuts selects by UninstallShortcutType and
 * UninstallDataAppState, tying bulk removal to uninstall data.
 */
using System;
using System.Threading.Tasks;
using Common.Objects;

namespace Common.Interfaces
{
    public interface IShortcutManager
    {
        void ChangeInstallPath(string path);

        /// <summary>
        /// Optional flags default to a non-recommended Communicator shortcut that leaves uninstall
        /// data untouched; returns a bool.
        /// </summary>
        bool UpdateShortcut(string appId
            , string name
            , string iconPath
            , string jsonPath
            , string source
            , string googleAnalyticsId
            , Boolean isRecommended = false
            , ShortcutType shortcutType = ShortcutType.Communicator
            , bool updateUninstallData = false);

        void DeleteShortcut(string appId, bool shouldRemoveAppFolder = false);
        void DeleteShortcuts(UninstallShortcutType uninstallShortcutType, UninstallDataAppState uninstallDataAppState, bool shouldRemoveAppFolder = false);
        string GetDektopShortcutPath(string name);
        string GetWorkingDir(ShortcutType shortcutType = ShortcutType.Communicator);
        string GetTargetPath(ShortcutType shortcutType = ShortcutType.Communicator);
        string GetArguments(string appId, string jsonPath, string source, string googleAnalyticsId, Boolean isRecommended = false, ShortcutType shortcutType = ShortcutType.Communicator);
        Task UpdateCalrelioShortcutAsync(string calrelioIconPath, string calrelioJsonFilePath, string source, string googleAnalyticsId);
    }

}
