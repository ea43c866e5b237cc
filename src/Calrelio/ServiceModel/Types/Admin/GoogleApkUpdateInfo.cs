/*
 * Names APK change outcomes; values count from 0, so GoogleApkCreated is 0 and GoogleApkDisabled
 * is 3.
 */
namespace Calrelio.ServiceModel.Types.Admin
{
  public enum GoogleApkUpdateInfo
  {
    GoogleApkCreated,
    GoogleApkDeleted,
    GoogleApkEnabled,
    GoogleApkDisabled
  }
}
