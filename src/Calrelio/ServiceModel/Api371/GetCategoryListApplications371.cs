/*
 * Works like the single-category request, except that the categories come as a list in
 * CategoriesSearch rather than as one CategoryId. The order, paging and filter fields are the
 * same.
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
    [Route("/api371/getCategoryListApplications", "GET")]
    public class GetCategoryListApplications371 : IReturn<List<ApplicationShortDetails371>>, ILimitedRequest
    {
        public GetCategoryListApplications371()
        {
            // Every new instance gets an empty CategoriesSearch, so it can be read without a null
            // check unless a caller assigns null to it.
            CategoriesSearch = new List<string>();
        }

        public virtual List<string> CategoriesSearch { get; set; }

        public virtual string Language { get; set; }

        public virtual ApkPlatform Platform { get; set; }

        public virtual ApplicationSortOrder Order { get; set; }

        public virtual int Limit { get; set; }

        public virtual int? Offset { get; set; }

        public virtual bool? ShowGraphicsCustomizedOnly { get; set; }
    }
}
