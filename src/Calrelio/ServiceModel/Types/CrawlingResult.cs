using System;

namespace Calrelio.ServiceModel.Types
{
    /// <summary>
    /// Crawl outcome kept separately for the x32 and x64 variants, each with its own status and
    /// error text.
    /// </summary>
    public class CrawlingResult
    {
        public CrawlingResult()
        {
            // Starts empty rather than null, so callers can enumerate countries without a null
            // check.
            this.AvailableAtCountries = new string[0];
        }

        public virtual string Id { get; set; }

        public virtual DateTime AddedAt { get; set; }

        public virtual DateTime UpdatedAt { get; set; }

        public virtual string ErrorMessageX32 { get; set; }

        public virtual string ErrorMessageX64 { get; set; }

        public virtual string[] AvailableAtCountries { get; set; }

        public virtual CrawlingStatus StatusX32 { get; set; }

        public virtual CrawlingStatus StatusX64 { get; set; }
    }
}
