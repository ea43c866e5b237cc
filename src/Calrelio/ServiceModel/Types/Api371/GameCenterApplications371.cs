/*
 * Bundles featured entries, continue-playing data, applications grouped under string keys, one
 * RandomPlayedApplication and similar applications. Unlike GameCenterApplications30,
 * continue-playing data is a ContinuePlayingAppsShort371 object that also carries a Kind rather
 * than a bare list.
 */
namespace Calrelio.ServiceModel.Types.Api371
{
    using System.Collections.Generic;
    using ServiceStack.DataAnnotations;

    public class GameCenterApplications371
    {
        public GameCenterApplications371()
        {
            FeaturedApplications = new List<FeaturedApplication371>();
            CategoriesApplications = new Dictionary<string, List<ApplicationShortDetails371>>();
            SimilarToRandomPlayedApplications = new List<ApplicationShortDetails371>();
        }

        [Required]
        public virtual List<FeaturedApplication371> FeaturedApplications { get; set; }
        /// <summary>
        /// Not created by the constructor, so it reads null until assigned.
        /// </summary>
        [Required]
        public virtual ContinuePlayingAppsShort371 ContinuePlayingApplications { get; set; }
        [Required]
        public virtual Dictionary<string, List<ApplicationShortDetails371>> CategoriesApplications { get; set; }
        public virtual ApplicationShortDetails371 RandomPlayedApplication { get; set; }
        [Required]
        public virtual List<ApplicationShortDetails371> SimilarToRandomPlayedApplications { get; set; }
    }
}
