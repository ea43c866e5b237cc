/*
 * GET search over applications by Text for a given Hwid and Language, all three Required, with a
 * Limit. The reply is a list of IApplicationDetails371.
 */
#region

using System.Collections.Generic;

using Calrelio.ServiceModel.Api30;
using Calrelio.ServiceModel.Types;
using Calrelio.ServiceModel.Types.Api371;

using ServiceStack;
using ServiceStack.DataAnnotations;

#endregion

namespace Calrelio.ServiceModel.Api371
{
    [Route("/api371/search", "GET")]
    public class Search371 : IReturn<List<IApplicationDetails371>>
    {
        [Required]
        public virtual string Hwid { get; set; }

        [Required]
        public virtual string Text { get; set; }

        [Required]
        public virtual string Language { get; set; }

        public virtual ApkPlatform Platform { get; set; }

        public virtual string Source { get; set; }

        /// <summary>
        /// Both toggles are nullable bools, so unset, true and false are three distinct inputs the
        /// handler sees.
        /// </summary>
        public virtual bool? SearchDisabledApps { get; set; }

        public virtual bool? SearchAppsInDisabledCategories { get; set; }

        public virtual int Limit { get; set; }
    }
}
