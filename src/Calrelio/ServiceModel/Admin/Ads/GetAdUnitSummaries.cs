/*
 * GET request for a paged, ordered list of AdUnitSummary rows. The rows can be filtered by
 * campaign name and disabled state, unit type, trigger event, banner size ids and the unit's own
 * disabled flag. The class implements ILimitedRequest and carries Offset and Limit for paging.
 */
using Calrelio.ServiceModel.Types;
using Calrelio.ServiceModel.Types.Ads;
using ServiceStack;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Admin.Ads
{
    [Route("/admin/ad-units-summaries", HttpMethods.Get)]
    public class GetAdUnitSummaries : IReturn<List<AdUnitSummary>>, ILimitedRequest
    {
        // constructors
        public GetAdUnitSummaries()
        {
            // The three list filters start empty rather than null, so code can read or Add to them
            // without a null check unless a caller sets one to null.
            TypeSearch = new List<string>();
            TriggerEventSearch = new List<string>();
            DimensionByAdBannerSizeIdsSearch = new List<int>();
        }
        // properties
        public virtual int? Offset { get; set; }
        /// <summary>
        /// Limit is a plain int, so an unset value reads as 0, while Offset is nullable and can
        /// stay absent.
        /// </summary>
        public virtual int Limit { get; set; }
        public virtual AdUnitListDataType OrderBy { get; set; }
        public virtual OrderDirection OrderDirection { get; set; }
        public virtual string CampaignNameSearch { get; set; }
        public virtual bool? CampaignDisabledSearch { get; set; }
        public virtual List<string> TypeSearch { get; set; }
        public virtual List<string> TriggerEventSearch { get; set; }
        public virtual List<int> DimensionByAdBannerSizeIdsSearch { get; set; }
        /// <summary>
        /// The nullable flags stay null when omitted, which keeps them distinct from an explicit
        /// false.
        /// </summary>
        public virtual bool? IncludeNonStandardSizesToDimensionSearch { get; set; }
        public virtual bool? DisabledSearch { get; set; }
    }
}
