namespace Calrelio.ServiceModel.Admin
{
    /// <summary>
    /// Matches the first seven values of GamestoreApplicationListDataType.
    /// </summary>
    public enum GoogleApplicationListDataType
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
        InstallsCount = 6
    }
}
