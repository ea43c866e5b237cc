/*
 * Creates a watcher wrapper for a given directory path.
 */
namespace Common.Interfaces
{
  public interface IFileSystemWatcherFactory
  {
    IFileSystemWatcher CreateFileSystemWatcher(string path);
  }
}
