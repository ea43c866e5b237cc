/*
 * Parameterless GET request whose typed response is a list of AdBannerSize records.
 */
using Calrelio.ServiceModel.Types.Ads;
using ServiceStack;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Admin.Ads
{
    [Route("/admin/ad-banner-sizes", HttpMethods.Get)]
    public class GetAdBannerSizes : IReturn<List<AdBannerSize>>
    {
    }
}
