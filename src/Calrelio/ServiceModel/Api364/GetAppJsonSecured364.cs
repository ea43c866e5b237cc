/*
 * Carries the same path, identifiers and query values as the api364 getAppJson request, minus the
 * image sizes, on the getAppJsonSecured route. Like that request, it declares IGet but no response
 * type.
 */
#region

using Calrelio.ServiceModel.Types;
using ServiceStack;
using ServiceStack.DataAnnotations;

#endregion

namespace Calrelio.ServiceModel.Api364
{
    [Route("/api364/getAppJsonSecured/{Language}/{AppId}", "GET")]
    public class GetAppJsonSecured364 : IGet
    {
        public virtual string AppId { get; set; }

        public virtual string Language { get; set; }

        public virtual string Source { get; set; }

        public virtual string Hwid { get; set; }

        public virtual ApkPlatform Platform { get; set; }
    }
}
