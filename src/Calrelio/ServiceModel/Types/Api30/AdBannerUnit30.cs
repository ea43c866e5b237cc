using ServiceStack.DataAnnotations;

namespace Calrelio.ServiceModel.Types.Api30
{
    /// <summary>
    /// Banner ad with a required Header and a SizeX by SizeY image that opens TargetUrl.
    /// </summary>
    public class AdBannerUnit30 : AdUnit30
    {
        [Required]
        public virtual string Header { get; set; }

        public virtual string ImageUrl { get; set; }

        public virtual string TargetUrl { get; set; }

        public virtual int SizeX { get; set; }
        public virtual int SizeY { get; set; }
    }
}
