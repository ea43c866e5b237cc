/*
 * Implements IFileSystemManager by forwarding each member to the matching System.IO call with no
 * checks, retries or logging of its own, so System.IO exceptions reach the caller unchanged.
 */
using System.IO;
using Common.Interfaces;

namespace Common.Managers
{
    public class FileSystemManager : IFileSystemManager
    {
        public DirectoryInfo CreateDirectory(string path)
        {
            return Directory.CreateDirectory(path);
        }

        public void DirectoryDelete(string path, bool recursive)
        {
            Directory.Delete(path, recursive);
        }

        public bool DirectoryExists(string path)
        {
            return Directory.Exists(path);
        }

        /// <summary>
        /// Returns full paths of the files directly in the folder; subfolders are not searched.
        /// </summary>
        public string[] DirectoryGetFiles(string path)
        {
            return Directory.GetFiles(path);
        }

        public void FileDelete(string path)
        {
            File.Delete(path);
        }

        public bool FileExists(string path)
        {
            return File.Exists(path);
        }

        /// <summary>
        /// FileInfo.Length throws FileNotFoundException when the file does not exist.
        /// </summary>
        public long FileInfoLength(string fileName)
        {
            return new FileInfo(fileName).Length;
        }

        public Stream FileOpen(string path, FileMode mode, FileAccess access, FileShare share)
        {
            return File.Open(path, mode, access, share);
        }

        public Stream FileOpenRead(string path)
        {
            return File.OpenRead(path);
        }

        /// <summary>
        /// FileMode.Create empties an existing file or creates a new one, and FileShare.None keeps
        /// other opens out until the stream is disposed.
        /// </summary>
        public Stream FileOpenWrite(string path)
        {
            return File.Open(path, FileMode.Create, FileAccess.Write, FileShare.None);
        }

        public byte[] FileReadAllBytes(string path)
        {
            return File.ReadAllBytes(path);
        }

        public string FileReadAllText(string path)
        {
            return File.ReadAllText(path);
        }

        /// <summary>
        /// File.WriteAllText replaces the whole file, creating it when absent.
        /// </summary>
        public void FileWriteAllText(string path, string contents)
        {
            File.WriteAllText(path, contents);
        }

        public void FileWriteAllBytes(string path, byte[] contents)
        {
            File.WriteAllBytes(path, contents);
        }
    }
}
