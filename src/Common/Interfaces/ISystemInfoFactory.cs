/*
 * Factory returning an ISystemInfo for the host system.
 */
namespace Common.Interfaces
{
    public interface ISystemInfoFactory
    {
        ISystemInfo GetSystemInfo();
    }
}
