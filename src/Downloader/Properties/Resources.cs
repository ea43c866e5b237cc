using System.Drawing;

namespace Downloader.Properties
{
  /// <summary>
  /// The program's images; icon is a blank placeholder until the product's own image is added.
  /// </summary>
  internal static class Resources
  {
    internal static Bitmap icon => new Bitmap(20, 20);
  }
}
