/*
 * Describes one extra download by FileDownloadUrl, ObbType, FileDownloadSize and VersionCode; the
 * long size holds values above int's 2,147,483,647 limit.
 */
namespace Calrelio.ServiceModel.Types.Api30.Application
{
    [System.Serializable]
    public class AdditionalFile
    {
        public virtual string FileDownloadUrl { get; set; }

        public virtual string ObbType { get; set; }

        public virtual long FileDownloadSize { get; set; }

        public virtual long VersionCode { get; set; }
    }
}
