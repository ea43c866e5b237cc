/*
 * Declares the admin HTTP API as ServiceStack request DTOs. Each class binds a path and verb set
 * through [Route] and names its response type through IReturn<T> or IReturnVoid, which a typed
 * ServiceStack client uses to deserialize the reply. List requests implementing ILimitedRequest
 * carry Offset and Limit, and most also carry an OrderBy enum with an OrderDirection and optional
 * *Search filters, with date filters in start/end pairs. Many resources reuse one path for a GET
 * DTO that takes an Id and a POST,PUT DTO that takes the whole object, and ServiceStack picks the
 * DTO by the request's verb.
 */
using Calrelio.ServiceModel.Types;
using Calrelio.ServiceModel.Types.Admin;
using Calrelio.ServiceModel.Types.Statistics;
using Calrelio.ServiceModel.Types.Widgets;
using ServiceStack;
using ServiceStack.DataAnnotations;
using System;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Admin
{
    #region Gamestore applications

    /// <summary>
    /// Lists gamestore applications as GamestoreApplicationSummary items rather than full
    /// GamestoreApplication objects. Each *Search property is an optional filter, and the date
    /// filters come in start/end pairs for the modified and APK-updated timestamps.
    /// </summary>
    [Route("/admin/gamestore-applications", Verbs="GET")]
    public class GetGamestoreApplications : IReturn<List<GamestoreApplicationSummary>>, ILimitedRequest
    {
        public string Language {get;set;}
        /// <summary>
        /// Offset is nullable but Limit is a plain int, so an omitted offset stays null and can be
        /// told apart from 0, while an omitted limit simply reads as 0.
        /// </summary>
        public int? Offset {get;set;}
        public int Limit {get;set;}

        /// <summary>
        /// An omitted OrderBy or OrderDirection takes its enum's zero value, so the zero member in
        /// effect acts as the default ordering.
        /// </summary>
        public GamestoreApplicationListDataType OrderBy { get; set; }
        public OrderDirection OrderDirection { get; set; }

        /// <summary>
        /// List filters start as empty lists, so code reading them after construction finds no
        /// entries rather than null unless a caller assigns null.
        /// </summary>
        public List<ApkPlatform> PlatformsSearch { get; set; } = new List<ApkPlatform>();
        public string IdSearch {get;set;}
        public string TitleSearch { get; set; }
        public string PublisherSearch { get; set; }
        /// <summary>
        /// Nullable bool filters keep an omitted value as null, which stays distinct from an
        /// explicit false.
        /// </summary>
        public bool? IsFeaturedSearch { get; set; }
        public bool? IsGraphicsCustomizedSearch { get; set; }
        public List<ScreenOrientationType> ScreenOrientationSearch { get; set; } = new List<ScreenOrientationType>();
        public bool? IsAppDisabledSearch { get; set; }
        public List<string> CategoriesSearch { get; set; } = new List<string>();
        public DateTime? ModifiedAtStartDateSearch { get; set; }
        public DateTime? ModifiedAtEndDateSearch { get; set; }
        public DateTime? ApkUpdatedAtStartDateSearch { get; set; }
        public DateTime? ApkUpdatedAtEndDateSearch { get; set; }
    }

    /// <summary>
    /// Shares its path with ManageGamestoreApplication, and only the verb decides which DTO a
    /// request binds to.
    /// </summary>
    [Route("/admin/gamestore-application", Verbs = "GET")]
    public class GetGamestoreApplication : IReturn<GamestoreApplication>
    {
        public string Id { get; set; }
    }

    /// <summary>
    /// A single DTO accepts both POST and PUT and carries the whole GamestoreApplication; the
    /// response returns the same type.
    /// </summary>
    [Route("/admin/gamestore-application", Verbs = "POST,PUT")]
    public class ManageGamestoreApplication : IReturn<GamestoreApplication>
    {
        public GamestoreApplication Application { get; set; }
    }

    #endregion

    /// <summary>
    /// Takes no parameters and sits under the gamestore-application path, so it needs its own verb
    /// and path pair to stay distinct from GetGamestoreApplication.
    /// </summary>
    [Route("/admin/gamestore-application/key-bindings-schema", Verbs = "GET")]
    public class GetKeyBindingsSchemas : IReturn<GetKeyBindingsSchemasResult>
    {
    }

    /// <summary>
    /// Returns the same schema in two casings as separate strings, and [Required] from
    /// ServiceStack.DataAnnotations marks both as mandatory members of the response contract.
    /// </summary>
    public class GetKeyBindingsSchemasResult
    {
        [Required]
        public string CamelCaseSchema { get; set; }

        [Required]
        public string PascalCaseSchema { get; set; }
    }

    #region Google Applications

    /// <summary>
    /// Pages through full GoogleApplication objects with Offset and Limit only, with no ordering or
    /// filters, unlike GetGoogleApplicationSummaries.
    /// </summary>
    [Route("/admin/google-applications", Verbs = "GET")]
    public class GetGoogleApplications : IReturn<List<GoogleApplication>>, ILimitedRequest
    {
        public int? Offset { get; set; }
        public int Limit { get; set; }
    }

    [Route("/admin/google-application", Verbs = "GET")]
    public class GetGoogleApplication : IReturn<GoogleApplication>
    {
        public string Id { get; set; }
    }

    [Route("/admin/google-application", Verbs = "POST,PUT")]
    public class ManageGoogleApplication : IReturn<GoogleApplication>
    {
        public GoogleApplication Application { get; set; }
    }

    /// <summary>
    /// Parameterless request, so every call asks for the same list of GoogleAppVersionInfo.
    /// </summary>
    [Route("/admin/google-applications/versions", Verbs = "GET")]
    public class GetGoogleApplicationsVersions : IReturn<List<GoogleAppVersionInfo>>
    {
    }

    /// <summary>
    /// Parameterless request that returns full GoogleApplication objects; the path's name is the
    /// only description of how they are selected.
    /// </summary>
    [Route("/admin/google-applications/without-gamestore-applications", Verbs = "GET")]
    public class GetGoogleApplicationsWithoutGamestoreApplication : IReturn<List<GoogleApplication>>
    {
    }

    #endregion


    #region Google Applications Summaries

    /// <summary>
    /// The summary list for Google applications. Its filters overlap the gamestore list's id,
    /// title, publisher, platform and category filters, but it has no flag or date filters.
    /// </summary>
    [Route("/admin/google-application-summaries", Verbs="GET")]
    public class GetGoogleApplicationSummaries : IReturn<List<GoogleApplicationSummary>>, ILimitedRequest
    {
        public string Language {get;set;}
        public List<ApkPlatform> PlatformsSearch { get; set; } = new List<ApkPlatform>();
        public int? Offset {get;set;}
        public int Limit {get;set;}

        public GoogleApplicationListDataType OrderBy {get;set;}
        public OrderDirection OrderDirection {get;set;}

        public string IdSearch {get;set;}
        public string TitleSearch {get;set;}
        public string PublisherSearch {get;set;}
        public List<string> CategoriesSearch { get; set; } = new List<string>();
    }

    #endregion


    #region Io Applications Summaries

    /// <summary>
    /// The Io summary list filters by developer rather than publisher and has no platform filter.
    /// </summary>
    [Route("/admin/io-application-summaries", Verbs="GET")]
    public class GetIoApplicationSummaries : IReturn<List<IoApplicationSummary>>, ILimitedRequest
    {
        public string Language {get;set;}

        public int? Offset {get;set;}
        public int Limit {get;set;}

        public IoApplicationListDataType OrderBy {get;set;}
        public OrderDirection OrderDirection {get;set;}

        public string IdSearch {get;set;}
        public string TitleSearch {get;set;}
        public string DeveloperSearch {get;set;}
        /// <summary>
        /// CategoriesSearch is an array here, while the Gamestore and Google lists use
        /// List&lt;string&gt;, so shared filter code cannot assume one collection type.
        /// </summary>
        public string[] CategoriesSearch { get; set; } = new string[0];
    }

    #endregion

    #region Io Applications

    /// <summary>
    /// Like GetGoogleApplications, this pages full objects with no ordering or filters.
    /// </summary>
    [Route("/admin/io-applications", Verbs="GET")]
    public class GetIoApplications : IReturn<List<IoApplication>>, ILimitedRequest
    {
        public int? Offset { get; set; }
        public int Limit { get; set; }
    }

    [Route("/admin/io-application", Verbs="GET")]
    public class GetIoApplication : IReturn<IoApplication>
    {
        public string Id {get;set;}
    }


    [Route("/admin/io-application", Verbs="POST,PUT")]
    public class ManageIoApplication : IReturn<IoApplication>
    {
        public IoApplication Application {get;set;}
    }

    #endregion

    #region Gamestore Io Applications

    /// <summary>
    /// The path uses the io-gamestore prefix while the DTO names read GamestoreIo, so the paths,
    /// not the class names, are what clients call.
    /// </summary>
    [Route("/admin/io-gamestore-application", Verbs="GET")]
    public class GetGamestoreIoApplication : IReturn<GamestoreIoApplication>
    {
        public string Id {get;set;}
    }

    [Route("/admin/io-gamestore-application", Verbs="POST,PUT")]
    public class ManageGamestoreIoApplication : IReturn<GamestoreIoApplication>
    {
        public GamestoreIoApplication Application {get;set;}
    }


    /// <summary>
    /// Mirrors the gamestore application list for Io entries, with the developer filter in place of
    /// publisher and no featured, orientation or platform filters.
    /// </summary>
    [Route("/admin/io-gamestore-applications", Verbs="GET")]
    public class GetGamestoreIoApplications : IReturn<List<GamestoreIoApplicationSummary>>, ILimitedRequest
    {
        public string Language {get;set;}

        public int? Offset {get;set;}
        public int Limit {get;set;}

        public GamestoreIoApplicationListDataType OrderBy {get;set;}
        public OrderDirection OrderDirection {get;set;}

        public string IdSearch {get;set;}
        public string TitleSearch {get;set;}
        public string DeveloperSearch {get;set;}
        public bool? IsGraphicsCustomizedSearch {get;set;}
        public bool? IsAppDisabledSearch {get;set;}
        public DateTime? ModifiedAtStartDateSearch { get; set; }
        public DateTime? ModifiedAtEndDateSearch { get; set; }
        /// <summary>
        /// The second date pair filters on a SrcUpdatedAt timestamp, where the gamestore list uses
        /// ApkUpdatedAt.
        /// </summary>
        public DateTime? SrcUpdatedAtStartDateSearch { get; set; }
        public DateTime? SrcUpdatedAtEndDateSearch { get; set; }
        public string[] CategoriesSearch { get; set; } = new string[0];
    }

    #endregion

    [Route("/admin/google-crawling-result-available-countries", Verbs="GET")]
    public class GetGoogleCrawlingResultAvailableCountries : IReturn<List<string>>
    {
    }

    /// <summary>
    /// The only request here that fills its list filters in a constructor instead of with property
    /// initializers; the effect after construction is the same empty lists.
    /// </summary>
    [Route("/admin/google-crawling-result", Verbs="GET")]
    public class GetGoogleCrawlingResults : IReturn<List<CrawlingResultSummary>>, ILimitedRequest
    {
        public GetGoogleCrawlingResults()
        {
            CountrySearch = new List<string>();
            Status32Search = new List<CrawlingStatus>();
            Status64Search = new List<CrawlingStatus>();
        }
        public string AppIdSearch {get;set;}
        public List<string> CountrySearch { get; set; }
        /// <summary>
        /// Status32Search and Status64Search are independent CrawlingStatus lists, and
        /// Error32Search and Error64Search are likewise separate string filters.
        /// </summary>
        public List<CrawlingStatus> Status32Search { get; set; }
        public List<CrawlingStatus> Status64Search { get; set; }
        public string Error32Search {get;set;}
        public string Error64Search {get;set;}

        public DateTime? AddedAtStartDateSearch { get; set; }
        public DateTime? AddedAtEndDateSearch { get; set; }
        public DateTime? UpdatedAtStartDateSearch { get; set; }
        public DateTime? UpdatedAtEndDateSearch { get; set; }

        public int Limit { get; set; }
        public int? Offset { get; set; }

        public GoogleCrawlingResultsOrderBy OrderBy { get; set; }
        public OrderDirection OrderDirection { get; set; }
    }

    /// <summary>
    /// Returns plain strings with no parameters.
    /// </summary>
    [Route("/admin/io-crawling-results-providers", Verbs="GET")]
    public class GetIoCrawlingProviders : IReturn<List<string>>
    {
    }

    /// <summary>
    /// Provider and preferred provider are separate string-list filters, and there is a single
    /// status list, unlike the paired status lists of the Google crawling request.
    /// </summary>
    [Route("/admin/io-crawling-results", Verbs="GET")]
    public class GetIoCrawlingResults : IReturn<List<CrawlIoApplicationResult>>, ILimitedRequest
    {
        public string AppIdSearch {get;set;}
        public List<string> ProviderSearch { get; set; } = new List<string>();
        public List<string> PreferredProviderSearch { get; set; } = new List<string>();
        public List<CrawlingStatus> StatusSearch { get; set; } = new List<CrawlingStatus>();
        public string ErrorSearch {get;set;}

        public DateTime? AddedAtStartDateSearch { get; set; }
        public DateTime? AddedAtEndDateSearch { get; set; }
        public DateTime? UpdatedAtStartDateSearch { get; set; }
        public DateTime? UpdatedAtEndDateSearch { get; set; }

        public int Limit { get; set; }
        public int? Offset { get; set; }

        public IoCrawlingResultsOrderBy OrderBy { get; set; }
        public OrderDirection OrderDirection { get; set; }
    }

    /// <summary>
    /// Pages IoApplicationSourceSummary items, with filters limited to app id, title and status.
    /// </summary>
    [Route("/admin/io-application-source-summaries", Verbs="GET")]
    public class GetIoApplicationSourceSummaries : IReturn<List<IoApplicationSourceSummary>>, ILimitedRequest
    {
        public string AppIdSearch { get; set; }
        public string TitleSearch { get; set; }
        public List<CrawlingStatus> StatusSearch { get; set; } = new List<CrawlingStatus>();

        public IoCrawlingSourcesOrderBy OrderBy { get; set; }
        public OrderDirection OrderDirection { get; set; }

        public int? Offset { get; set; }
        public int Limit { get; set; }
    }

    /// <summary>
    /// Returns full IoApplication objects, matching the Google request of the same shape.
    /// </summary>
    [Route("/admin/io-applications/without-gamestore-applications", Verbs="GET")]
    public class GetIoApplicationsWithoutGamestoreApplication : IReturn<List<IoApplication>>
    {
    }

    /// <summary>
    /// Takes a Limit but no Offset and does not implement ILimitedRequest, so it returns a single
    /// capped batch of id strings matching IdSearch, with no paging.
    /// </summary>
    [Route("/admin/gamestore-application/search-available-ids", Verbs = "GET")]
    public class SearchAvailableApplicationIds : IReturn<List<string>>
    {
        public string IdSearch {get;set;}
        public int Limit{get;set;}
    }


    [Route("/admin/featured-applications", Verbs = "GET")]
    public class GetFeaturedApplications : IReturn<List<FeaturedApplication>>
    {
    }

    /// <summary>
    /// Takes only an Id and a target position, and replies with a list of FeaturedApplication
    /// rather than the single moved item.
    /// </summary>
    [Route("/admin/featured-application/reorder", Verbs = "POST")]
    public class ReorderFeaturedApplication : IReturn<List<FeaturedApplication>>
    {
        public string Id {get;set;}
        /// <summary>
        /// PlaceAt is a long, while Offset and Limit elsewhere are ints.
        /// </summary>
        public long PlaceAt {get;set;}
    }

	[Route("/admin/featured-application", Verbs = "GET")]
	public class GetFeaturedApplication : IReturn<FeaturedApplication>
	{
		public string Id {get;set;}
	}

	/// <summary>
	/// Featured applications are set up through POST only, unlike the resources whose Manage DTOs
	/// also accept PUT.
	/// </summary>
	[Route("/admin/featured-application", Verbs = "POST")]
	public class SetupFeaturedApplication : IReturn<FeaturedApplication>
	{
		public FeaturedApplication Application { get; set; }
	}

	[Route("/admin/categories", Verbs = "GET")]
    public class GetCategories : IReturn<List<Category>>
    { }

    /// <summary>
    /// Submits many CategoryOrder entries in one request, and the list starts empty when none is
    /// sent.
    /// </summary>
    [Route("/admin/categories-order", Verbs = "POST")]
    public class ManageCategoriesOrder : IReturn<List<Category>>
    {
        public List<CategoryOrder> Categories {get;set;} = new List<CategoryOrder>();
    }

	[Route("/admin/category", Verbs = "POST,PUT")]
    public class ManageCategory : IReturn<Category>
	{
		public Category Category {get;set;}
	}

	[Route("/admin/category", Verbs = "GET")]
	public class GetCategory : IReturn<Category>
	{
		public string Id {get;set;}
	}

	/// <summary>
	/// Unlike ReorderFeaturedApplication, this also carries a ParentId next to Id and PlaceAt.
	/// </summary>
	[Route("/admin/category/reorder", Verbs = "POST")]
    public class ReorderCategory : IReturn<List<Category>>
    {
        public string Id {get;set;}
        public long PlaceAt {get;set;}
        public string ParentId {get;set;}
    }

    /// <summary>
    /// Parameterless GET returning a single FrontendSettings object.
    /// </summary>
    [Route("/admin/frontend-settings", Verbs = "GET")]
    public class GetFrontendSettings : IReturn<FrontendSettings>
    { }

	#region Users/Permissions

	/// <summary>
	/// Returns every User with no paging or filter parameters.
	/// </summary>
	[Route("/admin/users", Verbs = "GET")]
	public class GetUsers : IReturn<List<User>>
	{
	}
	
	[Route("/admin/user", Verbs = "GET")]
	public class GetUser : IReturn<User>
	{
		/// <summary>
		/// User ids are long here, while product version and widget ids are int and application and
		/// category ids are strings.
		/// </summary>
		public long Id {get;set;}
	}

	[Route("/admin/user", Verbs = "POST,PUT")]
	public class ManageUsers : IReturn<User>
	{
		public User User { get; set; }
	}

    #endregion


    #region Versions

    /// <summary>
    /// The Version list is the one paged request here with no Language property, and its bool
    /// filters are nullable so an omitted one stays null.
    /// </summary>
    [Route("/admin/product-version-infos", Verbs="GET")]
    public class GetProductVersionInfos : IReturn<List<ProductVersionInfo>>, ILimitedRequest
    {
        public int? Offset {get;set;}
        public int Limit {get;set;}

        public ProductVersionInfoListDataType OrderBy {get;set;}

        public OrderDirection OrderDirection {get;set;}

        public bool? IsEnabledSearch {get;set;}
        public bool? IsMandatorySearch {get;set;}
        public string VersionSearch {get;set;}
        public List<string> SourcesSearch { get; set; } = new List<string>();
    }

    [Route("/admin/product-version-info", Verbs="POST,PUT")]
    public class ManageProductVersionInfo : IReturn<ProductVersionInfo>
    {
        public ProductVersionInfo Value { get; set; }
    }

    [Route("/admin/product-version-info", Verbs="GET")]
    public class GetProductVersionInfo : IReturn<ProductVersionInfo>
    {
        /// <summary>
        /// Product version infos are fetched by an int Id.
        /// </summary>
        public int Id {get;set;}
    }

	#endregion


	#region Sources Settings

	/// <summary>
	/// The class sits in the nested PropertyMetadata namespace, which the using directives do not
	/// import, so it is named from Types, which resolves through the enclosing
	/// Calrelio.ServiceModel namespace.
	/// </summary>
	[Route("/admin/source-settings/metadata", Verbs="GET")]
	public class GetSourceSettingsMetadata : IReturn<List<Types.Admin.PropertyMetadata.PropertyMetadata>>
	{
	}

	[Route("/admin/source-settings/list", Verbs = "GET")]
	public class GetSourceSettingsList : IReturn<List<SourceSettings>>
	{
	}

	[Route("/admin/source-settings", Verbs = "GET")]
	public class GetSourceSettings : IReturn<SourceSettings>
	{
		public long Id {get;set;}
	}

	[Route("/admin/source-settings", Verbs = "POST,PUT")]
	public class ManageSourceSettings : IReturn<SourceSettings>
	{
		public SourceSettings SourceSettings {get;set;}
	}

	/// <summary>
	/// A GET that checks the Source string and replies with a bare bool.
	/// </summary>
	[Route("/admin/source-settings/check-name", Verbs = "GET")]
	public class IsSourceNameExist : IReturn<bool>
	{
		public string Source { get; set; }
	}

	#endregion


	#region Io Sources

	/// <summary>
	/// Accepts ImportIoApplicationData rather than an IoApplication but responds with an
	/// IoApplication.
	/// </summary>
	[Route("/admin/io-application-import", Verbs="POST")]
	public class ImportIoApplication : IReturn<IoApplication>
	{
		public ImportIoApplicationData Application {get;set;}
	}

	#endregion

	/// <summary>
	/// Carries the username with both the old and new password in the request body and replies with
	/// a bool.
	/// </summary>
	[Route("/admin/password", Verbs="POST")]
	public class SetPassword : IReturn<bool>
	{
		public string Username { get; set; }
		public string OldPassword { get; set; }
		public string NewPassword { get; set; }
	}
}


