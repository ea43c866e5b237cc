/*
 * POST request that carries a single CrawledIoApplication in App. Unlike the list version, which
 * returns nothing, it declares CrawlIoApplicationResult as its reply.
 */
#region

using Calrelio.ServiceModel.Types;
using Calrelio.ServiceModel.Types.Admin;
using ServiceStack;

#endregion

namespace Calrelio.ServiceModel.Import
{
    /// <summary>
    /// Calling crawling procedure app ids
    /// </summary>
    [Route("/import/crawl-io-application", "POST")]
    public class CrawlIoApplication : IReturn<CrawlIoApplicationResult>
    {
        public virtual CrawledIoApplication App { get; set; }
    }
}
