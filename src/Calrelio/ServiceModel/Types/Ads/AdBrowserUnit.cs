/*
 * Opens a Url in a browser of the given AdBrowserType, which defaults to BrowserTab (0).
 */
using ServiceStack.DataAnnotations;

namespace Calrelio.ServiceModel.Types.Ads
{
  public class AdBrowserUnit
  {
    public virtual int Id { get; set; }

    public virtual AdBrowserType AdBrowserType { get; set; }
    
    [Required]
    public virtual string Url { get; set; }
  }
}
