/*
 * Sends a batch of CrawledIoApplication records by POST to the same path that the
 * GetIoCrawlingResult GET request reads from. No response body is declared.
 */
namespace Calrelio.ServiceModel.Import {
    using System.Collections.Generic;

    using Calrelio.ServiceModel.Types.Admin;

    using ServiceStack;

    #region

    #endregion

    /// <summary>
    ///     Calling crawling procedure app ids
    /// </summary>
    [Route("/import/crawl-io-applications", "POST")]
    public class CrawlIoApplications : IReturnVoid {
        public CrawlIoApplications() {
            Apps = new List<CrawledIoApplication>();
        }

        public virtual List<CrawledIoApplication> Apps { get; set; }
    }
}
