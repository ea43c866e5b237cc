namespace Common.StatisticsMessaging
{
    /// <summary>
    /// One step of the program, sent as its Status number.
    /// </summary>
    public class ActionMessage : StatisticsMessage
    {
        public Status Status { get; set; }
        public string ApkPackageName { get; set; }
    }
}
