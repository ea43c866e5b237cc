/*
 * GET request that lists crawl results as CrawlIoApplicationResult, taking an id list and an
 * optional Status as inputs. It shares its path with the CrawlIoApplications POST.
 */
#region

using System.Collections.Generic;
using Calrelio.ServiceModel.Types;
using Calrelio.ServiceModel.Types.Admin;
using ServiceStack;

#endregion

namespace Calrelio.ServiceModel.Import
{
    /// <summary>
    /// Gets from server status and error(if exists) for crawling process
    /// </summary>
    [Route("/import/crawl-io-applications", "GET")]
    public class GetIoCrawlingResult : IReturn<List<CrawlIoApplicationResult>>
    {
        public virtual List<string> ApplicationIdsFilter { get; set; }

        /// <summary>
        /// Nullable, so an omitted Status is null rather than the enum's default value.
        /// </summary>
        public virtual CrawlingStatus? Status { get; set; }

        public GetIoCrawlingResult()
        {
            ApplicationIdsFilter = new List<string>();
        }
    }
}
