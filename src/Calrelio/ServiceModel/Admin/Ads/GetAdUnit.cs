using Calrelio.ServiceModel.Types.Ads;
using ServiceStack;

namespace Calrelio.ServiceModel.Admin.Ads
{
    [Route("/admin/ad-unit", HttpMethods.Get)]
    public class GetAdUnit : IReturn<AdUnit>
    {
        // properties
        public virtual int Id { get; set; }
    }
}
