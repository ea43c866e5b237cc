/*
 * Lists units for sizes; Pixels is 0 and Pixel is 3, so the similar names differ in value.
 */
namespace Calrelio.ServiceModel.Types.Ads
{
  public enum AdPixelType
  {
    Pixels,
    Percents,
    Dip,
    Pixel,
    Percent
  }
}
