using ServiceStack.DataAnnotations;

namespace Calrelio.ServiceModel.Types
{
    /// <summary>
    /// Carries only the fields needed to reorder or reparent a category; Order is required
    /// alongside Id.
    /// </summary>
    public class CategoryOrder
    {
        [Required]
        public virtual string Id { get; set; }

        public virtual string ParentId { get; set; }

        [Required]
        public virtual long Order { get; set; }
    }
}
