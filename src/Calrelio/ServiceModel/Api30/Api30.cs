/*
 * Defines ServiceStack request messages for the client-facing api30 routes, plus a few api31,
 * api364 and api371 routes. Each class is a flat property bag: [Route] ties it to a path and verb,
 * ServiceStack fills properties from the query string, route placeholders or, for POST, the body,
 * and IReturn<T> or IReturnVoid fixes what a typed client expects back. Several requests share one
 * shape and differ only in route, response type or an added ApkPlatform field. Collections are
 * created in constructors, so a request that omits them reaches the service with an empty list or
 * dictionary rather than null.
 */
using System.Collections.Generic;
using Calrelio.ServiceModel.Api30.GamesLol;
using Calrelio.ServiceModel.Types;
using Calrelio.ServiceModel.Types.Api30;
using Calrelio.ServiceModel.Types.Api371;
using ServiceStack;
using ServiceStack.DataAnnotations;

namespace Calrelio.ServiceModel.Api30 {
    // =================================================================================================================

    [Route("/api30/checkAdBundleOffer", "GET")]
    public class CheckAdBundleOffer30 : IReturn<CheckAdBundleOfferResult30> {
        /// <summary>
        /// [Required] here is a marker from ServiceStack.DataAnnotations; this class performs no
        /// check itself, so the value can still arrive null.
        /// </summary>
        [Required]
        public virtual string ApplicationId { get; set; }

        [Required]
        public virtual string Hwid { get; set; }
    }

    // =================================================================================================================

    [Route("/api30/search/clear", "DELETE")]
    public class ClearSearchHistory30 : IReturnVoid {
        /// <summary>
        /// Clearing is scoped by Hwid alone; the route takes no application id.
        /// </summary>
        [Required]
        public virtual string Hwid { get; set; }
    }

    // =================================================================================================================

    [Route("/api30/applicationKeyBindings", "DELETE")]
    public class DeleteApplicationKeyBindings30 : IReturnVoid {
        /// <summary>
        /// All three key-binding requests share the applicationKeyBindings path, and the DELETE
        /// verb alone selects this class. Both ids name which stored bindings are meant.
        /// </summary>
        [Required]
        public virtual string ApplicationId { get; set; }

        [Required]
        public virtual string Hwid { get; set; }
    }

    // =================================================================================================================

    public class GameCenterApplicationsLimitedInfo30 : ILimitedRequest {
        /// <summary>
        /// No [Route] is attached to this class, so it travels only nested inside the game-center
        /// requests, one instance per section. Limit is a plain int and defaults to 0 when omitted.
        /// </summary>
        public virtual int Limit { get; set; }
        /// <summary>
        /// Offset is nullable, so an absent start position arrives as null, not 0.
        /// </summary>
        public virtual int? Offset { get; set; }
    }

    // =================================================================================================================

    [Route("/api30/getAdBrowserExtensions", "GET")]
    public class GetAdBrowserExtensions30 : IReturn<List<AdBrowserExtension30>> {}

    // =================================================================================================================

    [Route("/api30/getAdBundleOffer", "GET")]
    public class GetAdBundleOffer30 : IReturn<AdBundleOffer30> {
        /// <summary>
        /// Takes the same two ids as CheckAdBundleOffer30 but returns the offer itself instead of a
        /// check result.
        /// </summary>
        [Required]
        public virtual string ApplicationId { get; set; }

        [Required]
        public virtual string Hwid { get; set; }
    }

    // =================================================================================================================

    [Route("/api30/getAdCampaigns", "GET")]
    public class GetAdCampaigns30 : IReturn<List<AdCampaign30>> {
        /// <summary>
        /// Source is the only filter and is optional. GetAdCampaigns31 carries the same field but
        /// returns AdCampaign31 items and also implements IGet.
        /// </summary>
        public virtual string Source { get; set; }
    }

    // =================================================================================================================

    [Route("/api31/getAdCampaigns", "GET")]
    public class GetAdCampaigns31 : IReturn<List<AdCampaign31>>, IGet {
        public virtual string Source { get; set; }
    }

    // =================================================================================================================

    [Route("/api30/getAppJson/{Language}/{AppId}", "GET")]
    public class GetAppJson30 : IGet {
        /// <summary>
        /// AppId and Language fill from the {AppId} and {Language} route segments; the other
        /// properties come from the query string. For example, /api30/getAppJson/en/abc binds
        /// Language = "en" and AppId = "abc". No IReturn&lt;T&gt; is declared, so typed clients get
        /// no response type from this class.
        /// </summary>
        public virtual string AppId { get; set; }
        public virtual string Language { get; set; }
        public virtual string Source { get; set; }
        public virtual string Hwid { get; set; }
        /// <summary>
        /// Image sizes are nullable, so either can be left out and the service sees null.
        /// </summary>
        public virtual int? ImgWidth { get; set; }
        public virtual int? ImgHeight { get; set; }
    }

