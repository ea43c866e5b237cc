/*
 * Extends AdUnit30 with a [Required] Side enum, integer Width and Height, and a [Required] Url
 * string.
 */
using Calrelio.ServiceModel.Types.Ads;
using ServiceStack.DataAnnotations;

namespace Calrelio.ServiceModel.Types.Api30
{
    public class AdSideUnit30 : AdUnit30
    {
        [Required]
        public virtual SideAdUnitTypes Side { get; set; }

        public virtual int Width { get; set; }
        public virtual int Height { get; set; }

        [Required]
        public virtual string Url { get; set; }
    }
}
