/*
 * Queues files for download by URL, starts each one at once on the downloader field, and folds
 * that downloader's per-file progress, bandwidth and completion events into running totals and
 * manager-level events. Per-file state sits in a dictionary keyed by URL, and every handler that
 * touches it takes a lock on it. StartDownloadAsync attaches the handlers, queues whichever files
 * the environment and settings call for, and then snapshots each file's completion event into an
 * array. Each completion handler sets its file's event and, once the whole snapshot is set, raises
 * DownloadCompleted a single time through an interlocked flag. Callers can block on the returned
 * handle until every snapshotted file has finished.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Common;
using Common.Extensions;
using Common.Objects;
using Common.StatisticsMessaging;
using Downloader.Gidora;
using Downloader.Helpers;
using Downloader.Objects;
using log4net;
using Calrelio.ServiceModel.Types;
using Calrelio.ServiceModel.Types.Api371;

namespace Downloader
{
    /// <summary>
    /// Carries one finished file's state to DownloadFileCompleted subscribers.
    /// </summary>
    public class DownloadManagerDownloadFileCompletedEventArgs : EventArgs
    {
        public DownloadInfo DownloadInfo { get; set; }
    }

    /// <summary>
    /// Aggregate totals across all queued files, copied from the manager's properties when progress
    /// is reported.
    /// </summary>
    public class DownloadManagerProgressChangedEventArgs : EventArgs
    {
        public long DownloadedBytes { get; set; }
        public long TotalBytes { get; set; }
        public long ElapsedMs { get; set; }
        public long? RemainingMs { get; set; }
        public long? Bandwidth { get; set; }
    }

    /// <summary>
    /// Carries the result of every queued file once all of them have finished.
    /// </summary>
    public class DownloadManagerCompletedEventArgs : EventArgs
    {
        public List<DownloadResult> Results { get; set; }
    }

    /// <summary>
    /// Per-file state; the internal members are written by the manager's event handlers while they
    /// hold the dictionary lock.
    /// </summary>
    public class DownloadInfo
    {
        internal DownloadResult DownloadResult { get; set; }

        /// <summary>
        /// Stays 0 until the first progress report for the file, so a file that has not yet
        /// reported adds nothing to the totals.
        /// </summary>
        internal long FileLength { get; set; }

        internal long DownloadedBytes { get; set; }

        internal long ElapsedMs { get; set; }

        internal long Bandwidth { get; set; }

        internal Status DownloadCompleteStatus { get; set; }

        public DownloadType DownloadType { get; set; }

        public bool IsOptional { get; set; }
    }

    public class DownloadManager
    {
        /// <summary>
        /// Adds two events, both created unsignaled: CompletedEvent is set by the completion
        /// handler and FileInfoReceivedEvent by the file-info handler.
        /// </summary>
        private class DownloadInfoLock : DownloadInfo
        {
            internal ManualResetEvent CompletedEvent { get; set; }
            internal ManualResetEvent FileInfoReceivedEvent { get; set; }
        }

        /// <summary>
        /// Wraps the completion events snapshotted by StartDownloadAsync so callers can block until
        /// those downloads end.
        /// </summary>
        public class DownloadManagerWaitHandle
        {
            internal WaitHandle[] Events { get; set; }

            public int NumberOfDownloads => Events?.Length ?? 0;

            public bool Wait()
            {
                return Wait(Timeout.Infinite);
            }

            /// <summary>
            /// Returns true at once when there is nothing to wait for; otherwise it returns true
            /// only if every event is signaled within the timeout.
            /// </summary>
            public bool Wait(int millisecondsTimeout)
            {
                return Events == null || Events.Length == 0 ||
                       WaitHandle.WaitAll(Events, millisecondsTimeout);
            }
        }

        private static readonly ILog log =
            LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly Statistics stats;
        private readonly StartupData startupData;
        private readonly EnvironmentData envData;
        private readonly ApplicationSettings371 applicationData;
        private readonly CalreLioData calreLioData;
        private readonly string msiUrl;
        private readonly string dotnetUrl;
        private readonly GidoraDownloader downloader = new GidoraDownloader(true);
        /// <summary>
        /// Keyed by URL, so one URL can be queued only once per manager.
        /// </summary>
        private readonly Dictionary<string, DownloadInfoLock> downloads = new Dictionary<string, DownloadInfoLock>();
        private WaitHandle[] completedEvents;
        private WaitHandle[] fileInfoReceivedEvents;
        /// <summary>
        /// Makes sure DownloadProcessBegin is logged only for the first file added.
        /// </summary>
        private bool downloadStarted;
        /// <summary>
        /// 0 until RaiseDownloadCompleted first runs and 1 after, swapped with
        /// Interlocked.Exchange.
        /// </summary>
        private int downloadCompletedRaised;
        public long TotalBytes { get; private set; }
        public long DownloadedBytes { get; private set; }
        public long ElapsedMs { get; private set; }
        public long? RemainingMs { get; private set; }
        public long? Bandwidth { get; private set; }
        /// <summary>
        /// A temporary folder under the logged-in user's local application data, named after the
        /// product; StartDownloadAsync creates it if it is missing.
        /// </summary>
        public string DownloaderPath { get; } = Path.Combine(UsersPathUtility.GetLoggedUserLocalApplicationDataTempPath(),
                                                             Program.ProductName + "_temp");

        public EventHandler<DownloadManagerProgressChangedEventArgs> ProgressChanged;
        public EventHandler<DownloadManagerCompletedEventArgs> DownloadCompleted;
        public EventHandler<DownloadManagerDownloadFileCompletedEventArgs> DownloadFileCompleted;

        public DownloadManager(Statistics stats, StartupData startupData, EnvironmentData envData,
                               ApplicationSettings371 applicationData, CalreLioData calreLioData, string msiUrl,
                               string dotnetUrl)
        {
            this.stats = stats;
            this.startupData = startupData;
            this.envData = envData;
            this.applicationData = applicationData;
            this.msiUrl = msiUrl;
            this.dotnetUrl = dotnetUrl;
            this.calreLioData = calreLioData;

            // Retry count for each file comes from the startup data; exceptions the downloader
            // cannot handle itself are logged and reported through the handler below.
            downloader.MaxTriesCount = startupData.RetryCount;
            downloader.ExceptionThrown += (sender, args) =>
                                             {
                                                 log.Fatal("Unhandled exception occured in downloader module",
                                                           args.Exception);
                                                 stats.SendException(args.Exception);
                                             };
        }

        public void AddFileToDownloadIfNotExists(string uri, string file, DownloadType type, bool isOptional,
                                                 Status statusBegin, Status statusEnd)
        {
            // An empty URL is treated as an entry left out of configuration, so the file is
            // skipped instead of being treated as an error.
            if (string.IsNullOrEmpty(uri))
            {
                log.Info($"Uri is empty for {type}. This can be misconfiguration of game json file. Skip to download file.");
                return;
            }

            if (string.IsNullOrEmpty(file))
            {
                log.Error($"Destination file can't be empty for path {uri}. Can't run application");
                return;
            }

            try
            {
                // If file already exists, then no need to download
                if (File.Exists(file))
                {
                    log.Debug($"{file} already exists. Skipping download.");
                    return;
                }
            }
            catch (Exception ex)
            {
                log.Warn($"Can't check if file exist or not {file}", ex);
                stats.SendException(ex);
            }

            AddFileToDownload(uri, file, type, isOptional, statusBegin, statusEnd);
        }

        public void AddFileToDownload(string uri, DownloadType type, bool isOptional, Status statusBegin,
                                      Status statusEnd)
        {
            AddFileToDownload(uri, Path.Combine(DownloaderPath, new Uri(uri).Segments.Last()), type, isOptional,
                              statusBegin, statusEnd);
        }

        public void AddFileToDownload(string uri, string file, DownloadType type, bool isOptional, Status statusBegin,
                                      Status statusEnd)
        {
            var queued = false;
            try
            {
                if (!downloadStarted)
                {
                    stats.ActionLog(Status.DownloadProcessBegin, null);
                    downloadStarted = true;
                }

                log.Info("Add " + type.GetDescription() + " into download queue.");
                // A duplicate URL makes Add throw; queued stays false, so the catch reports the
                // error without touching the entry already queued for that URL.
                lock (downloads)
                    downloads.Add(uri,
                                  new DownloadInfoLock
                                          {
                                              DownloadCompleteStatus = statusEnd,
                                              FileInfoReceivedEvent = new ManualResetEvent(false),
                                              CompletedEvent = new ManualResetEvent(false),
                                              DownloadType = type, IsOptional = isOptional
                                          });
                queued = true;

                stats.ActionLog(statusBegin, null);
                // The download starts right away; its progress and completion reach this class
                // only through handlers that StartDownloadAsync attaches.
                downloader.DownloadAsync(uri, file, 4);
            }

            catch (Exception e)
            {
                log.Error("Can't add file to download", e);
                stats.SendException(e);
                // A queued file that couldn't be started ends as failed, so waiting for it doesn't hang.
                if (queued)
                    Downloader_DownloadCompleted(downloader, new DownloadCompletedEventArgs {Result = new DownloadResult {FileUrl = uri, FilePath = file, Exception = e}});
            }
        }

        /// <summary>
        /// Blocks with no timeout until every event in the handle is set, and returns at once for a
        /// null or empty handle.
        /// </summary>
        public void WaitDownloadComplete(DownloadManagerWaitHandle handle)
        {
            if (handle?.Events != null && handle.Events.Length > 0)
            {
                WaitHandle.WaitAll(handle.Events);
            }
        }

        /// <remarks>StartDownloadAsync does not blocks and multiple downloads can be run in parallel, 
        /// however download queue editing should be performed in a synchronous way</remarks>
        public DownloadManagerWaitHandle StartDownloadAsync()
        {
            try
            {
                if (!Directory.Exists(DownloaderPath))
                {
                    Directory.CreateDirectory(DownloaderPath);
                }

                // Handlers are attached before any file below is queued, so events for those files
                // are not missed.
                downloader.ProgressChanged += Downloader_ProgressChanged;
                downloader.DownloadCompleted += Downloader_DownloadCompleted;
                downloader.BandwidthMeasured += Downloader_BandwidthMeasured;
                downloader.FileInfoReceived += (sender, args) =>
                {
                    // Signals that the downloader has reported file details for this URL; the
                    // event is found through the same URL key used when queueing.
                    lock (downloads)
                        downloads[args.DownloadFileInfo.FileUrl].FileInfoReceivedEvent.Set();
                };

                // The runtime installer is queued only when the machine lacks .NET Framework
                // 4.5.1, and it is marked required.
                if (!envData.SysInfo.HasDotNetFramework451)
                {
                    stats.ActionLog(Status.DownloaderDotNetInstallationRequired, null);
                    AddFileToDownload(dotnetUrl, DownloadType.NetFramework, false,
                                      Status.DownloaderDotNetStartDownloading,
                                      Status.DownloaderDotNetCompleteDownloading);
                }

                if (envData.EmulatorNeedsUpdate)
                {
                    AddFileToDownload(msiUrl, DownloadType.MsiInstaller, false, Status.DownloadMsiBegin,
                                      Status.CompleteElranexGameLauncherMSIDownload);
                }

                if (applicationData != null)
                {
                    AddFileToDownloadIfNotExists(startupData.GameJsonUrl, startupData.GameJsonFilePath,
                                                 DownloadType.ApplicationJson, false, Status.DownloadJsonBegin,
                                                 Status.DownloadJsonEnd);

                    var icoUrl = applicationData.Application?.IconUrl;
                    if (!string.IsNullOrEmpty(icoUrl))
                    {
                        // The icon is named after the application id with the URL's extension, so
                        // id 42 and an icon URL ending in logo.png give "42.icon.png".
                        var icoFile = Path.Combine(StartupDataManager.GetLocalAppDataWithGameNamePath(startupData), applicationData.Application.Id + ".icon" + Path.GetExtension(icoUrl));
                        AddFileToDownloadIfNotExists(icoUrl, icoFile, DownloadType.ApplicationIcon, true,
                                                     Status.DownloadIcoBegin, Status.DownloadIcoEnd);
                    }
                }

                if (calreLioData != null)
                {
                    AddFileToDownloadIfNotExists(startupData.CalrelioJsonUrl,
                                                 startupData.CalrelioJsonFilePath, DownloadType.CalrelioJson, false,
                                                 Status.DownloadJsonBegin, Status.DownloadJsonEnd);

                    var icoUrl = calreLioData.IconUrl;
                    // If the icon URL is empty the extension is empty too, and
                    // AddFileToDownloadIfNotExists skips the file because of the empty URL.
                    var icoFile = Path.Combine(startupData.LocalAppDataPath, "calrelio.icon" + Path.GetExtension(icoUrl));
                    AddFileToDownloadIfNotExists(icoUrl, icoFile, DownloadType.CalrelioIcon, true,
                                                 Status.DownloadIcoBegin, Status.DownloadIcoEnd);
                }
                
                // The snapshot fixes which files count toward completion, so a file added after
                // this point is not included in the returned handle or in the completion check.
                lock (downloads)
                {
                    completedEvents = downloads.Values.Select(x => (WaitHandle)x.CompletedEvent).ToArray();
                    fileInfoReceivedEvents = downloads.Values.Select(x => (WaitHandle)x.FileInfoReceivedEvent).ToArray();
                }

                // With nothing queued, or every queued file done before the snapshot, no downloader
                // event raises completion, so it is raised here on a background thread. Callers
                // still receive DownloadCompleted after StartDownloadAsync returns.
                if (completedEvents.Length == 0 || WaitHandle.WaitAll(completedEvents, 0))
                {
                    new Thread(RaiseDownloadCompleted) {IsBackground = true}.Start();
                }
            }
            catch (Exception e)
            {
                log.Error("StartDownloadAsync error", e);
                stats.SendException(e);
            }

            // If an exception occurs before the arrays are built, the events may be null. The handle
            // then treats that as nothing to wait for, and Wait returns true.
            return new DownloadManagerWaitHandle {Events = completedEvents};
        }

        private void Downloader_BandwidthMeasured(object sender, BandwidthEventArgs e)
        {
            try
            {
                // Each file keeps its latest one-minute mean, and the total adds up only files
                // whose downloaded bytes differ from their length; with A at 3 of 5 MB and 100,
                // and B at 5 of 5 MB and 80, the total is 100. A file with no progress yet reads 0
                // of 0 and is also left out.
                lock (downloads)
                {
                    downloads[e.Bandwidth.FileUrl].Bandwidth = e.Bandwidth.Mean1Minute;

                    Bandwidth = downloads.Where(x => x.Value.DownloadedBytes != x.Value.FileLength)
                                         .Sum(x => x.Value.Bandwidth);
                }
            }
            catch (Exception ex)
            {
                log.Error("Error during measurement bandwidth", ex);
                stats.SendException(ex);
            }
        }

        private void Downloader_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                lock (downloads)
                {
                    var d = downloads[e.FileUrl];
                    d.FileLength = e.FileLength;
                    d.DownloadedBytes = e.Progress;
                    d.ElapsedMs = e.ElapsedMs;
                    
                    // Totals are recomputed over all files on every report, and elapsed time is
                    // taken from the longest-running file.
                    TotalBytes = downloads.Sum(x => x.Value.FileLength);
                    DownloadedBytes = downloads.Sum(x => x.Value.DownloadedBytes);
                    ElapsedMs = downloads.Max(x => x.Value.ElapsedMs);

                    if (DownloadedBytes > 0)
                    {
                        // Remaining time is projected from the overall rate: total 1000 bytes, 250
                        // downloaded and 2000 ms elapsed give 1000*2000/250 - 2000 = 6000 ms. With
                        // nothing downloaded yet, the previous value, null at first, is kept so
                        // there is no division by zero.
                        RemainingMs = TotalBytes * ElapsedMs / DownloadedBytes - ElapsedMs;
                    }
                }

                // The event is raised after the lock is released, so subscriber code does not run
                // while it is held.
                ProgressChanged?.Invoke(this, new DownloadManagerProgressChangedEventArgs
                                     {
                                         DownloadedBytes = DownloadedBytes,
                                         TotalBytes = TotalBytes,
                                         ElapsedMs = ElapsedMs,
                                         RemainingMs = RemainingMs,
                                         Bandwidth = Bandwidth
                                     });
            }
            catch (Exception ex)
            {
                log.Error("Error during progress changed", ex);
                stats.SendException(ex);
            }
        }

        private void Downloader_DownloadCompleted(object sender, DownloadCompletedEventArgs e)
        {
            try
            {
                DownloadInfoLock d;
                lock (downloads)
                {
                    // Each result is matched back to its queued entry through its FileUrl, the
                    // same key used in AddFileToDownload.
                    d = downloads[e.Result.FileUrl];
                    d.DownloadResult = e.Result;
                }

                // The end status chosen when the file was queued is logged for success and failure
                // alike.
                stats.ActionLog(d.DownloadCompleteStatus, null);
                DownloadFileCompleted?.Invoke(this, new DownloadManagerDownloadFileCompletedEventArgs
                                     {
                                         DownloadInfo = d
                                     });

                // Set after the file's event, so a caller that waits on the handle finds its handlers done.
                d.CompletedEvent.Set();

                // If all completion events are set, raise download finish events
                if (completedEvents != null && WaitHandle.WaitAll(completedEvents, 0))
                {
                    RaiseDownloadCompleted();
                }
            }
            catch (Exception ex)
            {
                log.Error("Error during download completed", ex);
                stats.SendException(ex);
            }
        }

        /// <summary>
        /// Raises DownloadCompleted with every file's result, once: the last two files can finish together on
        /// two threads, and the start's own check can see them done too.
        /// </summary>
        private void RaiseDownloadCompleted()
        {
            if (Interlocked.Exchange(ref downloadCompletedRaised, 1) != 0)
                return;

            List<DownloadResult> results;
            // Results are copied under the lock, one per queued file in dictionary order, so the
            // list handed to subscribers does not change while they read it.
            lock (downloads)
                results = downloads.Values.Select(x => x.DownloadResult).ToList();

            DownloadCompleted?.Invoke(this,
                                      new DownloadManagerCompletedEventArgs {Results = results});
        }
    }
}
