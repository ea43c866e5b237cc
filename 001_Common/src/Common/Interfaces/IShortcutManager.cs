using Common.Objects;
using System.Threading.Tasks;

namespace Common.Interfaces
{
  public interface IShortcutManager
  {
    void ChangeInstallPath(string path);
    /// <summary>
    /// Defaults create a non-recommended Communicator shortcut without touching the uninstall data.
    /// </summary>
    bool UpdateShortcut(string appId, string name, string iconPath, string jsonPath, string source, string googleAnalyticsId, bool isRecommended = false, ShortcutType shortcutType = ShortcutType.Communicator, bool updateUninstallData = false);
    void DeleteShortcut(string appId, bool shouldRemoveAppFolder = false);
    void DeleteShortcuts(UninstallShortcutType uninstallShortcutType, UninstallDataAppState uninstallDataAppState, bool shouldRemoveAppFolder = false);
    string GetDektopShortcutPath(string name);
    string GetWorkingDir(ShortcutType shortcutType = ShortcutType.Communicator);
    string GetTargetPath(ShortcutType shortcutType = ShortcutType.Communicator);
    string GetArguments(string appId, string jsonPath, string source, string googleAnalyticsId, bool isRecommended = false, ShortcutType shortcutType = ShortcutType.Communicator);
    Task UpdateCalrelioShortcutAsync(string calrelioIconPath, string calrelioJsonFilePath, string source, string googleAnalyticsId);
  }
}
