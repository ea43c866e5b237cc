/*
 * Builds a watcher for either a folder or a single file; a file path is watched through its parent
 * folder, with Filter set to the file name.
 */
using System.IO;
using Common.Interfaces;

namespace Common.Managers
{
    public class FileSystemWatcherFactory : IFileSystemWatcherFactory
    {
        public IFileSystemWatcher CreateFileSystemWatcher(string path)
        {
            // all path and filter validations implemented in base constructor
            if ((File.GetAttributes(path) & FileAttributes.Directory) != FileAttributes.Directory)
            {
                return new FileSystemWatcherWrap(Directory.GetParent(path).FullName) { Filter = Path.GetFileName(path) };
            }

            return new FileSystemWatcherWrap(path);
        }
    }
}