namespace Calrelio.ServiceModel.Admin.Widgets
{
    /// <summary>
    /// The widget requests live in their own namespace but keep the same /admin path prefix.
    /// </summary>
    [Route("/admin/widgets/applications-info", Verbs = "GET")]
    public class GetApplicationsInfo : IReturn<ApplicationsInfo>
    { }

    [Route("/admin/widgets", Verbs = "GET")]
    public class GetWidgets : IReturn<List<WidgetUnitSummary>>
    { }

    /// <summary>
    /// Widgets are fetched by int Id, and the list request returns WidgetUnitSummary items while
    /// this request returns a full WidgetUnit.
    /// </summary>
    [Route("/admin/widget", Verbs = "GET")]
    public class GetWidget : IReturn<WidgetUnit>
    {
        public int Id {get;set;}
    }

    [Route("/admin/widget", Verbs = "POST,PUT")]
    public class ManageWidget : IReturn<WidgetUnit>
    {
        public WidgetUnit Widget {get;set;}
    }

    /// <summary>
    /// IReturnVoid declares that the reply carries no response body.
    /// </summary>
    [Route("/admin/widget", Verbs = "DELETE")]
    public class DeleteWidget : IReturnVoid
    {
        public int Id {get;set;}
    }

    /// <summary>
    /// Only PUT is mapped here, and the request and response are both lists of WidgetUnitLayouts.
    /// </summary>
    [Route("/admin/widgets-layout", Verbs = "PUT")]
    public class ManageWidgetsLayout : IReturn<List<WidgetUnitLayouts>>
    {
        public List<WidgetUnitLayouts> Layouts {get; set;} = new List<WidgetUnitLayouts>();
    }
}


