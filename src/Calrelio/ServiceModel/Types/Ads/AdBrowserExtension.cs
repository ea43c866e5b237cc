/*
 * Records a browser extension by its Required string ExtensionId and a numeric Id.
 */
using ServiceStack.DataAnnotations;
namespace Calrelio.ServiceModel.Types.Ads
{
  public class AdBrowserExtension
  {
    public virtual int Id { get; set; }

    [Required]
    public virtual string ExtensionId { get; set; }
  }
}
