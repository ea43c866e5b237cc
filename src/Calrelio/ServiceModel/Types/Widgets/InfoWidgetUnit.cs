namespace Calrelio.ServiceModel.Types.Widgets
{
    /// <summary>
    /// Picks which info data the widget shows by DataType.
    /// </summary>
    public class InfoWidgetUnit
    {
        public virtual int Id { get; set; }

        public virtual InfoWidgetDataTypes DataType { get; set; }
    }
}
