using System.ComponentModel;

namespace Downloader.Objects
{
    /// <summary>
    /// The files the Downloader fetches.
    /// </summary>
    public enum DownloadType
    {
        /// <summary>
        /// Members take the values 0 to 5 in this order; inserting one shifts every later value.
        /// </summary>
        [Description(".NET Framework 4.5.1 installer")]
        NetFramework,
        [Description("emulator MSI installer")]
        MsiInstaller,
        [Description("application json")]
        ApplicationJson,
        [Description("application icon")]
        ApplicationIcon,
        [Description("Calrelio json")]
        CalrelioJson,
        [Description("Calrelio icon")]
        CalrelioIcon
    }
}
