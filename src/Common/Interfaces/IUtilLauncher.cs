/*
 * Declares one call, GetOutputString, that returns output text.
 */
namespace Common.Interfaces
{
    public interface IUtilLauncher
    {
        string GetOutputString();
    }
}
