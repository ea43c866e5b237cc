namespace Calrelio.ServiceModel.Types
{
    /// <summary>
    /// X32 is first and therefore the default.
    /// </summary>
    public enum ApkPlatform
    {
        X32,
        X64
    }
}