    // =================================================================================================================

    [Route("/api30/getAppJsonSecured/{Language}/{AppId}", "GET")]
    public class GetAppJsonSecured30 : IGet {
        /// <summary>
        /// Same path shape and binding as GetAppJson30, but without the image size fields.
        /// </summary>
        public virtual string AppId { get; set; }
        public virtual string Language { get; set; }
        public virtual string Source { get; set; }
        public virtual string Hwid { get; set; }
    }

    // =================================================================================================================

    [Route("/api30/getApplication", "GET")]
    public class GetApplication30 : IReturn<ApplicationDetails30>, IGet {
        /// <summary>
        /// Neither field is marked Required here, so both may arrive null.
        /// </summary>
        public virtual string Id { get; set; }
        public virtual string Language { get; set; }
    }

    // =================================================================================================================

    [Route("/api30/applicationKeyBindings", "GET")]
    public class GetApplicationKeyBindings30 : IReturn<ApplicationKeyBindings30> {
        /// <summary>
        /// The GET verb on the shared applicationKeyBindings path picks this class over the POST
        /// and DELETE ones.
        /// </summary>
        [Required]
        public virtual string ApplicationId { get; set; }

        [Required]
        public virtual string Hwid { get; set; }
    }

    // =================================================================================================================
    
    [Route("/api30/getApplicationsWithCustomGraphic", "GET")]
    public class GetApplicationsWithCustomGraphic30 : IReturn<ApplicationShortDetails30[]>, ILimitedRequest {
        public GetApplicationsWithCustomGraphic30() {
            // Starting with an empty list means a request with no category filters reaches the
            // service with zero entries instead of null, unless the payload sets it to null
            // explicitly.
            CategoriesSearch = new List<string>();
        }

        public virtual List<string> CategoriesSearch { get; set; }
        public virtual string Language { get; set; }
        /// <summary>
        /// Order is a non-nullable enum, so an omitted value binds to the enum's default member.
        /// </summary>
        public virtual ApplicationSortOrder Order { get; set; }
        public virtual int Limit { get; set; }
        public virtual int? Offset { get; set; }
        /// <summary>
        /// Nullable, so an absent value is null and is distinct from an explicit false.
        /// </summary>
        public virtual bool? IsGraphicsCustomized { get; set; }
    }

    // =================================================================================================================

    [Route("/api30/getBulkApplications", "GET")]
    public class GetBulkApplications30 : IReturn<HashSet<ApplicationDetails30>>, IGet {
        public GetBulkApplications30() {
            // Empty by default, like CategoriesSearch. The response is declared as a HashSet, so
            // the typed result holds no entries that ApplicationDetails30 equality treats as
            // duplicates.
            Ids = new List<string>();
        }

        public virtual List<string> Ids { get; set; }
        public virtual string Language { get; set; }
    }

    // =================================================================================================================

    [Route("/api30/getCategory", "GET")]
    public class GetCategory30 : IReturn<Category30> {
        public virtual string Id { get; set; }
    }

    // =================================================================================================================
    [Route("/api371/getCategory", "GET")]
    public class GetCategory371 : IReturn<Category30>
    {
        /// <summary>
        /// Same field and response type as GetCategory30; only the api371 route differs.
        /// </summary>
        public virtual string Id { get; set; }
    }
    // -----------------------------------------------------------------------------------------------------------------

    [Route("/api30/getCategoryApplications", "GET")]
    public class GetCategoryApplications30 : IReturn<List<ApplicationShortDetails30>>, ILimitedRequest {
        public virtual string CategoryId { get; set; }
        public virtual string Language { get; set; }
        public virtual ApplicationSortOrder Order { get; set; }

        /// <summary>
        /// Limit defaults to 0 when omitted, while Offset defaults to null.
        /// </summary>
        public virtual int Limit { get; set; }
        public virtual int? Offset { get; set; }

        /// <summary>
        /// Nullable, so leaving it out is distinct from sending false.
        /// </summary>
        public virtual bool? ShowGraphicsCustomizedOnly { get; set; }
    }

    // =================================================================================================================

    [Route("/api30/getContinuePlayingApplications", "GET")]
    public class GetContinuePlayingApplications30 : IReturn<ContinuePlaying30>, ILimitedRequest {
        [Required]
        public virtual string Hwid { get; set; }

        [Required]
        public virtual string Language { get; set; }

        /// <summary>
        /// Kind is optional; null means the request names no ContinuePlayingKind.
        /// </summary>
        public virtual ContinuePlayingKind? Kind { get; set; }
        public virtual int Limit { get; set; }
        public virtual int? Offset { get; set; }
    }

    // =================================================================================================================

