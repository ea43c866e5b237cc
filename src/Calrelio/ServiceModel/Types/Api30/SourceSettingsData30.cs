/*
 * Extends SourceSettingsData with a PinToDesktopApplications list, which this constructor sets to
 * empty after the base constructor has run.
 */
namespace Calrelio.ServiceModel.Types.Api30
{
    using System.Collections.Generic;

    public class SourceSettingsData30 : SourceSettingsData
    {
        public virtual List<ApplicationShortDetails31> PinToDesktopApplications { get; set; }

        public SourceSettingsData30()
        {
            PinToDesktopApplications = new List<ApplicationShortDetails31>();
        }
    }
}
