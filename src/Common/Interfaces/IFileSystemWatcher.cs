/*
 * Wraps a FileSystemWatcher, exposing its notify filter, file filter, the switch that turns events
 * on, and its Changed event.
 */
using System.IO;

namespace Common.Interfaces
{
  public interface IFileSystemWatcher : IDisposableObjectWrap<FileSystemWatcher>
  {
    NotifyFilters NotifyFilter { get; set; }
    string Filter { get; set; }
    bool EnableRaisingEvents { get; set; }
    event FileSystemEventHandler Changed;
  }
}
