using Common.Interfaces;
using Calrelio.ServiceModel.Types.Api30;

namespace Common.Managers.SourceSettings
{
    /// <summary>
    /// The last source settings read from the store, kept in a local JSON file.
    /// </summary>
    public class SourceSettingsBackupManager : JsonDataManager<SourceSettingsData30>
    {
        public SourceSettingsBackupManager(string filePath, IFileSystemManager fileSystemManager = null, bool throwOnError = true)
            : base(filePath, fileSystemManager, throwOnError)
        {
        }
    }
}
