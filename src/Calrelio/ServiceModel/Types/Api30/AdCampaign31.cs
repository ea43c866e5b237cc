/*
 * Keeps a campaign's units in one Units list typed as AdUnit30, so any derived unit class fits
 * there; it starts empty.
 */
using Calrelio.ServiceModel.Types.Ads;
using ServiceStack.DataAnnotations;

namespace Calrelio.ServiceModel.Types.Api30
{
    using System.Collections.Generic;

    public class AdCampaign31 
    {
        public AdCampaign31()
        {
            Units = new List<AdUnit30>();
        }

        public virtual int Id { get; set; }
        [Required]
        public virtual string Name { get; set; }
        [Required]
        public virtual List<AdUnit30> Units { get; set; }
    }
}
