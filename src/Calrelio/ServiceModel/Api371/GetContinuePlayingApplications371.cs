/*
 * Requests the continue-playing list for one Hwid and Language, both marked Required, with an
 * optional Kind and paging. The reply is ContinuePlayingApps371.
 */
#region

using Calrelio.ServiceModel.Api30;
using Calrelio.ServiceModel.Types;
using Calrelio.ServiceModel.Types.Api30;
using Calrelio.ServiceModel.Types.Api371;

using ServiceStack;
using ServiceStack.DataAnnotations;

#endregion

namespace Calrelio.ServiceModel.Api371
{
    [Route("/api371/getContinuePlayingApplications", "GET")]
    public class GetContinuePlayingApplications371 : IReturn<ContinuePlayingApps371>, ILimitedRequest
    {
        [Required]
        public virtual string Hwid { get; set; }

        [Required]
        public virtual string Language { get; set; }

        /// <summary>
        /// Kind is nullable, so leaving it out sends null rather than the enum's default value.
        /// </summary>
        public virtual ContinuePlayingKind? Kind { get; set; }

        public virtual ApkPlatform Platform { get; set; }

        public virtual int Limit { get; set; }

        public virtual int? Offset { get; set; }
    }
}
