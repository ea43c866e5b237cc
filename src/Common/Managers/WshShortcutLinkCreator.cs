using System.IO;
using Common.Interfaces;
using IWshRuntimeLibrary;

namespace Common.Managers
{
    /// <summary>
    /// Writes .lnk shortcuts through the Windows Script Host's WshShell.
    /// </summary>
    public class WshShortcutLinkCreator : IShortcutLinkCreator
    {
        public IShortcutLink CreateShortcutLink(string shortcutPath)
        {
            // CreateShortcut opens the .lnk at the path if one exists, or prepares a new one in
            // memory. Nothing reaches the disk until Save.
            return new WshShortcutLink((IWshShortcut)new WshShell().CreateShortcut(shortcutPath));
        }

        /// <summary>
        /// Null when no shortcut file is at the path.
        /// </summary>
        public IShortcutLink GetExistingShortcutLink(string shortcutPath)
        {
            // The file is checked first because CreateShortcut gives an empty shortcut for a
            // missing path instead of failing.
            return File.Exists(shortcutPath) ? CreateShortcutLink(shortcutPath) : null;
        }

        /// <summary>
        /// Each property passes straight through to the COM shortcut, so changes stay pending until
        /// Save.
        /// </summary>
        private class WshShortcutLink : IShortcutLink
        {
            private readonly IWshShortcut shortcut;

            public WshShortcutLink(IWshShortcut shortcut)
            {
                this.shortcut = shortcut;
            }

            public string Arguments { get => shortcut.Arguments; set => shortcut.Arguments = value; }
            public string Description { get => shortcut.Description; set => shortcut.Description = value; }
            public string IconLocation { get => shortcut.IconLocation; set => shortcut.IconLocation = value; }
            public string TargetPath { get => shortcut.TargetPath; set => shortcut.TargetPath = value; }
            public string WorkingDirectory { get => shortcut.WorkingDirectory; set => shortcut.WorkingDirectory = value; }

            public void Save()
            {
                shortcut.Save();
            }
        }
    }
}
