#region

using System.Collections.Generic;
using Calrelio.ServiceModel.Types;
using ServiceStack;

#endregion

namespace Calrelio.ServiceModel.Import
{
    /// <summary>
    /// Imports categories under one strategy and language.
    /// </summary>
    [Route("/import/categories", "POST")]
    public class ImportCategories : IReturnVoid
    {
        public ImportCategories()
        {
            // Starts empty, so the list is never null.
            Categories = new List<ImportCategoryData>();
        }

        public virtual List<ImportCategoryData> Categories { get; set; }

        public virtual ImportStrategy ImportStrategy { get; set; }

        /// <summary>
        /// Lang has no Required attribute and may be left out.
        /// </summary>
        public virtual string Lang { get; set; }

        /// <summary>
        /// The API-key that this service requires you to use. 
        /// Will be given to you by the provider from which you receive the JSON.
        /// </summary>
        public virtual string ApiKey { get; set; }

        /// <summary>
        /// The API-secret that this service requires you to use. 
        /// Will be given to you by the provider from which you receive the JSON.
        /// </summary>
        public virtual string ApiSecret { get; set; }
    }
}
