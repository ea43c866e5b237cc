using System;
using System.Reflection;
using CommonProgressing;
using log4net;

namespace Downloader.CommonProgressing
{
    /// <summary>
    /// The process's progress hub: the emulator's MSI reports to it over IPC (ICommonProgress), a second
    /// copy reads it, and the window follows it.
    /// </summary>
    public class ProgressDispatcher : MarshalByRefObject, ICommonProgress
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static readonly ProgressDispatcher Instance = new ProgressDispatcher();

        public event EventHandler<int> ProgressChanged;
        public event EventHandler HideRequested;
        public event EventHandler ErrorReportsCollecting;

        public int ProgressValue { get; private set; }

        private ProgressDispatcher() // Singleton
        {}

        public void Update(int value)
        {
            ProgressValue = value;
            ProgressChanged?.Invoke(this, value);
        }

        public void SetProgressValue(int value, int source)
        {
            log.Debug($"Progress {value} from {(CommonProgressSource) source}.");
            Update(value);
        }

        public void ProgressComplete()
        {
            Update(100);
        }

        public void Hide()
        {
            HideRequested?.Invoke(this, EventArgs.Empty);
        }

        public void CollectErrorReports()
        {
            log.Info("Error reports are requested.");
            ErrorReportsCollecting?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Lives as long as the process, however long the remote callers are silent.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