    [Route("/api30/getDisabledApplications", "GET")]
    public class GetDisabledApplications30 : IReturn<List<string>>, IGet {
        public GetDisabledApplications30() {
            // Empty by default, so a request without ids yields an empty list here rather than
            // null.
            Ids = new List<string>();
        }

        public virtual List<string> Ids { get; set; }
    }

    // =================================================================================================================

    [Route("/api30/getFeaturedApplications", "GET")]
    public class GetFeaturedApplications30 : IReturn<List<FeaturedApplication30>>, IGet {
        public virtual string Language { get; set; }
    }

    // =================================================================================================================

    [Route("/api30/getGameCenterApplications30", "POST")]
    public class GetGameCenterApplications30 : IReturn<GameCenterApplications30> {
        /// <summary>
        /// Sent as POST, so this request and its nested section objects bind from the body. Only
        /// the dictionary is created up front.
        /// </summary>
        public GetGameCenterApplications30() {
            CategoriesApplications = new Dictionary<string, GameCenterApplicationsLimitedInfo30>();
        }

        public virtual string Hwid { get; set; }
        public virtual string Language { get; set; }

        /// <summary>
        /// Each section carries its own Limit and Offset pair. A section left out of the body stays
        /// null, since only the dictionary gets a default.
        /// </summary>
        public virtual GameCenterApplicationsLimitedInfo30 FeaturedApplications { get; set; }

        /// <summary>
        /// Keyed by string, each entry gives the limit and offset for that key; an omitted map is
        /// the empty dictionary from the constructor.
        /// </summary>
        public virtual Dictionary<string, GameCenterApplicationsLimitedInfo30> CategoriesApplications { get; set; }
        public virtual GameCenterApplicationsLimitedInfo30 ContinuePlayingApplications { get; set; }
        public virtual GameCenterApplicationsLimitedInfo30 SimilarToRandomPlayedApplications { get; set; }
    }

    // =================================================================================================================

    [Route("/api30/getGameCenterCategories", "GET")]
    public class GetGameCenterCategories30 : IReturn<GameCenterCategories30> {}

    // =================================================================================================================

    [Route("/api30/getHasAnyInstalledExtension", "GET")]
    public class GetHasAnyInstalledExtension30 : IReturn<bool> {
        public GetHasAnyInstalledExtension30() {
            // Starts empty, so a request listing no extension ids still reaches the service with a
            // non-null list.
            InstalledExtensionIds = new List<string>();
        }

        public virtual List<string> InstalledExtensionIds { get; set; }
    }

    // =================================================================================================================

    [Route("/api30/getRandomLastPlayedApplication", "GET")]
    public class GetRandomLastPlayedApplication30 : IReturn<ApplicationDetails30> {
        public virtual string Hwid { get; set; }
        public virtual string Language { get; set; }
    }

    // =================================================================================================================

    [Route("/api30/getReleaseNotes", "GET")]
    public class GetReleaseNotes30 : IReturn<List<ReleaseNotes30>> {
        /// <summary>
        /// All four fields are optional strings and may arrive null.
        /// </summary>
        public virtual string ClientVersion { get; set; }
        public virtual string ServerVersion { get; set; }
        public virtual string Source { get; set; }
        public virtual string Hwid { get; set; }
    }

    // =================================================================================================================
    [Route("/api30/search/history", "GET")]
    public class GetSearchHistory30 : IReturn<List<string>> {
        [Required]
        public virtual string Hwid { get; set; }

        /// <summary>
        /// Limit is a plain int, 0 when omitted.
        /// </summary>
        public virtual int Limit { get; set; }
    }

    // =================================================================================================================

    [Route("/api30/search/suggestions", "GET")]
    public class GetSearchSuggestions30 : IReturn<SearchSuggestions30> {
        [Required]
        public virtual string Hwid { get; set; }

        [Required]
        public virtual string Language { get; set; }

        [Required]
        public virtual string Text { get; set; }

        /// <summary>
        /// SuggestionLimit is 0 when omitted, while Hwid, Language and Text carry Required marks.
        /// </summary>
        public virtual int SuggestionLimit { get; set; }
    }

    // =================================================================================================================

    [Route("/api30/getServerVersion", "GET")]
    public class GetServerVersion30 : IReturn<ServerVersionDetails30> {
        public virtual string Source { get; set; }
        public virtual string Hwid { get; set; }
        public virtual string ClientVersion { get; set; }
        /// <summary>
        /// Platform and OS are non-nullable enums, so omitted values bind to each enum's default
        /// member rather than null.
        /// </summary>
        public virtual ClientSystemPlatform Platform { get; set; }
        public virtual ClientOperatingSystem OS { get; set; }
    }

    // =================================================================================================================

