using System.Collections.Generic;
using ServiceStack.DataAnnotations;

namespace Calrelio.ServiceModel.Types.Widgets
{
    /// <summary>
    /// Both dictionaries are required and start empty; keys are strings, so lookups use whatever
    /// string key the client sends.
    /// </summary>
    public class DashboardSettings
    {
        public DashboardSettings()
        {
            this.WidgetsSettings = new Dictionary<string, WidgetLayoutSettings>();
            // Column counts keyed by name, likely one per layout breakpoint as in
            // WidgetUnitLayout.BreakPoint.
            this.Columns = new Dictionary<string, int>();
        }

        [Required]
        public virtual Dictionary<string, WidgetLayoutSettings> WidgetsSettings { get; set; }

        [Required]
        public virtual Dictionary<string, int> Columns { get; set; }

        /// <summary>
        /// RowHeight and MaxRows default to 0 when omitted.
        /// </summary>
        public virtual int RowHeight { get; set; }

        public virtual int MaxRows { get; set; }
    }
}
