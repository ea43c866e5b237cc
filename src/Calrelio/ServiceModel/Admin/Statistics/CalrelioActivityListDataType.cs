namespace Calrelio.ServiceModel.Admin.Statistics
{
    /// <summary>
    /// Status filters on CalrelioActivityStatus values.
    /// </summary>
    public enum CalrelioActivityListDataType
    {
        /// <summary>
        /// Count
        /// </summary>
        Count = 0,

        /// <summary>
        /// ProductVersion
        /// </summary>
        ProductVersion = 1,

        /// <summary>
        /// ApkPackageName
        /// </summary>
        ApkPackageName = 2,

        /// <summary>
        /// Country
        /// </summary>
        Country = 3,

        /// <summary>
        /// SourceUrl
        /// </summary>
        SourceUrl = 4,

        /// <summary>
        /// Platform
        /// </summary>
        Platform = 5,

        /// <summary>
        /// Status
        /// </summary>
        Status = 6
    }
}
