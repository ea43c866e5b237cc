/*
 * Uses the same path and query fields as the api364 getAppJsonSecured request, but on the api371
 * route and with IReturn<ApplicationSettings371>, so typed clients get a known response type.
 */
#region

using Calrelio.ServiceModel.Types;
using Calrelio.ServiceModel.Types.Api371;
using ServiceStack;
using ServiceStack.DataAnnotations;

#endregion

namespace Calrelio.ServiceModel.Api371
{
    [Route("/api371/getAppJson/{Language}/{AppId}", "GET")]
    public class GetAppJson371 : IReturn<ApplicationSettings371>, IGet
    {
        public virtual string AppId { get; set; }

        public virtual string Language { get; set; }

        public virtual string Source { get; set; }

        public virtual string Hwid { get; set; }

        public virtual ApkPlatform Platform { get; set; }
    }
}
