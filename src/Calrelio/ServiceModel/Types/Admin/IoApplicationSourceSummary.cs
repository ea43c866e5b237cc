/*
 * Summarizes one io application source: its Id and Title, Provider and PreferredProvider, a crawl
 * Status with any Error, the per-provider URL data, and a flag named GamestoreApplicationExists.
 */
#region

using System.Collections.Generic;
using ServiceStack.DataAnnotations;

#endregion

namespace Calrelio.ServiceModel.Types.Admin
{
    public class IoApplicationSourceSummary
    {
        public IoApplicationSourceSummary()
        {
            Providers = new List<IoApplicationProviderData>();
        }

        public virtual string Id { get; set; }
        public virtual string Title { get; set; }
        public virtual string Provider { get; set; }
        public virtual string PreferredProvider { get; set; }
        /// <summary>
        /// Non-nullable, unlike the Status on the crawl requests, so it always holds a
        /// CrawlingStatus value.
        /// </summary>
        public virtual CrawlingStatus Status { get; set; }
        public virtual string Error { get; set; }

        public virtual List<IoApplicationProviderData> Providers { get; set; }

        public virtual bool GamestoreApplicationExists { get; set; }
    }
}
