namespace Calrelio.ServiceModel.Types.Ads
{
    /// <summary>
    /// Values are implicit, so keep new triggers at the end.
    /// </summary>
    public enum AdUnitTriggerType
    {
        GameStart,
        GameExit,
        GameInstallation,
        GameDeleted,
        OnSchedule,
        AndroidAppStarted,
        ApmDropped
    }
}
