/*
 * Describes a side-placed ad by side, width, height and URL; Side defaults to Left (0) when unset.
 */
using ServiceStack.DataAnnotations;
namespace Calrelio.ServiceModel.Types.Ads
{
  public class AdSideUnit
  {
    public virtual int Id { get; set; }

    public virtual SideAdUnitTypes Side { get; set; }

    public virtual int Width { get; set; }

    public virtual int Height { get; set; }

    [Required]
    public virtual string Url { get; set; }
  }
}
