/*
 * Bundles featured entries, applications grouped under string keys, continue-playing entries, one
 * RandomPlayedApplication and a list of similar ones. The constructor creates the four collections
 * empty; RandomPlayedApplication is neither [Required] nor created, so it stays null until set.
 */
using ServiceStack.DataAnnotations;

namespace Calrelio.ServiceModel.Types.Api30
{
    using System.Collections.Generic;

    public class GameCenterApplications30
    {
        public GameCenterApplications30()
        {
            FeaturedApplications = new List<FeaturedApplication30>();
            // Default string keys compare ordinally and case-sensitively, so "Action" and "action"
            // are separate entries, and Add with an existing key throws ArgumentException.
            CategoriesApplications = new Dictionary<string, List<ApplicationShortDetails30>>();
            ContinuePlayingApplications = new List<ApplicationShortDetails30>();
            SimilarToRandomPlayedApplications = new List<ApplicationShortDetails30>();
        }

        [Required]
        public virtual List<FeaturedApplication30> FeaturedApplications { get; set; }
        [Required]
        public virtual Dictionary<string, List<ApplicationShortDetails30>> CategoriesApplications { get; set; }
        [Required]
        public virtual List<ApplicationShortDetails30> ContinuePlayingApplications { get; set; }
        public virtual ApplicationShortDetails30 RandomPlayedApplication { get; set; }
        [Required]
        public virtual List<ApplicationShortDetails30> SimilarToRandomPlayedApplications { get; set; }
    }
}
