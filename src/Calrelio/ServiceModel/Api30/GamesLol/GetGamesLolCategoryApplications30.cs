/*
 * Declares the GET request for the gameslol category listing, filled by ServiceStack from the
 * query string and answered with a list of ApplicationDetails30. Compared with
 * GetCategoryApplications30, it adds a nullable ShowDisabled switch and returns full details
 * instead of short ones.
 */
using System.Collections.Generic;
using Calrelio.ServiceModel.Api30;
using Calrelio.ServiceModel.Types;
using Calrelio.ServiceModel.Types.Api30;
using ServiceStack;

namespace Calrelio.ServiceModel.Api30.GamesLol {
    // =================================================================================================================

    [Route("/api30/gameslol/getCategoryApplications", "GET")]
    public class GetGamesLolCategoryApplications30 : IReturn<List<ApplicationDetails30>>, ILimitedRequest {
        public virtual string CategoryId { get; set; }
        public virtual string Language { get; set; }
        public virtual ApplicationSortOrder Order { get; set; }

        public virtual int Limit { get; set; }
        public virtual int? Offset { get; set; }

        public virtual bool? ShowDisabled { get; set; }
        public virtual bool? ShowGraphicsCustomizedOnly { get; set; }
    }
}
