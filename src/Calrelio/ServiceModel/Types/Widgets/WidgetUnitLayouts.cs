using System.Collections.Generic;

namespace Calrelio.ServiceModel.Types.Widgets
{
    /// <summary>
    /// All breakpoint layouts of one widget, matched by Id; empty by default.
    /// </summary>
    public class WidgetUnitLayouts
    {
        public WidgetUnitLayouts()
        {
            this.Layouts = new List<WidgetUnitLayout>();
        }

        public virtual int Id { get; set; }

        public virtual List<WidgetUnitLayout> Layouts { get; set; }
    }
}
