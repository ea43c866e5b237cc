/*
 * Byte-backed copy of ClickType, so each value fits in one byte.
 */
namespace Common.StatisticsMessaging
{
    public enum ClickType : byte
    {
        Unknown = 0,
        DesktopShortcut = 1, // default
        CalrelioCategory = 2, // default
        PinnedDesktopShortcut = 3, //pinned (desktop)
    }
}
