using System.Collections.Generic;

namespace Common.Objects
{
    /// <summary>
    /// The uninstall record (UninstallData.xml) that the uninstaller reads: shortcuts, exe names and
    /// the taskbar URL.
    /// </summary>
    public class UninstallData
    {
        public UninstallData()
        {
            Shortcuts = new List<Shortcut>();
            ExeNames = new List<string>();
        }

        public List<Shortcut> Shortcuts { get; set; }
        public List<string> ExeNames { get; set; }
        public string TaskbarUrl { get; set; }
    }

    /// <summary>
    /// One shortcut file in the uninstall record.
    /// </summary>
    public class Shortcut
    {
        public string AppId { get; set; }
        public string FilePath { get; set; }
        public UninstallShortcutType Type { get; set; }
        public UninstallDataAppState State { get; set; }
    }
}
