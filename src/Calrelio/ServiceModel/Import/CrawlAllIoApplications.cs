#region

using Calrelio.ServiceModel.Types;
using ServiceStack;

#endregion

namespace Calrelio.ServiceModel.Import
{
    /// <summary>
    /// Calls crawling procedure for all io applications
    /// </summary>
    [Route("/import/crawl-all-io-applications", "POST")]
    public class CrawlAllIoApplications : IReturnVoid
    {

    }
}
