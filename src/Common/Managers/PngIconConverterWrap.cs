/*
 * Exposes the static PngIconConverter.ConvertToIcon through IPngIconConverter so it can be
 * substituted.
 */
using System.IO;
using Common.Interfaces;
using Common.Utils;

namespace Common.Managers
{
    public class PngIconConverterWrap : IPngIconConverter
    {
        public bool ConvertToIcon(Stream input, Stream output)
        {
            return PngIconConverter.ConvertToIcon(input, output);
        }
    }
}
