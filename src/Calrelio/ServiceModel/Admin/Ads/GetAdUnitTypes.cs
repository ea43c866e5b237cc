/*
 * Parameterless GET request whose typed response is a list of AdUnitTypes values.
 */
using Calrelio.ServiceModel.Types.Ads;
using ServiceStack;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Admin.Ads
{
    [Route("/admin/ad-unit-types", HttpMethods.Get)]
    public class GetAdUnitTypes : IReturn<List<AdUnitTypes>>
    {
    }
}
