/*
 * GET request for a single AdCampaign, chosen by its integer Id, returned as the typed response.
 */
using Calrelio.ServiceModel.Types.Ads;
using ServiceStack;

namespace Calrelio.ServiceModel.Admin.Ads
{
    [Route("/admin/ad-campaign", HttpMethods.Get)]
    public class GetAdCampaign : IReturn<AdCampaign>
    {
        // properties
        public virtual int Id { get; set; }
    }
}
