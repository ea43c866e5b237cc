namespace Calrelio.ServiceModel.Types.Ads
{
    /// <summary>
    /// Any is first and therefore the default.
    /// </summary>
    public enum AdOrientationType
    {
        Any,
        Portrait,
        Landscape
    }
}
