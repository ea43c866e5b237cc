/*
 * Runs a delegate on a control's UI thread, and skips it entirely when the control is null or has
 * no window handle yet.
 */
using System;
using System.Windows.Forms;

namespace Downloader.Extensions
{
  public static class ControlExtensions
  {
    public static void SafeInvoke(this Control control, Action action)
    {
      if (control?.IsHandleCreated != true) {
        return;
      }

      if (control.InvokeRequired) {
        // BeginInvoke only queues the action, so the caller returns without waiting for it.
        control.BeginInvoke(action);
      } else {
        action();
      }
    }

    public static T SafeInvoke<T>(this Control control, Func<T> func)
    {
      if (control?.IsHandleCreated != true) {
        // With no handle the caller gets default(T), for example false for a bool.
        return default(T);
      }

      return control.InvokeRequired ? (T)control.Invoke(func) : func();
    }
  }
}
