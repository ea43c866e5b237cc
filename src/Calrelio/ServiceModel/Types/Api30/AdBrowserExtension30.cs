/*
 * Holds a long Id and a [Required] string ExtensionId; Id reads 0 until assigned.
 */
using ServiceStack.DataAnnotations;

namespace Calrelio.ServiceModel.Types.Api30
{
    public class AdBrowserExtension30
    {
        public virtual long Id { get; set; }

        [Required]
        public virtual string ExtensionId { get; set; }
    }
}
