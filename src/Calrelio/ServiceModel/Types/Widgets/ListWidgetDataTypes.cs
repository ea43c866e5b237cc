/*
 * List widget contents: application lists and request rankings, numbered 0 to 4.
 */
namespace Calrelio.ServiceModel.Types.Widgets
{
	public enum ListWidgetDataTypes
	{
		LastUpdatedApplications,
		TopRatedApplications,
		RequestsByAverageTime,
		RequestsByTotalTime,
		RequestsByCount
	}
}
