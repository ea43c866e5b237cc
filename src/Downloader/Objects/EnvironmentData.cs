namespace Downloader.Objects
{
    /// <summary>
    /// What the Downloader found on the machine: the system, and the emulator's install state.
    /// </summary>
    public class EnvironmentData
    {
        public SysInfo SysInfo { get; set; }
        public bool IsEmulatorInstalled { get; set; }
        public bool EmulatorNeedsUpdate { get; set; }
    }
}
