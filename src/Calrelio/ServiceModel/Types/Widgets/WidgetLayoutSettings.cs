namespace Calrelio.ServiceModel.Types.Widgets
{
    /// <summary>
    /// Null means no limit for that size bound.
    /// </summary>
    public class WidgetLayoutSettings
    {
        public virtual int? MinW { get; set; }

        public virtual int? MaxW { get; set; }

        public virtual int? MinH { get; set; }

        public virtual int? MaxH { get; set; }
    }
}
