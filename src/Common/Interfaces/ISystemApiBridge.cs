/*
 * Declares native calls for window flashing and moving, console hiding, and free disk space.
 */
using System;

namespace Common.Interfaces
{
    public interface ISystemApiBridge
    {
        void FlashWindowTrayIconWhileInBackground(IntPtr hwnd);
        ulong GetDiskFreeSpace(string rootDrive);
        void HideConsoleWindow();
        void MoveWindow(IntPtr hwnd);
    }
}
