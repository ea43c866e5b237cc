namespace Calrelio.ServiceModel.Admin.Statistics
{
    /// <summary>
    /// Each metric is paired with its moving-average variant.
    /// </summary>
    public enum RequestStatisticsListDataType
    {
        /// <summary>
        /// Path
        /// </summary>
        Path = 0,

        /// <summary>
        /// Count
        /// </summary>
        Count = 1,

        /// <summary>
        /// MovingAverageCount
        /// </summary>
        MovingAverageCount = 2,

        /// <summary>
        /// TotalMilliseconds
        /// </summary>
        TotalMilliseconds = 3,

        /// <summary>
        /// MovingAverageTotalMilliseconds
        /// </summary>
        MovingAverageTotalMilliseconds = 4,

        /// <summary>
        /// AverageMilliseconds
        /// </summary>
        AverageMilliseconds = 5,

        /// <summary>
        /// MovingAverageAverageMilliseconds
        /// </summary>
        MovingAverageAverageMilliseconds = 6,

        /// <summary>
        /// StandardDeviationMilliseconds
        /// </summary>
        StandardDeviationMilliseconds = 7,

        /// <summary>
        /// MovingAverageStandardDeviationMilliseconds
        /// </summary>
        MovingAverageStandardDeviationMilliseconds = 8
    }
}
