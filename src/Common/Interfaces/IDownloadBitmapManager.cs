/*
 * A list of bitmaps with a DownloadBitmaps step for fetching its images.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Common.Interfaces
{
  public interface IDownloadBitmapManager : IList<Bitmap>
  {
    void DownloadBitmaps();
  }
}
