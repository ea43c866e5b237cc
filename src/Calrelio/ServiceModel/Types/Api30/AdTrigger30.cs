/*
 * Pairs a trigger Type with [Required] SchedulingDetails, which the class never creates, so it
 * stays null until assigned.
 */
using Calrelio.ServiceModel.Types.Ads;
using ServiceStack.DataAnnotations;

namespace Calrelio.ServiceModel.Types.Api30
{
    using System;

    public class AdTrigger30
    {
        public virtual AdUnitTriggerType Type { get; set; }

        [Required]
        public virtual AdSchedulingDetails30 SchedulingDetails { get; set; }
    }
}
