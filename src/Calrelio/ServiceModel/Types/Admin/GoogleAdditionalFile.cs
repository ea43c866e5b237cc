/*
 * Describes one extra download file for a GoogleApplication: platform, URL, an ObbType string,
 * size and version code. Platform takes ApkPlatform's zero value when unset.
 */
using ServiceStack.DataAnnotations;

namespace Calrelio.ServiceModel.Types.Admin
{
  public class GoogleAdditionalFile
  {
    public virtual ApkPlatform Platform { get; set; }

    [Required]
    public virtual string FileDownloadUrl { get; set; }

    [Required]
    public virtual string ObbType { get; set; }

    [Required]
    public virtual long FileDownloadSize { get; set; }

    [Required]
    public virtual long VersionCode { get; set; }
  }
}
