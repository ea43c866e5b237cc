/*
 * GET request for one AdBrowserExtension, chosen by an Id typed as string rather than int.
 */
using Calrelio.ServiceModel.Types.Ads;
using ServiceStack;

namespace Calrelio.ServiceModel.Admin.Ads
{
    [Route("/admin/ad-browser-extension", HttpMethods.Get)]
    public class GetAdBrowserExtension : IReturn<AdBrowserExtension>
    {
        // properties
        public virtual string Id { get; set; }
    }
}
