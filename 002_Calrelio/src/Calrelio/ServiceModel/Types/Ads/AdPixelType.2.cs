namespace Calrelio.ServiceModel.Types.Ads
{
    /// <summary>
    /// Dip is first and therefore the default.
    /// </summary>
    public enum AdPixelType
    {
        Dip,
        Pixel,
        Percent
    }
}
