/*
 * The api371 form of the bulk lookup, with the same Ids, Language and Platform. Its reply is
 * declared as a list of IApplicationDetails371.
 */
#region

using System.Collections.Generic;

using Calrelio.ServiceModel.Types;
using Calrelio.ServiceModel.Types.Api371;

using ServiceStack;

#endregion

namespace Calrelio.ServiceModel.Api371
{
    [Route("/api371/getBulkApplications", "GET")]
    public class GetBulkApplications371 : IReturn<List<IApplicationDetails371>>
    {
        public GetBulkApplications371()
        {
            // An unsent Ids field leaves this empty list in place.
            Ids = new List<string>();
        }

        public virtual List<string> Ids { get; set; }

        public virtual string Language { get; set; }

        public virtual ApkPlatform Platform { get; set; }
    }
}
