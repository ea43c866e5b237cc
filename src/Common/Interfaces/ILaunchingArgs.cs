/*
 * Launch settings handed to the app: the local data path, identifiers, source, app id, command and
 * Google Analytics id.
 */
namespace Common.Interfaces
{
  public interface ILaunchingArgs
  {
    string LocalAppDataPath { get; set; }
    string Hwid { get; set; }
    string InstallId { get; set; }
    string CalrelioJson { get; set; }
    string Source { get; set; }
    string AppId { get; set; }
    LaunchingCommand Command { get; set; }
    string GoogleAnalyticsId { get; set; }
  }
}
