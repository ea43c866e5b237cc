/*
 * Flattens one gamestore application in one Language into a listing row, mixing localized text,
 * rating and counts, 32- and 64-bit version strings, platforms, flags, categories and dates.
 * Platforms and Categories start as empty lists; DownloaderVideoOptions starts null.
 */
using ServiceStack.DataAnnotations;
using System;
using System.Collections.Generic;
using Calrelio.ServiceModel.Types.Api30.Application;

namespace Calrelio.ServiceModel.Types.Admin
{
  public class GamestoreApplicationSummary
  {
    public GamestoreApplicationSummary()
    {
      Platforms = new List<ApkPlatform>();
      Categories = new List<Category>();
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

    /// <summary>
    /// Non-nullable decimal, and InstallsCount is a plain long, so unlike GamestoreApplication an
    /// unknown rating or install count can only show as 0.
    /// </summary>
    public virtual decimal Rating { get; set; }

    public virtual string Version32 { get; set; }

    public virtual string Version64 { get; set; }

    public virtual List<ApkPlatform> Platforms { get; set; }

    public virtual long InstallsCount { get; set; }

    public virtual long? ReviewsCount { get; set; }

    /// <summary>
    /// The only nullable date here; ModifiedAt and ApkUpdatedAt default to DateTime.MinValue when
    /// unset.
    /// </summary>
    public virtual DateTime? UpdatedOn { get; set; }

    /// <summary>
    /// Defaults to Landscape (0) if never assigned.
    /// </summary>
    public virtual ScreenOrientationType ScreenOrientation { get; set; }

    public virtual bool IsFeatured { get; set; }

    public virtual bool IsGraphicsCustomized { get; set; }

    public virtual bool IsDisabled { get; set; }

    public virtual List<Category> Categories { get; set; }

    public virtual DateTime ModifiedAt { get; set; }

    public virtual DateTime ApkUpdatedAt { get; set; }

    public virtual DownloaderVideo DownloaderVideoOptions { get; set; }
  }
}
