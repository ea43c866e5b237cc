/*
 * Describes a web ad by URL, header and size, with a flag to launch it in the desktop browser; the
 * flag starts false.
 */
using ServiceStack.DataAnnotations;
namespace Calrelio.ServiceModel.Types.Ads
{
  public class AdDynamicWebUnit
  {
    public virtual int Id { get; set; }

    [Required]
    public virtual string Url { get; set; }

    [Required]
    public virtual string Header { get; set; }

    public virtual int SizeX { get; set; }

    public virtual int SizeY { get; set; }
    
    public virtual bool LaunchInDesktopBrowser { get; set; }
  }
}
