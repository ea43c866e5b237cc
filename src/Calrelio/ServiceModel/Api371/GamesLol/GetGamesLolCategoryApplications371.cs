/*
 * Category listing on the gameslol route. It takes the same fields as the general api371 category
 * request but declares its reply as full IApplicationDetails371 items rather than short details.
 */
#region

using System.Collections.Generic;

using Calrelio.ServiceModel.Api30;
using Calrelio.ServiceModel.Types;
using Calrelio.ServiceModel.Types.Api371;

using ServiceStack;

#endregion

namespace Calrelio.ServiceModel.Api371.GamesLol
{
    [Route("/api371/gameslol/getCategoryApplications", "GET")]
    public class GetGamesLolCategoryApplications371 : IReturn<List<IApplicationDetails371>>, ILimitedRequest
    {
        public virtual string CategoryId { get; set; }

        public virtual string Language { get; set; }

        public virtual ApkPlatform Platform { get; set; }

        public virtual ApplicationSortOrder Order { get; set; }

        public virtual int Limit { get; set; }

        public virtual int? Offset { get; set; }

        /// <summary>
        /// Nullable, so three states reach the service: true, false or not sent.
        /// </summary>
        public virtual bool? ShowGraphicsCustomizedOnly { get; set; }
    }
}
