namespace Calrelio.ServiceModel.Types.Widgets
{
    /// <summary>
    /// Holds the free text of a text widget.
    /// </summary>
    public class TextWidgetUnit
    {
        public virtual int Id { get; set; }

        public virtual string Text { get; set; }
    }
}
