namespace Calrelio.ServiceModel.Types.Admin {
    using System;
    using DataAnnotationsProvider = ServiceStack.DataAnnotations;

    #region

    #endregion

    /// <summary>
    /// Admin user record. IsAdmin defaults to false when it is not sent.
    /// </summary>
    public class User {
        public virtual Int64 Id { get; set; }

        /// <summary>
        /// Username and both name parts are required.
        /// </summary>
        [DataAnnotationsProvider.Required]
        public virtual string Username { get; set; }

        [DataAnnotationsProvider.Required]
        public virtual string FirstName { get; set; }

        [DataAnnotationsProvider.Required]
        public virtual string LastName { get; set; }

        public virtual bool IsAdmin { get; set; }
    }
}
