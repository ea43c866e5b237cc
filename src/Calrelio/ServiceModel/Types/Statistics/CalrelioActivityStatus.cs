/*
 * Activity statuses with explicit numbers from 67 to 73, so reordering or adding members does not
 * change any existing value.
 */
namespace Calrelio.ServiceModel.Types.Statistics
{
    public enum CalrelioActivityStatus
    {
        CalreLioApplicationDetailsClicked = 67,
        CalreLioStartAppDownloading = 68,
        CalreLioApplicationInstalled = 69,
        CalreLioApplicationStart = 70,
        CalreLioLaunched = 71,
        CalreLioAppInstallCanceled = 72,
        CalreLioStartPageLoaded = 73
    }
}
