/*
 * Carries the full details of one application: text, counts, dates, image and video URLs, flags,
 * screen orientation and downloader video placement. Every property of ApplicationShortDetails30
 * appears here with the same name and type, though this class does not implement
 * IApplicationDetails. The constructor fills the five list properties with empty lists, while
 * DownloaderVideoOptions stays null until assigned.
 */
using Calrelio.ServiceModel.Types.Admin;

namespace Calrelio.ServiceModel.Types.Api30
{
    using System;
    using System.Collections.Generic;
    using Application;

    public class ApplicationDetails30
    {
        public ApplicationDetails30()
        {
            Categories = new List<Category30>();
            BannerUrls = new List<string>();
            VideoUrls = new List<string>();
            ScreenshotUrls = new List<string>();
            DownloaderImageUrls = new List<string>();
        }

        public virtual string Id { get; set; }
        public virtual decimal Rating { get; set; }
        public virtual string Title { get; set; }
        public virtual string Description { get; set; }
        public virtual string ShortDescription { get; set; }
        public virtual string Publisher { get; set; }
        public virtual string Version { get; set; }
        /// <summary>
        /// Cannot be null and reads DateTime.MinValue when unset, whereas UpdatedOn below is
        /// nullable and reads null.
        /// </summary>
        public virtual DateTime UpdatedAt { get; set; }
        public virtual long InstallCount { get; set; }
        /// <summary>
        /// Nullable while InstallCount above defaults to 0, so a missing review count stays
        /// distinguishable from zero.
        /// </summary>
        public virtual long? ReviewsCount { get; set; }
        public virtual DateTime? UpdatedOn { get; set; }
        public virtual long DownloadSize { get; set; }
        public virtual List<Category30> Categories { get; set; }
        public virtual string IconUrl { get; set; }
        public virtual string ThumbnailUrl { get; set; }
        public virtual string LogoUrl { get; set; }
        public virtual string FeatureUrl { get; set; }
        public virtual string BackgroundUrl { get; set; }
        public virtual List<string> BannerUrls { get; set; }
        public virtual List<string> VideoUrls { get; set; }
        public virtual List<string> ScreenshotUrls { get; set; }
        public virtual bool NeedGoogleAccount { get; set; }
        public virtual bool UseGooglePlay { get; set; }
        public virtual bool IsDisabled { get; set; }
        public virtual bool IsGraphicsCustomized { get; set; }
        public virtual ScreenOrientationType ScreenOrientation { get; set; }
        public virtual DownloaderVideo DownloaderVideoOptions { get; set; }
        public virtual List<string> DownloaderImageUrls { get; set; }
    }
}
