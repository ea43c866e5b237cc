/*
 * Downloads an icon either to a file path, reporting success, or asynchronously into a callback.
 */
using System;
using System.Drawing;

namespace Common.Interfaces
{
  public interface IDownloadIconManager
  {
    bool DownloadIcon(string iconUrl, string iconPath);

    void DownloadIconAsync(string iconUrl, Action<Icon> setIconCallback);
  }
}
