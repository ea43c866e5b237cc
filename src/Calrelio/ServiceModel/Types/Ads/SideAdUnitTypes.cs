/*
 * Names the side a side ad appears on; Left is 0.
 */
namespace Calrelio.ServiceModel.Types.Ads
{
  public enum SideAdUnitTypes
  {
    Left,
    Right
  }
}
