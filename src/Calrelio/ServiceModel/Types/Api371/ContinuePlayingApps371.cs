/*
 * Pairs a Kind with a list typed as IApplicationDetails371, so GamestoreApplicationDetails371 and
 * IoApplicationDetails371 entries can be mixed; it starts empty.
 */
using Calrelio.ServiceModel.Types.Api30;

namespace Calrelio.ServiceModel.Types.Api371
{
    using System.Collections.Generic;
    using ServiceStack.DataAnnotations;

    public class ContinuePlayingApps371
    {
        public ContinuePlayingApps371()
        {
            Applications = new List<IApplicationDetails371>();
        }

        public virtual ContinuePlayingKind Kind { get; set; }
        [Required]
        public virtual List<IApplicationDetails371> Applications { get; set; }
    }
}
