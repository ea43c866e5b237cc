/*
 * Shortens text, appending an ending, until it fits a pixel width in a given font.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Downloader.Helpers
{
  internal static class RenderHelpers
  {
    public static string AdjustToWidth(this string text, Font font, int width, string ending = "...")
    {
      if (String.IsNullOrEmpty(text)) {
        return text;
      }

      if (font == null) {
        throw new ArgumentNullException("font");
      }

      if (width <= 3) {
        throw new ArgumentOutOfRangeException("width");
      }

      width -= 3; // When we a little bit wider than need some remnant is not ending

      string result;
      Size size = TextRenderer.MeasureText(text, font);

      // Text already narrower than the reduced width comes back unchanged, with no ending added.
      if (size.Width < width) return text;

      // Each pass drops one more trailing character. "Hello" becomes "Hell...", then "Hel...", and
      // so on, stopping once the result fits or at "H...".
      int i = 1;
      do {
        result = text.Remove(text.Length - i++) + ending;
        size = TextRenderer.MeasureText(result, font);
      } while (size.Width >= width && i < text.Length);

      return result;
    }
  }
}
