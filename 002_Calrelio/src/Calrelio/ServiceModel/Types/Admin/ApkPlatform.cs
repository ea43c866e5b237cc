namespace Calrelio.ServiceModel.Types.Admin
{
  /// <summary>
  /// CPU architecture of an APK; the order sets the stored value, so append new entries at the end.
  /// </summary>
  public enum ApkPlatform
  {
    Arm32,
    Arm64,
    X86,
    X86_64
  }
}
