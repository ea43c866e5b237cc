namespace Calrelio.ServiceModel.Types.Api371
{
    /// <summary>
    /// Application is typed as the interface, so any IApplicationData371 can be sent.
    /// </summary>
    [System.Serializable]
    public class ApplicationSettings371
    {
        public virtual IApplicationData371 Application { get; set; }

        public virtual string Source { get; set; }

        public virtual string GoogleAnalyticsId { get; set; }

        public virtual string DefaultGameIconUrl { get; set; }

        public virtual DownloaderOptions371 DownloaderOptions { get; set; }

        public virtual PlayerOptions371 PlayerOptions { get; set; }
    }
}
