/*
 * Carries three [Required] strings, BundleUrl, BackgroundImageUrl and ContentHtml, which all start
 * null until assigned.
 */
using ServiceStack.DataAnnotations;

namespace Calrelio.ServiceModel.Types.Api30
{
    public class AdBundleOffer30
    {
        [Required]
        public virtual string BundleUrl { get; set; }
        [Required]
        public virtual string BackgroundImageUrl { get; set; }
        [Required]
        public virtual string ContentHtml { get; set; }
    }
}
