/*
 * Fetches many applications at once, one for each id in Ids, and declares a list of
 * ApplicationDetails30 as its reply.
 */
#region

using System.Collections.Generic;

using Calrelio.ServiceModel.Api30;
using Calrelio.ServiceModel.Types;
using Calrelio.ServiceModel.Types.Api30;

using ServiceStack;

#endregion

namespace Calrelio.ServiceModel.Api364
{
    [Route("/api364/getBulkApplications", "GET")]
    public class GetBulkApplications364 : IReturn<List<ApplicationDetails30>>
    {
        public GetBulkApplications364()
        {
            // Starting with an empty list means a request that sends no Ids holds an empty
            // collection, not null.
            Ids = new List<string>();
        }

        public virtual List<string> Ids { get; set; }

        public virtual string Language { get; set; }

        public virtual ApkPlatform Platform { get; set; }
    }
}
