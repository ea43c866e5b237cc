using System;
using System.Collections.Generic;
using Calrelio.ServiceModel.Types.Admin;

namespace Calrelio.ServiceModel.Types
{
    /// <summary>
    /// Import payload for one application; every collection starts empty so a partial payload never
    /// leaves a list null.
    /// </summary>
    public class ImportApplicationData
    {
        public ImportApplicationData()
        {
            AdditionalFiles = new List<GoogleAdditionalFile>();
            Screenshots = new List<string>();
            Videos = new List<string>();
            SplitFiles = new List<ImportApplicationSplitFileData>();
        }

        public virtual string AppId { get; set; }

        public virtual string CategoryId { get; set; }

        /// <summary>
        /// decimal keeps the rating exact through serialization, unlike a floating type.
        /// </summary>
        public virtual decimal Rating { get; set; }

        public virtual int VersionCode { get; set; }

        public virtual string VersionName { get; set; }

        public virtual long InstallsCount { get; set; }

        public virtual long ReviewsCount { get; set; }

        public virtual DateTime UpdatedOn { get; set; }

        /// <summary>
        /// ApkDownloadUrl and ApkDownloadSize describe the base package; SplitFiles lists any extra
        /// files downloaded with it.
        /// </summary>
        public virtual string ApkDownloadUrl { get; set; }

        public virtual long ApkDownloadSize { get; set; }

        public virtual int SdkVersion { get; set; }

        public virtual List<GoogleAdditionalFile> AdditionalFiles { get; set; }

        public virtual string Language { get; set; }

        public virtual string Title { get; set; }

        public virtual string IconUrl { get; set; }

        public virtual string Publisher { get; set; }

        public virtual string PublisherId { get; set; }

        public virtual string ShortDescription { get; set; }

        public virtual string Description { get; set; }

        /// <summary>
        /// Size is a separate field from ApkDownloadSize; nothing here ties the two together.
        /// </summary>
        public virtual long Size { get; set; }

        public virtual List<string> Screenshots { get; set; }

        public virtual List<string> Videos { get; set; }

        public virtual List<ImportApplicationSplitFileData> SplitFiles { get; set; }
    }

    /// <summary>
    /// One split file of an application, with its own download URL, byte size and name.
    /// </summary>
    public class ImportApplicationSplitFileData
    {
        public virtual string FileDownloadUrl { get; set; }
        public virtual long FileDownloadSize { get; set; }
        public virtual string Name { get; set; }
    }
}
