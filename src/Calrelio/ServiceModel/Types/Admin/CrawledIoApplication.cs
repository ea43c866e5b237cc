/*
 * Identifies a crawled application by its Id together with the provider string it came from.
 */
using ServiceStack.DataAnnotations;

namespace Calrelio.ServiceModel.Types.Admin
{
  public class CrawledIoApplication
  {
    public virtual string Id { get; set; }

    public virtual string Provider { get; set; }
  }
}
