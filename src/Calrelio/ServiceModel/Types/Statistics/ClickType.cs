/*
 * Shares names and values with the other ClickType enums; numbers are explicit.
 */
namespace Calrelio.ServiceModel.Types.Statistics
{
    public enum ClickType
    {
        Unknown = 0,
        DesktopShortcut = 1, // default
        CalrelioCategory = 2, // default
        PinnedDesktopShortcut = 3, //pinned (desktop)
    }
}
