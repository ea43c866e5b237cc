using System.Collections.Generic;

namespace Calrelio.ServiceModel.Types.Widgets
{
    /// <summary>
    /// Widget type and its layouts without the per-type settings.
    /// </summary>
    public class WidgetUnitSummary
    {
        public WidgetUnitSummary()
        {
            this.Layouts = new List<WidgetUnitLayout>();
        }

        public virtual int Id { get; set; }

        public virtual WidgetTypes WidgetType { get; set; }

        public virtual List<WidgetUnitLayout> Layouts { get; set; }
    }
}
