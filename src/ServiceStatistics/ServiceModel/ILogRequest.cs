namespace ServiceStatistics.ServiceModel
{
    /// <summary>
    /// Represents mobile emulator log request
    /// </summary>
    public interface ILogRequest
    {
        /// <summary>
        /// Hardware identifier
        /// </summary>
        string Hwid { get; set; }

        /// <summary>
        /// Installation identifier
        /// </summary>
        string InstallId { get; set; }
    }
}
