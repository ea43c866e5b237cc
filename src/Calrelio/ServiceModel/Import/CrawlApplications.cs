/*
 * POST request that carries application ids in AppIds and returns nothing.
 */
#region

using System.Collections.Generic;

using Calrelio.ServiceModel.Types;

using ServiceStack;

#endregion

namespace Calrelio.ServiceModel.Import
{
    /// <summary>
    /// Calling crawling procedure app ids
    /// </summary>
    [Route("/import/crawl-applications", "POST")]
    public class CrawlApplications : IReturnVoid
    {
        public virtual List<string> AppIds { get; set; }

        public CrawlApplications()
        {
            // New instances start with an empty AppIds, so a body without the field gives an empty
            // list.
            AppIds = new List<string>();
        }
    }
}
