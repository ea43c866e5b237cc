/*
 * Downloaded update outcomes; NotLaunched is 0, the default value.
 */
namespace Common.Objects
{
    public enum DownloadedUpdateState
    {
        NotLaunched,
        NotEnoughFreeSpace,
        Failed,
        Succeed,
    }
}
