using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using Common.Interfaces;
using log4net;

namespace Common.Utils
{
    /// <summary>
    /// Runs a command-line utility hidden and hands back what it printed. The utility is taken from
    /// the program's folder when it is there, else from the system's search path.
    /// </summary>
    public abstract class UtilLauncherBase : IUtilLauncher
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly string exeName;
        private readonly int timeoutMs;

        protected virtual Encoding OutputEncoding { get { return Encoding.Default; } }

        protected UtilLauncherBase(string exeName, int timeoutMs)
        {
            this.exeName = exeName;
            this.timeoutMs = timeoutMs;
        }

        public abstract string GetOutputString();

        /// <summary>
        /// Null when the utility can't be started or doesn't end within the time limit.
        /// </summary>
        protected string RunUtil(string arguments)
        {
            var localPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exeName);
            try
            {
                using (var process = Process.Start(new ProcessStartInfo
                {
                    FileName = File.Exists(localPath) ? localPath : exeName,
                    Arguments = arguments,
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    WindowStyle = ProcessWindowStyle.Hidden,
                    RedirectStandardOutput = true,
                    StandardOutputEncoding = OutputEncoding
                }))
                {
                    var output = process.StandardOutput.ReadToEndAsync();
                    if (!process.WaitForExit(timeoutMs))
                    {
                        log.Warn($"'{exeName} {arguments}' didn't end in {timeoutMs} ms");
                        process.Kill();
                        return null;
                    }
                    log.Debug($"'{exeName} {arguments}' exit code: {process.ExitCode}");
                    return output.Result;
                }
            }
            catch (Exception ex)
            {
                log.Error($"Can't run '{exeName} {arguments}'", ex);
            }
            return null;
        }
    }
}
