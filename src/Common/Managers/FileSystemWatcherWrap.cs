/*
 * Exposes a FileSystemWatcher through IFileSystemWatcher; each property and the Changed event
 * forward straight to the watcher held as WrappedObject by DisposableObjectWrapBase.
 */
using System.IO;
using Common.Helpers;
using Common.Interfaces;

namespace Common.Managers
{
    public class FileSystemWatcherWrap : DisposableObjectWrapBase<FileSystemWatcher>, IFileSystemWatcher
    {
        public NotifyFilters NotifyFilter
        {
            get { return WrappedObject.NotifyFilter; }
            set { WrappedObject.NotifyFilter = value; }
        }

        public string Filter
        {
            get { return WrappedObject.Filter; }
            set { WrappedObject.Filter = value; }
        }

        public bool EnableRaisingEvents
        {
            get { return WrappedObject.EnableRaisingEvents; }
            set { WrappedObject.EnableRaisingEvents = value; }
        }

        /// <summary>
        /// Handlers attach to the inner watcher, so their sender is that FileSystemWatcher, not
        /// this wrapper, and they fire only while EnableRaisingEvents is true.
        /// </summary>
        public event FileSystemEventHandler Changed
        {
            add { WrappedObject.Changed += value; }
            remove { WrappedObject.Changed -= value; }
        }

        public FileSystemWatcherWrap(string path) 
            : base(new FileSystemWatcher(path))
        {
        }
    }
}
