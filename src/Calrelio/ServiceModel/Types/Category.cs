using ServiceStack.DataAnnotations;

namespace Calrelio.ServiceModel.Types
{
    /// <summary>
    /// Id and Name are marked required; ParentId may be null for a category with no parent.
    /// </summary>
    public class Category
    {
        [Required]
        public virtual string Id { get; set; }

        public virtual string ParentId { get; set; }

        [Required]
        public virtual string Name { get; set; }

        public virtual string Description { get; set; }

        public virtual string BackgroundImageUrl { get; set; }

        /// <summary>
        /// Sort key among siblings; long, while ImportCategoryData.Order is int.
        /// </summary>
        public virtual long Order { get; set; }

        public virtual bool IsActive { get; set; }
    }
}
