/*
 * GET request for one AdUnitTrigger, chosen by its integer Id and returned as the typed response.
 */
using Calrelio.ServiceModel.Types.Ads;
using ServiceStack;

namespace Calrelio.ServiceModel.Admin.Ads
{
    [Route("/admin/ad-unit-trigger", HttpMethods.Get)]
    public class GetAdUnitTrigger : IReturn<AdUnitTrigger>
    {
        // properties
        public virtual int Id { get; set; }
    }
}
