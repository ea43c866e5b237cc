/*
 * Sort keys for crawling results: app id, added or updated time.
 */
namespace Calrelio.ServiceModel.Admin
{
    public enum GoogleCrawlingResultsOrderBy
    {
        AppId,
        AddedAt,
        UpdatedAt
    }
}
