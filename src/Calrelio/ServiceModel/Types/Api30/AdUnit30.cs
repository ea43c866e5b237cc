/*
 * Base class for AdBrowserUnit30, AdDynamicWebUnit30, AdRichMediaOverlayUnit30 and AdSideUnit30,
 * giving each a [Required] Type plus ApplicationIds, CategoryIds and Triggers lists, all three
 * created empty by the constructor.
 */
using Calrelio.ServiceModel.Types.Ads;
using ServiceStack.DataAnnotations;

namespace Calrelio.ServiceModel.Types.Api30
{
    using System;
    using System.Collections.Generic;

    public class AdUnit30
    {
        [Required]
        public virtual AdUnitTypes Type { get; set; }

        public AdUnit30()
        {
            ApplicationIds = new List<string>();
            CategoryIds = new List<string>();
            Triggers = new List<AdTrigger30>();
        }

        public virtual List<string> ApplicationIds { get; set; }

        public virtual List<string> CategoryIds { get; set; }

        [Required]
        public virtual List<AdTrigger30> Triggers { get; set; }
    }
}
