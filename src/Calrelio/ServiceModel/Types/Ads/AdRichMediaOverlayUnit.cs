/*
 * Describes an overlay ad by center point and size in PixelType units, a list of animations, delay
 * and duration, a content string, a target URL and an orientation.
 */
using System.Collections.Generic;
namespace Calrelio.ServiceModel.Types.Ads
{
  public class AdRichMediaOverlayUnit
  {
    /// <summary>
    /// Animations starts empty and may hold the same animation more than once.
    /// </summary>
    public AdRichMediaOverlayUnit()
    {
      Animations = new List<AdAnimationType>();
    }
    public virtual int Id { get; set; }

    /// <summary>
    /// Defaults to Pixels (0), just as Orientation defaults to InstantPlayRightTop.
    /// </summary>
    public virtual AdPixelType PixelType { get; set; }

    public virtual int CenterX { get; set; }

    public virtual int CenterY { get; set; }

    public virtual int SizeX { get; set; }

    public virtual int SizeY { get; set; }

    public virtual List<AdAnimationType> Animations { get; set; }

    public virtual int Delay { get; set; }

    public virtual int Duration { get; set; }
    
    public virtual string Content { get; set; }

    public virtual string TargetUrl { get; set; }

    public virtual AdOrientationType Orientation { get; set; }
  }
}
