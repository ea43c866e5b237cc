/*
 * Extends AdUnit30 with TargetUrl and BrowserType, keeping the inherited Type, id lists and
 * Triggers.
 */
using Calrelio.ServiceModel.Types.Ads;
using ServiceStack.DataAnnotations;

namespace Calrelio.ServiceModel.Types.Api30
{
    public class AdBrowserUnit30 : AdUnit30
    {
        public virtual string TargetUrl { get; set; }

        public virtual AdBrowserType BrowserType { get; set; }
    }
}
