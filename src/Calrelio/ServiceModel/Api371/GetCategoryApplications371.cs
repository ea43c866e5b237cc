/*
 * Pages through one category's applications in the given Order. It declares a list of
 * ApplicationShortDetails371 as the reply and implements ILimitedRequest.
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
    [Route("/api371/getCategoryApplications", "GET")]
    public class GetCategoryApplications371 : IReturn<List<ApplicationShortDetails371>>, ILimitedRequest
    {
        public virtual string CategoryId { get; set; }

        public virtual string Language { get; set; }

        public virtual ApkPlatform Platform { get; set; }

        public virtual ApplicationSortOrder Order { get; set; }

        /// <summary>
        /// A plain int, so a client that omits it sends 0, while the Offset next to it is nullable.
        /// </summary>
        public virtual int Limit { get; set; }

        public virtual int? Offset { get; set; }

        public virtual bool? ShowGraphicsCustomizedOnly { get; set; }
    }
}
