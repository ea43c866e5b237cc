/*
 * Same sort keys as GoogleCrawlingResultsOrderBy, numbered 0 to 2.
 */
namespace Calrelio.ServiceModel.Admin
{
    public enum IoCrawlingResultsOrderBy
    {
        AppId,
        AddedAt,
        UpdatedAt
    }
}
