using Calrelio.ServiceModel.Types.Api30;

namespace Calrelio.ServiceModel.Types.Api371
{
    /// <summary>
    /// Everything in FeaturedApplication30.
    /// </summary>
    public class FeaturedApplication371 : FeaturedApplication30
    {
    }
}
