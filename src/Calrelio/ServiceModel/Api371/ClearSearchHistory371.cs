/*
 * DELETE request that clears search history for one Hwid, which is marked Required; it returns
 * nothing.
 */
#region

using ServiceStack;
using ServiceStack.DataAnnotations;

#endregion

namespace Calrelio.ServiceModel.Api371
{
    [Route("/api371/search/clear", "DELETE")]
    public class ClearSearchHistory371 : IReturnVoid
    {
        [Required]
        public virtual string Hwid { get; set; }
    }
}
