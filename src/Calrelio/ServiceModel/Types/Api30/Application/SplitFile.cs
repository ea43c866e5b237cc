/*
 * Pairs a FileDownloadUrl with a Name; both start null.
 */
namespace Calrelio.ServiceModel.Types.Api30.Application
{
    [System.Serializable]
    public class SplitFile
    {
        public virtual string FileDownloadUrl { get; set; }
        public virtual string Name { get; set; }
    }
}
