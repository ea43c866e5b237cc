namespace Calrelio.ServiceModel.Types.Api371
{
    /// <summary>
    /// Basic fields of an app entry.
    /// </summary>
    public interface IApplicationData371
    {
        /// <summary>
        /// Id
        /// </summary>
        string Id { get; set; }

        /// <summary>
        /// Title
        /// </summary>
        string Title { get; set; }

        /// <summary>
        /// IconUrl
        /// </summary>
        string IconUrl { get; set; }

        /// <summary>
        /// ImageUrl
        /// </summary>
        string ImageUrl { get; set; }

        /// <summary>
        /// IsDisabled
        /// </summary>
        bool IsDisabled { get; set; }
    }
}
