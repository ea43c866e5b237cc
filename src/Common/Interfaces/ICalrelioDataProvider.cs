using Common.Interfaces;
using Common.Objects;

namespace Common.Interfaces
{
    /// <summary>
    /// Supplies store data, either read locally or fetched from a JSON URL with a retry count.
    /// </summary>
    public interface ICalrelioDataProvider
    {
        CalreLioData GetCalrelioData();

        string GetEmulatorWindowTitle();
        string GeEmulatorWindowLocalIconPath();
        /// <summary>
        /// Attempts the fetch up to retryCount + 1 times, retryCount being 100 by default.
        /// </summary>
        CalreLioData TryReadCalrelioDataFromServer(string jsonUrl, int retryCount = 100);
    }
}
