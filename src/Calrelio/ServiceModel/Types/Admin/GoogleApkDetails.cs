/*
 * Describes one APK build of a Google application per platform, with an Enabled switch, version
 * code and name, and download URL and size.
 */
using ServiceStack.DataAnnotations;
namespace Calrelio.ServiceModel.Types.Admin
{
  public class GoogleApkDetails
  {
    public virtual long Id { get; set; }

    [Required]
    public virtual string GoogleApplicationId { get; set; }

    public virtual ApkPlatform Platform { get; set; }

    /// <summary>
    /// False by default, so a new record starts disabled.
    /// </summary>
    public virtual bool Enabled { get; set; }

    public virtual int VersionCode { get; set; }

    public virtual string VersionName { get; set; }

    public virtual string ApkDownloadUrl { get; set; }

    public virtual long ApkDownloadSize { get; set; }
  }
}
