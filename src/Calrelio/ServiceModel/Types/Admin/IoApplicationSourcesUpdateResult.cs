/*
 * Reply to UpdateIoApplicationSources. ApplicationSources holds IoApplicationSource entries, and
 * each entry in FailedApps pairs an Id with Error text.
 */
#region

using System.Collections.Generic;
using ServiceStack.DataAnnotations;

#endregion

namespace Calrelio.ServiceModel.Types.Admin
{
    public class IoApplicationSourcesUpdateResult
    {
        public virtual List<IoApplicationSource> ApplicationSources { get; set; }
        public virtual List<IoApplicationSourcesFailedApp> FailedApps { get; set; }

        public IoApplicationSourcesUpdateResult()
        {
            // Both lists start empty, so a reply with nothing in FailedApps still carries an empty
            // list rather than null.
            ApplicationSources = new List<IoApplicationSource>();
            FailedApps = new List<IoApplicationSourcesFailedApp>();
        }
    }

    public class IoApplicationSourcesFailedApp
    {
        public virtual string Id { get; set; }
        public virtual string Error { get; set; }
    }
}
