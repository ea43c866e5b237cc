/*
 * Another IApplicationDetails371 implementation that also implements IApplicationDetails, so it
 * can sit in the same lists as GamestoreApplicationDetails371. It has Developer where that class
 * has Publisher, adds ApplicationUrl, and lacks ShortDescription, Version, ReviewsCount,
 * UpdatedOn, DownloadSize, FeatureUrl, the account flags, ScreenOrientation and
 * DownloaderImageUrls. The constructor creates its four lists empty; DownloaderVideoOptions stays
 * null.
 */
using Calrelio.ServiceModel.Interfaces;
using Calrelio.ServiceModel.Types.Api30;
using Calrelio.ServiceModel.Types.Api30.Application;

namespace Calrelio.ServiceModel.Types.Api371
{
    using System;
    using System.Collections.Generic;

    public class IoApplicationDetails371 : IApplicationDetails371, IApplicationDetails
    {
        public IoApplicationDetails371()
        {
            Categories = new List<Category371>();
            BannerUrls = new List<string>();
            VideoUrls = new List<string>();
            ScreenshotUrls = new List<string>();
        }

        public virtual string Id { get; set; }
        public virtual string Title { get; set; }
        public virtual decimal Rating { get; set; }
        public virtual bool IsGraphicsCustomized { get; set; }
        public virtual bool IsDisabled { get; set; }
        public virtual string ApplicationUrl { get; set; }
        public virtual string Description { get; set; }
        public virtual string Developer { get; set; }
        /// <summary>
        /// A DateTimeOffset keeps the offset it was given, for example +02:00, which a plain
        /// DateTime does not store.
        /// </summary>
        public virtual DateTimeOffset UpdatedAt { get; set; }
        public virtual long InstallCount { get; set; }
        public virtual List<Category371> Categories { get; set; }
        public virtual string IconUrl { get; set; }
        public virtual string ThumbnailUrl { get; set; }
        public virtual string LogoUrl { get; set; }
        public virtual string BackgroundUrl { get; set; }
        public virtual List<string> BannerUrls { get; set; }
        public virtual List<string> VideoUrls { get; set; }
        public virtual List<string> ScreenshotUrls { get; set; }

        public virtual DownloaderVideo DownloaderVideoOptions { get; set; }
    }
}
