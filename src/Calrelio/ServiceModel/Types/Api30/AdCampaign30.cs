/*
 * Describes a named campaign whose units are split into five lists, one per unit class. The
 * constructor creates every list empty, so a new campaign starts with no null collections. The
 * public setters still let callers replace any list, including with null.
 */
namespace Calrelio.ServiceModel.Types.Api30
{
    using System.Collections.Generic;
    using ServiceStack.DataAnnotations;

    public class AdCampaign30
    {
        public AdCampaign30()
        {
            BrowserUnits = new List<AdBrowserUnit30>();
            BannerUnits = new List<AdBannerUnit30>();
            RichMediaOverlayUnits = new List<AdRichMediaOverlayUnit30>();
            DynamicWebUnits = new List<AdDynamicWebUnit30>();
            SideAdUnits = new List<AdSideUnit30>();
        }

        /// <summary>
        /// An int that reads 0 until assigned.
        /// </summary>
        public virtual int Id { get; set; }
        [Required]
        public virtual string Name { get; set; }
        [Required]
        public virtual List<AdBrowserUnit30> BrowserUnits { get; set; }
        [Required]
        public virtual List<AdBannerUnit30> BannerUnits { get; set; }
        [Required]
        public virtual List<AdRichMediaOverlayUnit30> RichMediaOverlayUnits { get; set; }
        [Required]
        public virtual List<AdDynamicWebUnit30> DynamicWebUnits { get; set; }
        [Required]
        public virtual List<AdSideUnit30> SideAdUnits { get; set; }
    }
}
