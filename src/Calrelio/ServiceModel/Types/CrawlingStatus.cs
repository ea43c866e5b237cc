/*
 * Crawling states; None is 0 and the default, Error is 7.
 */
namespace Calrelio.ServiceModel.Types
{
    public enum CrawlingStatus
    {
        None,
        Crawling,
        Crawled,
        Failed,
        Pending,
        Verifying,
        Completed,
        Error
    }
}
