/*
 * Checks whether a browser brand is installed and returns a proxy for the default browser or for a
 * named brand.
 */
using Common.Objects;

namespace Common.Interfaces
{
  public interface IBrowserProxyFactory
  {
    bool IsBrowserInstalled(BrowserBrand browserBrand);
    IBrowserProxy GetDefaultBrowser();
    IBrowserProxy GetBrowser(BrowserBrand browserBrand);
  }
}
