/*
 * Client system platform with lowercase member names: x86 is 0, x64 is 1.
 */
namespace Calrelio.ServiceModel.Api30
{
    public enum ClientSystemPlatform
    {
        x86,
        x64
    }
}
