namespace Common.StatisticsMessaging
{
    /// <summary>
    /// An error, with its type, message and stack trace (inner exceptions included) as text.
    /// </summary>
    public class ExceptionMessage : StatisticsMessage
    {
        public string Exception { get; set; }
    }
}
