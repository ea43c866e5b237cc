/*
 * Asks for one application for the given Hwid, Language and Platform, declared as
 * IApplicationDetails371. Unlike the search requests, none of its fields carry Required.
 */
#region

using Calrelio.ServiceModel.Types;
using Calrelio.ServiceModel.Types.Api371;

using ServiceStack;

#endregion

namespace Calrelio.ServiceModel.Api371
{
    [Route("/api371/getRandomLastPlayedApplication", "GET")]
    public class GetRandomLastPlayedApplication371 : IReturn<IApplicationDetails371> 
    {
        public virtual string Hwid { get; set; }

        public virtual string Language { get; set; }

        public virtual ApkPlatform Platform { get; set; }
    }
}
