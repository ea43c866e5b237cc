/*
 * Ties a Required Source string to its Required SourceSettingsData, with a numeric long Id.
 */
#region

using ServiceStack.DataAnnotations;

#endregion

namespace Calrelio.ServiceModel.Types.Admin
{
    public class SourceSettings
    {
        public virtual long Id { get; set; }

        [Required]
        public virtual string Source { get; set; }

        [Required]
        public virtual SourceSettingsData Settings { get; set; }
    }
}
