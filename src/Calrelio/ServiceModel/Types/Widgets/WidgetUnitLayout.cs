namespace Calrelio.ServiceModel.Types.Widgets
{
    /// <summary>
    /// Position and size on the grid for one breakpoint.
    /// </summary>
    public class WidgetUnitLayout
    {
        public virtual string BreakPoint { get; set; }

        public virtual int X { get; set; }

        public virtual int Y { get; set; }

        public virtual int W { get; set; }

        public virtual int H { get; set; }
    }
}
