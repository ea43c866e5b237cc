namespace Calrelio.ServiceModel.Admin
{
    /// <summary>
    /// Column selectors for the app list; the values are explicit and should stay fixed.
    /// </summary>
    public enum GamestoreApplicationListDataType
    {
        /// <summary>
        /// Id
        /// </summary>
        Id = 0,

        /// <summary>
        /// Title
        /// </summary>
        Title = 1,

        /// <summary>
        /// Publisher
        /// </summary>
        Publisher = 2,
        /// <summary>
        /// Rating
        /// </summary>
        Rating = 3,

        /// <summary>
        /// Version32
        /// </summary>
        Version32 = 4,

        /// <summary>
        /// Version64
        /// </summary>
        Version64 = 5,

        /// <summary>
        /// InstallsCount
        /// </summary>
        InstallsCount = 6,
        /// <summary>
        /// ReviewsCount
        /// </summary>
        ReviewsCount = 7,

        /// <summary>
        /// ApkUpdatedDate
        /// </summary>
        ApkUpdatedDate = 8,

        /// <summary>
        /// ModifiedDate
        /// </summary>
        ModifiedDate = 9
    }
}
