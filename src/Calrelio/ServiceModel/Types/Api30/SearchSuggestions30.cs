/*
 * Holds one Typeahead string and a Suggestions list; the constructor starts the list empty, while
 * Typeahead stays null.
 */
namespace Calrelio.ServiceModel.Types.Api30
{
    using System.Collections.Generic;

    public class SearchSuggestions30
    {
        public SearchSuggestions30()
        {
            Suggestions = new List<string>();
        }

        public virtual string Typeahead { get; set; }
        public virtual List<string> Suggestions { get; set; }
    }
}
