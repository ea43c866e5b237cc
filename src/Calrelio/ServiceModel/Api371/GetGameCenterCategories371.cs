/*
 * GET request with no fields whose reply type is GameCenterCategories30; the route alone selects
 * it.
 */
#region

using Calrelio.ServiceModel.Api30;
using Calrelio.ServiceModel.Types.Api30;

using ServiceStack;

#endregion

namespace Calrelio.ServiceModel.Api371
{
    [Route("/api371/getGameCenterCategories", "GET")]
    public class GetGameCenterCategories371 : IReturn<GameCenterCategories30>
    {
    }
}
