/*
 * Chart widget data sources; GamingMinutesData is the sole member, value 0.
 */
namespace Calrelio.ServiceModel.Types.Widgets
{
	public enum ChartWidgetDataTypes
	{
		GamingMinutesData
	}
}
