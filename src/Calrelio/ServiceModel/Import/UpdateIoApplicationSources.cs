/*
 * POSTs a list of IoApplicationSource entries and gets back an IoApplicationSourcesUpdateResult,
 * whose ApplicationSources and FailedApps lists carry the outcome.
 */
#region

using System.Collections.Generic;
using Calrelio.ServiceModel.Types.Admin;
using ServiceStack;

#endregion

namespace Calrelio.ServiceModel.Import
{
    /// <summary>
    /// Update IO app source urls
    /// </summary>
    [Route("/import/io-application-sources", "POST")]
    public class UpdateIoApplicationSources : IReturn<IoApplicationSourcesUpdateResult>
    {
        public UpdateIoApplicationSources()
        {
            AppSources = new List<IoApplicationSource>();
        }

        public virtual List<IoApplicationSource> AppSources { get; set; }
    }
}
