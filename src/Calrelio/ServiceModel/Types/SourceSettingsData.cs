using System.Collections.Generic;
using Calrelio.ServiceModel.Types.Admin;

namespace Calrelio.ServiceModel.Types
{
    /// <summary>
    /// Per-source branding and behaviour for the launcher; lists start empty so they are never
    /// null.
    /// </summary>
    public class SourceSettingsData
    {
        public SourceSettingsData()
        {
            this.DownloaderImageUrls = new List<string>();
            this.UpdateImageUrls = new List<string>();
            this.PinToDesktopApplicationIds = new List<string>();
            this.InstallerColorOptions = new List<ColorOption>();
        }

        public virtual string ProductName { get; set; }

        public virtual string FaqUrl { get; set; }

        public virtual string HyperVFaqUrl { get; set; }

        public virtual string GameNotFoundImageUrl { get; set; }

        public virtual string AboutText { get; set; }

        public virtual string SystemInfoReportText { get; set; }

        /// <summary>
        /// Nullable flags distinguish "not set" from false, so an unset value can be told apart
        /// from an explicit off.
        /// </summary>
        public virtual bool? TermsOfServiceEnabled { get; set; }

        public virtual string TermsOfServiceUrl { get; set; }

        public virtual string PrivacyPolicyUrl { get; set; }

        public virtual string ContactUsUrl { get; set; }

        public virtual string DefaultGameIconUrl { get; set; }

        public virtual string UninstallIconUrl { get; set; }

        public virtual bool? IsIntroVideoEnabled { get; set; }

        public virtual string GameIntroVideoUrl { get; set; }

        public virtual List<string> DownloaderImageUrls { get; set; }

        public virtual List<string> UpdateImageUrls { get; set; }

        public virtual string RepairWindowImageUrl { get; set; }

        public virtual string GeneralControlsLandscapeImageUrl { get; set; }

        public virtual string GeneralControlsPortraitImageUrl { get; set; }

        /// <summary>
        /// Nullable for the same reason: null means the setting was not provided.
        /// </summary>
        public virtual bool? UseApplicationIcon { get; set; }

        public virtual string InstallationLeftCornerIconUrl { get; set; }

        public virtual string InstallationTaskbarIconUrl { get; set; }

        public virtual string SpeedUpEmulatorOptimizationInfoUrl { get; set; }

        public virtual string GameCompatibilityOptimizationInfoUrl { get; set; }

        public virtual string MoreQuestionsOptimizationInfoUrl { get; set; }

        /// <summary>
        /// Application ids listed here are the ones to pin to the desktop; empty by default.
        /// </summary>
        public virtual List<string> PinToDesktopApplicationIds { get; set; }

        /// <summary>
        /// Both search flags are nullable; null means no choice was sent.
        /// </summary>
        public virtual bool? SearchDisabledApps { get; set; }

        public virtual bool? SearchAppsInDisabledCategories { get; set; }
        
        /// <summary>
        /// Installer color choices; empty by default rather than null.
        /// </summary>
        public virtual List<ColorOption> InstallerColorOptions { get; set; }
    }
}
