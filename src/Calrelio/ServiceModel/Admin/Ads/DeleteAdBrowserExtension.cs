/*
 * Declares the DELETE request that removes one ad browser extension by integer Id, with no
 * response body.
 */
using ServiceStack;

namespace Calrelio.ServiceModel.Admin.Ads
{
    [Route("/admin/ad-browser-extension/delete", HttpMethods.Delete)]
    public class DeleteAdBrowserExtension : IReturnVoid
    {
        // properties
        public virtual int Id { get; set; }
    }
}
