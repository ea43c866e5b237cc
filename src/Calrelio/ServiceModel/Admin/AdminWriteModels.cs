/*
 * Declares ServiceStack request messages for admin endpoints. There are four DELETE requests that
 * each carry only an identifier, and six GET requests that export application lists or list
 * identifiers. Each [Route] ties a class to a path and verb, and the framework builds an instance
 * from the query string before handing it to its service. IReturnVoid marks requests answered with
 * no body, while IReturn<T> fixes the response type a typed client deserializes. The classes hold
 * no state or logic beyond their properties.
 */
using System.Collections.Generic;
using Calrelio.ServiceModel.Types.Admin;
using ServiceStack;

namespace Calrelio.ServiceModel.Admin {
    // =================================================================================================================
    // CATEGORY
    // =================================================================================================================

    [Route("/admin/category/delete", "DELETE")]
    public class DeleteCategory : IReturnVoid {
        /// <summary>
        /// Category ids are strings, unlike the numeric ids of the other delete requests. The route
        /// has no {Id} placeholder, so the id is read from the query string and stays null if
        /// omitted.
        /// </summary>
        public virtual string Id { get; set; }
    }

    // =================================================================================================================
    // PRODUCT VERSION INFO
    // =================================================================================================================

    [Route("/admin/product-version-info", "DELETE")]
    public class DeleteProductVersionInfo : IReturnVoid {
        /// <summary>
        /// A plain int, so an omitted id binds as 0 rather than null and cannot be told apart from
        /// an explicit 0 by this field alone.
        /// </summary>
        public virtual int Id { get; set; }
    }

    // =================================================================================================================
    // SOURCE SETTINGS
    // =================================================================================================================

    [Route("/admin/source-settings", "DELETE")]
    public class DeleteSourceSettings : IReturnVoid {
        /// <summary>
        /// Long id, bound from the query string in the same way as the other delete requests; 0
        /// when omitted.
        /// </summary>
        public virtual long Id { get; set; }
    }

    // =================================================================================================================
    // USER
    // =================================================================================================================

    [Route("/admin/user", "DELETE")]
    public class DeleteUser : IReturnVoid {
        /// <summary>
        /// Long id like DeleteSourceSettings; an absent value reaches the service as 0.
        /// </summary>
        public virtual long Id { get; set; }
    }

    // =================================================================================================================
    // APPLICATION
    // =================================================================================================================

    [Route("/admin/gamestore-application/export", "GET")]
    public class ExportApplicationsList : IReturn<List<GamestoreApplicationExportSummary>> {
        /// <summary>
        /// Language is the only filter, and it may arrive null. The two export requests differ only
        /// in route and in the summary type of each list element.
        /// </summary>
        public virtual string Language { get; set; }
    }

    // =================================================================================================================

    [Route("/admin/io-gamestore-application/export", "GET")]
    public class ExportIoApplicationsList : IReturn<List<GamestoreIoApplicationExportSummary>> {
        /// <summary>
        /// Same single optional Language field as ExportApplicationsList, but answered with
        /// GamestoreIoApplicationExportSummary items.
        /// </summary>
        public virtual string Language { get; set; }
    }

    // =================================================================================================================

    [Route("/admin/gamestore-application/available-ids", "GET")]
    public class GetAvailableApplicationIds : IReturn<List<string>> {}

    // =================================================================================================================

    [Route("/admin/source-settings/available-application-short-details", "GET")]
    public class GetAvailableApplicationShortDetails : IReturn<List<ApplicationShortDetails>> {}

    // =================================================================================================================

    [Route("/admin/featured-applications/available-ids", "GET")]
    public class GetAvailableFeaturedApplicationIds : IReturn<List<string>> {}

    // =================================================================================================================

    [Route("/admin/io-gamestore-application/available-ids", "GET")]
    public class GetAvailableIoApplicationIds : IReturn<List<string>> {}
}
