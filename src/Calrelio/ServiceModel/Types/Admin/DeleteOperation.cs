/*
 * Names the kinds of delete outcome; the enum's default is GoogleApplicationDeleted (0), so an
 * unset value reads as that.
 */
namespace Calrelio.ServiceModel.Types.Admin
{
  public enum DeleteOperation
  {
    GoogleApplicationDeleted,
    GoogleApkDeleted,
    GamestoreApplicationDeleted,
    DownloaderValueDeleted,
    CategoryValueDeleted,
    FeaturedApplicationDeleted
  }
}
