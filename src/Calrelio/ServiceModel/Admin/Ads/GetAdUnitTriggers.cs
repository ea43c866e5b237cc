/*
 * GET request for the AdUnitTrigger list of the ad unit whose id is UnitId. An unset UnitId reads
 * as 0.
 */
using Calrelio.ServiceModel.Types.Ads;
using ServiceStack;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Admin.Ads
{
    [Route("/admin/ad-unit-triggers", HttpMethods.Get)]
    public class GetAdUnitTriggers : IReturn<List<AdUnitTrigger>>
    {
        // properties
        public virtual int UnitId { get; set; }
    }
}
