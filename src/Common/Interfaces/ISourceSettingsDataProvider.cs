/*
 * Fetches source settings for a given API URL and source.
 */
using Calrelio.ServiceModel.Types.Api30;

namespace Common.Interfaces
{
    public interface ISourceSettingsDataProvider
    {
        SourceSettingsData30 GetSourceSettings(string apiUrl, string source);
    }
}
