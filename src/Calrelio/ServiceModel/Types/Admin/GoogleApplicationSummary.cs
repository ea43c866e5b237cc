/*
 * Flattens one GoogleApplication in one Language into a listing row with text, publisher, rating,
 * 32- and 64-bit version strings, platforms, counts and category. Only Platforms is created by the
 * constructor; Category starts null.
 */
using System.Collections.Generic;

using ServiceStack.DataAnnotations;

namespace Calrelio.ServiceModel.Types.Admin
{
  public class GoogleApplicationSummary
  {
    public GoogleApplicationSummary()
    {
      Platforms = new List<ApkPlatform>();
    }

    [Required]
    public virtual string Id { get; set; }

    [Required]
    public virtual string Language { get; set; }

    public virtual string IconUrl { get; set; }

    public virtual string Title { get; set; }

    public virtual string Description { get; set; }

    public virtual string ShortDescription { get; set; }

    public virtual string Publisher { get; set; }

    public virtual string PublisherId { get; set; }

    public virtual decimal Rating { get; set; }

    public virtual string Version32 { get; set; }

    public virtual string Version64 { get; set; }

    public virtual List<ApkPlatform> Platforms { get; set; }

    public virtual long InstallsCount { get; set; }

    /// <summary>
    /// The only nullable count here, as on GoogleApplication.
    /// </summary>
    public virtual long? ReviewsCount { get; set; }

    public virtual Category Category { get; set; }
  }
}
