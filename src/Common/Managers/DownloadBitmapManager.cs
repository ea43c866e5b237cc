/*
 * Downloads a fixed list of images on one thread-pool thread and exposes them as a read-only list
 * whose indexer waits for each image. Each slot has a ManualResetEvent that is set once its
 * download attempt ends, whether it produced a Bitmap or null. The indexer blocks until that event
 * is set or until loadTimeout passes. DownloadBitmaps must be called for any slot to be filled,
 * and the mutating IList and ICollection members throw NotSupportedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using Common.Interfaces;
using log4net;

namespace Common.Managers
{
    public class DownloadBitmapManager : IDownloadBitmapManager
    {
        /// <summary>
        /// One event per URL, created unsignaled and never reset, so once a slot is signaled every
        /// later read returns at once.
        /// </summary>
        private readonly ManualResetEvent[] bitmapLoad;
        private readonly IEnumerable<string> bitmapUrls;
        private readonly Bitmap[] bitmaps;
        /// <summary>
        /// Returns true for URLs that must not be fetched; those slots end up null without a
        /// request.
        /// </summary>
        private readonly Func<string, bool> excludeUrlRule;
        private readonly IHttpWebRequestFactory httpWebRequestFactory;
        private readonly TimeSpan loadTimeout;
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Uses the real request factory and a five-second wait per indexer read.
        /// </summary>
        public DownloadBitmapManager(IEnumerable<string> bitmapUrls, Func<string, bool> excludeUrlRule = null)
            : this(bitmapUrls, new HttpWebRequestFactory(), TimeSpan.FromSeconds(5), excludeUrlRule)
        {
        }

        public DownloadBitmapManager(IEnumerable<string> bitmapUrls, IHttpWebRequestFactory httpWebRequestFactory, TimeSpan loadTimeout, Func<string, bool> excludeUrlRule = null)
        {
            this.bitmapUrls = bitmapUrls;
            this.excludeUrlRule = excludeUrlRule;
            this.httpWebRequestFactory = httpWebRequestFactory;
            this.loadTimeout = loadTimeout;
            // Count() enumerates bitmapUrls here and DownloadBitmaps enumerates it again, so both
            // passes must yield the same URLs in the same order for the slots to line up.
            bitmaps = new Bitmap[bitmapUrls.Count()];
            bitmapLoad = new ManualResetEvent[bitmapUrls.Count()];
            for (var i = 0; i < bitmaps.Length; i++)
            {
                bitmapLoad[i] = new ManualResetEvent(false);
            }
        }

        public void DownloadBitmaps()
        {
            ThreadPool.QueueUserWorkItem(_ =>
            {
                var index = 0;
                // Downloads run one after another in URL order, so the wait for a late slot also
                // covers every earlier download.
                foreach (var bitmapUrl in bitmapUrls)
                {
                    bitmaps[index] = DownloadBitmap(bitmapUrl);
                    // Set after the bitmap is stored, so a reader released by the event sees the
                    // stored value, null included.
                    bitmapLoad[index++].Set();
                }

                log.Debug($"Downloading bitmaps is complete");
            });
        }

        private Bitmap DownloadBitmap(string bitmapUrl)
        {
            Bitmap downloadedBitmap = null;
            try
            {
                // A null rule excludes nothing.
                if (excludeUrlRule?.Invoke(bitmapUrl) ?? false)
                {
                    return downloadedBitmap;
                }

                var request = httpWebRequestFactory.WebRequestCreate(bitmapUrl);
                using (var response = request.GetResponse())
                using (var stream = response.GetResponseStream())
                {
                    try
                    {
                        // The Bitmap constructor throws ArgumentException for data it cannot
                        // decode; that case is logged here, and other failures fall to the outer
                        // catch.
                        downloadedBitmap = new Bitmap(stream);
                        log.Debug($"Download bitmap from '{bitmapUrl}'");
                    }
                    catch (ArgumentException e) //Bad image or it is PNG-file with more then 66,5k size
                    {
                        log.Warn($"'{bitmapUrl}' doesn't contain image data or is null or contains a PNG image file with a single dimension greater than 65.535 pixels", e);
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure, from the request to decoding, yields null rather than an exception,
                // so the caller still signals the slot.
                log.Warn($"Cannot download bitmap from '{bitmapUrl}'", e);
            }

            return downloadedBitmap;
        }

        void ICollection<Bitmap>.Add(Bitmap bitmap)
        {
            throw new NotSupportedException();
        }

        void ICollection<Bitmap>.Clear()
        {
            throw new NotSupportedException();
        }

        bool ICollection<Bitmap>.Contains(Bitmap bitmap)
        {
            throw new NotImplementedException();
        }

        void ICollection<Bitmap>.CopyTo(Bitmap[] bitmaps, int arrayIndex)
        {
            throw new NotImplementedException();
        }

        bool ICollection<Bitmap>.Remove(Bitmap bitmap)
        {
            throw new NotSupportedException();
        }

        IEnumerator<Bitmap> IEnumerable<Bitmap>.GetEnumerator()
        {
            throw new NotImplementedException();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            throw new NotImplementedException();
        }

        Bitmap IList<Bitmap>.this[int index]
        {
            get { return this[index]; }
            set { throw new NotSupportedException(); }
        }

        public Bitmap this[int index]
        {
            get
            {
                if (index < 0
                    || index >= bitmaps.Length)
                {
                    throw new ArgumentOutOfRangeException(nameof(index));
                }

                // Null here means either a timeout or a failed or excluded download, and callers
                // cannot tell which; if DownloadBitmaps was never called, every read waits the
                // full timeout.
                if (!bitmapLoad[index].WaitOne(loadTimeout))
                {
                    return null;
                }

                return bitmaps[index];
            }
        }

        int IList<Bitmap>.IndexOf(Bitmap bitmap)
        {
            throw new NotImplementedException();
        }

        void IList<Bitmap>.Insert(int index, Bitmap bitmap)
        {
            throw new NotSupportedException();
        }

        void IList<Bitmap>.RemoveAt(int index)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The number of URLs given at construction, not the number of images loaded.
        /// </summary>
        public int Count => bitmaps.Length;
        public bool IsReadOnly => true;
    }
}
