/*
 * Pins and unpins items on the taskbar by name, one at a time or as a list, and checks whether an
 * item is pinned.
 */
using System.Collections.Generic;

namespace Common.Interfaces
{
  public interface IPinManager
  {
    string TaskbarPath { get; }

    bool IsPinned(string name);

    void PinAllToTaskbar(List<string> names);

    void PinToTaskbar(string name);

    void UnpinAllFromTaskbar(List<string> names);

    void UnpinFromTaskbar(string name);
  }
}
