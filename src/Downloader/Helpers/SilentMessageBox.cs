/*
 * Logs warnings and errors and, unless quiet mode is on, shows them in a modal OK box. When the
 * owner is a Control, the box is marshalled to that control's UI thread. One shared instance holds
 * the quiet-mode flag for every caller.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Downloader.Extensions;
using log4net;

namespace Downloader.Helpers
{
  public class SilentMessageBox
  {
    public static readonly SilentMessageBox Instance = new SilentMessageBox();

    public bool IsQuietMode { get; set; }

    private SilentMessageBox() // Singleton
    {}

    public bool ShowWarn(ILog log, string text, IWin32Window owner = null)
    {
      log.Warn(text);
      return ShowMessageBox(text, "Warning", owner);
    }

    public bool ShowError(ILog log, string text, IWin32Window owner = null)
    {
      log.Error(text);
      return ShowMessageBox(text, "Error", owner);
    }

    private bool ShowMessageBox(string text, string caption, IWin32Window owner)
    {
      // The caller has already logged the message; in quiet mode no box appears and false is
      // returned, as if the box had not been confirmed.
      if (IsQuietMode) {
        return false;
      }

      CustomMessageBox messageBox = new CustomMessageBox(text, caption, new KeyValuePair<string, DialogResult>("OK", DialogResult.OK), null, CustomMessageBox.Sound.Hand);
      var ownerControl = owner as Control;
      // A null owner, or one that is not a Control, gets an unowned box on the current thread.
      if (ownerControl == null) {
        using (messageBox) {
          return messageBox.ShowDialog() == DialogResult.OK;
        }
      }

      // Through SafeInvoke, an owner without a window handle yields false and no box is shown.
      return ownerControl.SafeInvoke(() => {
        using (messageBox) {
          return messageBox.ShowDialog(owner) == DialogResult.OK;
        }
      });
    }
  }
}
