namespace Common.Objects
{
    /// <summary>
    /// The user's settings file (userconfig.json); every flag is false by default.
    /// </summary>
    public class CommonConfiguration
    {
        public bool OptimizationInfoShown { get; set; }
        public bool ShowAdOnGameStart { get; set; }
        public bool DisableQuickLaunch { get; set; }
        public bool DisableLaunchFromWeb { get; set; }
        public bool CreateCalrelioShortcutOnInstall { get; set; }
    }
}
