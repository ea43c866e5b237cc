using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using log4net;

namespace Downloader.Gidora
{
    /// <summary>
    /// Downloads files over HTTP, each in byte ranges fetched in parallel when the server accepts ranges.
    /// Every event is raised on a worker thread and carries the file's URL.
    /// </summary>
    public class GidoraDownloader
    {
        /// <summary>
        /// A byte range of the file. Done counts the bytes already written, so a retry asks for the
        /// range from Start + Done onward.
        /// </summary>
        private class Segment
        {
            internal long Start { get; set; }
            // -1 when the file comes as one stream, without a range.
            internal long End { get; set; }
            internal long Done { get; set; }
        }

        private class FileDownload
        {
            internal string Url { get; set; }
            internal long FileLength { get; set; }
            /// <summary>
            /// This is a field rather than a property, so Interlocked can take it by ref. Every
            /// segment thread adds to it.
            /// </summary>
            internal long Progress;
            // The first bytes are reported at once.
            internal long LastReportMs { get; set; } = -ReportIntervalMs;
            internal Stopwatch Stopwatch { get; } = Stopwatch.StartNew();
            // (elapsed ms, bytes) pairs of the last minute, from which the mean speed is taken.
            internal Queue<KeyValuePair<long, long>> Samples { get; } =
                new Queue<KeyValuePair<long, long>>(new[] {new KeyValuePair<long, long>(0, 0)});
        }

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private const int RetryDelayMs = 1000;
        private const int ReportIntervalMs = 100;
        private const int BandwidthWindowMs = 60000;
        private readonly bool isBackground;
        private readonly object completedLock = new object();

        /// <summary>
        /// The total number of tries per step, counting the first. A value of 0 or 1 means one try
        /// with no retry.
        /// </summary>
        public int MaxTriesCount { get; set; }

        public event EventHandler<ExceptionThrownEventArgs> ExceptionThrown;
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;
        public event EventHandler<DownloadCompletedEventArgs> DownloadCompleted;
        public event EventHandler<BandwidthEventArgs> BandwidthMeasured;
        public event EventHandler<FileInfoReceivedEventArgs> FileInfoReceived;

        /// <param name="isBackground">Whether the download threads are background threads, which don't keep
        /// the process alive.</param>
        public GidoraDownloader(bool isBackground)
        {
            this.isBackground = isBackground;
        }

        public void DownloadAsync(string url, string file, int segments)
        {
            // One thread per file. Its segments get their own threads inside Download.
            new Thread(() => Download(url, file, segments)) {IsBackground = isBackground}.Start();
        }

        private void Download(string url, string file, int segments)
        {
            var result = new DownloadResult {FileUrl = url, FilePath = file};
            var download = new FileDownload {Url = url};
            // Bytes go into the .part file and are moved at the end, so the target name only ever
            // holds a finished file.
            var tempFile = file + ".part";
            try
            {
                log.Info($"Downloading {url} to {file}");
                var info = Retry(url, () => GetFileInfo(url));
                download.FileLength = info.FileLength;
                FileInfoReceived?.Invoke(this, new FileInfoReceivedEventArgs {DownloadFileInfo = info});

                var segmentList = new List<Segment>();
                // ContentLength is -1 when the server sends no length. An unknown length, an empty
                // file, or no byte-range support all fall back to one stream.
                if (info.AcceptRanges && info.FileLength > 0)
                {
                    // The count is at least 1 and at most one per byte. For example, 10 bytes in 3
                    // segments gives size 3 and the ranges 0-2, 3-5 and 6-9; the last range takes
                    // the remainder.
                    var count = (int)Math.Min(Math.Max(segments, 1), info.FileLength);
                    var size = info.FileLength / count;
                    for (var i = 0; i < count; i++)
                        segmentList.Add(new Segment {Start = i * size, End = i == count - 1 ? info.FileLength - 1 : (i + 1) * size - 1});
                    // The file is given its full length up front, so each segment thread can open
                    // it and seek to its own range.
                    using (var stream = new FileStream(tempFile, FileMode.Create))
                        stream.SetLength(info.FileLength);
                }
                else
                {
                    segmentList.Add(new Segment {End = -1});
                }

                var errors = new ConcurrentQueue<Exception>();
                // A segment's exceptions are collected instead of thrown, so every thread still
                // runs to its end.
                var threads = segmentList.Select(s => new Thread(() =>
                                                                 {
                                                                     try
                                                                     {
                                                                         Retry(url, () => Fetch(download, tempFile, s));
                                                                     }
                                                                     catch (Exception e)
                                                                     {
                                                                         errors.Enqueue(e);
                                                                     }
                                                                 }) {IsBackground = isBackground}).ToList();
                threads.ForEach(t => t.Start());
                // All threads are joined before the error check, so no thread still writes when
                // the temp file is moved or deleted.
                threads.ForEach(t => t.Join());
                if (errors.TryDequeue(out var error))
                {
                    // The first error is rethrown with its own stack and type. That way the catch
                    // filters below still tell WebException and IOException apart.
                    ExceptionDispatchInfo.Capture(error).Throw();
                }

                // File.Move won't replace an existing file, so an older copy is removed first.
                if (File.Exists(file))
                {
                    File.Delete(file);
                }
                File.Move(tempFile, file);
                // The bytes actually received become the length, so the forced final report shows
                // the full file even when HEAD gave -1.
                download.FileLength = download.Progress;
                Report(download, true);
                result.Success = true;
                log.Info($"Downloaded {url}: {download.Progress} bytes in {download.Stopwatch.ElapsedMilliseconds} ms");
            }
            catch (Exception e) when (e is WebException || e is IOException)
            {
                // Network and disk errors are only logged here. Any other exception raises
                // ExceptionThrown instead. Both cases still end with DownloadCompleted, carrying
                // the exception.
                log.Error($"Can't download {url}", e);
                result.Exception = e;
            }
            catch (Exception e)
            {
                result.Exception = e;
                ExceptionThrown?.Invoke(this, new ExceptionThrownEventArgs {Exception = e});
            }

            if (!result.Success)
            {
                TryDelete(tempFile);
            }

            // One completion at a time, so a handler that checks whether every file is done sees the
            // last one only once.
            lock (completedLock)
                DownloadCompleted?.Invoke(this, new DownloadCompletedEventArgs {Result = result});
        }

