/*
 * One URL row of a source: the Required IoApplicationSourceId, plus Provider, Language and the two
 * URL strings SrcUrl and InfoUrl.
 */
#region

using ServiceStack.DataAnnotations;

#endregion

namespace Calrelio.ServiceModel.Types.Admin
{
    public class IoApplicationSourceUrl
    {
        [Required]
        public virtual string IoApplicationSourceId { get; set; }

        public virtual string Provider { get; set; }
        public virtual string Language { get; set; }
        public virtual string SrcUrl { get; set; }
        public virtual string InfoUrl { get; set; }
    }
}
