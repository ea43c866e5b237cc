/*
 * Lists overlay animation styles; values count from 0, so LeftFly is 0 and SlideInBottom is 6.
 */
namespace Calrelio.ServiceModel.Types.Ads
{
  public enum AdAnimationType
  {
    LeftFly,
    RightFly,
    ShowAll,
    SlideInLeft,
    SlideInRight,
    SlideInTop,
    SlideInBottom
  }
}
