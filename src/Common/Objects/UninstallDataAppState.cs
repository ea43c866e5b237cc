/*
 * App states in uninstall data; NotInstalled is 0 and the default value.
 */
namespace Common.Objects
{
    public enum UninstallDataAppState
    {
        NotInstalled,
        Installed,
        Disabled
    }
}
