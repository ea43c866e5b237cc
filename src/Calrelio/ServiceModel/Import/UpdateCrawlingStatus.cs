namespace Calrelio.ServiceModel.Import {
    using System.Collections.Generic;
    using Calrelio.ServiceModel.Types;
    using ServiceStack;

    #region

    #endregion

    /// <summary>
    /// Updates crawling status for application
    /// Should be called by crawler services
    /// </summary>
    [Route("/import/update-crawling-status", "PUT")]
    public class UpdateCrawlingStatus : IReturnVoid {
        /// <summary>
        /// Starts empty; per the AvailableAtCountries summary, an empty list means all countries.
        /// </summary>
        public UpdateCrawlingStatus() {
            AvailableAtCountries = new List<string>();
        }

        public virtual string AppId { get; set; }

        public virtual ApkPlatform Platform { get; set; }

        /// <summary>
        /// Nullable so the request can be sent without a status.
        /// </summary>
        public virtual CrawlingStatus? Status { get; set; }

        /// <summary>
        /// List of countries where app is available. When empty assuming all
        /// ISO code
        /// </summary>
        public virtual List<string> AvailableAtCountries { get; set; }

        /// <summary>
        /// Should carry the failure text when the crawl fails.
        /// </summary>
        public virtual string ErrorMessage { get; set; }
    }
}
