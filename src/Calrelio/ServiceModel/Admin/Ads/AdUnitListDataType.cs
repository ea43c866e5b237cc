namespace Calrelio.ServiceModel.Admin.Ads
{
    /// <summary>
    /// Columns are numbered explicitly from 0.
    /// </summary>
    public enum AdUnitListDataType
    {
        /// <summary>
        /// CampaignName
        /// </summary>
        CampaignName = 0,

        /// <summary>
        /// CampaignDisabled
        /// </summary>
        CampaignDisabled = 1,

        /// <summary>
        /// Dimensions
        /// </summary>
        Dimensions = 2,

        /// <summary>
        /// Disabled
        /// </summary>
        Disabled = 3
    }
}
