/*
 * Persists DownloadedUpdateInfo as JSON and adds update-specific operations: finding an already
 * downloaded MSI by source URL, version and size, and resetting or setting the update state.
 */
using Common.Objects;

namespace Common.Interfaces
{
  public interface IDownloadedUpdateInfoManager : IJsonDataManager<DownloadedUpdateInfo>
  {
    bool TryGetDownloadedMsiFilePath(string msiSourceUrl, string msiVersion, long msiSize, out string downloadedMsiFilePath);
    void ResetUpdateInfo();
    void SetUpdateInfo(DownloadedUpdateState? updateState = null, bool? isLogsUploaded = null);
  }
}
