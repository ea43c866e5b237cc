/*
 * Holds two int timeouts, IdleUserTimeoutSeconds and InactiveWindowTimeoutSeconds, both defaulting
 * to 0.
 */
namespace Calrelio.ServiceModel.Types.Api30.Application
{
    [System.Serializable]
    public class IdleOption
    {
        public virtual int IdleUserTimeoutSeconds { get; set; }

        public virtual int InactiveWindowTimeoutSeconds { get; set; }
    }
}
