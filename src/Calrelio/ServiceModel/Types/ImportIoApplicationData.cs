using System.Collections.Generic;
using Calrelio.ServiceModel.Types.Admin;
using ServiceStack.DataAnnotations;

namespace Calrelio.ServiceModel.Types
{
    /// <summary>
    /// Name is required and must be between 2 and 60 characters long.
    /// </summary>
    public class ImportIoApplicationCategory
    {
        [Required]
        [StringLength(2, 60)]
        public virtual string Name { get; set; }

        public virtual string Description { get; set; }

        public virtual string BackgroundImageUrl { get; set; }
    }

    /// <summary>
    /// Id, Category and at least a Localizations list are required.
    /// </summary>
    public class ImportIoApplicationData
    {
        public ImportIoApplicationData()
        {
            // Initialized to an empty list so the Required check on Localizations passes even if
            // the payload omits it.
            this.Localizations = new List<IoApplicationLocalization>();
        }

        [Required]
        public virtual string Id { get; set; }

        [Required]
        public virtual ImportIoApplicationCategory Category { get; set; }
        
        public virtual decimal Rating { get; set; }

        public virtual string Developer { get; set; }
        public virtual string SourceProvider { get; set; }
        
        [Required]
        public virtual List<IoApplicationLocalization> Localizations { get; set; }
    }
}
