/*
 * ServiceStack request DTO that posts or puts an AdUnit on the admin route and returns an AdUnit.
 */
using Calrelio.ServiceModel.Types.Ads;
using ServiceStack;

namespace Calrelio.ServiceModel.Admin.Ads
{
    [Route("/admin/ad-unit", "POST,PUT")]
    public class ManageAdUnit : IReturn<AdUnit>
    {
        public virtual AdUnit AdUnit { get; set; }
    }
}
