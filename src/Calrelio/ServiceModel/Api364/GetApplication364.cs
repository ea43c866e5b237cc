/*
 * Asks for one application by Id, Language and Platform. IReturn<ApplicationDetails30> tells
 * ServiceStack typed clients to deserialize the reply as that api30 type.
 */
#region

using Calrelio.ServiceModel.Api30;
using Calrelio.ServiceModel.Types;
using Calrelio.ServiceModel.Types.Api30;
using ServiceStack;

#endregion

namespace Calrelio.ServiceModel.Api364
{
    [Route("/api364/getApplication", "GET")]
    public class GetApplication364 : IReturn<ApplicationDetails30>
    {
        public virtual string Id { get; set; }

        public virtual string Language { get; set; }

        public virtual ApkPlatform Platform { get; set; }
    }
}