        private T Retry<T>(string url, Func<T> action)
        {
            // Only WebException and IOException are retried, and only while tries < MaxTriesCount.
            // With 3 tries, there are two retries 1 s apart, and the third failure propagates.
            for (var tries = 1;; tries++)
            {
                try
                {
                    return action();
                }
                catch (Exception e) when ((e is WebException || e is IOException) && tries < MaxTriesCount)
                {
                    log.Warn($"Try {tries} of {MaxTriesCount} to download {url} failed: {e.Message}");
                    Thread.Sleep(RetryDelayMs);
                }
            }
        }

        private static DownloadFileInfo GetFileInfo(string url)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            // HEAD returns headers only: the length and Accept-Ranges, with no body.
            request.Method = "HEAD";
            using (var response = (HttpWebResponse)request.GetResponse())
                return new DownloadFileInfo
                           {
                               FileUrl = url, FileLength = response.ContentLength,
                               AcceptRanges = string.Equals(response.Headers[HttpResponseHeader.AcceptRanges], "bytes",
                                                            StringComparison.OrdinalIgnoreCase)
                           };
        }

        /// <summary>
        /// The return value exists only so the call fits Retry's Func&lt;T&gt;.
        /// </summary>
        private bool Fetch(FileDownload download, string tempFile, Segment segment)
        {
            var request = (HttpWebRequest)WebRequest.Create(download.Url);
            if (segment.End >= 0)
            {
                // Both ends of AddRange are inclusive, matching End = last byte index.
                request.AddRange(segment.Start + segment.Done, segment.End);
            }
            else
            {
                // A stream without a range can't resume, so a new try starts the file again.
                Interlocked.Add(ref download.Progress, -segment.Done);
                segment.Done = 0;
            }

            using (var response = (HttpWebResponse)request.GetResponse())
            using (var input = response.GetResponseStream())
            using (var output = new FileStream(tempFile, segment.End >= 0 ? FileMode.Open : FileMode.Create,
                                               FileAccess.Write, FileShare.ReadWrite))
            {
                // A 200 answer carries the whole file, not this range, so it must not be written
                // at this segment's offset.
                if (segment.End >= 0 && response.StatusCode != HttpStatusCode.PartialContent)
                {
                    throw new WebException($"The server ignored the range of {download.Url}");
                }

                output.Seek(segment.Start + segment.Done, SeekOrigin.Begin);
                var buffer = new byte[64 * 1024];
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    output.Write(buffer, 0, read);
                    // Done grows with every write, so a stream that breaks midway resumes after
                    // the last byte written.
                    segment.Done += read;
                    Interlocked.Add(ref download.Progress, read);
                    Report(download, false);
                }
            }

            return true;
        }

        /// <summary>
        /// Raises ProgressChanged and BandwidthMeasured at most every ReportIntervalMs, or now when forced.
        /// </summary>
        private void Report(FileDownload download, bool force)
        {
            // Segment threads report concurrently. The lock keeps LastReportMs and Samples
            // consistent, and event handlers run while it is held.
            lock (download)
            {
                var now = download.Stopwatch.ElapsedMilliseconds;
                if (!force && now - download.LastReportMs < ReportIntervalMs)
                {
                    return;
                }

                download.LastReportMs = now;
                var progress = Interlocked.Read(ref download.Progress);
                ProgressChanged?.Invoke(this, new ProgressChangedEventArgs
                                                  {
                                                      FileUrl = download.Url, FileLength = Math.Max(download.FileLength, progress),
                                                      Progress = progress, ElapsedMs = now
                                                  });

                download.Samples.Enqueue(new KeyValuePair<long, long>(now, progress));
                // Samples older than a minute are dropped. The queue never empties, since the
                // newest sample has Key == now.
                while (download.Samples.Peek().Key < now - BandwidthWindowMs)
                {
                    download.Samples.Dequeue();
                }

                var first = download.Samples.Peek();
                // This guard skips the mean when the oldest sample is from this same millisecond,
                // which would divide by zero.
                if (now > first.Key)
                {
                    BandwidthMeasured?.Invoke(this, new BandwidthEventArgs
                                                        {
                                                            Bandwidth = new BandwidthInfo
                                                                            {
                                                                                FileUrl = download.Url,
                                                                                Mean1Minute = (progress - first.Value) * 1000 / (now - first.Key)
                                                                            }
                                                        });
                }
            }
        }

        private static void TryDelete(string file)
        {
            try
            {
                // A missing file doesn't throw here; other failures are only logged.
                File.Delete(file);
            }
            catch (Exception e)
            {
                log.Warn($"Can't delete {file}", e);
            }
        }
    }
}
