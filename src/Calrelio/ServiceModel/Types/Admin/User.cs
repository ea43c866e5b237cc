/*
 * Admin user record with a 64-bit Id, a Required Username, FirstName and LastName, and an IsAdmin
 * flag that defaults to false.
 */
namespace Calrelio.ServiceModel.Types.Admin {
    using System;
    using ServiceStack.DataAnnotations;

    #region

    #endregion

    public class User {
        public virtual Int64 Id { get; set; }

        [Required]
        public virtual string Username { get; set; }

        [Required]
        public virtual string FirstName { get; set; }

        [Required]
        public virtual string LastName { get; set; }

        public virtual bool IsAdmin { get; set; }
    }
}
