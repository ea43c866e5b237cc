namespace Calrelio.ServiceModel.Types.Widgets
{
    /// <summary>
    /// WidgetType selects the kind; each kind has its own property for its settings.
    /// </summary>
    public class WidgetUnit
    {
        public virtual int Id { get; set; }

        public virtual string Title { get; set; }

        public virtual WidgetTypes WidgetType { get; set; }

        public virtual TextWidgetUnit TextWidget { get; set; }

        public virtual InfoWidgetUnit InfoWidget { get; set; }

        public virtual ChartWidgetUnit ChartWidget { get; set; }

        public virtual ListWidgetUnit ListWidget { get; set; }
    }
}
