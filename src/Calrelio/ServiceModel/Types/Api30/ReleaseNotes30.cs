/*
 * Pairs a Version string with a ChangelogMarkdown string.
 */
namespace Calrelio.ServiceModel.Types.Api30
{
    using System;

    public class ReleaseNotes30
    {
        public virtual string Version { get; set; }
        public virtual string ChangelogMarkdown { get; set; }
    }
}
