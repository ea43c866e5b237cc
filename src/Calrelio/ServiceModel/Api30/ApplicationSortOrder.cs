/*
 * Application list ordering: by rating (0) or in random order (1).
 */
namespace Calrelio.ServiceModel.Api30
{
    public enum ApplicationSortOrder
    {
        Rating,
        Random
    }
}
