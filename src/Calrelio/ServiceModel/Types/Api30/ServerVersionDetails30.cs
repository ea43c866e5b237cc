/*
 * Gives a Version string, three download URLs and an IsMandatory flag; nothing here parses or
 * compares Version.
 */
namespace Calrelio.ServiceModel.Types.Api30
{
    using System;

    public class ServerVersionDetails30
    {
        public virtual string Version { get; set; }
        public virtual string DownloadUrl { get; set; }
        public virtual string DownloadUrlX86 { get; set; }
        public virtual string DownloadUrlX64AndroidX64 { get; set; }
        public virtual bool IsMandatory { get; set; }
    }
}
