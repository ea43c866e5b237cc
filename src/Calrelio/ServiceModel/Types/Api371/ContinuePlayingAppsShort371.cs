/*
 * Like ContinuePlayingApps371 but listing ApplicationShortDetails371 entries;
 * GameCenterApplications371 embeds it, and the constructor starts the list empty.
 */
using Calrelio.ServiceModel.Types.Api30;

namespace Calrelio.ServiceModel.Types.Api371
{
    using System.Collections.Generic;
    using ServiceStack.DataAnnotations;

    public class ContinuePlayingAppsShort371
    {
        public ContinuePlayingAppsShort371()
        {
            Applications = new List<ApplicationShortDetails371>();
        }

        public virtual ContinuePlayingKind Kind { get; set; }
        [Required]
        public virtual List<ApplicationShortDetails371> Applications { get; set; }
    }
}
