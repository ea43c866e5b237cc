/*
 * Carries one application package record: identity and display fields, EmulatorOptions, ApkUrl,
 * additional and split files, VersionCode, ApkDownloadSize and Platform. It is marked serializable
 * and implements IApplicationData371. The constructor creates AdditionalFiles and SplitFiles
 * empty; EmulatorOptions stays null until assigned.
 */
namespace Calrelio.ServiceModel.Types.Api371
{
    using System.Collections.Generic;
    using Calrelio.ServiceModel.Types.Admin;
    using Calrelio.ServiceModel.Types.Api30.Application;

    [System.Serializable]
    public class GamestoreApplicationData371 : IApplicationData371
    {
        public GamestoreApplicationData371()
        {
            AdditionalFiles = new List<AdditionalFile>();
            SplitFiles = new List<SplitFile>();
        }

        public virtual string Id { get; set; }
        public virtual string Title { get; set; }
        public virtual string IconUrl { get; set; }
        public virtual string ImageUrl { get; set; }
        public virtual bool IsDisabled { get; set; }
        public virtual string SiteName { get; set; }
        public virtual ScreenOrientationType ScreenOrientation { get; set; }
        public virtual EmulatorOption EmulatorOptions { get; set; }
        public virtual bool NeedGoogleAccount { get; set; }
        public virtual bool UseGooglePlay { get; set; }
        public virtual string Publisher { get; set; }
        public virtual string ApkUrl { get; set; }
        public virtual List<AdditionalFile> AdditionalFiles { get; set; }
        public virtual List<SplitFile> SplitFiles { get; set; }
        /// <summary>
        /// VersionCode and ApkDownloadSize are long, so values above int's 2,147,483,647 limit fit.
        /// </summary>
        public virtual long VersionCode { get; set; }
        public virtual long ApkDownloadSize { get; set; }
        public virtual ApkPlatform Platform { get; set; }
    }
}
