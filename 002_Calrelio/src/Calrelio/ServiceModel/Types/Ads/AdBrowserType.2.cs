namespace Calrelio.ServiceModel.Types.Ads
{
    /// <summary>
    /// Default is first and so is the default value.
    /// </summary>
    public enum AdBrowserType
    {
        Default,
        Chrome,
        Edge,
        Firefox,
        Opera
    }
}
