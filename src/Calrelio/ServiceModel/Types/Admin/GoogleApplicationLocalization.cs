/*
 * Holds one language's listing text and media for a GoogleApplication, plus a size and split
 * files. The constructor creates the Screenshots, Videos and SplitFiles lists empty, so all
 * Required collections start non-null.
 */
using ServiceStack.DataAnnotations;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Types.Admin
{
  public class GoogleApplicationLocalization
  {
    public GoogleApplicationLocalization()
    {
      Screenshots = new List<string>();
      Videos = new List<string>();
      SplitFiles = new List<GoogleSplitFile>();
    }

    public virtual long Id { get; set; }
    
    /// <summary>
    /// Required string that matches GoogleApplication's string Id.
    /// </summary>
    [Required]
    public virtual string GoogleApplicationId { get; set; }
    
    [Required]
    public virtual string Language { get; set; }

    public virtual string Title { get; set; }

    public virtual string IconUrl { get; set; }

    public virtual string Publisher { get; set; }

    public virtual string PublisherId { get; set; }

    public virtual string ShortDescription { get; set; }

    public virtual string Description { get; set; }

    /// <summary>
    /// A long size kept per language, separate from the per-APK sizes in GoogleApkDetails.
    /// </summary>
    public virtual long Size { get; set; }

    [Required]
    public virtual List<string> Screenshots { get; set; }

    [Required]
    public virtual List<string> Videos { get; set; }

    [Required]
    public virtual List<GoogleSplitFile> SplitFiles { get; set; }
  }
}
