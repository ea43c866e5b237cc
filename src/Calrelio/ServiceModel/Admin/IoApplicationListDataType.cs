namespace Calrelio.ServiceModel.Admin
{
    /// <summary>
    /// Column selectors with explicit values.
    /// </summary>
    public enum IoApplicationListDataType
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
        Rating = 3
    }
}
