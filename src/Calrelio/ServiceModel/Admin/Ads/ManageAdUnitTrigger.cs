/*
 * ServiceStack request DTO that posts or puts an AdUnitTrigger on the admin route and returns an
 * AdUnitTrigger.
 */
using Calrelio.ServiceModel.Types.Ads;
using ServiceStack;

namespace Calrelio.ServiceModel.Admin.Ads
{
    [Route("/admin/ad-unit-trigger", "POST,PUT")]
    public class ManageAdUnitTrigger : IReturn<AdUnitTrigger>
    {
        public virtual AdUnitTrigger AdUnitTrigger { get; set; }
    }
}
