namespace Calrelio.ServiceModel.Types.Widgets
{
    /// <summary>
    /// Widget types
    /// </summary>
    public enum WidgetTypes
    {
        /// <summary>
        /// Text widget (not used)
        /// </summary>
        TextWidget,

        /// <summary>
        /// Information widget
        /// </summary>
        InfoWidget,

        /// <summary>
        /// Chart widget
        /// </summary>
        ChartWidget,

        /// <summary>
        /// List widget
        /// </summary>
        ListWidget
    }
}
