namespace Calrelio.ServiceModel.Types.Widgets
{
    /// <summary>
    /// Picks which list data the widget shows by DataType.
    /// </summary>
    public class ListWidgetUnit
    {
        public virtual int Id { get; set; }

        public virtual ListWidgetDataTypes DataType { get; set; }
    }
}
