/*
 * Holds two int intervals, DisplayEveryHours and DisplayEveryMinutes, both defaulting to 0.
 */
namespace Calrelio.ServiceModel.Types.Api30
{
    public class AdSchedulingDetails30
    {
        public virtual int DisplayEveryHours { get; set; }
        public virtual int DisplayEveryMinutes { get; set; }
    }
}
