namespace Calrelio.ServiceModel.Types.Ads
{
	/// <summary>
	/// Left is first and therefore the default.
	/// </summary>
	public enum SideAdUnitTypes
    {
    Left,
    Right
    }
}
