/*
 * Extends AdUnit30 with pixel type, center, size, animations, timing, content, target and
 * orientation for an overlay unit.
 */
using Calrelio.ServiceModel.Types.Ads;
using ServiceStack.DataAnnotations;

namespace Calrelio.ServiceModel.Types.Api30
{
    public class AdRichMediaOverlayUnit30 : AdUnit30
    {
        public AdRichMediaOverlayUnit30()
        {
            // Starts as an empty array rather than null; arrays have fixed length, so adding one
            // animation means assigning a new length-1 array in place of this length-0 one.
            Animations = new AdAnimationType[0];
        }

        public virtual AdPixelType PixelType { get; set; }
        public virtual int CenterX { get; set; }
        public virtual int CenterY { get; set; }
        public virtual int SizeX { get; set; }
        public virtual int SizeY { get; set; }
        public virtual AdAnimationType[] Animations { get; set; }
        public virtual int Delay { get; set; }
        public virtual int Duration { get; set; }
        public virtual string Content { get; set; }
        public virtual string TargetUrl { get; set; }

        public virtual AdOrientationType Orientation { get; set; }
    }
}
