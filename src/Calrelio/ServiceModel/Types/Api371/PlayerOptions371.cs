/*
 * Pairs a GameIntroVideoUrl with IdleOptions; both stay null until assigned, as the class creates
 * neither.
 */
using Calrelio.ServiceModel.Types.Api30.Application;

namespace Calrelio.ServiceModel.Types.Api371
{
    [System.Serializable]
    public class PlayerOptions371
    {
        public virtual string GameIntroVideoUrl { get; set; }

        public virtual IdleOption IdleOptions { get; set; }
    }
}
