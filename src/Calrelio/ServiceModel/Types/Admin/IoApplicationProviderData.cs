/*
 * Groups the URLs one Provider offers, and each IoApplicationProviderUrl pairs a Url with its
 * Language. IoApplicationSourceSummary lists these per provider.
 */
#region

using System.Collections.Generic;
using ServiceStack.DataAnnotations;

#endregion

namespace Calrelio.ServiceModel.Types.Admin
{
    public class IoApplicationProviderData
    {
        public IoApplicationProviderData()
        {
            // Starts empty, so Urls is not null on a new instance.
            Urls = new List<IoApplicationProviderUrl>();
        }

        public virtual string Provider { get; set; }
        public virtual List<IoApplicationProviderUrl> Urls { get; set; }
    }

    public class IoApplicationProviderUrl
    {
        public virtual string Url { get; set; }
        public virtual string Language { get; set; }
    }
}
