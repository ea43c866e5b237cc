/*
 * GET request for the applications in one category, sorted by Order and implementing
 * ILimitedRequest. The reply is declared as a list of ApplicationShortDetails30.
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
    [Route("/api364/getCategoryApplications", "GET")]
    public class GetCategoryApplications364 : IReturn<List<ApplicationShortDetails30>>, ILimitedRequest
    {
        public virtual string CategoryId { get; set; }

        public virtual string Language { get; set; }

        public virtual ApkPlatform Platform { get; set; }

        public virtual ApplicationSortOrder Order { get; set; }

        public virtual int Limit { get; set; }

        /// <summary>
        /// Offset is nullable while Limit is a plain int, so an unsent Limit reads as 0 but an
        /// unsent Offset reads as null.
        /// </summary>
        public virtual int? Offset { get; set; }

        public virtual bool? ShowGraphicsCustomizedOnly { get; set; }
    }
}
