/*
 * Returns SourceSettingsData30 without arguments, unlike ISourceSettingsDataProvider, which takes
 * an API URL and a source.
 */
using System.Drawing.Text;
using System.Security.Policy;
using Common.Interfaces;
using Calrelio.Interfaces;
using Calrelio.ServiceModel.Types.Api30;

namespace Common.Interfaces
{
    public interface ISourceSettingsProvider
    {
        SourceSettingsData30 GetSourceSettings();
    }
}
