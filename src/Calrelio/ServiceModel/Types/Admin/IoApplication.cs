/*
 * Models an io application with its category, rating, developer and source data, plus a list of
 * IoApplicationLocalization entries. Several members carry the ServiceStack Required attribute.
 */
#region

using System;
using System.Collections.Generic;
using ServiceStack.DataAnnotations;

#endregion

namespace Calrelio.ServiceModel.Types.Admin
{
    public class IoApplication
    {
        public IoApplication()
        {
            // A new instance has an empty Localizations list, in line with its Required mark.
            Localizations = new List<IoApplicationLocalization>();
        }

        [Required]
        public virtual string Id { get; set; }

        [Required]
        public virtual string CategoryId { get; set; }

        [Required]
        public virtual Category Category { get; set; }

        public virtual decimal Rating { get; set; }

        public virtual string Developer { get; set; }

        public virtual string SourceProvider { get; set; }

        public virtual DateTime UpdatedAt { get; set; }

        [Required]
        public virtual List<IoApplicationLocalization> Localizations { get; set; }
    }
}
