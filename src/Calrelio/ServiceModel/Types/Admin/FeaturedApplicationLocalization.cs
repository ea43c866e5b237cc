/*
 * Holds one language's featured text and images; Language, Description and BannerUrl are Required,
 * while LogoUrl may stay null.
 */
using ServiceStack.DataAnnotations;
namespace Calrelio.ServiceModel.Types.Admin
{
  public class FeaturedApplicationLocalization
  {
    public virtual long Id { get; set; }
    
    [Required]
    public virtual string Language { get; set; }

    [Required]
    public virtual string Description { get; set; }

    [Required]
    public virtual string BannerUrl { get; set; }

    public virtual string LogoUrl { get; set; }
  }
}
