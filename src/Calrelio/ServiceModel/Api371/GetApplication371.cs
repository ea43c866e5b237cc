/*
 * Looks up one application by Id, Language and Platform and declares the interface type
 * IApplicationDetails371 as its reply.
 */
#region

using Calrelio.ServiceModel.Types;
using Calrelio.ServiceModel.Types.Api371;
using ServiceStack;

#endregion

namespace Calrelio.ServiceModel.Api371
{
    [Route("/api371/getApplication", "GET")]
    public class GetApplication371 : IReturn<IApplicationDetails371> 
    {
        public virtual string Id { get; set; }

        public virtual string Language { get; set; }

        public virtual ApkPlatform Platform { get; set; }
    }
}
