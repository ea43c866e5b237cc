/*
 * Flat view of an io application in one Language. It combines fields found on
 * IoApplicationLocalization, such as title, icon and URLs, with fields found on IoApplication,
 * such as developer, rating and category.
 */
#region

using System;
using ServiceStack;
using ServiceStack.DataAnnotations;

#endregion

namespace Calrelio.ServiceModel.Types.Admin
{
    public class IoApplicationSummary
    {
        [Required]
        public virtual string Id { get; set; }

        [Required]
        public virtual string Language { get; set; }

        public virtual string ApplicationUrl { get; set; }

        public virtual string IconUrl { get; set; }

        public virtual string Title { get; set; }

        public virtual string Description { get; set; }

        public virtual string Developer { get; set; }

        public virtual string SourceUrl { get; set; }

        public virtual string SourceProvider { get; set; }

        public virtual decimal Rating { get; set; }

        /// <summary>
        /// An Int64 count, a field that IoApplication and IoApplicationLocalization do not have.
        /// </summary>
        public virtual Int64 InstallsCount { get; set; }

        public virtual Category Category { get; set; }
    }
}
