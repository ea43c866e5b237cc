/*
 * Calls the Windows Installer API to find installed products by ProductName and to read the
 * version string of the first match. GetProductCode enumerates product codes by index until the
 * enumeration call returns nonzero and keeps those whose name matches. GetProductVersion uses that
 * list to query one product.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Text;

namespace Downloader
{
  /// <summary>
  /// Callers must hold unmanaged-code permission under code access security.
  /// </summary>
  [SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]
  public sealed class MsiInterop
  {
    public const uint MessageTypeMask = 0xFF000000;
    public const int MsiNullInteger = unchecked((int)0x80000000);

    [DllImport("msi", CharSet = CharSet.Auto)]
    public static extern MsiError MsiGetProductInfo(string product, string property, StringBuilder value, ref uint valueSize);
    
    [DllImport("msi", CharSet = CharSet.Unicode)]
    private static extern int MsiGetProductInfoEx(
      string product,
      string userSid,
      int context,
      string property,
      [Out] StringBuilder valueBuf,
      ref int len);
    
    [DllImport("msi.dll")]
    private static extern int MsiEnumProducts(int iProductIndex, StringBuilder lpProductBuf);
    [DllImport("msi.dll")]
    private static extern int MsiEnumRelatedProducts(string productCode, int reserved, int iProductIndex, StringBuilder lpProductBuf);

    public static string[] GetProductCode(string name)
    {
      List<string> list = new List<string>();
      StringBuilder strProductCode = new StringBuilder(4096);
      int productIndex = 0;
      // The index starts at 0 and rises by one each pass; any nonzero result, including the one
      // that signals no more products, ends the loop.
      while (MsiEnumProducts(productIndex++, strProductCode) == 0)
      {
        // Capacity is reset on each pass because MsiGetProductInfo overwrites it through ref with
        // the value length.
        uint capacity = 512;
        StringBuilder lpValueBuf = new StringBuilder((int)capacity);
        MsiGetProductInfo(strProductCode.ToString(), "ProductName", lpValueBuf, ref capacity);
        // An exact, case-sensitive match on the whole name; several products with the same name
        // are all added.
        if (lpValueBuf.ToString() == name)
        {
          list.Add(strProductCode.ToString());
        }
      }
      return list.ToArray();
    }

    public static string GetProductVersion(string name)
    {
      string result = string.Empty;
      StringBuilder lpValueBuf = new StringBuilder(2048);
      uint capacity = 2048;
      string[] productCode = GetProductCode(name);
      if (productCode.Length > 0)
      {
        // Only the first matching code is queried; with no match or a failed call the result stays
        // the empty string.
        if (MsiGetProductInfo(productCode[0], "VersionString", lpValueBuf, ref capacity) == MsiError.ERROR_SUCCESS)
        {
          result = lpValueBuf.ToString();
        }
      }
      return result;
    }
  }
}
