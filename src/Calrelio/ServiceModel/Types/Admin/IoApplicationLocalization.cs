/*
 * Holds one language's title, icon, description, URLs and media lists for an io application. It
 * has a numeric Id of its own, and its IoApplicationId has the same string type as
 * IoApplication.Id.
 */
#region

using System.Collections.Generic;
using ServiceStack.DataAnnotations;

#endregion

namespace Calrelio.ServiceModel.Types.Admin
{
    public class IoApplicationLocalization
    {
        public IoApplicationLocalization()
        {
            // Screenshots and Videos start empty and are Required, so a new instance already has
            // both lists in place.
            Screenshots = new List<string>();
            Videos = new List<string>();
        }

        public virtual long Id { get; set; }

        [Required]
        public virtual string IoApplicationId { get; set; }

        [Required]
        public virtual string Language { get; set; }

        public virtual string Title { get; set; }

        public virtual string IconUrl { get; set; }

        public virtual string Description { get; set; }

        [Required]
        public virtual string ApplicationUrl { get; set; }

        [Required]
        public virtual string SourceUrl { get; set; }

        [Required]
        public virtual List<string> Screenshots { get; set; }

        [Required]
        public virtual List<string> Videos { get; set; }
    }
}
