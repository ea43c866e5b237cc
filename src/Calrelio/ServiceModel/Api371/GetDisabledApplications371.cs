/*
 * Sends a list of application ids and expects a list of strings back. Ids starts empty on every
 * new instance.
 */
#region

using System.Collections.Generic;

using ServiceStack;

#endregion

namespace Calrelio.ServiceModel.Api371
{
    [Route("/api371/getDisabledApplications", "GET")]
    public class GetDisabledApplications371 : IReturn<List<string>>
    {
        public GetDisabledApplications371()
        {
            Ids = new List<string>();
        }

        public virtual List<string> Ids { get; set; }
    }
}
