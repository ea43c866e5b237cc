/*
 * Describes one split file of an application by name, platform and download URL; name and URL are
 * Required.
 */
using ServiceStack.DataAnnotations;
namespace Calrelio.ServiceModel.Types.Admin
{
  public class GoogleSplitFile
  {
    [Required]
    public virtual string FileDownloadUrl { get; set; }

    public virtual ApkPlatform Platform { get; set; }

    [Required]
    public virtual string Name { get; set; }
  }
}
