namespace Calrelio.ServiceModel.Admin.Statistics
{
    /// <summary>
    /// ProductVersion is 0 and therefore the default.
    /// </summary>
    public enum ActiveInstallsStatisticsListDataType
    {
        /// <summary>
        /// ProductVersion
        /// </summary>
        ProductVersion = 0,

        /// <summary>
        /// Count
        /// </summary>
        Count = 1
    }
}
