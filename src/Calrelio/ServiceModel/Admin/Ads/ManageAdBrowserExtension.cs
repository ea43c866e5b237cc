/*
 * ServiceStack request DTO that posts or puts an AdBrowserExtension on the admin route and
 * declares AdBrowserExtension as its response.
 */
using Calrelio.ServiceModel.Types.Ads;
using ServiceStack;

namespace Calrelio.ServiceModel.Admin.Ads
{
    [Route("/admin/ad-browser-extension", "POST,PUT")]
    public class ManageAdBrowserExtension : IReturn<AdBrowserExtension>
    {
        public virtual AdBrowserExtension AdBrowserExtension { get; set; }
    }
}
