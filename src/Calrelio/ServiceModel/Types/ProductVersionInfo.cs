using System.Collections.Generic;
using ServiceStack.DataAnnotations;

namespace Calrelio.ServiceModel.Types
{
    /// <summary>
    /// Version, changelog, both installer URLs and Settings are required; the x64-Android-x64
    /// installer URL is optional.
    /// </summary>
    public class ProductVersionInfo
    {
        public virtual int Id { get; set; }

        [Required]
        public virtual string Version { get; set; }

        [Required]
        public virtual string ChangelogMarkdown { get; set; }

        public virtual bool IsDisabled { get; set; }

        /// <summary>
        /// IsMandatory and IsDisabled default to false when omitted.
        /// </summary>
        public virtual bool IsMandatory { get; set; }

        [Required]
        public virtual string WindowsInstallerUrlX86 { get; set; }

        [Required]
        public virtual string WindowsInstallerUrlX64 { get; set; }

        public virtual string WindowsInstallerUrlX64AndroidX64 { get; set; }

        [Required]
        public virtual ProductVersionInfoSettings Settings { get; set; }
    }

    /// <summary>
    /// Sources defaults to an empty list so a required check on it does not fail for new instances.
    /// </summary>
    public class ProductVersionInfoSettings
    {
        public ProductVersionInfoSettings()
        {
            this.Sources = new List<string>();
        }

        [Required]
        public virtual List<string> Sources { get; set; }
    }
}
