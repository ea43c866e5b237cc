/*
 * GET request returning the product version strings for one Date. Date is absent from the path
 * template, so it travels outside the path.
 */
using Calrelio.ServiceModel.Types.Statistics;
using ServiceStack;
using System;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Admin.Statistics
{
    [Route("/admin/statistics/product-versions",HttpMethods.Get)]
    public class GetProductVersionsByDate : IReturn<List<string>>
    {
        // properties
        public virtual DateTime Date { get; set; }
    }
}
