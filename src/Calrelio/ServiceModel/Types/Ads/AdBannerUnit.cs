/*
 * Describes a banner ad by header, image URL, target URL and size. BannerSizeX and BannerSizeY are
 * plain ints with 0 as the unset value.
 */
using ServiceStack.DataAnnotations;
namespace Calrelio.ServiceModel.Types.Ads
{
  public class AdBannerUnit
  {
    public virtual int Id { get; set; }

    [Required]
    public virtual string BannerHeader { get; set; }

    [Required]
    public virtual string BannerImageUrl { get; set; }

    public virtual int BannerSizeX { get; set; }

    public virtual int BannerSizeY { get; set; }

    [Required]
    public virtual string BannerUrl { get; set; }
  }
}
