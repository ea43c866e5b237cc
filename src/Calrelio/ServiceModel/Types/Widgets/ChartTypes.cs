/*
 * Chart drawing styles; Line is 0 and therefore the default value.
 */
namespace Calrelio.ServiceModel.Types.Widgets
{
	public enum ChartTypes
	{
		Line,
		Spline,
		Column,
		AreaSpline,
		Pie
	}
}
