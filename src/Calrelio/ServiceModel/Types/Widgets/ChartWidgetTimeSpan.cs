/*
 * Chart time range: Week is 0, Month 1, Year 2.
 */
namespace Calrelio.ServiceModel.Types.Widgets
{
    public enum ChartWidgetTimeSpan
    {
        Week,
        Month,
        Year
    }
}
