namespace Downloader
{
  /// <summary>
  /// Windows Installer error codes returned by the msi.dll functions in <see cref="MsiInterop"/>.
  /// </summary>
  public enum MsiError : uint
  {
    ERROR_SUCCESS = 0,
    ERROR_INSTALL_USEREXIT = 1602,
    ERROR_SUCCESS_REBOOT_REQUIRED = 3010
  }
}
