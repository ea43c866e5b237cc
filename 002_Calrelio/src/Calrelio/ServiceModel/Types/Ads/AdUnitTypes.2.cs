namespace Calrelio.ServiceModel.Types.Ads
{
    /// <summary>
    /// BrowserAction is first and therefore the default.
    /// </summary>
    public enum AdUnitTypes
    {
        BrowserAction,
        BannerAction,
        RichMediaOverlay,
        DynamicWeb,
        SideAd
    }
}
