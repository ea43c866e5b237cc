namespace Calrelio.ServiceModel.Types.Statistics
{
    /// <summary>
    /// Total play minutes for one application id.
    /// </summary>
    public class TotalGamingMinutesById
    {
        public virtual string ApplicationId { get; set; }

        public virtual double TotalMinutes { get; set; }
    }
}
