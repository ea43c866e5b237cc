namespace Calrelio.ServiceModel.Import {
    using Calrelio.ServiceModel.Types;
    using ServiceStack;

    #region

    #endregion

    /// <summary>
    /// Imports one app with the given strategy, platform and language.
    /// </summary>
    [Route("/import/application", "POST")]
    public class ImportApplication : IReturnVoid {
        public virtual ImportApplicationData Application { get; set; }

        /// <summary>
        /// Left unset, this takes the enum's default strategy.
        /// </summary>
        public virtual ImportStrategy ImportStrategy { get; set; }

        public virtual ApkPlatform Platform { get; set; }
        /// <summary>
        /// Lang is a plain string with no Required attribute.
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
