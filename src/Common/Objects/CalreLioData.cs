using System;

namespace Common.Objects
{
    /// <summary>
    /// The store's data (calrelio.json); it crosses the IPC channel to a second copy.
    /// </summary>
    [Serializable]
    public class CalreLioData
    {
        public string Caption { get; set; }
        public string IconUrl { get; set; }
        public string SourceUrl { get; set; }
        public string GoogleAnalyticsId { get; set; }
        public string UninstallIconUrl { get; set; }
    }
}
