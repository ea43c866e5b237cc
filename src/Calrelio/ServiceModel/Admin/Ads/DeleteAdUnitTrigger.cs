/*
 * DELETE request that removes one ad unit trigger by integer Id, with no response body.
 */
using ServiceStack;

namespace Calrelio.ServiceModel.Admin.Ads
{
    [Route("/admin/ad-unit-trigger/delete", HttpMethods.Delete)]
    public class DeleteAdUnitTrigger : IReturnVoid
    {
        // properties
        public virtual int Id { get; set; }
    }
}
