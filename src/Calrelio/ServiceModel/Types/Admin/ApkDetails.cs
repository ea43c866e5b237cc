/*
 * Describes one APK entry of a gamestore application by numeric Id: its platform, version name and
 * download size.
 */
using ServiceStack.DataAnnotations;
namespace Calrelio.ServiceModel.Types.Admin
{
  public class ApkDetails
  {
    public virtual long Id { get; set; }

    [Required]
    public virtual string GamestoreApplicationId { get; set; }

    public virtual ApkPlatform Platform { get; set; }

    public virtual string VersionName { get; set; }

    public virtual long DownloadSize { get; set; }
  }
}
