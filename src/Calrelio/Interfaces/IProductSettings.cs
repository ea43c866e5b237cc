/*
 * Supplies read-only string settings: the product's identity values, the install, app-data,
 * desktop, taskbar and user profile folders, and the paths and URL of the main program's files and
 * its JSON data.
 */
namespace Calrelio.Interfaces
{
    public interface IProductSettings
    {
        string AppGuid { get; }
        string Platform { get; }
        string CalreLioFilename { get; }
        string ProductName { get; }
        string ProductVersion { get; }

        string InstallPath { get; }
        string LocalAppDataPath { get; }
        string DesktopPath { get; }
        string TaskbarPath { get; }
        string UninstallDataFilePath { get; }

        string CommunicatorPath { get; }
        string CalrelioPath { get; }
        string CalrelioJsonFilePath { get; }
        string CalrelioJsonUrl { get; }

        string UserProfilePath { get; }
    }
}
