using System;

namespace Calrelio.ServiceModel.Types
{
    /// <summary>
    /// Same shape as CrawlingResult plus a flag telling whether a matching gamestore application
    /// exists.
    /// </summary>
    public class CrawlingResultSummary
    {
        public CrawlingResultSummary()
        {
            // Empty array by default so a summary with no countries serializes as an empty list,
            // not null.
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
        
        public virtual bool GamestoreApplicationExists { get; set; }
    }
}
