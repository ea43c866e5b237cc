#region

using System.Collections.Generic;

using Calrelio.ServiceModel.Types;

using ServiceStack;

#endregion

namespace Calrelio.ServiceModel.Import
{
    /// <summary>
    /// Batch form of ImportApplication; ImportStrategy, Platform and Lang apply to every item.
    /// </summary>
    [Route("/import/applications", "POST")]
    public class ImportApplications : IReturnVoid
    {
        public ImportApplications()
        {
            // Starts empty, so a request with no applications still has a list to enumerate.
            Applications = new List<ImportApplicationData>();
        }

        public virtual List<ImportApplicationData> Applications { get; set; }

        public virtual ImportStrategy ImportStrategy { get; set; }

        public virtual ApkPlatform Platform { get; set; }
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
