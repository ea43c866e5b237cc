/*
 * Models an application as fetched from the Google source: category, rating, counts, SDK level,
 * dates, extra files, APKs and localizations. The constructor creates the three Required lists
 * empty; Category stays null until assigned.
 */
using System;

using ServiceStack.DataAnnotations;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Types.Admin
{
  public class GoogleApplication
  {
    public GoogleApplication()
    {
      AdditionalFiles = new List<GoogleAdditionalFile>();
      this.ApkDetails = new List<GoogleApkDetails>();
      Localizations = new List<GoogleApplicationLocalization>();
    }

    [Required]
    public virtual string Id { get; set; }

    [Required]
    public virtual string CategoryId { get; set; }

    [Required]
    public virtual Category Category { get; set; }

    public virtual decimal Rating { get; set; }

    public virtual long InstallsCount { get; set; }

    /// <summary>
    /// ReviewsCount and UpdatedOn are the only nullable values; Rating and InstallsCount fall back
    /// to 0 when unknown.
    /// </summary>
    public virtual long? ReviewsCount { get; set; }

    /// <summary>
    /// May be null, while UpdatedAt below always holds a DateTime, DateTime.MinValue if never set.
    /// </summary>
    public virtual DateTime? UpdatedOn { get; set; }

    public virtual int SdkVersion { get; set; }

    public virtual DateTime UpdatedAt { get; set; }

    [Required]
    public virtual List<GoogleAdditionalFile> AdditionalFiles { get; set; }

    [Required]
    public virtual List<GoogleApkDetails> ApkDetails { get; set; }

    [Required]
    public virtual List<GoogleApplicationLocalization> Localizations { get; set; }
  }
}
