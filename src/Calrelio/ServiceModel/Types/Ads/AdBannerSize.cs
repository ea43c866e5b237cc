/*
 * Holds an integer Id with integer SizeX and SizeY dimensions.
 */
namespace Calrelio.ServiceModel.Types.Ads
{
    public class AdBannerSize
    {
        public virtual int Id { get; set; }
        public virtual int SizeX { get; set; }
        public virtual int SizeY { get; set; }
    }
}
