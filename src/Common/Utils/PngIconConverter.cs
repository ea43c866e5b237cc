using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using log4net;

namespace Common.Utils
{
    /// <summary>
    /// Writes an image (a PNG or any other format GDI+ reads) as an .ico with one 32-bit frame of
    /// at most 256x256 pixels.
    /// </summary>
    public static class PngIconConverter
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private const int MaxIconSize = 256;

        /// <summary>
        /// Returns false when the input isn't an image; nothing is written then.
        /// </summary>
        public static bool ConvertToIcon(Stream input, Stream output)
        {
            try
            {
                using (var image = Image.FromStream(input))
                using (var bitmap = new Bitmap(image, Math.Min(image.Width, MaxIconSize), Math.Min(image.Height, MaxIconSize)))
                {
                    var maskRowSize = (bitmap.Width + 31) / 32 * 4;
                    var imageSize = bitmap.Width * bitmap.Height * 4 + maskRowSize * bitmap.Height;
                    var writer = new BinaryWriter(output);
                    // Icon directory: reserved, type 1 (icon), one image.
                    writer.Write((short)0);
                    writer.Write((short)1);
                    writer.Write((short)1);
                    // Directory entry: a size of 256 is written as 0; no palette, 1 plane, 32 bits.
                    writer.Write((byte)bitmap.Width);
                    writer.Write((byte)bitmap.Height);
                    writer.Write((short)0);
                    writer.Write((short)1);
                    writer.Write((short)32);
                    writer.Write(40 + imageSize);
                    writer.Write(22);
                    // Bitmap header: the height counts the colour rows and the mask rows.
                    writer.Write(40);
                    writer.Write(bitmap.Width);
                    writer.Write(bitmap.Height * 2);
                    writer.Write((short)1);
                    writer.Write((short)32);
                    writer.Write(0);
                    writer.Write(imageSize);
                    writer.Write(new byte[16]);
                    // BGRA rows bottom-up, then an empty AND mask: the alpha channel does the masking.
                    for (var y = bitmap.Height - 1; y >= 0; y--)
                    {
                        for (var x = 0; x < bitmap.Width; x++)
                        {
                            var color = bitmap.GetPixel(x, y);
                            writer.Write(new[] { color.B, color.G, color.R, color.A });
                        }
                    }

                    writer.Write(new byte[maskRowSize * bitmap.Height]);
                    writer.Flush();
                    return true;
                }
            }
            catch (ArgumentException e)
            {
                log.Warn("The input isn't an image.", e);
                return false;
            }
        }
    }
}
