/*
 * Asks for search suggestions for the given Text under one Hwid and Language, all three Required.
 * SuggestionLimit is a plain int that defaults to 0.
 */
#region

using Calrelio.ServiceModel.Types.Api30;

using ServiceStack;
using ServiceStack.DataAnnotations;

#endregion

namespace Calrelio.ServiceModel.Api371
{
    [Route("/api371/search/suggestions", "GET")]
    public class GetSearchSuggestions371 : IReturn<SearchSuggestions30>
    {
        [Required]
        public virtual string Hwid { get; set; }

        [Required]
        public virtual string Language { get; set; }

        [Required]
        public virtual string Text { get; set; }

        public virtual int SuggestionLimit { get; set; }
    }
}
