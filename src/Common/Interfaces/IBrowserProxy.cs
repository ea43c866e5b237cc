/*
 * Drives one browser: it opens a URL and reports which extensions, looked up by id, are installed.
 */
using System.Collections.Generic;

namespace Common.Interfaces
{
  public interface IBrowserProxy
  {
    void OpenUrl(string url);
    List<string> GetInstalledExtensions();
    bool IsExtensionInstalled(string extensionId);
    bool IsAnyOfExtensionsInstalled(List<string> extensionIds);
  }
}
