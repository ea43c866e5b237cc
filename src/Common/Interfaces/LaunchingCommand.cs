/*
 * Launch commands; OpenHomePage is explicitly 0, then RunApp 1, OpenCategory 2.
 */
namespace Common.Interfaces
{
    public enum LaunchingCommand
    {
        OpenHomePage = 0,
        RunApp,
        OpenCategory
    }
}
