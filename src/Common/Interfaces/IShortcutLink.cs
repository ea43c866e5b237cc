/*
 * Mirrors the settable properties of IWshShortcut, plus Save, so shortcut code can work against
 * this interface.
 */
using log4net;

namespace Common.Interfaces
{
    public interface IShortcutLink
    {
        string Arguments { get; set; }
        string Description { get; set; }
        string IconLocation { get; set; }
        string TargetPath { get; set; }
        string WorkingDirectory { get; set; }
        void Save();
    }
}
