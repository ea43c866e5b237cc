namespace Calrelio.ServiceModel.Types.Ads
{
    /// <summary>
    /// SlideInLeft is first and therefore the default.
    /// </summary>
    public enum AdAnimationType
    {
        SlideInLeft,
        SlideInRight,
        SlideInTop,
        SlideInBottom
    }
}
