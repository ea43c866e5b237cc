using System;

namespace Common.Extensions
{
    public static class NumericExtensions
    {
        public static string BytesToReadableSizeString(this long bytes)
        {
            // Normalize the source value to display bytes with the appropriate unit
            var b = Math.Abs(bytes);
            var kb = b / 1024.0;
            var mb = kb / 1024;
            var gb = mb / 1024;

            if (kb < 1) return $"{b} BYTES";
            if (mb < 1) return $"{kb:0.##} KB";
            if (gb < 1) return $"{mb:0.##} MB";

            return $"{gb:0.##} GB";
        }
    }
}
