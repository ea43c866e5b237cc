/*
 * Extends AdUnit30 with a [Required] Header, a TargetUrl, integer SizeX and SizeY, and a
 * LaunchInDesktopBrowser flag that defaults to false.
 */
using ServiceStack.DataAnnotations;

namespace Calrelio.ServiceModel.Types.Api30
{
    public class AdDynamicWebUnit30 : AdUnit30
    {
        [Required]
        public virtual string Header { get; set; }

        public virtual string TargetUrl { get; set; }

        public virtual int SizeX { get; set; }
        public virtual int SizeY { get; set; }
        public virtual bool LaunchInDesktopBrowser { get; set; }
    }
}
