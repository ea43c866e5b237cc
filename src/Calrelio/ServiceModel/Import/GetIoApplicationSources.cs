/*
 * GET on the same path that UpdateIoApplicationSources posts to; ServiceStack picks between the
 * two by verb. TitleSearch, Offset and Limit come from the query string.
 */
namespace Calrelio.ServiceModel.Import {
    using System.Collections.Generic;
    using Calrelio.ServiceModel.Types;
    using Calrelio.ServiceModel.Types.Admin;
    using ServiceStack;

    #region

    #endregion

    [Route("/import/io-application-sources", "GET")]
    public class GetIoApplicationSources : IReturn<List<IoApplicationSource>>, ILimitedRequest {
        public virtual string TitleSearch { get; set; }

        public virtual int? Offset { get; set; }

        public virtual int Limit { get; set; }
    }
}
