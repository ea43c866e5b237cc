/*
 * Holds one language's content for a GamestoreIoApplication: title, description, application URL,
 * image URLs, media lists and downloader video options. The constructor creates the Screenshots,
 * Videos and Banners lists empty; DownloaderVideoOptions stays null until set.
 */
using ServiceStack.DataAnnotations;
using Calrelio.ServiceModel.Types.Api30.Application;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Types.Admin
{
  public class GamestoreIoApplicationLocalization
  {
    public GamestoreIoApplicationLocalization()
    {
      Screenshots = new List<string>();
      Videos = new List<string>();
      Banners = new List<string>();
    }

    public virtual long Id { get; set; }

    /// <summary>
    /// Required string that matches the string Id of GamestoreIoApplication.
    /// </summary>
    [Required]
    public virtual string GamestoreIoApplicationId { get; set; }

    [Required]
    public virtual string Language { get; set; }

    public virtual string Title { get; set; }

    public virtual string IconUrl { get; set; }

    public virtual string Description { get; set; }

    public virtual string ApplicationUrl { get; set; }

    [Required]
    public virtual List<string> Screenshots { get; set; }

    [Required]
    public virtual List<string> Videos { get; set; }

    public virtual string ThumbnailUrl { get; set; }

    public virtual string LogoUrl { get; set; }

    public virtual string BackgroundUrl { get; set; }

    public virtual string LoadingImageUrl { get; set; }

    [Required]
    public virtual List<string> Banners { get; set; }

    public virtual DownloaderVideo DownloaderVideoOptions { get; set; }
  }
}
