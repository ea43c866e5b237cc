namespace Calrelio.ServiceModel.Types.Api371
{
    /// <summary>
    /// Launch data for an io app: a web game played at ApplicationUrl.
    /// </summary>
    [System.Serializable]
    public class IoApplicationData371 : IApplicationData371
    {
        public virtual string Id { get; set; }
        public virtual string Title { get; set; }
        public virtual string IconUrl { get; set; }
        public virtual string ImageUrl { get; set; }
        public virtual bool IsDisabled { get; set; }
        public virtual string SiteName { get; set; }
        public virtual string ApplicationUrl { get; set; }
        public virtual string Developer { get; set; }
    }
}
