/*
 * Log file kinds for SendFile: .NET, MSI and artifacts logs.
 */
namespace Common.StatisticsMessaging
{
    public enum UploadFileType
    {
        DotNetLog,
        MsiLog,
        ArtifactsLog
    }
}
