/*
 * Asks for the featured applications for a Language and Platform. The reply is a list of
 * FeaturedApplication30, an api30 type reused on this api371 route.
 */
#region

using System.Collections.Generic;

using Calrelio.ServiceModel.Api30;
using Calrelio.ServiceModel.Types;
using Calrelio.ServiceModel.Types.Api30;

using ServiceStack;

#endregion

namespace Calrelio.ServiceModel.Api371
{
    [Route("/api371/getFeaturedApplications", "GET")]
    public class GetFeaturedApplications371 : IReturn<List<FeaturedApplication30>>
    {
        public virtual string Language { get; set; }

        public virtual ApkPlatform Platform { get; set; }
    }
}
