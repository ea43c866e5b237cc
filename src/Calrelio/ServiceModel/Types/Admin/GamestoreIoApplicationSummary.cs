/*
 * Flattens one GamestoreIoApplication in one Language into a listing row with localized text,
 * developer, rating, counts, flags, categories and dates. Only Categories is created by the
 * constructor.
 */
using System;
using Calrelio.ServiceModel.Types.Api30.Application;
using System.Collections.Generic;
using ServiceStack.DataAnnotations;

namespace Calrelio.ServiceModel.Types.Admin
{
  public class GamestoreIoApplicationSummary
  {
    public GamestoreIoApplicationSummary()
    {
      Categories = new List<Category>();
    }

    [Required]
    public virtual string Id { get; set; }

    [Required]
    public virtual string Language { get; set; }

    public virtual string ApplicationUrl { get; set; }

    public virtual string IconUrl { get; set; }

    public virtual string Title { get; set; }

    public virtual string Description { get; set; }

    public virtual string Developer { get; set; }

    /// <summary>
    /// Non-nullable, so an unknown rating or install count shows as 0 rather than null.
    /// </summary>
    public virtual decimal Rating { get; set; }

    public virtual long InstallsCount { get; set; }

    public virtual bool IsGraphicsCustomized { get; set; }

    public virtual bool IsDisabled { get; set; }

    public virtual List<Category> Categories { get; set; }

    /// <summary>
    /// Both dates default to DateTime.MinValue when unset.
    /// </summary>
    public virtual DateTime ModifiedAt { get; set; }

    public virtual DateTime SrcUpdatedAt { get; set; }

    public virtual DownloaderVideo DownloaderVideoOptions { get; set; }
  }
}
