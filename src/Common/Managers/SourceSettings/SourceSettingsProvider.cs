using System.Reflection;
using Common.Interfaces;
using log4net;
using Calrelio.ServiceModel.Types.Api30;

namespace Common.Managers.SourceSettings
{
    /// <summary>
    /// Source settings from the store, saved to the backup; the backup when the store gives none.
    /// </summary>
    public class SourceSettingsProvider : ISourceSettingsProvider
    {
        #region Logger
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        private readonly SourceSettingsBackupManager backupManager;
        private readonly string source;
        private readonly string apiUrl;
        private readonly string defaultFaqUrl;

        public SourceSettingsProvider(SourceSettingsBackupManager backupManager, string source, string apiUrl, string defaultFaqUrl)
        {
            this.backupManager = backupManager;
            this.source = source;
            this.apiUrl = apiUrl;
            this.defaultFaqUrl = defaultFaqUrl;
        }

        public SourceSettingsData30 GetSourceSettings()
        {
            // Only a non-null answer from the store overwrites the backup, so the file always
            // keeps the last settings actually received.
            var sourceSettings = new SourceSettingsDataProvider().GetSourceSettings(apiUrl, source);
            if (sourceSettings != null)
            {
                backupManager.SaveToFile(sourceSettings);
            }
            else
            {
                log.Warn($"Source settings of '{source}' are read from the backup.");
                sourceSettings = backupManager.LoadFromFile();
            }

            // This runs after both branches, so settings from the backup also get the default FAQ
            // URL. The default is never written to the backup because saving happened before this
            // point.
            if (string.IsNullOrEmpty(sourceSettings.FaqUrl))
            {
                sourceSettings.FaqUrl = defaultFaqUrl;
            }
            return sourceSettings;
        }
    }
}
