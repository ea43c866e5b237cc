/*
 * Parameterless GET request returning a list of AdUnitTriggerType values, with no unit or campaign
 * filter.
 */
using Calrelio.ServiceModel.Types.Ads;
using ServiceStack;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Admin.Ads
{
    [Route("/admin/ad-unit-trigger-list", HttpMethods.Get)]
    public class GetAllAdUnitTriggers : IReturn<List<AdUnitTriggerType>>
    {
    }
}
