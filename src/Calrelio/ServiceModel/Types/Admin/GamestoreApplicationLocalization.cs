/*
 * Holds one language's store content for a gamestore application: texts, publisher, image URLs,
 * screenshot, video and banner lists, and downloader media options. The constructor creates all
 * four lists empty, so a new instance never starts with null collections.
 */
using ServiceStack.DataAnnotations;
using Calrelio.ServiceModel.Types.Api30.Application;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Types.Admin
{
  public class GamestoreApplicationLocalization
  {
    public GamestoreApplicationLocalization()
    {
      Screenshots = new List<string>();
      Videos = new List<string>();
      Banners = new List<string>();
      DownloaderImageUrls = new List<string>();
    }

    public virtual long Id { get; set; }
    
    /// <summary>
    /// Required string that matches the string Id of GamestoreApplication.
    /// </summary>
    [Required]
    public virtual string GamestoreApplicationId { get; set; }
    
    [Required]
    public virtual string Language { get; set; }

    public virtual string Title { get; set; }

    public virtual string IconUrl { get; set; }

    public virtual string Publisher { get; set; }

    public virtual string PublisherId { get; set; }

    public virtual string ShortDescription { get; set; }

    public virtual string Description { get; set; }

    [Required]
    public virtual List<string> Screenshots { get; set; }

    [Required]
    public virtual List<string> Videos { get; set; }

    public virtual string ThumbnailUrl { get; set; }

    public virtual string LogoUrl { get; set; }

    public virtual string FeatureUrl { get; set; }

    public virtual string BackgroundUrl { get; set; }

    public virtual string LoadingImageUrl { get; set; }

    [Required]
    public virtual List<string> Banners { get; set; }

    /// <summary>
    /// Not created by the constructor, so it is null until set.
    /// </summary>
    public virtual DownloaderVideo DownloaderVideoOptions { get; set; }

    /// <summary>
    /// Created in the constructor but, unlike the other lists, not marked Required.
    /// </summary>
    public virtual List<string> DownloaderImageUrls { get; set; }
  }
}
