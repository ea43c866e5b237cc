/*
 * Declares the api364 request messages, which repeat the api30 continue-playing, featured,
 * game-center, gameslol, random-last-played, similar and top-search requests with an added
 * ApkPlatform field. They reuse the api30 response types and the
 * GameCenterApplicationsLimitedInfo30 section shape. Each is a ServiceStack property bag bound
 * from the query string, or from the body for the game-center POST.
 */
using System.Collections.Generic;
using Calrelio.ServiceModel.Api30;
using Calrelio.ServiceModel.Types;
using Calrelio.ServiceModel.Types.Api30;
using ServiceStack;
using ServiceStack.DataAnnotations;

namespace Calrelio.ServiceModel.Api364 {
    // =================================================================================================================

    [Route("/api364/getContinuePlayingApplications", "GET")]
    public class GetContinuePlayingApplications364 : IReturn<ContinuePlaying30>, ILimitedRequest {
        [Required]
        public virtual string Hwid { get; set; }

        [Required]
        public virtual string Language { get; set; }

        /// <summary>
        /// Platform is marked Required like Hwid and Language, but as a non-nullable enum it never
        /// arrives null; an omitted value becomes the enum's default member.
        /// </summary>
        [Required]
        public virtual ApkPlatform Platform { get; set; }

        public virtual ContinuePlayingKind? Kind { get; set; }
        public virtual int Limit { get; set; }
        public virtual int? Offset { get; set; }
    }

    // =================================================================================================================

    [Route("/api364/getFeaturedApplications", "GET")]
    public class GetFeaturedApplications364 : IReturn<List<FeaturedApplication30>> {
        public virtual string Language { get; set; }
        /// <summary>
        /// Unlike GetFeaturedApplications30, this class does not implement IGet; the GET verb comes
        /// only from its route.
        /// </summary>
        public virtual ApkPlatform Platform { get; set; }
    }

    // =================================================================================================================

    [Route("/api364/getGameCenterApplications", "POST")]
    public class GetGameCenterApplications364 : IReturn<GameCenterApplications30> {
        public GetGameCenterApplications364() {
            // Starts empty, so an omitted map is never null. The other section properties stay
            // null when omitted.
            CategoriesApplications = new Dictionary<string, GameCenterApplicationsLimitedInfo30>();
        }

        public virtual string Hwid { get; set; }
        public virtual string Language { get; set; }

        public virtual GameCenterApplicationsLimitedInfo30 FeaturedApplications { get; set; }

        public virtual Dictionary<string, GameCenterApplicationsLimitedInfo30> CategoriesApplications { get; set; }
        public virtual GameCenterApplicationsLimitedInfo30 ContinuePlayingApplications { get; set; }
        public virtual GameCenterApplicationsLimitedInfo30 SimilarToRandomPlayedApplications { get; set; }
        /// <summary>
        /// Platform is the only field added to the api30 game-center request; it binds from the
        /// POST body with the rest.
        /// </summary>
        public virtual ApkPlatform Platform { get; set; }
    }

    // =================================================================================================================

    [Route("/api364/gameslol/getCategoryApplications", "GET")]
    public class GetGamesLolCategoryApplications364 : IReturn<List<ApplicationDetails30>>, ILimitedRequest {
        public virtual string CategoryId { get; set; }
        public virtual string Language { get; set; }
        public virtual ApplicationSortOrder Order { get; set; }
        /// <summary>
        /// Same fields as GetGamesLolCategoryApplications30 plus Platform, which defaults to the
        /// enum's default member.
        /// </summary>
        public virtual ApkPlatform Platform { get; set; }

        public virtual int Limit { get; set; }
        public virtual int? Offset { get; set; }

        public virtual bool? ShowDisabled { get; set; }
        public virtual bool? ShowGraphicsCustomizedOnly { get; set; }
    }

    // =================================================================================================================

    [Route("/api364/getRandomLastPlayedApplication", "GET")]
    public class GetRandomLastPlayedApplication364 : IReturn<ApplicationDetails30> {
        /// <summary>
        /// Adds Platform to the api30 random-last-played request; both string fields are optional
        /// and may be null.
        /// </summary>
        public virtual ApkPlatform Platform { get; set; }
        public virtual string Hwid { get; set; }
        public virtual string Language { get; set; }
    }

    // =================================================================================================================

    [Route("/api364/getSimilarApplications", "GET")]
    public class GetSimilarApplications364 : IReturn<List<ApplicationDetails30>>, ILimitedRequest {
        public virtual string AppId { get; set; }
        public virtual string Language { get; set; }
        /// <summary>
        /// Order stays nullable, as in GetSimilarApplications30, so an omitted order arrives as
        /// null.
        /// </summary>
        public virtual ApplicationSortOrder? Order { get; set; }
        public virtual ApkPlatform Platform { get; set; }

        public virtual int Limit { get; set; }
        public virtual int? Offset { get; set; }
    }

    // =================================================================================================================

    [Route("/api364/search/topApplications", "GET")]
    public class GetTopSearchApplications364 : IReturn<List<ApplicationShortDetails30>> {
        [Required]
        public virtual string Language { get; set; }

        /// <summary>
        /// Answered with ApplicationShortDetails30 items, whereas the api371 top-search request
        /// with the same fields returns ApplicationShortDetails371.
        /// </summary>
        public virtual ApkPlatform Platform { get; set; }
        public virtual int Limit { get; set; }
    }

    // =================================================================================================================
}
