/*
 * Reports whether a product is installed and its GUIDs, reads its installer properties, and can
 * run a repair.
 */
using System;

namespace Common.Interfaces
{
  public interface IInstallerDataProvider
  {
    bool IsProductInstalled { get; }
    string PackedGuid { get; }
    Guid ProductGuid { get; }
    
    bool FixRepairFunction();
    string GetPropertyValue(string property);
  }
}
