/*
 * Declares a single call that creates the recommended shortcuts.
 */
using Common;
using Microsoft.Win32;

namespace Common.Interfaces
{
    public interface IRecommendedShortcutsManager
    {
        void CreateRecommendedShortcuts();
    }
}
