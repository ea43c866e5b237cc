using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Common.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Drops the characters a file name can't hold, so a display name can name a file.
        /// </summary>
        public static string NormalizePath(this string path)
        {
            return string.Concat(path.Split(Path.GetInvalidFileNameChars()));
        }

        /// <summary>
        /// The {AppId} template matches case-insensitively, as CommonAppDataManager fills it.
        /// </summary>
        public static bool IsUrlContainAppIdTemplate(string url)
        {
            return url?.IndexOf("{AppId}", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// The first value that is neither null nor empty, or null when there is none.
        /// </summary>
        public static string Coalesce(this IEnumerable<string> values)
        {
            return values.FirstOrDefault(value => !string.IsNullOrEmpty(value));
        }
    }
}
