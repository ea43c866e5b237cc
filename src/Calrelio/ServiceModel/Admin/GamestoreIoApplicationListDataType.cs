namespace Calrelio.ServiceModel.Admin
{
    /// <summary>
    /// The numbering differs from the other list enums, so do not swap values between them.
    /// </summary>
    public enum GamestoreIoApplicationListDataType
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
        /// Developer
        /// </summary>
        Developer = 2,
        /// <summary>
        /// Rating
        /// </summary>
        Rating = 3,

        /// <summary>
        /// InstallsCount
        /// </summary>
        InstallsCount = 4,

        /// <summary>
        /// ModifiedDate
        /// </summary>
        ModifiedDate = 5,

        /// <summary>
        /// SrcUpdatedDate
        /// </summary>
        SrcUpdatedDate = 6
    }
}
