/*
 * Pairs a Kind with a [Required] list of full ApplicationDetails30 records; the constructor starts
 * the list empty.
 */
using ServiceStack.DataAnnotations;

namespace Calrelio.ServiceModel.Types.Api30
{
    using System.Collections.Generic;

    public class ContinuePlaying30
    {
        public ContinuePlaying30()
        {
            Applications = new List<ApplicationDetails30>();
        }

        public virtual ContinuePlayingKind Kind { get; set; }
        [Required]
        public virtual List<ApplicationDetails30> Applications { get; set; }
    }
}
