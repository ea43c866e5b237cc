namespace Calrelio.ServiceModel.Admin.Statistics
{
    /// <summary>
    /// Each total, average and standard deviation column has a moving-average counterpart next to
    /// it.
    /// </summary>
    public enum GamingMinutesStatisticsListDataType
    {
        /// <summary>
        /// ApplicationId
        /// </summary>
        ApplicationId = 0,

        /// <summary>
        /// Title
        /// </summary>
        Title = 1,

        /// <summary>
        /// Count
        /// </summary>
        Count = 2,

        /// <summary>
        /// MovingAverageCount
        /// </summary>
        MovingAverageCount = 3,

        /// <summary>
        /// TotalMinutes
        /// </summary>
        TotalMinutes = 4,

        /// <summary>
        /// MovingAverageTotalMinutes
        /// </summary>
        MovingAverageTotalMinutes = 5,

        /// <summary>
        /// AverageMinutes
        /// </summary>
        AverageMinutes = 6,

        /// <summary>
        /// MovingAverageAverageMinutes
        /// </summary>
        MovingAverageAverageMinutes = 7,

        /// <summary>
        /// StandardDeviationMinutes
        /// </summary>
        StandardDeviationMinutes = 8,

        /// <summary>
        /// MovingAverageStandardDeviationMinutes
        /// </summary>
        MovingAverageStandardDeviationMinutes = 9,

        /// <summary>
        /// ProductVersion
        /// </summary>
        ProductVersion = 10
    }
}
