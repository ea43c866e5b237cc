/*
 * Asks in one POST for several game center sections at once: featured, per-category,
 * continue-playing and similar-to-played. Each section is shaped by a
 * GameCenterApplicationsLimitedInfo30, and the reply is GameCenterApplications371.
 */
#region

using System.Collections.Generic;

using Calrelio.ServiceModel.Api30;
using Calrelio.ServiceModel.Types;
using Calrelio.ServiceModel.Types.Api371;

using ServiceStack;

#endregion

namespace Calrelio.ServiceModel.Api371
{
    [Route("/api371/getGameCenterApplications", "POST")]
    public class GetGameCenterApplications371 : IReturn<GameCenterApplications371>
    {
        public GetGameCenterApplications371()
        {
            // Starts as an empty dictionary, so a body with no category entries still yields a
            // usable, empty map.
            CategoriesApplications = new Dictionary<string, GameCenterApplicationsLimitedInfo30>();
        }

        public virtual string Hwid { get; set; }

        public virtual string Language { get; set; }

        public virtual GameCenterApplicationsLimitedInfo30 FeaturedApplications { get; set; }

        /// <summary>
        /// Keyed by string, and each value has the same type as the single-section properties
        /// around it.
        /// </summary>
        public virtual Dictionary<string, GameCenterApplicationsLimitedInfo30> CategoriesApplications { get; set; }

        public virtual GameCenterApplicationsLimitedInfo30 ContinuePlayingApplications { get; set; }

        public virtual GameCenterApplicationsLimitedInfo30 SimilarToRandomPlayedApplications { get; set; }

        public virtual ApkPlatform Platform { get; set; }
    }
}