    [Route("/api30/getSimilarApplications", "GET")]
    public class GetSimilarApplications30 : IReturn<List<ApplicationDetails30>>, ILimitedRequest {
        public virtual string AppId { get; set; }
        public virtual string Language { get; set; }
        /// <summary>
        /// Order is nullable here, unlike the category listing requests, so an omitted order
        /// arrives as null.
        /// </summary>
        public virtual ApplicationSortOrder? Order { get; set; }

        public virtual int Limit { get; set; }
        public virtual int? Offset { get; set; }
    }

    // =================================================================================================================

    [Route("/api30/getSourceSettingsData", "GET")]
    public class GetSourceSettingsData30 : IReturn<SourceSettingsData30>, IGet {
        public virtual string Source { get; set; }
    }

    // =================================================================================================================

    [Route("/api30/getSubcategories", "GET")]
    public class GetSubcategories30 : IReturn<List<Category30>> {
        /// <summary>
        /// ParentCategoryId is optional. GetSubcategories371 has the same field and response type
        /// under the api371 route.
        /// </summary>
        public virtual string ParentCategoryId { get; set; }
    }

    // =================================================================================================================
    [Route("/api371/getSubcategories", "GET")]
    public class GetSubcategories371 : IReturn<List<Category30>>
    {
        public virtual string ParentCategoryId { get; set; }
    }
    // -----------------------------------------------------------------------------------------------------------------

    [Route("/api30/search/topApplications", "GET")]
    public class GetTopSearchApplications30 : IReturn<List<ApplicationShortDetails30>> {
        [Required]
        public virtual string Language { get; set; }

        /// <summary>
        /// Limit is an int that is 0 when omitted.
        /// </summary>
        public virtual int Limit { get; set; }
    }

    // =================================================================================================================
    [Route("/api371/search/topApplications", "GET")]
    public class GetTopSearchApplications371 : IReturn<List<ApplicationShortDetails371>>
    {
        [Required]
        public virtual string Language { get; set; }
        /// <summary>
        /// Adds an ApkPlatform value, which binds to the enum's default member when omitted, and
        /// returns ApplicationShortDetails371 items instead of ApplicationShortDetails30.
        /// </summary>
        public virtual ApkPlatform Platform { get; set; }
        public virtual int Limit { get; set; }
    }
    // -----------------------------------------------------------------------------------------------------------------

    [Route("/api30/applicationKeyBindings", "POST")]
    public class SaveApplicationKeyBindings30 : IReturnVoid {
        [Required]
        public virtual string ApplicationId { get; set; }

        [Required]
        public virtual string Hwid { get; set; }

        /// <summary>
        /// POST on the shared applicationKeyBindings path selects this class. KeyBindings is one
        /// nested EmulatorOption value read from the request, and it stays null if absent.
        /// </summary>
        public virtual Types.Api30.Application.EmulatorOption KeyBindings { get; set; }
    }

    // =================================================================================================================

    [Route("/api30/search", "GET")]
    public class Search30 : IReturn<List<ApplicationDetails30>> {
        [Required]
        public virtual string Hwid { get; set; } // Hwid

        [Required]
        public virtual string Text { get; set; }

        [Required]
        public virtual string Language { get; set; }

        /// <summary>
        /// Source, the two nullable switches and Limit are optional. The switches stay null when
        /// unset, and Limit becomes 0.
        /// </summary>
        public virtual string Source { get; set; }
        public virtual bool? SearchDisabledApps { get; set; }
        public virtual bool? SearchAppsInDisabledCategories { get; set; }
        public virtual int Limit { get; set; }
    }

    // =================================================================================================================

    [Route("/api31/search", "GET")]
    public class Search31 : IReturn<List<ApplicationDetails30>> {
        /// <summary>
        /// Fields match Search30 one for one; only the api31 route differs.
        /// </summary>
        [Required]
        public virtual string Hwid { get; set; } // Hwid

        [Required]
        public virtual string Text { get; set; }

        [Required]
        public virtual string Language { get; set; }

        public virtual string Source { get; set; }
        public virtual bool? SearchDisabledApps { get; set; }
        public virtual bool? SearchAppsInDisabledCategories { get; set; }
        public virtual int Limit { get; set; }
    }

    // =================================================================================================================

    [Route("/api364/search", "GET")]
    public class Search364 : IReturn<List<ApplicationDetails30>> {
        [Required]
        public virtual string Hwid { get; set; } // Hwid

        [Required]
        public virtual string Text { get; set; }

        [Required]
        public virtual string Language { get; set; }

        /// <summary>
        /// Same fields as Search31 plus an ApkPlatform value, which binds to the enum's default
        /// member when omitted.
        /// </summary>
        public virtual ApkPlatform Platform { get; set; }
        public virtual string Source { get; set; }
        public virtual bool? SearchDisabledApps { get; set; }
        public virtual bool? SearchAppsInDisabledCategories { get; set; }
        public virtual int Limit { get; set; }
    }
}
