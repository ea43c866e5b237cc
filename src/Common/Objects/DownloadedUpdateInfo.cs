namespace Common.Objects
{
    /// <summary>
    /// A downloaded emulator update, as IDownloadedUpdateInfoManager keeps it.
    /// </summary>
    public class DownloadedUpdateInfo
    {
    }
}
