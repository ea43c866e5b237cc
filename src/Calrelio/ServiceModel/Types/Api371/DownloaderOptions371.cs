/*
 * Groups terms-of-service settings with downloader images and a DownloaderVideo placement;
 * ImageUrls starts empty, VideoOptions and TermsOfServiceUrl stay null until set, and
 * TermsOfServiceEnabled defaults to false.
 */
using Calrelio.ServiceModel.Types.Api30.Application;

namespace Calrelio.ServiceModel.Types.Api371
{
    using System.Collections.Generic;

    [System.Serializable]
    public class DownloaderOptions371
    {
        public DownloaderOptions371()
        {
            ImageUrls = new List<string>();
        }

        public virtual bool TermsOfServiceEnabled { get; set; }
        public virtual string TermsOfServiceUrl { get; set; }
        public virtual List<string> ImageUrls { get; set; }

        public virtual DownloaderVideo VideoOptions { get; set; }
    }
}
