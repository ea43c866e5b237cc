/*
 * Source record for an io application: an Id and Title plus a Required list of
 * IoApplicationSourceUrl, which is created empty on construction.
 */
#region

using System.Collections.Generic;
using ServiceStack.DataAnnotations;

#endregion

namespace Calrelio.ServiceModel.Types.Admin
{
    public class IoApplicationSource
    {
        public IoApplicationSource()
        {
            Urls = new List<IoApplicationSourceUrl>();
        }

        public virtual string Id { get; set; }
        public virtual string Title { get; set; }

        [Required]
        public virtual List<IoApplicationSourceUrl> Urls { get; set; }
    }
}
