/*
 * GET request for an ordered list of ad campaigns, filtered by name, disabled state and source
 * ids. OrderBy picks a column from the nested enum and OrderDirection sets the sort direction.
 */
using Calrelio.ServiceModel.Types;
using Calrelio.ServiceModel.Types.Ads;
using ServiceStack;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Admin.Ads
{
    [Route("/admin/ad-campaigns", HttpMethods.Get)]
    public class GetAdCampaigns : IReturn<List<AdCampaign>>
    {
        // constructors
        public GetAdCampaigns()
        {
            // SourceSearch starts as an empty array, so a request built in code holds no null
            // there until a caller assigns one.
            SourceSearch = new int[] { };
        }

        // properties
        public virtual AdCampaignListDataType OrderBy { get; set; }

        public virtual OrderDirection OrderDirection { get; set; }
        public virtual string NameSearch { get; set; }
        /// <summary>
        /// Both flags are nullable, so leaving one unset (null) stays distinct from an explicit
        /// false.
        /// </summary>
        public virtual bool? DisabledSearch { get; set; }
        public virtual bool? IncludeCampaignWithAllSourcesSearch { get; set; }
        public virtual int[] SourceSearch { get; set; }

        /// <summary>
        /// CampaignName is first and so has value 0, which makes it the OrderBy a new request
        /// carries by default.
        /// </summary>
        public enum AdCampaignListDataType
        {
            CampaignName,
            Disabled
        }
    }
}
