/*
 * Lists APK change outcomes; GooglePlayApkCreatedStart comes last, so it is 4, not next to
 * GooglePlayApkCreated.
 */
namespace Calrelio.ServiceModel.Types.Admin
{
  public enum GooglePlayApkUpdateInfo
  {
    GooglePlayApkCreated,
    GooglePlayApkDeleted,
    GooglePlayApkEnabled,
    GooglePlayApkDisabled,
    GooglePlayApkCreatedStart
  }
}
