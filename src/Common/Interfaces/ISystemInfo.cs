/*
 * Declares a read-only snapshot of hardware and OS details, most of them strings; Bandwidth is the
 * only settable member, and IsVirtualizationEnabled is nullable to allow an unknown answer.
 */
using Common.Utils.Objects;

namespace Common.Interfaces
{
    public interface ISystemInfo
    {
        string Cpu { get; }
        string Ram { get; }
        string Gpu { get; }
        string OS { get; }
        string OSFriendlyName { get; }
        string OSArchitecture { get; }
        bool Is64BitOS { get; }
        string HddFreeSpace { get; }
        string Sound { get; }
        bool? IsVirtualizationEnabled { get; }
        OpenGLData OpenGL { get; }
        double RamAvailable { get; }
        string CpuUsage { get; }
        string RamFree { get; }
        string DotNetVersions { get; }
        string VirtualizationData { get; }
        string Bandwidth { get; set; }
        bool HasDotNetFramework451 { get; }
    }
}
