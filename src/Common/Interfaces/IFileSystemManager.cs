/*
 * Puts System.IO directory and file operations behind one interface: creating, deleting, checking
 * for and listing directories, and checking, measuring, opening, reading and writing files as text
 * or bytes.
 */
using System.IO;

namespace Common.Interfaces
{
  public interface IFileSystemManager
  {
    DirectoryInfo CreateDirectory(string path);
    void DirectoryDelete(string path, bool recursive);
    bool DirectoryExists(string path);
    string[] DirectoryGetFiles(string path);
    void FileDelete(string path);
    bool FileExists(string path);
    long FileInfoLength(string fileName);
    /// <summary>
    /// The caller chooses mode, access and share and owns the returned stream, so it must dispose
    /// it.
    /// </summary>
    Stream FileOpen(string path, FileMode mode, FileAccess access, FileShare share);
    Stream FileOpenRead(string path);
    Stream FileOpenWrite(string path);
    byte[] FileReadAllBytes(string path);
    string FileReadAllText(string path);
    void FileWriteAllText(string path, string contents);
    void FileWriteAllBytes(string path, byte[] contents);
  }
}
