/*
 * Parameterless POST request for an import, whose typed response is a list of AdBrowserExtension
 * records.
 */
using Calrelio.ServiceModel.Types.Ads;
using ServiceStack;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Admin.Ads
{
    [Route("/admin/ad-browser-extensions/import", HttpMethods.Post)]
    public class ImportAdBrowserExtensions : IReturn<List<AdBrowserExtension>>
    {
    }
}
