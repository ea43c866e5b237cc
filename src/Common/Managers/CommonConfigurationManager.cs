/*
 * Reads and writes the user configuration JSON file through JsonDataManager, supplying its own
 * defaults.
 */
using Common.Interfaces;
using Common.Objects;

namespace Common.Managers
{
    public class CommonConfigurationManager : JsonDataManager<CommonConfiguration>, ICommonConfigurationManager
    {
        public const string ConfigFilename = "userconfig.json";

        public CommonConfigurationManager(string filePath, IFileSystemManager fileSystemManager = null, bool throwOnError = true)
            : base(filePath, fileSystemManager, throwOnError)
        {
        }

        /// <summary>
        /// Applies only when no data was loaded; loaded data passes through unchanged, so fields
        /// absent from the JSON are not filled from this list.
        /// </summary>
        protected override CommonConfiguration Normalize(CommonConfiguration data)
        {
            return data ?? new CommonConfiguration
            {
                OptimizationInfoShown = false,
                ShowAdOnGameStart = false,
                DisableQuickLaunch = false,
                DisableLaunchFromWeb = false
            };
        }
    }
}
