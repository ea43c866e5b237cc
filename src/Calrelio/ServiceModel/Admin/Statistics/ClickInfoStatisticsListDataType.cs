namespace Calrelio.ServiceModel.Admin.Statistics
{
    /// <summary>
    /// Count comes first here, unlike in the install statistics.
    /// </summary>
    public enum ClickInfoStatisticsListDataType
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
        /// ClickTarget
        /// </summary>
        ClickTarget = 2,

        /// <summary>
        /// ClickType
        /// </summary>
        ClickType = 3,

        /// <summary>
        /// Country
        /// </summary>
        Country = 4,

        /// <summary>
        /// SourceUrl
        /// </summary>
        SourceUrl = 5,

        /// <summary>
        /// Platform
        /// </summary>
        Platform = 6,

        /// <summary>
        /// EmulatorType
        /// </summary>
        EmulatorType = 7
    }
}
