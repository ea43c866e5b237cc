using Common.Objects;

namespace Common.Interfaces
{
  public interface ICalrelioDataProvider
  {
    CalreLioData GetCalrelioData();
    string GetEmulatorWindowTitle();
    string GeEmulatorWindowLocalIconPath();
    /// <summary>
    /// Retries the download up to retryCount times, 100 by default.
    /// </summary>
    CalreLioData TryReadCalrelioDataFromServer(string jsonUrl, int retryCount = 100);
  }
}
