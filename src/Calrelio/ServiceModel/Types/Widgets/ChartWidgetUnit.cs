namespace Calrelio.ServiceModel.Types.Widgets
{
    /// <summary>
    /// Chart kind, data source and time span chosen for one chart widget.
    /// </summary>
    public class ChartWidgetUnit
    {
        public virtual int Id { get; set; }

        public virtual ChartTypes ChartType { get; set; }

        public virtual ChartWidgetDataTypes DataType { get; set; }

        public virtual ChartWidgetTimeSpan TimeSpan { get; set; }
    }
}
