/*
 * Names the outcome of storing a Google application update; GoogleApplicationCreated is the
 * default, 0.
 */
namespace Calrelio.ServiceModel.Types.Admin
{
  public enum GoogleApplicationUpdateInfo
  {
    GoogleApplicationCreated,
    GoogleApplicationModified,
    GoogleApplicationModifiedButNotStored
  }
}
