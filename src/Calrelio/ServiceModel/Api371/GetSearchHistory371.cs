/*
 * Returns search history entries as strings for a Required Hwid. Limit is a plain int, so an
 * omitted value arrives as 0.
 */
#region

using System.Collections.Generic;

using ServiceStack;
using ServiceStack.DataAnnotations;

#endregion

namespace Calrelio.ServiceModel.Api371
{
    [Route("/api371/search/history", "GET")]
    public class GetSearchHistory371 : IReturn<List<string>>
    {
        [Required]
        public virtual string Hwid { get; set; }

        public virtual int Limit { get; set; }
    }
}
