/*
 * APK platform choices; values are implicit, so X86 is 4 and X86_64 is 5.
 */
namespace Calrelio.ServiceModel.Types
{
    public enum ApkPlatform
    {
        X32,
        X64,
        Arm32,
        Arm64,
        X86,
        X86_64
    }
}
