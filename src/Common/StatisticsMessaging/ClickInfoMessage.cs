namespace Common.StatisticsMessaging
{
    /// <summary>
    /// A click on a shortcut or a store category.
    /// </summary>
    public class ClickInfoMessage : StatisticsMessage
    {
        public ClickType ClickType { get; set; }
        public string ClickTarget { get; set; }
    }
}
