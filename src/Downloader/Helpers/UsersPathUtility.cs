using System;
using System.IO;

namespace Downloader.Helpers
{
  /// <summary>
  /// The folders of the user the Downloader installs for.
  /// </summary>
  public static class UsersPathUtility
  {
    /// <summary>
    /// Each path belongs to the account the process runs under.
    /// </summary>
    public static string GetLoggedUserLocalApplicationDataPath()
    {
      return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
    }

    public static string GetLoggedUserLocalApplicationDataTempPath()
    {
      // GetTempPath follows the TMP and TEMP variables, and its result ends with a directory
      // separator.
      return Path.GetTempPath();
    }

    public static string GetLoggedUserProfilePath()
    {
      return Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
    }

    public static string GetLoggedUserDesktopPath()
    {
      return Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
    }
  }
}
