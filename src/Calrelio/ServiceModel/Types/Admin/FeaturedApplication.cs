/*
 * Describes an application placed in a featured list, with a sort Order, a disable flag and
 * per-language localizations.
 */
using ServiceStack.DataAnnotations;
using System.Collections.Generic;
namespace Calrelio.ServiceModel.Types.Admin
{
  public class FeaturedApplication
  {
    /// <summary>
    /// Starts with an empty Localizations list so the Required list is non-null on a new instance;
    /// a setter can still replace it with null.
    /// </summary>
    public FeaturedApplication()
    {
      Localizations = new List<FeaturedApplicationLocalization>();
    }

    [Required]
    public virtual string Id { get; set; }

    public virtual long Order { get; set; }

    public virtual bool IsDisabled { get; set; }

    [Required]
    public virtual List<FeaturedApplicationLocalization> Localizations { get; set; }
  }
}
