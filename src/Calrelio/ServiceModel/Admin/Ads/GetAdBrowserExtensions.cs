/*
 * Parameterless GET request whose typed response is a list of every AdBrowserExtension record.
 */
using Calrelio.ServiceModel.Types.Ads;
using ServiceStack;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Admin.Ads
{
    [Route("/admin/ad-browser-extensions", HttpMethods.Get)]
    public class GetAdBrowserExtensions : IReturn<List<AdBrowserExtension>>
    {
    }
}
