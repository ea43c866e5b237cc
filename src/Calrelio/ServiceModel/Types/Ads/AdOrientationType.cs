/*
 * Lists ad orientations; InstantPlayRightTop is 0, so unset fields take it rather than Any.
 */
namespace Calrelio.ServiceModel.Types.Ads
{
  public enum AdOrientationType
  {
    InstantPlayRightTop,
    MLNoneRightTop,
    HLSNoneTop,
    SLSNoneBottom,
    Any,
    Portrait,
    Landscape
  }
}
