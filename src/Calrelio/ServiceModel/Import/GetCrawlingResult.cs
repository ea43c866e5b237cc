#region

using System.Collections.Generic;
using Calrelio.ServiceModel.Types;
using ServiceStack;

#endregion

namespace Calrelio.ServiceModel.Import
{
    /// <summary>
    /// Gets from server status and error(if exists) for crawling process
    /// </summary>
    [Route("/import/crawl-applications", "GET")]
    public class GetCrawlingResult : IReturn<List<CrawlingResult>>
    {
        /// <summary>
        /// Starts empty rather than null, so the filter can always be enumerated.
        /// </summary>
        public virtual List<string> ApplicationIdsFilter { get; set; }

        public GetCrawlingResult()
        {
            ApplicationIdsFilter = new List<string>();
        }
    }
}
