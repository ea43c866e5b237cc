/*
 * Lists browser placements and browsers; BrowserTab is 0, so unset fields take it, not Default,
 * which is 3.
 */
namespace Calrelio.ServiceModel.Types.Ads
{
  public enum AdBrowserType
  {
    BrowserTab,
    AddressBar,
    BrowserMinimized,
    Default,
    Chrome,
    Edge,
    Firefox,
    Opera
  }
}
