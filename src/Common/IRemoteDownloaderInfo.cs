using Calrelio.ServiceModel.Types.Api371;
using Common.Objects;

namespace Common
{
    /// <summary>
    /// The state a running Downloader publishes over IPC for a second copy.
    /// </summary>
    public interface IRemoteDownloaderInfo
    {
        int GetProcessId();
        int GetProgressValue();
        bool IsQuiteMode();
        ApplicationSettings371 GetApplicationData();
        CalreLioData GetCalrelioData();
        ProgressStatus GetProgressStatus();
        string GetStatusText();
        string GetDownloadSpeedText();
        string GetTimeRemainingText();
    }
}