namespace Calrelio.ServiceModel.Admin.Statistics
{
    /// <summary>
    /// Each delete request takes a non-nullable DateTime, so an omitted Date binds as the default
    /// DateTime value rather than null.
    /// </summary>
    [Route("/admin/statistics/click-info-statistics", Verbs = "DELETE")]
    public class DeleteClickInfoStatisticsByDate : IReturnVoid
    {
        public DateTime Date {get;set;}
    }

    [Route("/admin/statistics/request-statistics", Verbs = "DELETE")]
    public class DeleteRequestStatisticsByDate : IReturnVoid
    {
        public DateTime Date {get;set;}
    }

    [Route("/admin/statistics/calrelio-activity-statistics", Verbs = "DELETE")]
    public class DeleteCalrelioActivityStatisticsByDate : IReturnVoid
    {
        public DateTime Date {get;set;}
    }

    [Route("/admin/statistics/gaming-minutes-statistics", Verbs = "DELETE")]
    public class DeleteGamingMinutesStatisticsByDate : IReturnVoid
    {
        public DateTime Date {get;set;}
    }

    [Route("/admin/statistics/active-installs-statistics", Verbs = "DELETE")]
    public class DeleteActiveInstallsStatisticsByDate : IReturnVoid
    {
        public DateTime Date {get;set;}
    }

    /// <summary>
    /// Shares its path with DeleteActiveInstallsStatisticsByDate, and the verb selects between
    /// them; this GET takes no parameters.
    /// </summary>
    [Route("/admin/statistics/active-installs-statistics", Verbs = "GET")]
    public class GetActiveInstallsStatistics : IReturn<List<ActiveInstallsStatistics>>
    {
    }
}
