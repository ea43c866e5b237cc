/*
 * Controls how one window appears on the taskbar. It can force the desktop window manager to use
 * supplied bitmaps for the window's live preview and thumbnail, undo that forcing, and show a
 * 0–100 progress value on the taskbar button. A zero handle makes every public method do nothing,
 * though the constructor still creates and initializes the taskbar COM object. GDI bitmaps and
 * unmanaged buffers created along the way are released in finally blocks, and exceptions are
 * logged as warnings.
 */
using log4net;
using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Downloader.Helpers
{
  public partial class TbUtil
  {
    private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    // The shell's ITaskbarList4 interface, declared up to SetProgressValue, the last method used.
    [ComImport,
    Guid("c43dc798-95d1-4bea-9030-bb99e2983a1a"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
    CoClass(typeof(TaskbarList))]
    private interface ITaskbarList4
    {
      /// <summary>
      /// COM binds these methods by vtable position, so none can be removed or reordered, even
      /// those that are unused.
      /// </summary>
      void HrInit();
      void AddTab(IntPtr hwnd);
      void DeleteTab(IntPtr hwnd);
      void ActivateTab(IntPtr hwnd);
      void SetActiveAlt(IntPtr hwnd);
      void MarkFullscreenWindow(IntPtr hwnd, [MarshalAs(UnmanagedType.Bool)] bool fullscreen);
      void SetProgressValue(IntPtr hwnd, ulong ullCompleted, ulong ullTotal);
    }

    // The shell's TaskbarList object (CLSID_TaskbarList).
    [ComImport, Guid("56FDF344-FD6D-11d0-958A-006097C9A090")]
    private class TaskbarList
    {
    }

    private enum DwmWindowAttribute : uint
    {
      DWMWA_FORCE_ICONIC_REPRESENTATION = 7,
      DWMWA_HAS_ICONIC_BITMAP = 10
    }

    /// <summary>
    /// Frees the HBITMAP handles created by GetHbitmap.
    /// </summary>
    [DllImport("gdi32.dll")]
    private static extern bool DeleteObject(IntPtr hObject);

    /// <summary>
    /// PreserveSig returns the HRESULT as an int instead of throwing; the callers here ignore it.
    /// </summary>
    [DllImport("dwmapi.dll", PreserveSig = true)]
    private static extern int DwmSetIconicLivePreviewBitmap(IntPtr hwnd, IntPtr hbmp, [Optional] IntPtr pptClient, int dwSITFlags);

    [DllImport("dwmapi.dll", PreserveSig = true)]
    private static extern int DwmSetIconicThumbnail(IntPtr hwnd, IntPtr hbmp, int dwSITFlags);

    [DllImport("dwmapi.dll", PreserveSig = true)]
    private static extern int DwmSetWindowAttribute(IntPtr hwnd, uint dwAttribute, IntPtr pvAttribute, uint cbAttribute);

    /// <summary>
    /// The window whose taskbar appearance is changed; IntPtr.Zero disables every public method.
    /// </summary>
    private readonly IntPtr hwnd;
    /// <summary>
    /// Created and initialized once in the constructor, then used only for progress updates.
    /// </summary>
    private readonly ITaskbarList4 taskbarList;

    public TbUtil(IntPtr handle)
    {
      hwnd = handle;
      // The CoClass attribute lets new create the COM object; HrInit has to run before any other
      // taskbar call.
      taskbarList = new TaskbarList() as ITaskbarList4;
      taskbarList.HrInit();
    }

    public void SetCustomPreview(Bitmap initScreen)
    {
      if (hwnd == IntPtr.Zero) {
        return;
      }

      // Forcing the iconic representation and declaring an iconic bitmap make the window manager
      // show supplied images instead of the live window; the bitmaps are supplied right after.
      SetWindowAttribute((uint)DwmWindowAttribute.DWMWA_FORCE_ICONIC_REPRESENTATION, true);
      SetWindowAttribute((uint)DwmWindowAttribute.DWMWA_HAS_ICONIC_BITMAP, true);
      // The thumbnail is fitted inside 200 by 81 pixels, keeping its aspect ratio.
      var thumbnailSize = new Size(200, 81);
      UpdatePreview(initScreen);
      UpdateThumbnail(initScreen, thumbnailSize);
    }

    public void UnforceRepresentation()
    {
      if (hwnd == IntPtr.Zero) {
        return;
      }

      // Only the forced representation is cleared; the iconic bitmap attribute stays set.
      SetWindowAttribute((uint)DwmWindowAttribute.DWMWA_FORCE_ICONIC_REPRESENTATION, false);
    }

    public void UpdatePreview(Bitmap screen)
    {
      if (hwnd == IntPtr.Zero || screen == null) {
        return;
      }

      var hbitmap = IntPtr.Zero;
      try {
        // GetHbitmap makes a new GDI bitmap on each call, so it is deleted in finally even if the
        // DWM call throws.
        hbitmap = screen.GetHbitmap();
        DwmSetIconicLivePreviewBitmap(hwnd, hbitmap, IntPtr.Zero, 0);
      } catch (Exception ex) {
        log.Warn("UpdatePreview error", ex);  
      } finally {
        if (hbitmap != IntPtr.Zero) {
          DeleteObject(hbitmap);
        }
      }
    }

    public void UpdateProgress(int progress)
    {
      // Values outside 0–100 are ignored, so 150 or -1 leave the bar as it was; 40 shows 40 of
      // 100.
      if (hwnd == IntPtr.Zero || progress < 0 || progress > 100) {
        return;
      }

      try {
        taskbarList.SetProgressValue(hwnd, (ulong)progress, 100);
      } catch (Exception ex) {
        log.Warn($"{nameof(UpdateProgress)} error. Progress: {progress}", ex);  
      }
    }

    public void UpdateThumbnail(Bitmap screen, Size size)
    {
      if (hwnd == IntPtr.Zero || screen == null || size == Size.Empty) {
        return;
      }

      var hbitmap = IntPtr.Zero;
      try {
        var fitSize = Fit(screen.Size, size);
        // GetThumbnailImage makes a scaled copy that using disposes once its HBITMAP has been
        // taken; the HBITMAP itself is deleted in finally.
        using (var bitmap = screen.GetThumbnailImage(fitSize.Width, fitSize.Height, null, IntPtr.Zero) as Bitmap) {
          hbitmap = bitmap.GetHbitmap();
          DwmSetIconicThumbnail(hwnd, hbitmap, 0);
        }
      } catch (Exception ex) {
        log.Warn($"{nameof(UpdateThumbnail)} error. Size: {size}", ex);  
      } finally {
        if (hbitmap != IntPtr.Zero) {
          DeleteObject(hbitmap);
        }
      }
    }

    private Size Fit(Size from, Size to)
    {
      // The larger ratio becomes the scale, so the result fits both limits. For example, 1000×300
      // into 200×81 gives ratios 5 and 3.70, scale 5, and a 200×60 result.
      double scale = Math.Max(from.Width * 1d / to.Width, from.Height * 1d / to.Height);
      return new Size((int)(from.Width / scale), (int)(from.Height / scale));
    }

    private void SetWindowAttribute(uint attribute, bool value)
    {
      var valueIntPtr = IntPtr.Zero;
      try {
        // DwmSetWindowAttribute reads a 4-byte BOOL through a pointer, so one is allocated,
        // written as 1 or 0, and freed in finally.
        valueIntPtr = Marshal.AllocHGlobal(4);
        Marshal.WriteInt32(valueIntPtr, value ? 1 : 0);
        DwmSetWindowAttribute(hwnd, attribute, valueIntPtr, 4);
      } catch (Exception ex) {
        log.Warn($"{nameof(SetWindowAttribute)} error. Attribute: {attribute}, value: {value}", ex);  
      } finally {
        if (valueIntPtr != IntPtr.Zero) {
          Marshal.FreeHGlobal(valueIntPtr);
        }
      }
    }
  }
}
