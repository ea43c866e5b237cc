/*
 * Pairs a platform with an int version code for one build.
 */
namespace Calrelio.ServiceModel.Types.Admin
{
  public class GoogleVersionInfo
  {
    public virtual ApkPlatform Platform { get; set; }
    public virtual int VersionCode { get; set; }
  }
}
