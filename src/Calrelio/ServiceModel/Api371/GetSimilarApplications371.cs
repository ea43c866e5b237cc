/*
 * Lists applications for the given AppId, with paging through ILimitedRequest and the reply
 * declared as a list of IApplicationDetails371.
 */
#region

using System.Collections.Generic;

using Calrelio.ServiceModel.Api30;
using Calrelio.ServiceModel.Types;
using Calrelio.ServiceModel.Types.Api371;

using ServiceStack;

#endregion

namespace Calrelio.ServiceModel.Api371
{
    [Route("/api371/getSimilarApplications", "GET")]
    public class GetSimilarApplications371 : IReturn<List<IApplicationDetails371>>, ILimitedRequest
    {
        public virtual string AppId { get; set; }

        public virtual string Language { get; set; }

        public virtual ApkPlatform Platform { get; set; }

        /// <summary>
        /// Unlike the category requests, Order is nullable here, so a client can leave the sort
        /// unset and null reaches the service.
        /// </summary>
        public virtual ApplicationSortOrder? Order { get; set; }

        public virtual int Limit { get; set; }

        public virtual int? Offset { get; set; }
    }
}
