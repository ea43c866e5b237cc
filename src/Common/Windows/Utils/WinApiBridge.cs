using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Common.Interfaces;
using log4net;

namespace Common.Windows.Utils
{
    /// <summary>
    /// Window, console and disk calls: managed where WinForms has them, user32/kernel32 on Windows only.
    /// </summary>
    public class WinApiBridge : ISystemApiBridge
    {
        #region Logger
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        private const uint FLASHW_TRAY = 2;
        private const uint FLASHW_TIMERNOFG = 12;
        private const int SW_HIDE = 0;

        [StructLayout(LayoutKind.Sequential)]
        private struct FLASHWINFO
        {
            public uint cbSize;
            public IntPtr hwnd;
            public uint dwFlags;
            public uint uCount;
            public uint dwTimeout;
        }

        [DllImport("user32.dll")]
        private static extern bool FlashWindowEx(ref FLASHWINFO pwfi);

        [DllImport("kernel32.dll")]
        private static extern IntPtr GetConsoleWindow();

        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// Every native call below is made only when this is true. MoveWindow and GetDiskFreeSpace
        /// stay managed.
        /// </summary>
        private static bool IsWindows => Environment.OSVersion.Platform == PlatformID.Win32NT;

        /// <summary>
        /// Flashes the taskbar button until the window comes to the foreground (Windows only).
        /// </summary>
        public void FlashWindowTrayIconWhileInBackground(IntPtr hwnd)
        {
            if (!IsWindows)
            {
                log.Debug("Window flashing is not available on this system.");
                return;
            }
            // uCount and dwTimeout stay 0. With FLASHW_TIMERNOFG the count doesn't end the
            // flashing, and a zero timeout uses the cursor blink rate.
            var info = new FLASHWINFO { hwnd = hwnd, dwFlags = FLASHW_TRAY | FLASHW_TIMERNOFG };
            // Windows reads cbSize to know the struct's layout, so it must hold the marshalled
            // size before the call.
            info.cbSize = (uint) Marshal.SizeOf(info);
            FlashWindowEx(ref info);
        }

        public ulong GetDiskFreeSpace(string rootDrive)
        {
            // AvailableFreeSpace counts the current user's disk quota, so it can be less than the
            // drive's total free space.
            return (ulong) new DriveInfo(rootDrive).AvailableFreeSpace;
        }

        public void HideConsoleWindow()
        {
            if (IsWindows)
            {
                // A process without a console gets a zero handle here, and there is then nothing
                // to hide.
                ShowWindow(GetConsoleWindow(), SW_HIDE);
            }
        }

        /// <summary>
        /// Drags the window with the mouse while the left button is held down.
        /// </summary>
        public void MoveWindow(IntPtr hwnd)
        {
            var window = Control.FromHandle(hwnd);
            // A handle that isn't a WinForms control in this process gives null, and nothing
            // moves.
            if (window == null) return;
            // This keeps the grab point under the cursor. For example, a window at (100, 100)
            // grabbed with the cursor at (110, 104) gives an offset of (10, 4).
            var offset = new System.Drawing.Size(Cursor.Position.X - window.Left, Cursor.Position.Y - window.Top);
            // The loop runs on the calling UI thread until the button is released or the window is
            // disposed. DoEvents keeps painting and input going meanwhile.
            while (Control.MouseButtons == MouseButtons.Left && !window.IsDisposed)
            {
                window.Location = Cursor.Position - offset;
                Application.DoEvents();
            }
        }
    }
}
