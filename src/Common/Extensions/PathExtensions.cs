/*
 * Creates a uniquely named directory under the system temp folder and walks a directory path up a
 * given number of parent levels.
 */
using System;
using System.IO;

namespace Common.Extensions
{
    public static class PathExtensions
    {
        public static string GetTempDirectoryPath()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()))?.FullName
                ?? string.Empty;
        }

        // This method will get a directories path using a parent node
        public static string GetParentNodePath(this string dirPath, int parentNode)
        {
            var parentPath = dirPath;
            // The sign of parentNode is dropped, so -2 and 2 both go up two levels, and 0 returns
            // the input unchanged.
            for (int i = 0; i < Math.Abs(parentNode); i++)
            {
                parentPath = Directory.GetParent(parentPath).FullName;
            }

            return parentPath;
        }
    }
}
