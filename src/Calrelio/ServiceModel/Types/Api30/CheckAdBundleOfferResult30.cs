/*
 * Wraps a single HasOffer flag, which is false unless set.
 */
namespace Calrelio.ServiceModel.Types.Api30
{
    public class CheckAdBundleOfferResult30
    {
        public virtual bool HasOffer { get; set; }
    }
}
