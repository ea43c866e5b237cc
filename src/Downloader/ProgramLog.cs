using System.IO;
using System.Linq;
using log4net;
using log4net.Appender;

namespace Downloader
{
  static partial class Program
  {
    /// <summary>
    /// Moves every file appender of the config's log4net section into logsFolder, keeping the file names.
    /// </summary>
    private static void ConfigureLog4Net(string logsFolder)
    {
      foreach (var appender in LogManager.GetRepository().GetAppenders().OfType<FileAppender>())
      {
        appender.File = Path.Combine(logsFolder, Path.GetFileName(appender.File));
        appender.ActivateOptions();
      }
      log.Info($"Logs folder: '{logsFolder}'");
    }
  }
}
