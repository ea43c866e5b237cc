/*
 * Lists trigger events; Default is 0, so an unset trigger type reads as Default, and ApmDropped is
 * 10.
 */
namespace Calrelio.ServiceModel.Types.Ads
{
  public enum AdUnitTriggerType
  {
    Default,
    MostUsedApplication,
    LongSession,
    ConsecutiveDays,
    GameStart,
    GameExit,
    GameInstallation,
    GameDeleted,
    OnSchedule,
    AndroidAppStarted,
    ApmDropped
  }
}
