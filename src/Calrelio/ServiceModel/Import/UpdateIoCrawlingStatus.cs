/*
 * PUT request that reports a crawl Status, Provider and ErrorMessage for one AppId. Status is
 * nullable, so it can be left out.
 */
namespace Calrelio.ServiceModel.Import {
    using Calrelio.ServiceModel.Types;
    using ServiceStack;

    #region

    #endregion

    [Route("/import/update-io-crawling-status", "PUT")]
    public class UpdateIoCrawlingStatus : IReturnVoid {
        public virtual string AppId { get; set; }

        public virtual CrawlingStatus? Status { get; set; }

        public virtual string Provider { get; set; }

        public virtual string ErrorMessage { get; set; }
    }
}
