/*
 * Carries the full details of one application. Its properties match ApplicationDetails30 one for
 * one by name and type, except Categories, which holds Category371 instead of Category30. It
 * implements both IApplicationDetails371 and IApplicationDetails, so it fits
 * ContinuePlayingApps371.Applications and code typed against the older interface. The constructor
 * fills its five list properties with empty lists; DownloaderVideoOptions stays null until set.
 */
using Calrelio.ServiceModel.Interfaces;
using Calrelio.ServiceModel.Types.Admin;
using Calrelio.ServiceModel.Types.Api30;
using Calrelio.ServiceModel.Types.Api30.Application;

namespace Calrelio.ServiceModel.Types.Api371
{
    using System;
    using System.Collections.Generic;

    public class GamestoreApplicationDetails371 : IApplicationDetails371, IApplicationDetails
    {
        public GamestoreApplicationDetails371()
        {
            Categories = new List<Category371>();
            BannerUrls = new List<string>();
            VideoUrls = new List<string>();
            ScreenshotUrls = new List<string>();
            DownloaderImageUrls = new List<string>();
        }

        public virtual string Id { get; set; }
        public virtual string Title { get; set; }
        public virtual decimal Rating { get; set; }
        public virtual bool IsGraphicsCustomized { get; set; }
        public virtual bool IsDisabled { get; set; }
        public virtual string Description { get; set; }
        public virtual string ShortDescription { get; set; }
        public virtual string Publisher { get; set; }
        public virtual string Version { get; set; }
        /// <summary>
        /// A DateTime that reads DateTime.MinValue when unset, unlike the nullable UpdatedOn, and
        /// unlike IoApplicationDetails371, whose UpdatedAt is a DateTimeOffset.
        /// </summary>
        public virtual DateTime UpdatedAt { get; set; }
        public virtual long InstallCount { get; set; }
        /// <summary>
        /// Nullable while InstallCount defaults to 0, so an absent review count is not mistaken for
        /// zero.
        /// </summary>
        public virtual long? ReviewsCount { get; set; }
        public virtual DateTime? UpdatedOn { get; set; }
        public virtual long DownloadSize { get; set; }
        public virtual List<Category371> Categories { get; set; }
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
        public virtual ScreenOrientationType ScreenOrientation { get; set; }
        public virtual DownloaderVideo DownloaderVideoOptions { get; set; }
        public virtual List<string> DownloaderImageUrls { get; set; }
    }
}
