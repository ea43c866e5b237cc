/*
 * Ties a [Required] ApplicationId to an EmulatorOption set, which stays null until assigned since
 * nothing here creates it.
 */
using Calrelio.ServiceModel.Types.Api30.Application;
using ServiceStack.DataAnnotations;

namespace Calrelio.ServiceModel.Types.Api30
{
    using System;

    public class ApplicationKeyBindings30
    {
        [Required]
        public virtual string ApplicationId { get; set; }
        public virtual EmulatorOption KeyBindings { get; set; }
    }
}
