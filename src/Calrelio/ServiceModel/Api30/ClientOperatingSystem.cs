/*
 * Client operating system; implicit values are Windows 0, Mac 1, Linux 2.
 */
namespace Calrelio.ServiceModel.Api30
{
    public enum ClientOperatingSystem
    {
        Windows,
        Mac,
        Linux
    }
}
