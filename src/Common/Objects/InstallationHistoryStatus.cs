/*
 * Installation history status with explicit values: None 0, Installed 1.
 */
namespace Common.Objects
{
    public enum InstallationHistoryStatus
    {
        None = 0,
        Installed = 1
    }
}
