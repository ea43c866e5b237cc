namespace Calrelio.ServiceModel.Types.Ads
{
  /// <summary>
  /// Unit kind; each of the first five values matches one nested unit on AdUnit.
  /// </summary>
  public enum AdUnitTypes
  {
    FullscreenBrowserWindow,
    BannerAd,
    RichMediaOverlay,
    DynamicWeb,
    SideUnit,
    BrowserAction,
    BannerAction,
    SideAd
  }
}
